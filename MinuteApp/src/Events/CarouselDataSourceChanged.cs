/*
 * Prism event carrying no payload; subscribers receive only the notification itself.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class CarouselDataSourceChanged : PubSubEvent
    {
    }
}
