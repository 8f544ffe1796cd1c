/*
 * Holds a window's id, title, position, size and border. The rectangle is kept as four public
 * ints, set from a Rectangle or from separate values and rebuilt by GetRect. The border is 1 pixel
 * wide and blue until SetBorder changes it.
 */
using System.Xml.Linq;
using System.Drawing;

namespace Renriria.LedStudio
{
    public abstract class WindowInfo
    {
        public int Id;
        public string Title;
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public void SetRect(Rectangle rect)
        {
            this.SetRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void SetRect(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public Rectangle GetRect()
        {
            return new Rectangle(X, Y, Width, Height);
        }

        public void SetBorder(int width, Color color)
        {
            this.BorderWidth = width;
            this.BorderColor = color;
        }

        public int BorderWidth = 1;
        public Color BorderColor = Color.Blue;
    }


}
