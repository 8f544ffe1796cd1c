/*
 * Supplies WinForms controls that answer window message 132 with -1 instead of passing it on, and
 * a panel built on one of them that shows, lays out and renders images. DisplayPanel keeps its
 * picture as BackgroundImage and swaps images through SetImage, which parks the replaced image in
 * Tag and disposes it one call later. DrawImage paints a bitmap straight onto the control surface.
 * PreviewImage renders a picture at this panel's size and BackColor on a throwaway DisplayPanel
 * and captures it with GetImage. File previews are cached per filename and layout until the panel
 * is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class UnclickablePanel : Panel
    {
        protected override void WndProc(ref Message m)
        {
            // Message 132 gets -1 as its result and never reaches Panel's handler, while every
            // other message takes the normal path; the Label, Flash and PictureBox classes below
            // repeat this filter.
            if (m.Msg == 132)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }

    public class UnclickableLabel : Label
    {
        public UnclickableLabel()
        {
            // Double buffering is off when Util.IsWinXP() returns true and on otherwise, the same
            // rule DisplayPanel's constructor uses.
            DoubleBuffered = !Util.IsWinXP();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 132)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }

    public class UnclickableFlash : AxShockwaveFlashObjects.AxShockwaveFlash
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 132)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }

    public class UnclickablePictureBox : PictureBox
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 132)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }

    public class DisplayPanel : UnclickablePanel, IDisplayPanel
    {
        class BitmapItem
        {
            public string Name;
            public string Layout;
            public Bitmap Bmp;

            public void Destroy()
            {
                if (Bmp != null) Bmp.Dispose();
            }

        };

        /// <summary>
        /// Rendered file previews, one entry per exact filename and layout pair, each owning its
        /// bitmap; entries are removed only on resize, because they were drawn at the old size.
        /// </summary>
        System.Collections.Generic.List<BitmapItem> bitmapCache = new System.Collections.Generic.List<BitmapItem>();

        public DisplayPanel()
        {
            DoubleBuffered = !Util.IsWinXP();
            Resize += new EventHandler(OnResizePanel);
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        void OnResizePanel(object sender, EventArgs e)
        {
            foreach (var item in bitmapCache) { item.Destroy(); }
            bitmapCache.Clear();
        }

        public void SetDoubleBuffer(bool enabled)
        {
            DoubleBuffered = enabled;
        }

        public void LoadImageFile(string filename)
        {
            Image image = null;
            // Load errors are swallowed. A failed load goes through SetImage(null), which clears
            // the background and rotates Tag, while a successful load sets BackgroundImage
            // directly and leaves Tag alone.
            try { image = Image.FromFile(filename); }
            catch (Exception) { };
            if (image == null) { SetImage(null); return; }
            BackgroundImage = image;
        }

        public void DrawImage(Bitmap bmp, bool stretch)
        {
            if (Width == 0 || Height == 0) return;
            using (Graphics gr = CreateGraphics())
            {
                Rectangle srcRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                Rectangle showRect;
                if (stretch) showRect = new Rectangle(0, 0, Width, Height);
                else if (bmp.Width * Height < Width * bmp.Height)
                {
                    // Comparing cross products avoids division. A bitmap relatively narrower than
                    // the panel fills the height and is centred horizontally: for a 200x100 panel
                    // and a 50x50 bitmap, 5000 < 10000, width = 100, off = 50, giving (50, 0, 100,
                    // 100).
                    var width = Height * bmp.Width / bmp.Height;
                    var off = (Width - width) / 2;
                    showRect = new Rectangle(off, 0, width, Height);
                }
                else
                {
                    // A 100x200 panel with a 50x50 bitmap gives height 100 and off 50, so (0, 50,
                    // 100, 100); integer division can leave the fitted edge a pixel short.
                    var height = Width * bmp.Height / bmp.Width;
                    var off = (Height - height) / 2;
                    showRect = new Rectangle(0, off, Width, height);
                }
                gr.DrawImage(bmp, showRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        public void SetImage(Bitmap bmp)
        {
            // Tag is a one-step holding slot: the image set two calls ago is disposed now, and the
            // one being replaced lives one call longer. A copy of bmp is stored, so the caller
            // keeps ownership of bmp.
            Image oldimage = Tag as Image;
            Tag = BackgroundImage;
            if (bmp == null) BackgroundImage = null;
            else BackgroundImage = new Bitmap(bmp);
            if (oldimage != null) oldimage.Dispose();
        }

        public void SetImageLayout(string layout)
        {
            switch (layout)
            {
                case "拉伸": BackgroundImageLayout = ImageLayout.Stretch; break;
                case "居中": BackgroundImageLayout = ImageLayout.Center; break;
                case "平铺": BackgroundImageLayout = ImageLayout.Tile; break;
                case "缩放": BackgroundImageLayout = ImageLayout.Zoom; break;
                default: BackgroundImageLayout = ImageLayout.Stretch; break;
            }
        }

        public Bitmap GetImage()
        {
            // A Bitmap cannot have zero size, so an empty panel yields a 1x1 placeholder;
            // otherwise the whole control is captured, and the caller owns the result.
            if (Width <= 0 || Height <= 0) return new Bitmap(1, 1);
            Bitmap bmp = new Bitmap(Width, Height);
            DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        public Bitmap PreviewImage(Bitmap bmp, string layout)
        {
            DisplayPanel _panel = new DisplayPanel();
            _panel.Size = Size;
            _panel.SetImage(bmp);
            _panel.SetImageLayout(layout);
            _panel.BackColor = BackColor;
            Bitmap result = _panel.GetImage();
            _panel.Dispose();
            return result;
        }

        public Bitmap PreviewImage(string filename, string layout)
        {
            BitmapItem item = bitmapCache.Find(x => x.Name == filename && x.Layout == layout);
            // A hit returns a copy, so the caller may dispose it safely; the key omits BackColor,
            // so a changed colour still hits.
            if (item != null) { return new Bitmap(item.Bmp); }

            DisplayPanel _panel = new DisplayPanel();
            _panel.Size = Size;
            _panel.LoadImageFile(filename);
            _panel.SetImageLayout(layout);
            _panel.BackColor = BackColor;
            Bitmap result = _panel.GetImage();
            if (_panel.BackgroundImage != null) _panel.BackgroundImage.Dispose();
            _panel.Dispose();

            bitmapCache.Add(new BitmapItem() { Name = filename, Layout = layout, Bmp = new Bitmap(result) });
            return result;
        }
        System.Drawing.Size IDisplayPanel.Size
        {
            get { return this.Size; }
        }
    }
}
