/*
 * Prism event whose Publish call hands subscribers a single bool value.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class LoginEvent : PubSubEvent<bool> { }
}
