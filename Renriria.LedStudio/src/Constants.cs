/*
 * Holds application-wide settings as static readonly fields: the application name, the allowed
 * ranges for window position and size, the default canvas size, the allowed canvas count, and the
 * allowed ranges for canvas position and size.
 */
namespace Renriria.LedStudio
{
    /// <summary>
    /// Abstract and holding only static members, so it is used through the type name and is never
    /// instantiated directly.
    /// </summary>
    public abstract class Constants
    {
        public static readonly string APP_NAME = "LedStudio";

        /// <summary>
        /// Position bounds run symmetrically from -9999 to 9999 on each axis, while the size bounds
        /// further down start at zero.
        /// </summary>
        public static readonly int WINDOW_MIN_X = -9999;
        public static readonly int WINDOW_MIN_Y = -9999;
        public static readonly int WINDOW_MAX_X = 9999;
        public static readonly int WINDOW_MAX_Y = 9999;
        public static readonly int WINDOW_MIN_WIDTH = 0;
        public static readonly int WINDOW_MIN_HEIGHT = 0;
        public static readonly int WINDOW_MAX_WIDTH = 9999;
        public static readonly int WINDOW_MAX_HEIGHT = 9999;

        public static readonly int CANVAS_WIDTH = 400;
        public static readonly int CANVAS_HEIGHT = 300;
        public static readonly int CANVAS_MIN_COUNT = 1;
        public static readonly int CANVAS_MAX_COUNT = 10;
        public static readonly int CANVAS_MIN_X = -9999;
        public static readonly int CANVAS_MIN_Y = -9999;
        public static readonly int CANVAS_MAX_X = 9999;
        public static readonly int CANVAS_MAX_Y = 9999;
        public static readonly int CANVAS_MIN_WIDTH = 0;
        public static readonly int CANVAS_MIN_HEIGHT = 0;
        public static readonly int CANVAS_MAX_WIDTH = 9999;
        public static readonly int CANVAS_MAX_HEIGHT = 9999;
    }
}
