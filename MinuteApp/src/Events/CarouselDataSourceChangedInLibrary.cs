/*
 * Payload-free Prism event: publishing it passes subscribers no data at all.
 */
using Prism.Events;

namespace MinuteApp.Events
{
    public class CarouselDataSourceChangedInLibrary : PubSubEvent
    {

    }
}
