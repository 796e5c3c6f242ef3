// Stand-in for the Xam.Plugin.Connectivity package: the abstractions MinuteApp uses.
using System;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    /// <summary>
    /// The app reads IsConnected from CrossConnectivity.Current, not from these arguments.
    /// </summary>
    public class ConnectivityChangedEventArgs : EventArgs
    {
    }
}
