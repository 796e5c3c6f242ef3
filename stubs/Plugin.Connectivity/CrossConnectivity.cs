// Stand-in for the Xam.Plugin.Connectivity package: the device's network, switched by the screen's offline/online.
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new Connectivity();
    }

    public class Connectivity : IConnectivity
    {
        public bool IsConnected { get; private set; } = true;

        public event ConnectivityChangedEventHandler ConnectivityChanged;

        /// <summary>
        /// Stand-in only: switches the network on or off and raises ConnectivityChanged when it changes.
        /// </summary>
        public void SetConnected(bool isConnected)
        {
            if (IsConnected == isConnected)
                return;
            IsConnected = isConnected;
            ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs());
        }
    }
}
