/*
 * Produces transition frames by masking. Init stores the output size, resizes source and target
 * through WindowEffectManager.ResizeImage, and picks which image is the background and which is
 * the texture. GetImage clamps progress to 0..1, copies the background, and fills the subclass's
 * GetFillPath region with the texture. The second image therefore shows through a shape that
 * changes with progress. MaskEffect1 grows a grid of ellipses of target over the source, while
 * MaskEffect2 shrinks ellipses of source over the target.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    ///遮罩抽象效果。
    /// 需要实现三个方法。
    /// Init:	            初始化参数。
    /// GetFillPath:        编写专有算法，确定从原始图片到目标图片变化时遮罩的区域。
    /// UseSourceAsBackground:是否使用源图片作为背景。
    /// </summary>
    public abstract class MaskEffect : IWindowEffect
    {
        /// <summary>
        /// 返回绘制出新图片的路径。
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <returns></returns>
        protected abstract GraphicsPath GetFillPath(float progress);


        protected int width;
        protected int height;
        protected Bitmap bgBmp;
        protected Bitmap fgBmp;
        protected TextureBrush brush;

        #region IWindowEffect 成员

        /// <summary>
        /// Must run before GetImage or Destroy, which both use the bitmaps and brush set here.
        /// </summary>
        public virtual void Init(System.Drawing.Bitmap source, System.Drawing.Bitmap target, System.Drawing.Size size)
        {
            width = size.Width;
            height = size.Height;

            Bitmap tmpSource = WindowEffectManager.ResizeImage(source, width, height);
            Bitmap tmpTarget = WindowEffectManager.ResizeImage(target, width, height);

            if (UseSourceAsBackground())
            {//参考
                bgBmp = tmpSource;
                fgBmp = tmpTarget;
            }
            else
            {
                bgBmp = tmpTarget;
                fgBmp = tmpSource;
            }

            // The brush tiles fgBmp from the origin, so a filled pixel at (x, y) takes fgBmp's
            // pixel at the same place.
            brush = new TextureBrush(fgBmp);
        }

        public virtual System.Drawing.Bitmap GetImage(float progress)
        {
            //范围限制
            if (progress < 0) progress = 0;
            if (progress > 1) progress = 1;

            // Each call returns a new Bitmap that the caller owns; bgBmp itself is never drawn on.
            Bitmap canvas = new Bitmap(bgBmp);

            using (GraphicsPath path = GetFillPath(progress))
            {
                using (Graphics gdi = Graphics.FromImage(canvas))
                {
                    gdi.FillPath(brush, path);
                }
            }

            return canvas;
        }
        /// <summary>  
        /// 不需要透明算法的都返回1表示不作透明处理  
        /// </summary>  
        /// <param name="progress"></param>  
        /// <returns></returns>  
        public virtual float GetAlpha(float progress)
        {
            return 1;
        }


        /// <summary>
        /// Disposes the bitmaps and brush made by Init, after which GetImage can no longer be used.
        /// </summary>
        public virtual void Destroy()
        {
            bgBmp.Dispose();
            fgBmp.Dispose();
            brush.Dispose();
        }

        #endregion

        /// <summary>
        /// 是否使用原始图片作为背景
        /// </summary>
        /// <returns></returns>
        protected virtual bool UseSourceAsBackground()
        {
            return true;
        }
    }

    /// <summary>
    /// 以规则图形(类圆形)形式，自左至右，自上而下的次序遮盖上一张
    /// </summary>
    public class MaskEffect1 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            //显示区域划分成是几行几列
            int row = 2;
            int col = 3;
            // The area is split into 2 rows and 3 columns, with one ellipse centred in each cell.
            // Scaling by 1.4143, just over the square root of 2, lets the ellipse pass its cell's
            // corners at progress 1. For example, 300x200 gives 100x100 cells, and at progress 0.5
            // each ellipse is about 70.7 across.
            float perW = (float)width / col;
            float perH = (float)height / row;

            //扩大一个比例，以躲避首尾行列的黑边问题
            float w = perW * 1.4143f * progress;
            float h = perH * 1.4143f * progress;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            for (int r = 0; r < row; r++)
            {
                float y = (r + 0.5f) * perH - h / 2;
                for (int c = 0; c < col; c++)
                {
                    float x = (c + 0.5f) * perW - w / 2;
                    path.AddEllipse(new RectangleF(x, y, w, h));
                }
            }
            return path;
        }
    }

    public class MaskEffect2 : MaskEffect
    {
        /// <summary>
        /// Swapping roles puts the target behind and the source inside the ellipses.
        /// </summary>
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        /// <summary>
        /// The ellipses scale with 1 - progress. At progress 0 the source covers every cell, and at
        /// progress 1 the path is empty, leaving only the target.
        /// </summary>
        protected override GraphicsPath GetFillPath(float progress)
        {//先由目标图全部覆盖，然后逐渐缩小
            //显示区域划分成是几行几列
            int row = 2;
            int col = 3;
            float perW = (float)width / col;
            float perH = (float)height / row;

            //扩大一个比例，以躲避首尾行列的黑边问题
            float w = perW * 1.4143f * (1 - progress);
            float h = perH * 1.4143f * (1 - progress);

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            for (int r = 0; r < row; r++)
            {
                float y = (r + 0.5f) * perH - h / 2;
                for (int c = 0; c < col; c++)
                {
                    float x = (c + 0.5f) * perW - w / 2;
                    path.AddEllipse(new RectangleF(x, y, w, h));
                }
            }
            return path;
        }
    }
}
