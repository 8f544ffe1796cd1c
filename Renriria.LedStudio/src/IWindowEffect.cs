/*
 * Builds transition frames between two bitmaps from a progress value that is clamped to the range
 * 0 to 1. Init scales both images to one size through WindowEffectManager.ResizeImage. GetImage
 * then returns a new frame for a given progress, GetAlpha returns an opacity value for it, and
 * Destroy disposes the scaled copies. Each CoverEffect subclass only supplies the rectangle in
 * which the target image is painted over the source. AlphaEffect instead switches from source to
 * target at the halfway point, while its alpha falls to 0 and rises back to 1. Init must run
 * before GetImage or Destroy.
 */
using System.Drawing; // for Bitmap

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shared base for wipe-style effects: the target is painted over the source inside a rectangle
    /// that grows with progress.
    /// </summary>
    public abstract class CoverEffect : IWindowEffect
    {
        protected int width;
        protected int height;

        protected Bitmap srcBmp;
        protected Bitmap dstBmp;

        /// <summary>
        /// The width and height stored here are what every GetCoverRect override scales, so they
        /// must be set before any frame is built.
        /// </summary>
        public virtual void Init(Bitmap source, Bitmap target, Size size)
        {
            width = size.Width;
            height = size.Height;

            srcBmp = WindowEffectManager.ResizeImage(source, width, height);
            dstBmp = WindowEffectManager.ResizeImage(target, width, height);
        }

        /// <summary>
        /// The rectangle is in pixels of the scaled images and is used as both source and
        /// destination, so target pixels stay where they are and are not stretched.
        /// </summary>
        protected abstract Rectangle GetCoverRect(float progress);
        public virtual Bitmap GetImage(float progress)
        {
            // Clamping keeps the rectangle inside the image and stops it from getting a negative
            // size.
            if (progress < 0)
                progress = 0;
            if (progress > 1)
                progress = 1;

            Rectangle coverRect = GetCoverRect(progress);

            // A copy is drawn on, so srcBmp stays unchanged between frames and each returned
            // bitmap belongs to the caller.
            Bitmap RectBitmap = new Bitmap(srcBmp);

            // Truncation can give a zero side for small progress, for example width 100 at
            // progress 0.005 gives w 0, and the plain source copy is returned.
            if (coverRect.Width == 0 || coverRect.Height == 0)
                return RectBitmap;
            using (Graphics gr = Graphics.FromImage(RectBitmap))
            {
                gr.DrawImage(dstBmp, coverRect, coverRect, GraphicsUnit.Pixel);
            }

            return RectBitmap;
        }
        /// <summary>
        /// Covers never fade, so opacity stays full for every progress.
        /// </summary>
        public virtual float GetAlpha(float progress)
        {
            return 1.0f;
        }
        public virtual void Destroy()
        {
            srcBmp.Dispose();
            dstBmp.Dispose();
        }
    }
    public class LeftCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int x = 0;
            int y = 0;
            // The cast truncates, so width 200 at progress 0.333 gives 66 pixels, growing from the
            // left edge.
            int w = (int)(width * progress);
            int h = height;
            return new Rectangle(x, y, w, h);
        }
    }
    public class RightCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = (int)(width * progress);
            int h = height;
            // Anchoring x to the right edge makes the strip grow leftward: width 200 at progress
            // 0.25 gives w 50 and x 150.
            int x = width - w;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }
    }
    public class TopCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int x = 0;
            int y = 0;
            int w = width;
            int h = (int)(height * progress);
            return new Rectangle(x, y, w, h);
        }
    }
    public class BottomCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = width;
            int h = (int)(height * progress);
            int x = 0;
            // Anchoring y to the bottom edge makes the band grow upward from the bottom.
            int y = height - h;
            return new Rectangle(x, y, w, h);
        }
    }
    public class TopLeftStraightCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            // Both sides scale by the same progress, so the rectangle keeps the image's aspect
            // ratio as it grows from the corner.
            int w = (int)(width * progress);
            int h = (int)(height * progress);
            int x = 0;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }
    }
    public class TopRightStraightCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = (int)(width * progress);
            int h = (int)(height * progress);
            int x = width - w;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }
    }
    public class BottomLeftStraightCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = (int)(width * progress);
            int h = (int)(height * progress);
            int x = 0;
            int y = height - h;
            return new Rectangle(x, y, w, h);
        }
    }
    public class BottomRightStraightCoverEffect : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = (int)(width * progress);
            int h = (int)(height * progress);
            int x = width - w;
            int y = height - h;
            return new Rectangle(x, y, w, h);
        }
    }
    public class FoliaLeftRight : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = (int)(width * progress);
            int h = height;
            // Centering uses integer division: width 101 at progress 0.5 gives w 50 and x 25, so
            // the strip opens outward from the middle.
            int x = (width - w) / 2;
            int y = 0;
            return new Rectangle(x, y, w, h);
        }
    }
    public class FoliaUpDown : CoverEffect
    {
        protected override Rectangle GetCoverRect(float progress)
        {
            int w = width;
            int h = (int)(height * progress);
            int x = 0;
            // Same centering as FoliaLeftRight but vertical, so the band opens from the horizontal
            // midline.
            int y = (height - h) / 2;
            return new Rectangle(x, y, w, h);
        }
    }
    public class AlphaEffect : IWindowEffect
    {
        protected int width;
        protected int height;

        protected Bitmap srcBmp;
        protected Bitmap dstBmp;

        public virtual void Init(Bitmap source, Bitmap target, Size size)
        {
            width = size.Width;
            height = size.Height;

            srcBmp = WindowEffectManager.ResizeImage(source, width, height);
            dstBmp = WindowEffectManager.ResizeImage(target, width, height);
        }
        public virtual Bitmap GetImage(float progress)
        {
            if (progress < 0)
                progress = 0;
            if (progress > 1)
                progress = 1;

            // The image switches hard at progress 0.5, the point where GetAlpha reaches 0.
            if (progress < 0.5f)
                return new Bitmap(srcBmp);
            else
                return new Bitmap(dstBmp);
        }
        public virtual float GetAlpha(float progress)
        {
            if (progress < 0)
                progress = 0;
            if (progress > 1)
                progress = 1;

            // The value is V-shaped: progress 0 gives 1, 0.25 gives 0.5, 0.5 gives 0, 0.75 gives
            // 0.5 and 1 gives 1.
            if (progress < 0.5f)
                return (0.5f - progress) * 2;
            else
                return (progress - 0.5f) * 2;
        }
        /// <summary>
        /// Only the scaled copies made in Init are disposed here, so the effect must not be used
        /// afterwards.
        /// </summary>
        public virtual void Destroy()
        {
            srcBmp.Dispose();
            dstBmp.Dispose();
        }
    }
}
