namespace MinuteApp.Services
{
    /// <summary>
    /// The platform's device, identifying a guest.
    /// </summary>
    public interface IDevice
    {
        string DeviceId { get; }
    }
}
