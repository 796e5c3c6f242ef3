/*
 * Profile fields TwitterManager reads from the verify_credentials JSON response.
 */
namespace MinuteApp.Models
{
    public class TwitterUser
    {
        public string id_str { get; set; }
        public string name { get; set; }
        public string screen_name { get; set; }
    }
}
