// Stand-in for Xamarin.Auth's Account: the properties the sign-in service returned for a signed-in user.
using System.Collections.Generic;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account(IDictionary<string, string> properties)
        {
            Properties = new Dictionary<string, string>(properties);
        }

        public Dictionary<string, string> Properties { get; }
    }
}
