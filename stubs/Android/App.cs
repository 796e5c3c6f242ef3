// Stand-in for Mono.Android's Android.App and Android.Provider: only the members MinuteApp.Droid calls.
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// What the system does to start an activity: take the orientation its manifest entry asks for,
        /// create it, then start it. Runs on the main thread.
        /// </summary>
        internal void Launch()
        {
            RequestedOrientation = GetType().GetCustomAttribute<ActivityAttribute>()?.ScreenOrientation ?? ScreenOrientation.Unspecified;
            OnCreate(null);
            OnStart();
        }
    }

    public sealed class Application : Context
    {
        private Application()
        {
        }

        /// <summary>
        /// The application's own context, alive as long as the process.
        /// </summary>
        public static Context Context { get; } = new Application();
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// Only AndroidId is known: 16 hex digits derived from this machine's name, so that it
            /// stays the same across runs and reinstalls on one machine.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                    return null;
                var hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash, 0, 8).ToLowerInvariant();
            }
        }
    }
}
