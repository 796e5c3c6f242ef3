using System;
using System.Collections.Generic;
using Xamarin.Auth;

namespace MinuteApp.Core
{
    /// <summary>
    /// A Xamarin.Auth OAuth1 request signed with the account's credentials.
    /// </summary>
    public class OAuth1Request : Xamarin.Auth.OAuth1Request
    {
        public OAuth1Request(string method, Uri url, IDictionary<string, string> parameters, Account account, bool includeMultipartsInSignature)
            : base(method, url, parameters, account, includeMultipartsInSignature)
        {
        }
    }
}
