namespace LorleDex.Properties {
    /// <summary>
    /// Strongly typed access to the images in Resources.resx (blank placeholders).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LorleDex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap canvas_pattern {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("canvas_pattern", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap usb_connected {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("usb_connected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap usb_disconnected {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("usb_disconnected", resourceCulture)));
            }
        }
    }
}
