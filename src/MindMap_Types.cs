/*
 * Shared enums, the snapshot kept for one undo or redo step, and the helper that assigns branch
 * colours by index.
 */
namespace 心智图1._0
{
    using System.Collections.Generic;
    using System.Drawing;

    internal enum MindMap_Type
    {
        None, Center, Father, Child, Mini, Line, Image, Icon
    }

    internal enum Align
    {
        Left, Center, Right
    }

    internal enum LinkType
    {
        URL, File
    }

    /// <summary>
    /// 撤销/重做的一步：某一页的树、画布、浮动主题和闪烁主题。
    /// </summary>
    internal class StackMessage
    {
        public int Index { get; set; }
        public MindMap_Node TreeNode1 { get; set; }
        public Bitmap Image { get; set; }
        public List<MindMap_Node> MiniNode { get; set; }
        public List<MindMap_Node> FlashNode { get; set; }
    }

    /// <summary>
    /// 分支颜色：按序号从固定调色板取色，用完从头再来。
    /// </summary>
    internal static class Color_Random
    {
        private static readonly Color[] colors = { Color.OrangeRed, Color.RoyalBlue, Color.ForestGreen, Color.DarkOrchid, Color.DarkOrange, Color.Teal, Color.Crimson, Color.SaddleBrown };

        public static Color getColor(int index)
        {
            // Index 9 gives 9 % 8 = 1, which is RoyalBlue. A negative index gives a negative
            // remainder and throws IndexOutOfRangeException.
            return colors[index % colors.Length];
        }
    }
}
