using System.Drawing;

namespace LorleDex {
    /// <summary>
    /// Layout panel contract; besides the controller, it is linked to a property panel and given a
    /// Bitmap to preview.
    /// </summary>
    public interface ILayoutPanel {
        void SetController(IProcessorController processorController);
        void SetPropertyPanel(IPropertyPanel propertyPanel);
        void SetPreviewImage(Bitmap bmp);
        void Destroy();
    }
}
