namespace LorleDex {
    /// <summary>
    /// Console panel contract; it is bound to a processor controller and told whether a connection
    /// is up.
    /// </summary>
    public interface IConsolePanel {
        void SetController(IProcessorController processorController);
        void Destroy();
        void SetConnectionStatus(bool connected);
    }
}
