/*
 * Draws mind-map node shapes onto a GDI+ Graphics supplied by the caller: speech bubbles with a
 * tail, block arrows, and plain rectangles, rounded rectangles, rhombi, ellipses and clouds, each
 * filled when a Brush is passed. Each shape is placed by a top-left initPoint plus a width and
 * height, and most positions inside it are integer fractions of those sizes. The polygon shapes
 * build a point list, stroke it one segment at a time and then fill a GraphicsPath made from the
 * same points; the arrow shapes share the drawOrFill helper for this. The curved shapes build one
 * GraphicsPath, then draw and fill it. The message-box and arrow methods use the shared pen field,
 * the plain shape methods take a pen argument, and DrawBorder clears the surface before drawing
 * one of three plain shapes chosen by number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace 心智图1._0
{
    class MindMap_Border
    {
        /// <summary>
        /// Shared 2-pixel black outline pen used by the message-box and arrow methods and by
        /// DrawBorder; drawRoundRect, drawRect, drawRhombus, drawEllipse and drawCloud stroke with
        /// their own pen parameter, which hides this field inside them.
        /// </summary>
        Pen pen = new Pen(Color.Black, 2);
        /// <summary>
        /// 绘制消息框
        /// </summary>
        public void drawRectMessageBox(Graphics graphics, Point initPoint,int width,int height,int arrow,Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            // The body takes the top two thirds of the box and the tail the bottom third. Points
            // run clockwise from the top-left corner, and the list ends on initPoint again so the
            // outline closes. Example width 90, height 60 at (0,0): (0,0), (90,0), (90,40),
            // (60,40), the tail, (0,40), (0,0).
            points.Add(initPoint);
            Point point = new Point(initPoint.X + width, initPoint.Y);
            points.Add(point);
            // height / 3 * 2 truncates before it multiplies: height 50 gives 16 * 2 = 32, not 33.
            point = new Point(point.X, point.Y + height / 3*2);
            points.Add(point);
            // The bottom edge steps in by one third of the width, and the tail starts from this
            // point.
            point = new Point(point.X - width / 3, point.Y);
            points.Add(point);
            // arrow 0 puts the tail tip toward the left and arrow 1 toward the right; any other
            // value adds no tail.
            if(arrow == 0)
            {
                // Continuing the example from (60,40): the tip is (60 - 45, 40 + 20) = (15,60),
                // and the tail then returns to (30,40), which is width/3 from the left edge.
                point = new Point(point.X - width / 2, point.Y+height/3);
                points.Add(point);
                point = new Point(point.X + width / 6, point.Y - height / 3);
                points.Add(point);
            }
            else if(arrow == 1)
            {
                // Here the tip is (60 + 15, 60) = (75,60) and the tail returns to (60 + 15 - 45,
                // 40) = (30,40), the same X as the other branch, so the next step reaches the left
                // edge for width 90.
                point = new Point(point.X + width / 6, point.Y + height / 3);
                points.Add(point);
                point = new Point(point.X - width / 2, point.Y - height / 3);
                points.Add(point);
            }
            // Finishes the bottom edge at the left side; the closing initPoint then runs up the
            // left edge.
            point = new Point(point.X - width / 3, point.Y);
            points.Add(point);
            points.Add(initPoint);
            //绘制
            Point[] pointArray = new Point[points.Count];
            // Strokes each consecutive pair of points while copying them into the array that the
            // fill uses.
            for (int i = 0; i < points.Count; i++)
            {
                pointArray[i] = points[i];
                if (i != points.Count - 1)
                {
                    graphics.DrawLine(pen, points[i], points[i + 1]);
                }
            }
            // The fill is painted after the outline, so it lies over the inner part of the 2-pixel
            // stroke.
            if (fillColor != null)
            {
                // FillPath treats the open run of lines as closed. The path is disposed as soon as
                // the fill is done.
                GraphicsPath path = new GraphicsPath();
                path.AddLines(pointArray);
                graphics.FillPath(fillColor, path);
                path.Dispose();
            }
            
        }
        /// <summary>
        /// 绘制圆角矩形消息框
        /// </summary>
        public void drawRoundRectMessageBox(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            List<Point> points = new List<Point>();
            // length is the body height, two thirds of height, and the tail fills the rest.
            // Corners are cut off by width/10 across and length/10 down.
            int length = height / 3 * 2;
            // Example width 100, height 90 gives length 60: (0,6), (10,0), (90,0), (100,6),
            // (100,54), (90,60), (70,60), the tail tip, (30,60), (10,60), (0,54), (0,6).
            Point point = new Point(initPoint.X, initPoint.Y + length / 10);
            points.Add(point);
            point = new Point(initPoint.X + width / 10, initPoint.Y);
            points.Add(point);
            // width / 10 * 9 truncates first: width 95 gives 9 * 9 = 81.
            point = new Point(initPoint.X + width / 10 * 9, initPoint.Y);
            points.Add(point);
            point = new Point(initPoint.X + width, initPoint.Y + length / 10);
            points.Add(point);
            point = new Point(initPoint.X + width, initPoint.Y + length / 10 * 9);
            points.Add(point);
            point = new Point(initPoint.X + width / 10 * 9, initPoint.Y + length);
            points.Add(point);
            point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + length);
            points.Add(point);
            // arrow 0 puts the tip at 8/10 of the width and arrow 1 at 2/10, both on the bottom
            // edge; each tail leaves the body between 7/10 and 3/10. Any other value leaves eleven
            // points instead of twelve, which shifts the indices used by the switch below.
            if (arrow == 0)
            {
                point = new Point(initPoint.X + width/10*8, initPoint.Y + height);
                points.Add(point);
            }
            else if (arrow == 1)
            {
                point = new Point(initPoint.X + width / 10 *2, initPoint.Y + height);
                points.Add(point);
            }
            point = new Point(initPoint.X+width/10*3, initPoint.Y + length);
            points.Add(point);
            point = new Point(initPoint.X + width / 10, initPoint.Y + length);
            points.Add(point);
            point = new Point(initPoint.X, initPoint.Y +length/10*9);
            points.Add(point);
            point = new Point(initPoint.X, initPoint.Y + length / 10);
            points.Add(point);
            //绘制
            Point[] pointArray = new Point[points.Count];
            for (int i = 0; i< points.Count; i++)
            {
                pointArray[i] = points[i];
                if (i != points.Count - 1)
                {
                    // With a tail, indices 0, 2 and 4 start the top-left, top-right and
                    // bottom-right cut corners, and index 8 starts the bottom edge just after the
                    // tail. These four segments go through DrawCurve with only two points; every
                    // other segment goes through DrawLine.
                    switch (i)
                    {
                        case 0:
                        case 2:
                        case 4:
                        case 8:
                            // DrawCurve takes PointF, so the two Points convert implicitly.
                            PointF[] curvePoint = new PointF[] {
                     points[i],
                     points[i+1]
                };
                            graphics.DrawCurve(pen, curvePoint); break;
                        default:
                            graphics.DrawLine(pen, points[i], points[i + 1]);break;
                    }
                }
                
            }
            if (fillColor != null)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddLines(pointArray);
                graphics.FillPath(fillColor, path);
                path.Dispose();
            }
        }

        /// <summary>
        /// 绘制椭圆
        /// </summary>
        public void drawEllipseMessageBox(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            // pointTops gets the arc below the centre (isTop false), traced left to right with the
            // tail tip inserted. pointBottoms gets the arc above the centre (isTop true), traced
            // right to left.
            List<Point> pointTops = new List<Point>();
            List<Point> pointBottoms = new List<Point>();
            // radius is the horizontal semi-axis and center the vertical one. The ellipse is
            // centred at (initPoint.X + radius, initPoint.Y + center), so it fills the top two
            // thirds of height and the tail reaches the bottom edge.
            int radius = width / 2;
            int center = height / 3;
            Point point1 = new Point(initPoint.X + radius, initPoint.Y + center);
            // Columns strictly between width/2 and width/3*2 are skipped, leaving a gap for the
            // tail. Example width 120, height 90: radius 60 and center 30; columns 61 to 79 are
            // skipped, column 60 gives (60,60), the tip comes next, and then column 80 gives
            // (80,58).
            for (int i = 0; i < width; i++)
            {
                if (i <= width / 2 || i >= width / 3 * 2)
                {
                    Point tempPoint = new Point(initPoint.X + i, calculatePointY(initPoint.X + i, point1, radius, center, false));
                    pointTops.Add(tempPoint);
                    // The tip is added right after the middle column, so the outline runs down to
                    // it and back up to the first column past the gap.
                    if (i == width / 2)
                    {
                        // arrow 0 puts the tip at width/6 and arrow 1 at width*5/6, both on the
                        // bottom edge. With any other value, the middle-column point is simply
                        // added a second time.
                        if (arrow == 0)
                            tempPoint = new Point(initPoint.X + width / 6, initPoint.Y + height);
                        else if (arrow == 1)
                            tempPoint = new Point(initPoint.X + width / 6 * 5, initPoint.Y + height);
                        pointTops.Add(tempPoint);
                    }
                }
            }

            for (int i = radius * 2; i > 0; i--)
            {
                // isTop true gives the arc above the centre. It runs from the right end (i =
                // radius*2, one less than an odd width, so no column lies beyond the radius) back
                // towards the left, so it continues the outline from where pointTops ends.
                Point tempPoint1 = new Point(initPoint.X + i, calculatePointY(initPoint.X + i, point1, radius, center, true));
                pointBottoms.Add(tempPoint1);
            }

            // Fill array layout: the pointTops entries, a repeat of the last one, the pointBottoms
            // entries, and then pointTops[0] again to close the shape. This accounts for the two
            // extra slots.
            Point[] pointArray = new Point[pointTops.Count + pointBottoms.Count + 2];
            for (int j = 0; j < pointTops.Count; j++)
            {
                pointArray[j] = pointTops[j];
                if (j != pointTops.Count - 1)
                {
                    graphics.DrawLine(pen, pointTops[j], pointTops[j + 1]);
                }
            }
            // The slot after the lower arc repeats its last point, so in the fill the lower arc's
            // right end runs straight into pointBottoms[0].
            pointArray[pointTops.Count] = pointTops[pointTops.Count - 1];
            Point pointTop = pointTops[pointTops.Count - 2];
            Point pointBottom = pointBottoms[0];
            // Writes the two seam points to the console output; this has no effect on the drawing.
            System.Console.WriteLine("" + pointTop + "--------" + pointBottom);
            // Joins the right end of the upper arc to the next-to-last lower-arc point.
            graphics.DrawLine(pen, pointBottoms[0], pointTops[pointTops.Count - 2]);
            for (int j = 0; j < pointBottoms.Count; j++)
            {
                // The pointBottoms entries start one slot after the repeated point.
                pointArray[pointTops.Count + 1 + j] = pointBottoms[j];
                if (j != pointBottoms.Count - 1)
                {
                    graphics.DrawLine(pen, pointBottoms[j], pointBottoms[j + 1]);
                }
            }
            pointArray[pointTops.Count + pointBottoms.Count + 1] = pointTops[0];
            // Closes the outline on the left, from the upper arc's last column (initPoint.X + 1)
            // to the first lower-arc point at column 0, which lies exactly at the centre's Y.
            graphics.DrawLine(pen, pointBottoms[pointBottoms.Count - 1], pointTops[0]);
            //填充
            if (fillColor != null)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddLines(pointArray);
                graphics.FillPath(fillColor, path);
                path.Dispose();
            }
        }

        /// <summary>
        /// 绘制云朵
        /// </summary>
        public void drawCloudMessageBox(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            // The cloud body is built from eleven arcs on a grid of widthUnit = width/5 and
            // lengthUnit = length/10, where length is two thirds of height. Example width 100,
            // height 90: length 60, lengthUnit 6 and widthUnit 20. The first arc's box is then at
            // (20,18) and measures 50 by 21, because 20/2*5 = 50 and 6/2*7 = 21.
            int length = height / 3 * 2;
            int lengthUnit = length / 10;
            int widthUnit = width / 5;
            GraphicsPath path = new GraphicsPath();
            // Each AddArc in the same figure is joined to the end of the previous arc by a
            // straight segment, so the eleven arcs form one connected outline. Start angles above
            // 360, such as 400, wrap around.
            path.AddArc(initPoint.X + widthUnit, initPoint.Y + lengthUnit * 3, widthUnit / 2 * 5, lengthUnit / 2 * 7, 115, 110);
            path.AddArc(initPoint.X + widthUnit / 3 * 4, initPoint.Y + lengthUnit / 3 * 5, widthUnit / 2 * 5, lengthUnit * 3, 170, 190);
            path.AddArc(initPoint.X + widthUnit / 3 * 10, initPoint.Y + lengthUnit * 1, widthUnit * 2, lengthUnit * 2, 180, 170);
            path.AddArc(initPoint.X + widthUnit * 5, initPoint.Y + lengthUnit * 1, widthUnit * 2, lengthUnit * 2, 180, 170);
            path.AddArc(initPoint.X + widthUnit / 3 * 21, initPoint.Y + lengthUnit * 1, widthUnit * 2, lengthUnit * 2, 180, 190);
            path.AddArc(initPoint.X + widthUnit / 3 * 23, initPoint.Y + lengthUnit / 2 * 5, widthUnit * 2, lengthUnit * 2, 290, 170);
            path.AddArc(initPoint.X + widthUnit / 3 * 21, initPoint.Y + lengthUnit * 4, widthUnit * 3, lengthUnit * 3, 400, 210);
            path.AddArc(initPoint.X + widthUnit / 3 * 20, initPoint.Y + lengthUnit * 7, widthUnit * 3, lengthUnit * 3, 280, 240);
            path.AddArc(initPoint.X + widthUnit / 2 * 7, initPoint.Y + lengthUnit * 9, widthUnit * 4, lengthUnit * 4, 340, 210);
            path.AddArc(initPoint.X + widthUnit / 2 * 3, initPoint.Y + lengthUnit * 9, widthUnit * 2, lengthUnit * 3, 340, 240);
            path.AddArc(initPoint.X + widthUnit * 1, initPoint.Y + lengthUnit * 6, widthUnit * 3, lengthUnit * 4, 140, 140);
            // Closes the body back to the start of the first arc before the tail circles are
            // added.
            path.CloseFigure();
            // The tail is three shrinking ellipses below the body, each one its own closed figure.
            // arrow 0 steps them to the left, at 4, 3.5 and then 3 widthUnits, and arrow 1 steps
            // them to the right, at 4, 5 and then 6; any other value adds none.
            if (arrow == 0)
            {
                path.AddEllipse(initPoint.X + widthUnit * 4, initPoint.Y + length + lengthUnit / 2 * 9, widthUnit * 2, lengthUnit * 2);
                path.AddEllipse(initPoint.X + widthUnit / 2 * 7, initPoint.Y + length + lengthUnit / 2 * 15, widthUnit / 3 * 4, lengthUnit / 3 * 4);
                path.AddEllipse(initPoint.X + widthUnit * 3, initPoint.Y + length + lengthUnit / 2 * 20, widthUnit / 3 * 2, lengthUnit / 3 * 2);
            }
            else if (arrow == 1)
            {
                path.AddEllipse(initPoint.X + widthUnit * 4, initPoint.Y + length + lengthUnit / 2 * 9, widthUnit * 2, lengthUnit * 2);
                path.AddEllipse(initPoint.X + widthUnit * 5, initPoint.Y + length + lengthUnit / 2 * 15, widthUnit / 3 * 4, lengthUnit / 3 * 4);
                path.AddEllipse(initPoint.X + widthUnit * 6, initPoint.Y + length + lengthUnit / 2 * 20, widthUnit / 3 * 2, lengthUnit / 3 * 2);
            }
            // Outline and fill both use the same path, so the tail ellipses are stroked and filled
            // along with the body.
            graphics.DrawPath(pen, path);
            if (fillColor != null)
            {
                graphics.FillPath(fillColor, path);
            }
            path.Dispose();
        }

        /// <summary>
        /// 计算椭圆从坐标
        /// </summary>
        private int calculatePointY(int pointX, Point op, int longAxis, int shortAxis, Boolean isTop)
        {
            // Solves the ellipse equation for y: y = cy ± b·sqrt(1 − (x − cx)²/a²), where a =
            // longAxis and b = shortAxis. Screen Y grows downward, so isTop subtracts, giving the
            // arc above the centre, and the other branch adds. The cast truncates toward zero.
            // Example: centre Y 30, a 60, b 30 and x 20 from the centre give sqrt(800) ≈ 28.28, so
            // the result is 1 on top and 58 below. pointX must stay within longAxis of op.X for
            // the root to be real.
            if (isTop)
            {
                return (int)(op.Y - Math.Sqrt(((1 - Math.Pow(pointX - op.X, 2) / Math.Pow(longAxis, 2))) * Math.Pow(shortAxis, 2)));
            }
            return (int)(Math.Sqrt(((1 - Math.Pow(pointX - op.X, 2) / Math.Pow(longAxis, 2))) * Math.Pow(shortAxis, 2)) + op.Y);

        }
        /// <summary>
        /// 绘制箭头
        /// </summary>
        public void drawArrow1(Graphics graphics, Point initPoint,int width,int height,int arrow,Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            // arrow 0 draws a left-pointing block arrow whose head fills the left 3/10 of the
            // width and whose shaft covers the middle half of the height. arrow 1 mirrors it, with
            // the head running from 7/10 to the right edge. Any other value leaves the list empty,
            // so no outline is drawn.
            if (arrow == 0)
            {
                // Points go around the outline and end on the first point, so drawOrFill's segment
                // loop closes the shape. Example width 100, height 80: the tip is (0,40), the head
                // corners are (30,0) and (30,80), and the shaft runs from y 20 to y 60 out to x
                // 100.
                Point point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X+width, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 4*3);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
            }
            else if(arrow == 1)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 4*3);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 4*3);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 4);
                points.Add(point);
            }

            //绘制
            drawOrFill(graphics, fillColor, points);
        }
        /// <summary>
        /// Vertical block arrow. arrow 0 points up, with the head in the top 3/10 of the height;
        /// arrow 1 points down, with the head starting at 7/10. In both, the shaft spans the middle
        /// half of the width, from width/4 to width*3/4.
        /// </summary>
        public void drawArrow2(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            if (arrow == 0)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 10*3);
                points.Add(point);
                point = new Point(initPoint.X + width / 2, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 10 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 4 * 3, initPoint.Y + height / 10 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 4 * 3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 4, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 4, initPoint.Y + height /10*3);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 10 * 3);
                points.Add(point);
            }
            else if (arrow == 1)
            {
                Point point = new Point(initPoint.X + width / 4, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 4 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 4 * 3, initPoint.Y + height / 10 * 7);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 10 * 7);
                points.Add(point);
                point = new Point(initPoint.X + width / 2, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 10 * 7);
                points.Add(point);
                point = new Point(initPoint.X + width / 4, initPoint.Y + height / 10 * 7);
                points.Add(point);
                point = new Point(initPoint.X + width / 4, initPoint.Y);
                points.Add(point);
            }

            //绘制
            drawOrFill(graphics, fillColor, points);
        }
        /// <summary>
        /// Tag shape: a rectangle with one pointed end whose tip sits at mid-height. arrow 0 points
        /// left, with the slant over the left 3/10 of the width; arrow 1 points right, with the
        /// slant starting at 7/10.
        /// </summary>
        public void drawArrow3(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            if (arrow == 0)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
            }
            else if (arrow == 1)
            {
                Point point = new Point(initPoint.X, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 *7, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y);
                points.Add(point);
            }

            //绘制
            drawOrFill(graphics, fillColor, points);
        }
        /// <summary>
        /// Chevron: the drawArrow3 tag with its flat end notched to the same depth of 3/10 of the
        /// width. arrow 0 points left, with the notch vertex at 7/10 of the width; arrow 1 points
        /// right, with the notch vertex at 3/10.
        /// </summary>
        public void drawArrow4(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            if (arrow == 0)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
            }
            else if (arrow == 1)
            {
                Point point = new Point(initPoint.X, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y);
                points.Add(point);
            }

            //绘制
            drawOrFill(graphics, fillColor, points);
        }
        public void drawArrow5(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            // heightUnit is two thirds of the width, truncated twice: width 150 gives 100, and
            // width 100 gives 6 * 10 = 60. It is the horizontal length of the arrow polygon, and
            // the remaining width holds two narrow bars.
            int heightUnit = width / 15 * 10;
            // arrow 0 draws a left-pointing arrow over the first heightUnit with two bars to its
            // right. Example width 150, height 80: the arrow reaches x 100, bar one runs from 105
            // to 115 and bar two from 120 to 125, and both span y 20 to 60.
            if (arrow == 0)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit / 10 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit / 10 * 3, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit, initPoint.Y + height / 4*3);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit/10*3, initPoint.Y + height / 4*3);
                points.Add(point);
                point = new Point(initPoint.X + heightUnit/10*3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);

                // The bars are stroked and filled here directly; only the arrow polygon goes
                // through drawOrFill.
                Rectangle rectangleTitle1 = new Rectangle(initPoint.X + heightUnit+width/15/2,initPoint.Y+height/4,width/15,height/2);
                graphics.DrawRectangle(pen, rectangleTitle1);
                Rectangle rectangleTitle2 = new Rectangle(initPoint.X + heightUnit +width/15*2, initPoint.Y + height / 4, width / 15/2, height / 2);
                graphics.DrawRectangle(pen, rectangleTitle2);
                //填充
                if (fillColor != null)
                {
                    graphics.FillRectangle(fillColor, rectangleTitle1);
                    graphics.FillRectangle(fillColor, rectangleTitle2);
                }
            }
            else if (arrow == 1)
            {
                // arrow 1 mirrors the layout: a thin bar at the left edge, a wider bar starting at
                // width/15, and the right-pointing arrow starting at width/6. With width 150, the
                // bars cover x 0 to 5 and 10 to 20, and the arrow runs from 25 to 125.
                Rectangle rectangleTitle1 = new Rectangle(initPoint.X, initPoint.Y + height / 4, width / 15 / 2, height / 2);
                graphics.DrawRectangle(pen, rectangleTitle1);
                Rectangle rectangleTitle2 = new Rectangle(initPoint.X+width/15, initPoint.Y + height / 4, width / 15, height / 2);
                graphics.DrawRectangle(pen, rectangleTitle2);
                //填充
                if (fillColor != null)
                {
                    graphics.FillRectangle(fillColor, rectangleTitle2);
                    graphics.FillRectangle(fillColor, rectangleTitle1);
                }

                // The arrow is offset by width/6 to clear the bars. Its shaft covers the middle
                // half of the height, and its head starts at 7/10 of heightUnit.
                Point point = new Point(initPoint.X +width / 6, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 6 + heightUnit / 10 * 7, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 6 + heightUnit / 10 * 7, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 6 + heightUnit, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 6 + heightUnit / 10 * 7, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 6 + heightUnit / 10 * 7, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 6, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 6, initPoint.Y + height / 4);
                points.Add(point);
            }

            //绘制
            drawOrFill(graphics, fillColor, points);
        }
        /// <summary>
        /// Block arrow with a notched tail. arrow 0 points left, with the head in the left 3/10 and
        /// the tail notch reaching in to 7/10 at mid-height. arrow 1 points right, with the head
        /// starting at 7/10 and the notch at 3/10.
        /// </summary>
        public void drawArrow6(Graphics graphics, Point initPoint, int width, int height, int arrow, Brush fillColor)
        {
            //多边形
            List<Point> points = new List<Point>();
            if (arrow == 0)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 2);
                points.Add(point);
            }
            else if (arrow == 1)
            {
                Point point = new Point(initPoint.X, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 4);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y);
                points.Add(point);
                point = new Point(initPoint.X + width, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 7, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 4 * 3);
                points.Add(point);
                point = new Point(initPoint.X + width / 10 * 3, initPoint.Y + height / 2);
                points.Add(point);
                point = new Point(initPoint.X, initPoint.Y + height / 4);
                points.Add(point);
            }
            //绘制
            drawOrFill(graphics, fillColor, points);
            
        }



        /// <summary>
        /// Strokes each consecutive pair of points with the shared pen, then fills the polygon
        /// through a GraphicsPath when a brush is given. The stroke closes only because every
        /// caller's list for arrow 0 and 1 ends on its first point; the fill is closed by FillPath
        /// itself. An empty list strokes nothing.
        /// </summary>
        private void drawOrFill(Graphics graphics, Brush fillColor, List<Point> points)
        {
            //绘制
            Point[] pointArray = new Point[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                pointArray[i] = points[i];
                if (i != points.Count - 1)
                {
                    graphics.DrawLine(pen, points[i], points[i + 1]);
                }
            }
            //填充
            if (fillColor != null)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddLines(pointArray);
                graphics.FillPath(fillColor, path);
                path.Dispose();
            }
        }

        /// <summary>
        /// Draws a rounded rectangle clockwise as four edges and four quarter arcs with float
        /// coordinates, using the pen parameter in place of the shared field. Consecutive segments
        /// in one GraphicsPath figure are joined by straight lines, which bridges the gap where an
        /// edge stops 2*radius from a corner and its arc starts at radius. With radius 1, as
        /// DrawBorder passes it, each corner arc box is 2 by 2.
        /// </summary>
        public void drawRoundRect(Graphics graphics,Pen pen, Point initPoint, int width, int height, float radius,Brush fillColor)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(initPoint.X + radius, initPoint.Y, initPoint.X + width - radius * 2, initPoint.Y);
            graphicsPath.AddArc(initPoint.X + width - radius * 2, initPoint.Y, radius * 2, radius * 2, 270, 90); //右上角圆弧 

            graphicsPath.AddLine(initPoint.X + width, initPoint.Y+ radius, initPoint.X + width, initPoint.Y+ height - radius * 2);
            graphicsPath.AddArc(initPoint.X + width - radius * 2, initPoint.Y+ height   - radius * 2, radius * 2, radius * 2, 0, 90);  //右下角圆弧

            graphicsPath.AddLine(initPoint.X + width - radius * 2, initPoint.Y+ height, initPoint.X + radius, initPoint.Y+ height);
            graphicsPath.AddArc(initPoint.X, initPoint.Y+ height - radius * 2, radius * 2, radius * 2, 90, 90);     //左下角圆弧

            graphicsPath.AddLine(initPoint.X, initPoint.Y+ height - radius * 2, initPoint.X, initPoint.Y+ radius);
            graphicsPath.AddArc(initPoint.X, initPoint.Y, radius * 2, radius * 2, 180, 90);  //左上角圆弧

            graphicsPath.CloseFigure();           //合并图形，使首尾相连

            graphics.DrawPath(pen, graphicsPath); //绘制图形

            if(fillColor != null)
            {
                graphics.FillPath(fillColor, graphicsPath);
            }
            
            //释放线条对象占用的所有资源
            graphicsPath.Dispose();
        }
        /// <summary>
        /// Strokes the rectangle with the given pen, then fills it through a one-rectangle path
        /// when a brush is given.
        /// </summary>
        public void drawRect(Graphics graphics,Pen pen, Point initPoint, int width, int height, Brush fillColor)
        {
            Rectangle rectangle = new Rectangle(initPoint.X, initPoint.Y, width, height);
            graphics.DrawRectangle(pen, rectangle);
            if (fillColor != null)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(rectangle);
                graphics.FillPath(fillColor, path);
                path.Dispose();
            }
        }
        /// <summary>
        /// Draws a diamond through the midpoints of the bounding box's edges. Example width 100,
        /// height 60 at (0,0): (0,30), (50,0), (100,30), (50,60).
        /// </summary>
        public void drawRhombus(Graphics graphics,Pen pen,Point initPoint,int width,int height, Brush fillColor)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(initPoint.X, initPoint.Y + height / 2, initPoint.X + width / 2, initPoint.Y);
            graphicsPath.AddLine(initPoint.X + width / 2, initPoint.Y, initPoint.X + width, initPoint.Y + height / 2);
            graphicsPath.AddLine(initPoint.X + width, initPoint.Y + height / 2, initPoint.X + width / 2, initPoint.Y + height);
            graphicsPath.AddLine(initPoint.X + width / 2, initPoint.Y + height, initPoint.X, initPoint.Y + height / 2);
            graphicsPath.CloseFigure();
            graphics.DrawPath(pen, graphicsPath);
            if (fillColor != null)
            {
                graphics.FillPath(fillColor, graphicsPath);
            }
            graphicsPath.Dispose();
        }
        /// <summary>
        /// Draws the ellipse inscribed in the width-by-height box at initPoint, stroked with the
        /// given pen and filled when a brush is given.
        /// </summary>
        public void drawEllipse(Graphics graphics,Pen pen,Point initPoint,int width,int height,Brush fillColor)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(initPoint.X, initPoint.Y, width, height);
            path.CloseFigure();
            graphics.DrawPath(pen, path);
            if(fillColor != null)
            {
                graphics.FillPath(fillColor, path);
            }
            path.Dispose();
        }
        /// <summary>
        /// Draws six arcs, each on an ellipse box of width/3 by height/2: three along the top with
        /// boxes at y + height/4, then three back along the bottom at y + height*3/4, all joined
        /// into one figure. The boxes start as far out as width*5/6 and height*3/4, so they reach
        /// width*7/6 and height*5/4 from initPoint. Example width 120, height 80: the boxes are 40
        /// by 40 at x 20, 60 and 100, and at y 20 or 60.
        /// </summary>
        public void drawCloud(Graphics graphics,Pen pen,Point initPoint,int width,int height, Brush fillColor)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddArc(initPoint.X+width/6, initPoint.Y+height/4, width/3, height/2, 120, 200); 
            graphicsPath.AddArc(initPoint.X + width/2, initPoint.Y+height/4, width/3, height/2, 190, 150);
            graphicsPath.AddArc(initPoint.X + width/6*5, initPoint.Y+height/4, width/3, height/2, 210, 200);
            graphicsPath.AddArc(initPoint.X + width/6*5, initPoint.Y+height/4*3, width/3, height/2, 400, 200);
            graphicsPath.AddArc(initPoint.X + width/2, initPoint.Y+height/4*3, width/3, height/2, 10, 150);
            graphicsPath.AddArc(initPoint.X +width/6, initPoint.Y +height/4 * 3, width/3, height/2, 40, 200); 
            graphicsPath.CloseFigure();
            graphics.DrawPath(pen, graphicsPath); //绘制图形
            if (fillColor != null)
            {
                graphics.FillPath(fillColor, graphicsPath);
            }
            graphicsPath.Dispose();
        }

       
        /// <summary>
        /// Draws shape i inside the box at (x, y) with the shared pen: 1 is a rectangle, 2 a
        /// rounded rectangle with corner radius 1, and 3 an ellipse. Any other i leaves only the
        /// cleared surface. Passing null for color draws the outline alone.
        /// </summary>
        public void DrawBorder(int i,Graphics g,int x,int y, int width, int height, Brush color)
        {
            // Clearing first erases everything already drawn on g, so shapes drawn before this
            // call do not survive it.
            g.Clear(Color.White);
            switch (i)
            {
                case 1:
                    drawRect(g, pen, new Point(x, y), width, height, color);
                    break;
                case 2:
                    drawRoundRect(g, pen, new Point(x, y), width, height, 1, color);
                    break;
                case 3:
                    drawEllipse(g, pen, new Point(x, y), width, height, color);
                    break;
            }
        }

    }
}
