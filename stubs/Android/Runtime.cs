// Stand-in for Mono.Android's Android.Runtime: only the members MinuteApp.Droid calls.
namespace Android.Runtime
{
    /// <summary>
    /// On a device this updates the Resource ids of libraries after the app's resources load; here the
    /// ids of the generated Resource class are final, so there is nothing to update.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
