/*
 * Connection contract: status, counters and a connected flag with property change notification,
 * asynchronous connect, synchronous disconnect, and status-change and disconnect events.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace EnOceanTools.Communication
{
    public interface ICommunicator : INotifyPropertyChanged
    {
        ConnectionInfo Status { get; }
        CommCounters Counters { get; }
        bool IsConnected { get; }

        Task ConnectAsync();
        void Disconnect();
        event ConnectedEventHandler StatusChanged;
        event DisconnectedEventHandler OnDisconnected;
    }
}
