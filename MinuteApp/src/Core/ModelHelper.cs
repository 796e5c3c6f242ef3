using Newtonsoft.Json;

namespace MinuteApp.Core
{
    public static class ModelHelper
    {
        /// <summary>
        /// A deep copy made through JSON, so members excluded from JSON (an episode's DownloadFile)
        /// are not copied.
        /// </summary>
        public static T CreateCopy<T>(T model)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(model));
        }
    }
}
