/*
 * Plain user record from a sign-in: token, name, email, id, user name; no notifications.
 */
namespace MinuteApp.Models
{
    public class ExternalUser
    {
        public string Token { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Id { get; set; }
        public string UserName { get; set; }
    }
}
