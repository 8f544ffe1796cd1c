/*
 * Builds the frames of push and corner-reveal transitions from a source bitmap to a target bitmap.
 * A caller runs Init once, asks GetImage for frames at progress values between 0 and 1, and calls
 * Destroy at the end. MoveEffect clamps progress and copies the source as a canvas. It then draws
 * one region of the source and one region of the target, taking all four rectangles from its
 * subclasses. The edge subclasses slide the source out while the target slides in, and the corner
 * subclasses leave the source in place and grow a corner of the target over it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Renriria.LedStudio
{
    public abstract class MoveEffect : IWindowEffect
    {
        // the target size
        protected int width;
        protected int height;

        // the source image, the target image
        protected Bitmap srcBmp;
        protected Bitmap dstBmp;

        /// <summary>
        /// move area, move a.
        /// </summary>
        protected abstract Rectangle GetBkShowRect(float progress);
        /// <summary>
        /// move area, move b.
        /// </summary>
        protected abstract Rectangle GetBkSrcRect(float progress);

        /// <summary>
        /// move area, clip c.
        /// </summary>
        protected abstract Rectangle GetFgShowRect(float progress);
        /// <summary>
        /// move area, clip d.
        /// </summary>
        protected abstract Rectangle GetFgSrcRect(float progress);

        public virtual void Init(Bitmap source, Bitmap target, Size size)
        {
            // calc resize!
            this.width = size.Width;
            this.height = size.Height;
            // Both images go through ResizeImage with the same width and height, and the rectangle
            // methods read only these two fields, so source and target are addressed with the same
            // coordinates.
            this.srcBmp = WindowEffectManager.ResizeImage(source, width, height);
            this.dstBmp = WindowEffectManager.ResizeImage(target, width, height);
        }

        public virtual Bitmap GetImage(float progress)
        {
            // Out-of-range progress is clamped, so 1.5 renders the same frame as 1.
            if (progress < 0f)
                progress = 0f;
            if (progress > 1f)
                progress = 1f;

            // calculate the canvas area.
            var bgShowRect = GetBkShowRect(progress);
            var bgSrcRect = GetBkSrcRect(progress);
            var fgShowRect = GetFgShowRect(progress);
            var fgSrcRect = GetFgSrcRect(progress);

            // create new image
            var bmp = new Bitmap(srcBmp);

            // render the animation frame.
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Order matters: the source region is drawn first and the target region over it.
                // The canvas already holds a full copy of the source, so any part neither
                // rectangle covers still shows the source. Each call returns a new bitmap that the
                // caller owns.
                g.DrawImage(srcBmp, bgShowRect, bgSrcRect, GraphicsUnit.Pixel);
                g.DrawImage(dstBmp, fgShowRect, fgSrcRect, GraphicsUnit.Pixel);
            }
            return bmp;
        }

        /// <summary>
        /// Move effects never fade: the alpha is 1 for every progress.
        /// </summary>
        public virtual float GetAlpha(float progress)
        {
            return 1f;
        }

        /// <summary>
        /// Releases the bitmaps kept since Init, so GetImage must not be called afterwards.
        /// </summary>
        public virtual void Destroy()
        {
            srcBmp.Dispose();
            dstBmp.Dispose();
        }
    }

    /// <summary>
    /// 左入
    /// </summary>
    public class LeftMoveEffect : MoveEffect
    {
        /// <summary>
        /// With width 100 and progress 0.3, x = 30. The source's left 70 columns are drawn at x 30,
        /// pushed right, while the foreground methods put the target's right 30 columns at the left
        /// edge. At progress 1 the background rectangles are empty and the whole target shows.
        /// </summary>
        protected override Rectangle GetBkShowRect(float progress) //move a
        {
            int x = (int)(width * progress);
            int y = 0;
            int w = width - x;
            int h = height;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetBkSrcRect(float progress) //move b
        {
            int x = 0;
            int y = 0;
            int w = width - (int)(width * progress);
            int h = height;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgShowRect(float progress) //clip c
        {
            int x = 0;
            int y = 0;
            int w = (int)(width * progress);
            int h = height;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgSrcRect(float progress) //clip d
        {
            int w = (int)(width * progress);
            int h = height;
            int x = width - w;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }
    }

    /// <summary>
    /// 右入
    /// </summary>
    public class RightMoveEffect : MoveEffect
    {
        /// <summary>
        /// Mirror of LeftMoveEffect: at width 100 and progress 0.3 the source's columns 30 to 99
        /// move to x 0, and the target's first 30 columns fill x 70 to 99, so the target enters
        /// from the right.
        /// </summary>
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = width - (int)(width * progress);
            int h = height;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = (int)(width * progress);
            int y = 0;
            int w = width - x;
            int h = height;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgShowRect(float progress)
        {
            int w = (int)(width * progress);
            int h = height;
            int x = width - w;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = (int)(width * progress);
            int h = height;
            return new Rectangle(x, y, w, h);
        }
    }

    /// <summary>
    /// 上入
    /// </summary>
    public class TopMoveEffect : MoveEffect
    {
        /// <summary>
        /// Vertical form of LeftMoveEffect: at height 50 and progress 0.4 the source's top 30 rows
        /// shift down to y 20, and the target's bottom 20 rows fill the top.
        /// </summary>
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = 0;
            int y = (int)(height * progress);
            int w = width;
            int h = height - y;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = width;
            int h = height - (int)(height * progress);
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgShowRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = width;
            int h = (int)(height * progress);
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int w = width;
            int h = (int)(height * progress);
            int x = 0;
            int y = height - h;
            return new Rectangle(x, y, w, h);
        }
    }

    /// <summary>
    /// 下入
    /// </summary>
    public class BottomMoveEffect : MoveEffect
    {
        /// <summary>
        /// Vertical form of RightMoveEffect: at height 50 and progress 0.4 the source's rows 20 to
        /// 49 move up to y 0, and the target's top 20 rows fill y 30 to 49.
        /// </summary>
        protected override Rectangle GetBkShowRect(float progress)
        {
            int w = width;
            int h = height - (int)(height * progress);
            int x = 0;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = 0;
            int y = (int)(height * progress);
            int w = width;
            int h = height - y;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgShowRect(float progress)
        {
            int w = width;
            int h = (int)(height * progress);
            int x = 0;
            int y = height - h;
            return new Rectangle(x, y, w, h);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = width;
            int h = (int)(height * progress);
            return new Rectangle(x, y, w, h);
        }
    }

    /// <summary>
    /// 左上入
    /// </summary>
    public class TopLeftMoveEffect : MoveEffect
    {
        /// <summary>
        /// The locals go into Rectangle in the order (w, h, x, y), so w and h become the position
        /// and x and y the size. Both background rectangles are therefore (0, 0, width, height),
        /// and the source is redrawn in place without moving.
        /// </summary>
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        /// <summary>
        /// At 100x50 and progress 0.4, the scaled sizes are 40 and 20. The show rectangle is (0, 0,
        /// 40, 20) and the source rectangle is (60, 30, 40, 20), so the target's bottom-right
        /// corner grows from the top-left.
        /// </summary>
        protected override Rectangle GetFgShowRect(float progress)
        {
            int w = 0;
            int h = 0;
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = width - x;
            int h = height - y;
            return new Rectangle(w, h, x, y);
        }
    }

    /// <summary>
    /// 右上入
    /// </summary>
    public class TopRightMoveEffect : MoveEffect
    {
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        /// <summary>
        /// Uses the same argument order as TopLeftMoveEffect. At 100x50 and progress 0.4, the
        /// target's bottom-left block (0, 30, 40, 20) is shown at (60, 0, 40, 20), in the top-right
        /// corner.
        /// </summary>
        protected override Rectangle GetFgShowRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = width - x;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = 0;
            int h = height - y;
            return new Rectangle(w, h, x, y);
        }
    }

    /// <summary>
    /// 左下入
    /// </summary>
    public class BottomLeftMoveEffect : MoveEffect
    {
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        /// <summary>
        /// At 100x50 and progress 0.4, the target's top-right block (60, 0, 40, 20) is shown at (0,
        /// 30, 40, 20), so it grows from the bottom-left corner.
        /// </summary>
        protected override Rectangle GetFgShowRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = 0;
            int h = height - y;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = width - x;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }
    }

    /// <summary>
    /// 右下入
    /// </summary>
    public class BottomRightMoveEffect : MoveEffect
    {
        protected override Rectangle GetBkShowRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetBkSrcRect(float progress)
        {
            int x = width;
            int y = height;
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }

        /// <summary>
        /// At 100x50 and progress 0.4, the target's top-left block (0, 0, 40, 20) is shown at (60,
        /// 30, 40, 20), growing from the bottom-right corner. At progress 1 both rectangles cover
        /// the whole image.
        /// </summary>
        protected override Rectangle GetFgShowRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = width - x;
            int h = height - y;
            return new Rectangle(w, h, x, y);
        }

        protected override Rectangle GetFgSrcRect(float progress)
        {
            int x = (int)(width * progress);
            int y = (int)(height * progress);
            int w = 0;
            int h = 0;
            return new Rectangle(w, h, x, y);
        }
    }
}
