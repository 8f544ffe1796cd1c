/*
 * Builds the fill regions for clock-hand wipes around the centre of a width by height area. Each
 * method turns progress into a sweep angle and treats the hand as a line through the centre with
 * slope k. It finds where that line crosses the top, left, bottom and right sides. The polygon
 * runs from the starting ray to the hand's crossing, adding the corners already passed. The 180
 * effects sweep two opposite sectors, the 90 effects four and the 360 effects one. The
 * counterclockwise classes negate the slope and mirror the corners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 绘制扇形算法(顺时针180度)
    /// </summary>
    public class clockwise180 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {//顺时针方向

            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // With theta = pi * progress, k = tan(pi/2 + theta) is the slope, in y-down screen
            // coordinates, of a ray turned clockwise by theta from straight up. At 200x100 and
            // progress 0.125, theta is 22.5 degrees and k is about -2.414.
            float k = (float)Math.Tan(angleT + Math.PI * progress);
            PointF[] pts, pts2;
            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h);
            PointF mid = new PointF(w / 2f, h / 2f);
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);

            // These are the crossings of y - h/2 = k(x - w/2) with y = 0, x = 0, y = h and x = w.
            // In the example, iPoint.X is about 120.7 and bPoint.X about 79.3.
            PointF iPoint = new PointF(w / 2 - h / (2 * k), 0);
            PointF lPoint = new PointF(0, h / 2 - k * w / 2);
            PointF bPoint = new PointF(w / 2 + h / (2 * k), h);
            PointF rPoint = new PointF(w, h / 2 + k * w / 2);

            // While the hand still meets the top edge, each sector is a triangle. One sector
            // starts at the top midpoint and a mirrored one at the bottom midpoint, so together
            // they fill the area by progress 1.
            if (progress < 0.5 && iPoint.X <= w && iPoint.X >= 0)
            {
                pts = new PointF[] { top, mid, iPoint };
                pts2 = new PointF[] { bootom, mid, bPoint };
            }
            else if (iPoint.X > w || iPoint.X < 0)
            {
                // Once iPoint leaves the top edge, the hand meets a side, so the top-right and
                // bottom-left corners join the sectors. At progress 0.5, k is near 0 and rPoint
                // sits at about mid-height.
                pts = new PointF[] { top, mid, rPoint, p2 };
                pts2 = new PointF[] { bootom, mid, lPoint, p3 };
            }
            else
            {
                // Past horizontal, the hand meets the bottom edge at bPoint. At progress 1,
                // bPoint.X is about w/2 and the two polygons are the right and left halves.
                pts = new PointF[] { top, mid, bPoint, p4, p2 };
                pts2 = new PointF[] { bootom, mid, iPoint, p1, p3 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            path.AddPolygon(pts);
            path.AddPolygon(pts2);

            return path;
        }
    }

    /// <summary>
    /// 绘制扇形算法(逆时针180度)
    /// </summary>
    public class counterclockwise180 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {//逆时针方向

            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // Negating k mirrors the hand so it turns anticlockwise from straight up. Each branch
            // uses the opposite corners to those of clockwise180.
            float k = -(float)Math.Tan(angleT + Math.PI * progress);
            PointF[] pts, pts2;

            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h);
            PointF mid = new PointF(w / 2f, h / 2f);

            PointF lp1 = new PointF(0, 0);
            PointF rp1 = new PointF(w, 0);
            PointF lp2 = new PointF(0, h);
            PointF rp2 = new PointF(w, h);

            PointF i = new PointF(w / 2 - h / (2 * k), 0);
            PointF l = new PointF(0, h / 2 - k * w / 2);
            PointF b = new PointF(w / 2 + h / (2 * k), h);
            PointF r = new PointF(w, h / 2 + k * w / 2);

            if (progress < 0.5 && i.X >= 0 && i.X <= w)
            {
                pts = new PointF[] { top, mid, i };
                pts2 = new PointF[] { bootom, mid, b };
            }
            else if (i.X > w || i.X < 0)
            {
                pts = new PointF[] { top, mid, l, lp1 };
                pts2 = new PointF[] { bootom, mid, r, rp2 };
            }
            else
            {
                pts = new PointF[] { top, mid, b, lp2, lp1 };
                pts2 = new PointF[] { bootom, mid, i, rp1, rp2 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            path.AddPolygon(pts);
            path.AddPolygon(pts2);

            return path;
        }
    }

    /// <summary>
    /// 绘制扇形算法(顺时针90度)
    /// </summary>
    public class clockwise90 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {//顺时针方向

            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // Here theta = (pi/2) * progress, so each of the four sectors sweeps at most a quarter
            // turn. k serves the hands starting at the top and bottom midpoints. _k = tan(theta)
            // serves the hands starting at the left and right midpoints, and is horizontal at
            // theta = 0. The underscored points are that line's crossings with the sides.
            float k = (float)Math.Tan(angleT + (Math.PI / 2) * progress);//斜率
            float _k = (float)Math.Tan((Math.PI / 2) * progress);//反斜率
            PointF[] pts, pts2, pts3, pts4;
            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h);
            PointF left = new PointF(0, h / 2f);
            PointF right = new PointF(w, h / 2f);
            PointF mid = new PointF(w / 2f, h / 2f);
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);
            PointF iPoint = new PointF(w / 2 - h / (2 * k), 0);
            PointF lPoint = new PointF(0, h / 2 - k * w / 2);
            PointF bPoint = new PointF(w / 2 + h / (2 * k), h);
            PointF rPoint = new PointF(w, h / 2 + k * w / 2);
            PointF _iPoint = new PointF(w / 2 - h / (2 * _k), 0);
            PointF _lPoint = new PointF(0, h / 2 - _k * w / 2);
            PointF _bPoint = new PointF(w / 2 + h / (2 * _k), h);
            PointF _rPoint = new PointF(w, h / 2 + _k * w / 2);

            // The top hand alone decides the branch for all four sectors. At 200x100 and progress
            // 0.25, iPoint.X is about 120.7 and _lPoint about (0, 8.6), so each sector is a thin
            // triangle.
            if (progress < 0.5 && iPoint.X <= w && iPoint.X >= 0)
            {
                pts = new PointF[] { top, mid, iPoint };
                pts2 = new PointF[] { bootom, mid, bPoint };
                pts3 = new PointF[] { left, mid, _lPoint };
                pts4 = new PointF[] { right, mid, _rPoint };
            }
            else
            {
                // Each sector adds the corner it has swept past: top-right for the top hand,
                // bottom-left for the bottom, top-left for the left and bottom-right for the
                // right.
                pts = new PointF[] { top, mid, rPoint, p2 };
                pts2 = new PointF[] { bootom, mid, lPoint, p3 };
                pts3 = new PointF[] { left, mid, _iPoint, p1 };
                pts4 = new PointF[] { right, mid, _bPoint, p4 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            path.AddPolygon(pts2);
            path.AddPolygon(pts3);
            path.AddPolygon(pts4);

            return path;
        }
    }

    /// <summary>
    /// 绘制扇形算法(逆时针90度)
    /// </summary>
    public class counterclockwise90 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            //逆时针方向
            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // Both slopes are negated, so every hand turns the other way and the second branch
            // uses the opposite corners.
            float k = -(float)Math.Tan(angleT + (Math.PI / 2) * progress);//斜率
            float _k = -(float)Math.Tan((Math.PI / 2) * progress);//反斜率
            PointF[] pts, pts2, pts3, pts4;
            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h);
            PointF left = new PointF(0, h / 2f);
            PointF right = new PointF(w, h / 2f);
            PointF mid = new PointF(w / 2f, h / 2f);
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);
            PointF iPoint = new PointF(w / 2 - h / (2 * k), 0);
            PointF lPoint = new PointF(0, h / 2 - k * w / 2);
            PointF bPoint = new PointF(w / 2 + h / (2 * k), h);
            PointF rPoint = new PointF(w, h / 2 + k * w / 2);
            PointF _iPoint = new PointF(w / 2 - h / (2 * _k), 0);
            PointF _lPoint = new PointF(0, h / 2 - _k * w / 2);
            PointF _bPoint = new PointF(w / 2 + h / (2 * _k), h);
            PointF _rPoint = new PointF(w, h / 2 + _k * w / 2);

            if (progress < 0.5 && iPoint.X <= w && iPoint.X >= 0)
            {
                pts = new PointF[] { top, mid, iPoint };
                pts2 = new PointF[] { bootom, mid, bPoint };
                pts3 = new PointF[] { left, mid, _lPoint };
                pts4 = new PointF[] { right, mid, _rPoint };
            }
            else
            {
                pts = new PointF[] { top, mid, lPoint, p1 };
                pts2 = new PointF[] { bootom, mid, rPoint, p4 };
                pts3 = new PointF[] { left, mid, _bPoint, p3 };
                pts4 = new PointF[] { right, mid, _iPoint, p2 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddPolygon(pts);
            path.AddPolygon(pts2);
            path.AddPolygon(pts3);
            path.AddPolygon(pts4);

            return path;
        }
    }

    /// <summary>
    /// 绘制扇形算法(顺时针360度)
    /// </summary>
    public class clockwise360 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {//顺时针方向
            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // theta = 2 * pi * progress gives a single hand one full turn. The point named bootom
            // is the centre (w/2, h/2), so each polygon starts with the ray from the top midpoint
            // down to the centre.
            float k = (float)Math.Tan(angleT + Math.PI * 2 * progress);
            PointF[] pts;
            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h / 2f);
            PointF p1 = new PointF(0, 0);
            PointF p2 = new PointF(w, 0);
            PointF p3 = new PointF(0, h);
            PointF p4 = new PointF(w, h);
            PointF iPoint = new PointF(w / 2 - h / (2 * k), 0);
            PointF lPoint = new PointF(0, h / 2 - k * w / 2);
            PointF bPoint = new PointF(w / 2 + h / (2 * k), h);
            PointF rPoint = new PointF(w, h / 2 + k * w / 2);

            // The branches follow the hand round: the top edge right of centre, then the right
            // side, the bottom, the left side, and the top again. Each later branch adds the
            // corners passed. At 200x100 and progress 0.375, k is 1 and bPoint.X is 150. This
            // gives top, centre, (150,100), (200,100), (200,0).
            if (progress < 0.25 && iPoint.X <= w)
            {
                pts = new PointF[] { top, bootom, iPoint };
            }
            else if (progress < 0.5 && (iPoint.X > w || iPoint.X < 0))
            {
                pts = new PointF[] { top, bootom, rPoint, p2 };
            }
            else if (0.25 < progress && progress < 0.75 && iPoint.X <= w && iPoint.X >= 0)
            {
                pts = new PointF[] { top, bootom, bPoint, p4, p2 };
            }
            else if (0.5 < progress && (iPoint.X > w || iPoint.X < 0))
            {
                pts = new PointF[] { top, bootom, lPoint, p3, p4, p2 };
            }
            else
            {
                // In the last stretch the hand is back on the top edge left of centre, so all four
                // corners are included. At progress 1, iPoint reaches the top midpoint and the
                // whole area is filled.
                pts = new PointF[] { top, bootom, iPoint, p1, p3, p4, p2 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            path.AddPolygon(pts);

            return path;
        }
    }

    /// <summary>
    /// 绘制扇形算法(逆时针360度)
    /// </summary>
    public class counterclockwise360 : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {//逆时针方向
            int w = width;
            int h = height;
            float angleT = (float)(Math.PI / 2);//常数

            // The negated slope turns the hand anticlockwise. The branches meet the left side, the
            // bottom, the right side and then the top, adding top-left, bottom-left, bottom-right
            // and top-right corners in that order.
            float k = -(float)Math.Tan(angleT + Math.PI * 2 * progress);
            PointF[] pts;

            PointF top = new PointF(w / 2f, 0);
            PointF bootom = new PointF(w / 2f, h / 2f);

            PointF lp1 = new PointF(0, 0);
            PointF rp1 = new PointF(w, 0);
            PointF lp2 = new PointF(0, h);
            PointF rp2 = new PointF(w, h);

            PointF i = new PointF(w / 2 - h / (2 * k), 0);
            PointF l = new PointF(0, h / 2 - k * w / 2);
            PointF b = new PointF(w / 2 + h / (2 * k), h);
            PointF r = new PointF(w, h / 2 + k * w / 2);

            if (progress < 0.25 && i.X <= w)
            {
                pts = new PointF[] { top, bootom, i };
            }
            else if (progress < 0.5 && (i.X > w || i.X < 0))
            {
                pts = new PointF[] { top, bootom, l, lp1 };
            }
            else if (0.25 < progress && progress < 0.75 && i.X <= w && i.X >= 0)
            {
                pts = new PointF[] { top, bootom, b, lp2, lp1 };
            }
            else if (0.5 < progress && (i.X > w || i.X < 0))
            {
                pts = new PointF[] { top, bootom, r, rp2, lp2, lp1 };
            }
            else
            {
                pts = new PointF[] { top, bootom, i, rp1, rp2, lp2, lp1 };
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            path.AddPolygon(pts);

            return path;
        }
    }
}
