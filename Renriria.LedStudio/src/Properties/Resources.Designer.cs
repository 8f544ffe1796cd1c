namespace Renriria.LedStudio.Properties {
    /// <summary>
    /// Strongly typed access to the images in Resources.resx (blank placeholders).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Renriria.LedStudio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap canvas_pattern {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("canvas_pattern", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap lock_window {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lock_window", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap play {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("play", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap pause {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pause", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap stop {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("stop", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap save_mode {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("save_mode", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode4 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode4", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode5 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode5", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap mode6 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mode6", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap backstage {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("backstage", resourceCulture)));
            }
        }
    }
}
