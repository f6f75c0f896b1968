/*
 * A contract for a connection watcher that notifies its registered observers.
 */
namespace Core.Network
{
    public interface INetwork
    {
        bool IsConnected();
        void RegisterObsever(IObserver obsever);
        void UnRegisterObsever(IObserver obsever);
        void NotifyObsever();
    }
}
