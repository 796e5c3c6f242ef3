/*
 * Prism event without a payload, so Publish takes no arguments here.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class EntrySearchCleared : PubSubEvent
    {
    }
}
