/*
 * Payload-free Prism event, subscribed and published with no accompanying data.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class iOSNavigationChanged : PubSubEvent
    {
    }
}
