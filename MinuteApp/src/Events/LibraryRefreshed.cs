using Prism.Events;

namespace MinuteApp.Events
{
    /// <summary>
    /// Event is when movie sections of library expired and are refreshed
    /// </summary>
    public class LibraryRefreshed : PubSubEvent
    {

    }
}
