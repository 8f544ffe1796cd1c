/*
 * Builds the fill regions for four diagonal wipes, each starting in one corner of a width by
 * height area. dis = (width + height) * progress is the distance, summed along x and y, from that
 * corner to the moving edge. The filled polygon is the part of the area on the corner's side of
 * that edge. Whether dis has passed the height, the width, both or neither decides whether the
 * region is a triangle, a quadrilateral or a pentagon. At progress 1 the region is the whole area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 绘制斜角线算法  左上-->右下
    /// </summary>
    public class TopLeftObliqueCoverEffect : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            int w = width;
            int h = height;

            // The edge is the line x + y = dis. top, left, right and buttom are where that line
            // meets the four sides, and only the crossings inside the area are used.
            float dis = (w + h) * progress;
            PointF[] pts;
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);

            PointF top = new PointF(dis, 0);
            PointF left = new PointF(0, dis);
            PointF right = new PointF(dis - h, h);
            PointF buttom = new PointF(w, dis - w);


            // With 200x100 and progress 0.5, dis is 150, which is past the height but not the
            // width. The width is larger, so the polygon is (0,0), (150,0), (50,100), (0,100).
            if (dis <= h && dis <= w)
            {
                pts = new PointF[] { p1, top, left };
            }
            else if (h < dis && w < dis)
            {
                pts = new PointF[] { p1, p2, buttom, right, p3 };
            }
            else if (w > h)
            {
                pts = new PointF[] { p1, top, right, p3 };
            }
            else
            {
                // When the area is at least as tall as it is wide, the edge runs from the right
                // side to the left side.
                pts = new PointF[] { p1, p2, buttom, left };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            return path;
        }
    }

    /// <summary>
    /// 绘制斜角线算法  从右至左
    /// </summary>
    public class TopRightObliqueCoverEffect : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            int w = width;
            int h = height;

            // Same scheme from the top-right corner, where the edge is (w - x) + y = dis.
            float dis = (w + h) * progress;
            PointF[] pts;
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p4 = new PointF(w, h);

            PointF top = new PointF(w - dis, 0);
            PointF left = new PointF(0, dis - w);
            PointF right = new PointF(w + h - dis, h);
            PointF buttom = new PointF(w, dis);

            if (dis <= h && dis <= w)
            {
                pts = new PointF[] { p2, buttom, top };
            }
            else if (h < dis && w < dis)
            {
                pts = new PointF[] { p2, p4, right, left, p1 };
            }
            else if (w > h)
            {
                pts = new PointF[] { p2, p4, right, top };
            }
            else
            {
                pts = new PointF[] { p2, buttom, left, p1 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            return path;
        }
    }

    /// <summary>
    /// 绘制斜角线算法  自左至右
    /// </summary>
    public class BottomLeftObliqueCoverEffect : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            int w = width;
            int h = height;

            // Same scheme from the bottom-left corner, where the edge is x + (h - y) = dis.
            float dis = (w + h) * progress;
            PointF[] pts;
            PointF p1 = new PointF(0, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);

            PointF top = new PointF(dis - h, 0);
            PointF left = new PointF(0, h - dis);
            PointF right = new PointF(dis, h);
            PointF buttom = new PointF(w, w + h - dis);

            if (dis <= h && dis <= w)
            {
                pts = new PointF[] { p3, left, right };
            }
            else if (h < dis && w < dis)
            {
                pts = new PointF[] { p3, p1, top, buttom, p4 };
            }
            else if (w > h)
            {
                pts = new PointF[] { p3, p1, top, right };
            }
            else
            {
                pts = new PointF[] { p3, left, buttom, p4 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            return path;
        }
    }

    /// <summary>
    /// 绘制斜角线算法  从右至左
    /// </summary>
    public class BottomRightObliqueCoverEffect : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            int w = width;
            int h = height;

            // Same scheme from the bottom-right corner, where the edge is (w - x) + (h - y) = dis.
            // At progress 1 the edge reaches (0,0) and the pentagon covers the area.
            float dis = (w + h) * progress;
            PointF[] pts;
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);

            PointF top = new PointF(w + h - dis, 0);
            PointF left = new PointF(0, w + h - dis);
            PointF right = new PointF(w - dis, h);
            PointF buttom = new PointF(w, h - dis);

            if (dis <= h && dis <= w)
            {
                pts = new PointF[] { p4, right, buttom };
            }
            else if (h < dis && w < dis)
            {
                pts = new PointF[] { p4, p3, left, top, p2 };
            }
            else if (w > h)
            {
                pts = new PointF[] { p4, right, top, p2 };
            }
            else
            {
                pts = new PointF[] { p4, p3, left, buttom };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            return path;
        }
    }
}
