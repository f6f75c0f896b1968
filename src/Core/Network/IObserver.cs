namespace Core.Network
{
    /// <summary>
    /// Told the connection state after each check.
    /// </summary>
    public interface IObserver
    {
        void Notify(bool isConnected);
    }
}
