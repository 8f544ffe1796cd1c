/*
 * Defines mask shapes for transitions: each MaskEffect subclass overrides GetFillPath to turn a
 * progress value into a GraphicsPath sized from the inherited width and height. The Center2Border
 * shapes and the shutters grow with progress, empty at 0 and covering the area at 1. The
 * Border2Center and Close shapes first replace progress with 1 minus progress, so they start full
 * and shrink to nothing. Those shapes also return false from UseSourceAsBackground, and the base
 * class decides how the path and that flag are used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace Renriria.LedStudio
{
    public class Center2BorderCross : MaskEffect
    {
        /// <summary>
        /// Joins a full-width band of height height*progress with a full-height band of width
        /// width*progress, both centered. Width 100, height 60 and progress 0.5 give a band 30 high
        /// at y 15 and a band 50 wide at x 25.
        /// </summary>
        protected override GraphicsPath GetFillPath(float progress)
        {
            RectangleF rect = new RectangleF();
            rect.Width = width;
            rect.Height = height * progress;
            rect.X = 0;
            rect.Y = (height - rect.Height) / 2;

            RectangleF rect1 = new RectangleF();
            rect1.Width = width * progress;
            rect1.Height = height;
            rect1.X = (width - rect1.Width) / 2;
            rect1.Y = 0;

            // Winding fill keeps the square where the bands overlap filled; under Alternate its
            // winding count of 2 would leave it empty.
            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);
            path.AddRectangle(rect1);

            return path;
        }
    }

    public class Center2BorderCircle : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            // This diameter is √2 times the true diagonal. Width 300 and height 400 give about 707
            // against a diagonal of 500, so the circle reaches the corners near progress 0.71. X
            // and Y go negative once the circle outgrows the area, and the shape stays a circle
            // when width and height differ.
            float diagonal = (float) Math.Sqrt(2*(width*width + height*height));

            RectangleF rect = new RectangleF();
            rect.Width = diagonal * progress;
            rect.Height = diagonal * progress;
            rect.X = (width - rect.Width) / 2;
            rect.Y = (height - rect.Height) / 2;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddEllipse(rect);

            return path;
        }
    }

    public class Border2CenterRect : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            // With progress inverted, progress 0.25 leaves a centered rectangle three quarters of
            // the size along each side.
            progress = 1 - progress;

            RectangleF rect = new RectangleF();
            rect.Width = width * progress;
            rect.Height = height * progress;
            rect.X = (width - rect.Width) / 2;
            rect.Y = (height - rect.Height) / 2;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);

            return path;
        }
    }

    public class Border2CenterDiamond : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            progress = 1 - progress;

            float cx = width / 2f;
            float cy = height / 2f;

            // At progress 0 the vertices sit a full width and height from the center, so the
            // diamond's edges pass exactly through the rectangle's corners. Width 100 and height
            // 60 give (50,-30), (150,30), (50,90) and (-50,30), and corner (0,0) lies on the edge
            // from (-50,30) to (50,-30).
            PointF point1 = new PointF(cx, cy - height * progress);
            PointF point2 = new PointF(cx + width * progress, cy);
            PointF point3 = new PointF(cx, cy + height * progress);
            PointF point4 = new PointF(cx - width * progress, cy);

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            PointF[] points = new PointF[] {point1, point2, point3, point4};
            path.AddPolygon(points);

            return path;
        }
    }

    public class Border2CenterCross : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            // Uses the same two centered bands as Center2BorderCross, which thin from full cover
            // to nothing; Winding fill again keeps the overlap filled.
            progress = 1 - progress;

            RectangleF rect = new RectangleF();
            rect.Width = width;
            rect.Height = height * progress;
            rect.X = 0;
            rect.Y = (height - rect.Height) / 2;

            RectangleF rect1 = new RectangleF();
            rect1.Width = width * progress;
            rect1.Height = height;
            rect1.X = (width - rect1.Width) / 2;
            rect1.Y = 0;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);
            path.AddRectangle(rect1);

            return path;
        }
    }

    public class Border2CenterCircle : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            progress = 1 - progress;

            // With the same enlarged diameter, the corners stay covered until progress passes
            // about 0.29.
            float diagonal = (float)Math.Sqrt(2 * (width * width + height * height));

            RectangleF rect = new RectangleF();
            rect.Width = diagonal * progress;
            rect.Height = diagonal * progress;
            rect.X = (width - rect.Width) / 2;
            rect.Y = (height - rect.Height) / 2;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddEllipse(rect);

            return path;
        }
    }

    public class CloseLeftRight : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            progress = 1 - progress;

            RectangleF rect = new RectangleF();
            // Width 200 at progress 0.75 leaves a full-height band 50 wide at x 75, closing toward
            // the vertical center line.
            rect.Width = width * progress;
            rect.Height = height;
            rect.X = (width - rect.Width) / 2;
            rect.Y = 0;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);

            return path;
        }
    }

    public class CloseUpDown : MaskEffect
    {
        protected override bool UseSourceAsBackground()
        {
            return false;
        }

        protected override GraphicsPath GetFillPath(float progress)
        {
            progress = 1 - progress;

            RectangleF rect = new RectangleF();
            rect.Width = width;
            // The full-width band closes from top and bottom toward the horizontal center line.
            rect.Height = height * progress;
            rect.X = 0;
            rect.Y = (height - rect.Height) / 2;

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rect);

            return path;
        }
    }

    public class ShutterHorizontal : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            // The width is split into ten equal strips, each filled from its left edge by progress
            // times the strip width. Width 200 at progress 0.25 gives rectangles 5 wide at x 0,
            // 20, 40 and so on. The float divisor keeps fractions, so width 105 gives strips 10.5
            // wide.
            int num = 10;
            RectangleF[] rects = new RectangleF[num];
            float w = width/(float) num;
            for (int i = 0; i < num; i++)
            {
                rects[i].Width = w * progress;
                rects[i].Height = height;
                rects[i].X = w * i;
                rects[i].Y = 0;
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangles(rects);

            return path;
        }
    }

    public class ShutterVertical : MaskEffect
    {
        protected override GraphicsPath GetFillPath(float progress)
        {
            // Uses the same ten-strip scheme down the height, with each strip filling from its top
            // edge.
            int num = 10;
            RectangleF[] rects = new RectangleF[num];
            float h = height/(float) num;
            for (int i = 0; i < num; i++)
            {
                rects[i].Width = width;
                rects[i].Height = h * progress;
                rects[i].X = 0;
                rects[i].Y = h * i;
            }

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            path.AddRectangles(rects);

            return path;
        }
    }

}
