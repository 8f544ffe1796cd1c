/*
 * A panel is given a controller, then updated with one ProcessorWindow at a time.
 */
namespace LorleDex {
    public interface IPropertyPanel {
        void SetController(IProcessorController processorController);

        void Destroy();

        void UpdateWindow(ProcessorWindow window);
    }
}
