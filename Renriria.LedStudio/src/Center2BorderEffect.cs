/*
 * Builds the fill regions for two reveals that grow out of the centre of a width by height area: a
 * centred rectangle and a diamond. Each is scaled by progress, and MaskEffect fills it with the
 * foreground image.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 绘制从中心往四周发展的矩形算法
    /// </summary>
    public class Center2BorderRect : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            // The rectangle is progress times the full size and is centred. At 200x100 and
            // progress 0.5 it spans (50,25) to (150,75), and at progress 1 it covers everything.
            RectangleF rect = new RectangleF();
            rect.Width = width * progress;
            rect.Height = height * progress;
            rect.X = (width - rect.Width) / 2f;
            rect.Y = (height - rect.Height) / 2f;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);

            return path;
        }
    }

    /// <summary>
    /// 绘制从中心往四周发展的菱形算法
    /// </summary>
    public class Center2BorderDiamond : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            float xCenter = width / 2f;
            float yCenter = height / 2f;

            // Each tip sits width or height times progress from the centre. At progress 0.5 the
            // tips touch the midpoints of the edges, and only at progress 1 do the diamond's sides
            // reach the corners.
            PointF top = new PointF(xCenter, yCenter - height * progress);
            PointF right = new PointF(xCenter + width * progress, yCenter);
            PointF buttom = new PointF(xCenter, yCenter + height * progress);
            PointF left = new PointF(xCenter - width * progress, yCenter);

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            PointF[] pts;

            pts = new PointF[] { top, right, buttom, left };

            path.AddPolygon(pts);

            return path;
        }
    }
}
