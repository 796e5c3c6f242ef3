using Prism.Events;

namespace MinuteApp.Events
{
    /// <summary>
    /// Event is used to update carousel view in home page
    /// </summary>
    internal class CarouselDataSourceChangedHomePage : PubSubEvent
    {

    }

}
