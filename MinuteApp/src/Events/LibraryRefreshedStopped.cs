/*
 * Payload-free Prism event; its subscriber callbacks run with no arguments.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class LibraryRefreshedStopped : PubSubEvent
    {
    }
}
