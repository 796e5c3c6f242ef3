using Newtonsoft.Json;
using System;
using System.IO;

namespace MinuteApp
{
    /// <summary>
    /// The signed-in session and the user's switches, kept in a small JSON file in the app's local
    /// folder so that they outlive a restart; and the addresses and keys the app uses.
    /// </summary>
    public class Settings
    {
        private static readonly object _gate = new object();
        private static Settings _current;

        private readonly string _filePath;
        private readonly Values _values;

        private Settings(string filePath, Values values)
        {
            _filePath = filePath;
            _values = values;
        }

        /// <summary>
        /// The settings in the app's local folder; read again when that folder has changed since the
        /// last call.
        /// </summary>
        public static Settings Current
        {
            get
            {
                var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MinuteApp", "settings.json");

                lock (_gate)
                {
                    if (_current == null || _current._filePath != filePath)
                    {
                        var values = File.Exists(filePath)
                            ? JsonConvert.DeserializeObject<Values>(File.ReadAllText(filePath))
                            : new Values();
                        _current = new Settings(filePath, values);
                    }

                    return _current;
                }
            }
        }

        /// <summary>
        /// The web API's address, ending in a slash: MINUTE_API_URL, by default the API stand-in.
        /// </summary>
        public static string ApiUrl => FromEnvironment("MINUTE_API_URL", "http://127.0.0.1:5080/api/");

        /// <summary>
        /// The token service's authority: MINUTE_IDENTITY_URL, by default the token stand-in.
        /// </summary>
        public static string IdentityUrl => FromEnvironment("MINUTE_IDENTITY_URL", "http://127.0.0.1:5080/identity");

        public static string ContactUsEmailAddress => "contact@minuteapp.example";

        // Placeholder Twitter app keys: the Twitter stand-in accepts any.
        public static string TwitterConsumerKey => "YOUR_TWITTER_CONSUMER_KEY";

        public static string TwitterConsumerSecret => "YOUR_TWITTER_CONSUMER_SECRET";

        public static string TwitterRequestTokenUrl => "https://api.twitter.com/oauth/request_token";

        public static string TwitterAuthorizeUrl => "https://api.twitter.com/oauth/authorize";

        public static string TwitterAccessTokenUrl => "https://api.twitter.com/oauth/access_token";

        public static string TwitterCallbackUrl => "https://mobile.twitter.com/home";

        /// <summary>
        /// The app's own token (a JWT) for the signed-in user.
        /// </summary>
        public string Token
        {
            get => _values.Token;
            set
            {
                if (string.Equals(_values.Token, value, StringComparison.Ordinal)) return;
                _values.Token = value;
                Save();
            }
        }

        public string UserName
        {
            get => _values.UserName;
            set
            {
                if (string.Equals(_values.UserName, value, StringComparison.Ordinal)) return;
                _values.UserName = value;
                Save();
            }
        }

        public Guid UserId
        {
            get => _values.UserId;
            set
            {
                if (_values.UserId == value) return;
                _values.UserId = value;
                Save();
            }
        }

        /// <summary>
        /// Identifies a guest; once set it stays, also across sign-outs.
        /// </summary>
        public string DeviceId
        {
            get => _values.DeviceId;
            set
            {
                if (string.Equals(_values.DeviceId, value, StringComparison.Ordinal)) return;
                _values.DeviceId = value;
                Save();
            }
        }

        public bool IsGuest
        {
            get => _values.IsGuest;
            set
            {
                if (_values.IsGuest == value) return;
                _values.IsGuest = value;
                Save();
            }
        }

        /// <summary>
        /// Local notifications are shown; on until the user turns them off.
        /// </summary>
        public bool PushNotification
        {
            get => _values.PushNotification;
            set
            {
                if (_values.PushNotification == value) return;
                _values.PushNotification = value;
                Save();
            }
        }

        /// <summary>
        /// A notification when a film has downloaded; on until the user turns it off.
        /// </summary>
        public bool FilmDownloadNotification
        {
            get => _values.FilmDownloadNotification;
            set
            {
                if (_values.FilmDownloadNotification == value) return;
                _values.FilmDownloadNotification = value;
                Save();
            }
        }

        private static string FromEnvironment(string variable, string defaultValue)
        {
            var value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private void Save()
        {
            lock (_gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                File.WriteAllText(_filePath, JsonConvert.SerializeObject(_values));
            }
        }

        /// <summary>
        /// What the file holds.
        /// </summary>
        private class Values
        {
            public string Token { get; set; }
            public string UserName { get; set; }
            public Guid UserId { get; set; }
            public string DeviceId { get; set; }
            public bool IsGuest { get; set; }
            public bool PushNotification { get; set; } = true;
            public bool FilmDownloadNotification { get; set; } = true;
        }
    }
}
