/*
 * A serializable curved link between two topics. The constructor places three control points
 * between the topics' centres, and DrawRelation turns them into a five-point path whose ends are
 * clipped to the two topic borders. reSizeM rescales the control points when the map is zoomed.
 */
namespace 心智图1._0
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// 联系：从起点主题经 M1、M2、M3 到终点主题的箭头曲线，标签写在 M2。随地图一起保存。
    /// </summary>
    [Serializable]
    internal class MindMap_Relation
    {
        public Font font;

        public MindMap_Relation(MindMap_Node start, MindMap_Node end)
        {
            Start = start;
            End = end;
            Point a = Center(start), b = Center(end);
            // 三个控制点均分两主题中心的连线，再上移 40，使曲线拱起、控制点不被主题盖住。
            M1 = new Point(a.X + (b.X - a.X) / 4, a.Y + (b.Y - a.Y) / 4 - 40);
            // Example: centres (0,0) and (100,200) give M1 (25,10), M2 (50,60) and M3 (75,110);
            // integer division truncates each fraction.
            M2 = new Point(a.X + (b.X - a.X) / 2, a.Y + (b.Y - a.Y) / 2 - 40);
            M3 = new Point(a.X + (b.X - a.X) * 3 / 4, a.Y + (b.Y - a.Y) * 3 / 4 - 40);
        }

        public MindMap_Node Start { get; }
        public MindMap_Node End { get; }
        public Point M1 { get; set; }
        public Point M2 { get; set; }
        public Point M3 { get; set; }
        public string Message { get; set; } = "联系";
        public Color RelationColor { get; set; } = Color.RoyalBlue;
        public float LineWidth { get; set; } = 2f;
        public DashStyle LineType { get; set; } = DashStyle.Solid;

        /// <summary>
        /// 曲线经过的点：起点主题边上、M1、M2、M3、终点主题边上（箭头在此）。
        /// </summary>
        public Point[] DrawRelation()
        {
            return new Point[] { Edge(Start, M1), M1, M2, M3, Edge(End, M3) };
        }

        /// <summary>
        /// 缩放时与主题一样先除后乘。
        /// </summary>
        public void reSizeM(int times, int previousTimes)
        {
            // Dividing first truncates: M1.X 25 with previousTimes 2 and times 3 gives 25/2 = 12,
            // then 36, not 37. A previousTimes of 0 throws DivideByZeroException.
            M1 = new Point(M1.X / previousTimes * times, M1.Y / previousTimes * times);
            M2 = new Point(M2.X / previousTimes * times, M2.Y / previousTimes * times);
            M3 = new Point(M3.X / previousTimes * times, M3.Y / previousTimes * times);
        }

        private static Point Center(MindMap_Node n)
        {
            return new Point(n.X + n.Width / 2, n.Y + n.Height / 2);
        }

        /// <summary>
        /// 主题中心朝 p 方向与主题边框的交点；p 在主题内时就是 p。
        /// </summary>
        private static Point Edge(MindMap_Node n, Point p)
        {
            Point c = Center(n);
            float dx = Math.Abs(p.X - c.X), dy = Math.Abs(p.Y - c.Y);
            if (dx == 0 && dy == 0)
            {
                return c;
            }
            // k shrinks the offset so the point lands on the nearer border. A 100x40 topic centred
            // at (50,20) with p at (150,20) gives k = min(1, 50/100, 20/0 = infinity) = 0.5, so
            // the point is (100,20). When p is inside the topic, k would exceed 1, so it is capped
            // at 1 and p itself comes back.
            float k = Math.Min(1f, Math.Min(n.Width / 2f / dx, n.Height / 2f / dy));
            return new Point(c.X + (int)((p.X - c.X) * k), c.Y + (int)((p.Y - c.Y) * k));
        }
    }
}
