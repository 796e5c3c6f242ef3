/*
 * Prism event with no payload; subscribers learn only that it fired.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class ScrollViewScroll : PubSubEvent
    {
    }
}
