/*
 * Reveal transitions. Init scales the source and target bitmaps to one size. Each GetImage call
 * copies the source and draws the whole target shrunk into a rectangle that the subclass picks for
 * the current progress, so the target grows until it covers the frame at progress 1. The
 * subclasses differ only in where that rectangle is anchored: centre or one corner. Init must run
 * before GetImage, and Destroy disposes the scaled copies. GetAlpha always returns 1.
 */
using System.Drawing;

namespace Renriria.LedStudio
{
    public abstract class VariationEffect : IWindowEffect
    {
        protected int width;
        protected int height;

        protected Bitmap srcBmp;
        protected Bitmap dstBmp;

        /// <summary>
        /// Returns the area, in output pixels, where the target is drawn for a progress already
        /// clamped to 0..1.
        /// </summary>
        protected abstract Rectangle GetShowRect(float progress);

        public virtual void Init(Bitmap source, Bitmap target, Size size)
        {
            this.width = size.Width;
            this.height = size.Height;
            this.srcBmp = WindowEffectManager.ResizeImage(source, width, height);
            this.dstBmp = WindowEffectManager.ResizeImage(target, width, height);
        }

        public virtual Bitmap GetImage(float progress)
        {
            // Clamped because EffectPlayer's elapsed can overshoot duration, giving progress above
            // 1 on the last tick.
            if (progress < 0) progress = 0;
            if (progress > 1) progress = 1;

            Rectangle rect = this.GetShowRect(progress);
            Rectangle rect2 = new Rectangle();
            rect2.X = 0;
            rect2.Y = 0;
            rect2.Width = width;
            rect2.Height = height;


            // A new copy on every call; the caller owns it and must dispose it.
            Bitmap b = new Bitmap(srcBmp);

            // Truncation makes early sizes zero, e.g. width 100 at progress 0.009 gives 0, so the
            // plain source is returned.
            if (rect.Width == 0 || rect.Height == 0)
                return b;


            using (Graphics g = Graphics.FromImage(b))
            {
                // rect2 spans the whole target, so the target is scaled into rect, not cropped.
                g.DrawImage(dstBmp, rect, rect2, GraphicsUnit.Pixel);
            }

            return b;
        }

        public virtual float GetAlpha(float progress)
        {
            return 1;
        }

        public virtual void Destroy()
        {
            srcBmp.Dispose();
            dstBmp.Dispose();
        }
    }


    public class Small2BigCenter : VariationEffect
    {
        protected override Rectangle GetShowRect(float progress)
        {
            int _width = (int)(width * progress);
            int _height = (int)(height * progress);
            // Centred: width 100 at progress 0.5 gives _width 50 and _x 25.
            int _x = (width - _width) / 2;
            int _y = (height - _height) / 2;
            return new Rectangle(_x, _y, _width, _height);
        }
    }

    public class Small2BigTL : VariationEffect
    {
        protected override Rectangle GetShowRect(float progress)
        {
            int _width = (int)(width * progress);
            int _height = (int)(height * progress);
            int _x = 0;
            int _y = 0;
            return new Rectangle(_x, _y, _width, _height);
        }
    }

    public class Small2BigTR : VariationEffect
    {
        protected override Rectangle GetShowRect(float progress)
        {
            int _width = (int)(width * progress);
            int _height = (int)(height * progress);
            // Right-anchored: width 100 at progress 0.3 gives _width 30 and _x 70.
            int _x = width - _width;
            int _y = 0;
            return new Rectangle(_x, _y, _width, _height);
        }
    }

    public class Small2BigBL : VariationEffect
    {
        protected override Rectangle GetShowRect(float progress)
        {
            int _width = (int)(width * progress);
            int _height = (int)(height * progress);
            int _x = 0;
            // Bottom-anchored, so the rectangle grows upward from the bottom edge.
            int _y = height - _height;
            return new Rectangle(_x, _y, _width, _height);
        }
    }

    public class Small2BigBR : VariationEffect
    {
        protected override Rectangle GetShowRect(float progress)
        {
            int _width = (int)(width * progress);
            int _height = (int)(height * progress);
            int _x = width - _width;
            int _y = height - _height;
            return new Rectangle(_x, _y, _width, _height);
        }
    }
}
