/*
 * Works on the topic trees of the open maps, whose per-tab state such as _mindMap_Tree,
 * _mindMap_History and _mindMap_IsSave is indexed by DrawWork.SelectedDockTab. Recursive helpers
 * draw, hit-test, move, mirror and collision-test a topic with its subtree. The add and insert
 * methods create a topic, place it relative to the selected topic and its siblings, link it both
 * ways to its parent, then clear Selected on the old topic and make the new one
 * _mindMap_SelectedNode. Other members set which context-menu items show, reorder siblings by
 * position, save a map with or without a password, fill the border gallery, scroll a canvas to its
 * middle and push undo or redo snapshots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using 心智图1._0.Properties;


namespace 心智图1._0
{
    public partial class MindMap_Main : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        ///重绘地图
        /// </summary>
        /// <param name="tree">节点</param>
        /// <param name="g">画板</param>
        private void reDrawMindMap(MindMap_Node tree, Graphics g)
        {
            // A hidden topic hides its whole subtree, and children of a collapsed topic are
            // skipped. Children are drawn first, so the parent is painted over them where they
            // overlap.
            if (tree.Show == false)
            {
                return;
            }
            if (tree.Children.Count != 0 && tree.ShowChildren)
            {
                foreach (MindMap_Node n in tree.Children)
                {
                    this.reDrawMindMap(n, g);
                }
            }

            tree.DrawNode(g);
        }
        /// <summary>
        /// 深度遍历节点
        /// </summary>
        /// <param name="x">鼠标坐标X</param>
        /// <param name="y">鼠标坐标Y</param>
        /// <param name="tree">节点</param>
        /// <returns>目标节点</returns>
        private MindMap_Node selectNode(int x, int y, MindMap_Node tree)
        {
            // The topic is tested before its children, so it wins where they overlap, and the
            // first hit in child order is returned. Hidden topics and collapsed children, which
            // are not drawn, are not hit.
            if (tree.Show && tree.isEnterNode(x, y))
            {
                return tree;
            }
            if (tree.Show && tree.Children.Count != 0 && tree.ShowChildren)
            {
                foreach (MindMap_Node child in tree.Children)
                {
                    MindMap_Node hit = this.selectNode(x, y, child);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
            }
            // Null when no shown topic in this subtree contains the point.
            return null;
        }

        /// <summary>
        /// 移动节点
        /// </summary>
        private void MoveNodes(int x, int y, MindMap_Node node)
        {
            // Line topics are not moved, and nothing below them is either.
            if (node.Mmm.Type != MindMap_Type.Line)
            {
                // Children are moved first, while node.X and node.Y still hold the old position,
                // so each keeps its offset from the node. A node at (100, 50) moved to (120, 40)
                // sends a child at (200, 60) to (220, 50); moving the node first would make that
                // offset zero.
                if (node.HasChildren())
                {
                    foreach (MindMap_Node child in node.Children)
                    {
                        this.MoveNodes(child.X + (x - node.X), child.Y + (y - node.Y), child);
                    }
                }
                node.MoveNode(x, y);
            }
        }
        /// <summary>
        /// 添加右子节点
        /// </summary>
        private void AddChildNode()
        {
            if (_mindMap_SelectedNode == null)
            {
                return;
            }
            MindMap_Node child = new MindMap_Node("子主题", 0, 0, MindMap_Type.Child);
            // X lines up with the last child; with no children it goes 30 pixels outward, right of
            // the selected topic when that lies right of the centre topic's middle, left of it
            // otherwise.
            if (_mindMap_SelectedNode.Children.Count != 0)
                child.X = _mindMap_SelectedNode.Children[_mindMap_SelectedNode.Children.Count - 1].X;
            else if (_mindMap_SelectedNode.X > (_mindMap_SelectedNode.getCenter(_mindMap_SelectedNode).X + _mindMap_SelectedNode.getCenter(_mindMap_SelectedNode).Width / 2))
            {
                child.X = _mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30;
            }
            else
            {
                child.X = _mindMap_SelectedNode.X - 30 - child.Width;
            }
            // Each new child goes 10 below the last one: a last child at Y 100 and 30 high gives Y
            // 140. A first child shares the parent's Y.
            if (_mindMap_SelectedNode.Children.Count != 0)
                child.Y = _mindMap_SelectedNode.Children[_mindMap_SelectedNode.Children.Count - 1].Y + _mindMap_SelectedNode.Children[_mindMap_SelectedNode.Children.Count - 1].Height + 10;
            else
                child.Y = _mindMap_SelectedNode.Y;

            child.ChangeColor(_mindMap_SelectedNode.Color);

            child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));

            // The parent appends the new topic, so it becomes the last child that the next call
            // lines up with.
            child.AddParents(_mindMap_SelectedNode);

            _mindMap_SelectedNode.AddChildren(child);

            _mindMap_SelectedNode.Selected = false;

            _mindMap_SelectedNode = child;
            _mindMap_SelectedNode.Selected = true;
        }
        /// <summary>
        /// 添加半子主题
        /// </summary>
        private void AddChildNodeToCenter()
        {
            if (_mindMap_SelectedNode == null)
            {
                return;
            }
            MindMap_Node child = new MindMap_Node("子主题", 0, 0, MindMap_Type.Father);
            // The slot depends on how many children the selected topic already has: counts 0 to 2
            // go right of it from top to bottom, 3 to 5 left of it from bottom to top, and every
            // later one shares one spot 150 above slot 5.
            switch (_mindMap_SelectedNode.Children.Count)
            {
                case 0:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y - child.Height / 2));
                    break;
                case 1:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y + 30));
                    break;
                case 2:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y + child.Height * 2 + 30));
                    break;
                case 3:
                    child.MoveNode(_mindMap_SelectedNode.X - child.Width - 30, (_mindMap_SelectedNode.Y + child.Height * 2 + 30));
                    break;
                case 4:
                    child.MoveNode(_mindMap_SelectedNode.X - child.Width - 30, (_mindMap_SelectedNode.Y + 30));
                    break;
                case 5:
                    child.MoveNode(_mindMap_SelectedNode.X - 30 - child.Width, (_mindMap_SelectedNode.Y - child.Height / 2));
                    break;
                default:
                    child.MoveNode(_mindMap_SelectedNode.X - 30 - child.Width, (_mindMap_SelectedNode.Y - child.Height / 2 - 150));
                    break;
            }
            // The colour index is the count before adding, so the first topic gets getColor(0),
            // the second getColor(1) and so on. Unlike AddChildToMini, no font is set.
            child.ChangeColor(Color_Random.getColor(_mindMap_SelectedNode.Children.Count));
            child.AddParents(_mindMap_SelectedNode);
            _mindMap_SelectedNode.AddChildren(child);
            _mindMap_SelectedNode.Selected = false;

            _mindMap_SelectedNode = child;
            _mindMap_SelectedNode.Selected = true;
        }
        /// <summary>
        /// 添加小主题
        /// </summary>
        private void AddChildToMini()
        {
            if (_mindMap_SelectedNode == null)
            {
                return;
            }
            MindMap_Node child = new MindMap_Node("子主题", 0, 0, MindMap_Type.Father);
            child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));
            // Same six-slot order as AddChildNodeToCenter but tighter: on each side one slot about
            // 30 plus half a topic height above the selected topic's Y, one level with it and one
            // as far below. Later topics share a spot 120 above slot 5.
            switch (_mindMap_SelectedNode.Children.Count)
            {
                case 0:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y - 30 - child.Height / 2));
                    break;
                case 1:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y));
                    break;
                case 2:
                    child.MoveNode(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30, (_mindMap_SelectedNode.Y + 30 + child.Height / 2));
                    break;
                case 3:
                    child.MoveNode(_mindMap_SelectedNode.X - child.Width - 30, (_mindMap_SelectedNode.Y + 30 + child.Height / 2));
                    break;
                case 4:
                    child.MoveNode(_mindMap_SelectedNode.X - child.Width - 30, (_mindMap_SelectedNode.Y));
                    break;
                case 5:
                    child.MoveNode(_mindMap_SelectedNode.X - 30 - child.Width, (_mindMap_SelectedNode.Y - child.Height / 2 - 30));
                    break;
                default:
                    child.MoveNode(_mindMap_SelectedNode.X - 30 - child.Width, (_mindMap_SelectedNode.Y - child.Height / 2 - 150));
                    break;
            }

            child.ChangeColor(Color_Random.getColor(_mindMap_SelectedNode.Children.Count));

            child.AddParents(_mindMap_SelectedNode);

            _mindMap_SelectedNode.AddChildren(child);

            _mindMap_SelectedNode.Selected = false;

            _mindMap_SelectedNode = child;

            _mindMap_SelectedNode.Selected = true;
        }
        /// <summary>
        /// 在当前主题的父主题与当前主题之间增加一个父主题
        /// </summary>
        private void InsertNode()
        {
            // Does nothing with no selection or for Line, Mini or locked topics. The selected
            // topic must have a parent, since Parents.Parents and Parents.Children are read below.
            if (_mindMap_SelectedNode == null || _mindMap_SelectedNode.Type == MindMap_Type.Line || _mindMap_SelectedNode.Locked || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
            {
                return;
            }
            MindMap_Node child = new MindMap_Node("子主题", _mindMap_SelectedNode.X, _mindMap_SelectedNode.Y, MindMap_Type.Child);
            int x = 0;
            int y = 0;
            // The selected subtree is pushed one step outward to make room: right of the root's
            // middle by its own width plus 30 to the right, otherwise as far to the left. A topic
            // at X 500 and 80 wide on the right goes to 610.
            if (_mindMap_SelectedNode.X > _mindMap_Tree[DrawWork.SelectedDockTab].X + _mindMap_Tree[DrawWork.SelectedDockTab].Width / 2)
            {
                x = _mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30;
            }
            else
            {
                x = _mindMap_SelectedNode.X - 30 - _mindMap_SelectedNode.Width;
            }
            y = _mindMap_SelectedNode.Y;
            this.MoveNodes(x, y, _mindMap_SelectedNode);
            if (_mindMap_SelectedNode.Parents.Parents == null)
            {
                child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));
            }
            else
            {
                child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));
            }

            child.AddParents(_mindMap_SelectedNode.Parents);
            // Inserting at the selected topic's index before removing it puts the new topic in
            // that slot: [A, S, B] becomes [A, N, S, B] and then [A, N, B]. The selected topic
            // then hangs below the new one.
            child.Parents.InsertChildren(child.Parents.Children.IndexOf(_mindMap_SelectedNode), child);
            child.Parents.RemoveChildren(_mindMap_SelectedNode);
            child.AddChildren(_mindMap_SelectedNode);
            child.ChangeColor(_mindMap_SelectedNode.Color);

            _mindMap_SelectedNode.AddParents(child); 

            _mindMap_SelectedNode.Selected = false; 
 
            _mindMap_SelectedNode = child; 
            _mindMap_SelectedNode.Selected = true;
        }

        /// <summary>
        /// The loadMenu methods only hide items, so anything hidden by an earlier call stays hidden
        /// until loadMenuAll runs; loadMenuForImage calls it first and so starts from every item
        /// shown.
        /// </summary>
        private void loadMenu()
        {
            父主题ToolStripMenuItem.Visible = false;
            全部收缩ToolStripMenuItem.Visible = false;
            全部展开ToolStripMenuItem.Visible = false;
            向上显示隐藏ToolStripMenuItem.Visible = false;
            向下显示隐藏ToolStripMenuItem.Visible = false;
            迷你主题ToolStripMenuItem.Visible = false;
            toolStripSeparator4.Visible = false;

            显示全图MenuItem3.Visible = false;
            原图大小MenuItem7.Visible = false;
            自动布局MenuItem.Visible = false;
            缩小MenuItem9.Visible = false;
            刷新MenuItem10.Visible = false;
            聚焦中心主题MenuItem3.Visible = false;
            放大MenuItem8.Visible = false;
            简图编辑器MenuItem1.Visible = false;
            toolStripSeparator5.Visible = false;
            toolStripSeparator6.Visible = false;
            toolStripSeparator7.Visible = false;
        }
        /// <summary>
        /// Unlike loadMenu, this leaves 父主题ToolStripMenuItem, the show/hide items and
        /// toolStripSeparator7 as they are.
        /// </summary>
        private void loadMenuForChild()
        {
            全部收缩ToolStripMenuItem.Visible = false;
            全部展开ToolStripMenuItem.Visible = false;

            迷你主题ToolStripMenuItem.Visible = false;
            toolStripSeparator4.Visible = false;
            简图编辑器MenuItem1.Visible = false;
            显示全图MenuItem3.Visible = false;
            原图大小MenuItem7.Visible = false;
            自动布局MenuItem.Visible = false;
            缩小MenuItem9.Visible = false;
            刷新MenuItem10.Visible = false;
            聚焦中心主题MenuItem3.Visible = false;
            放大MenuItem8.Visible = false;
            简图编辑器MenuItem1.Visible = false;
            toolStripSeparator5.Visible = false;
            toolStripSeparator6.Visible = false;
        }
        /// <summary>
        /// 根据画板右键任务列表显示
        /// </summary>
        private void loadMenuForCanvas()
        {
            // Hides the topic commands for a click on empty canvas and leaves view items such as
            // 放大MenuItem8 as they were.
            父主题ToolStripMenuItem.Visible = false;
            笔记MenuItem.Visible = false;
            数据MenuItem.Visible = false;
            超链接ToolStripMenuItem.Visible = false;
            toolStripSeparator1.Visible = false;
            边界MenuItem6.Visible = false;
            联系MenuItem5.Visible = false;
            剪切ToolStripMenuItem.Visible = false;
            复制ToolStripMenuItem.Visible = false;
            拼音编辑器ToolStripMenuItem.Visible = false;
            删除ToolStripMenuItem.Visible = false;
            删除图标MenuItem4.Visible = false;
            向上显示隐藏ToolStripMenuItem.Visible = false;
            向下显示隐藏ToolStripMenuItem.Visible = false;
            音标编辑器ToolStripMenuItem.Visible = false;
            子主题ToolStripMenuItem.Visible = false;
            toolStripSeparator3.Visible = false;
            简图编辑器MenuItem1.Visible = false;
        }

        /// <summary>
        ///根据图片右键任务列表显示 
        /// </summary>
        private void loadMenuForImage()
        {
            loadMenuAll();
            插入ToolStripMenuItem.Visible = false;
            笔记MenuItem.Visible = false;
            超链接ToolStripMenuItem.Visible = false;
            公式编辑器ToolStripMenuItem.Visible = false;
            拼音编辑器ToolStripMenuItem.Visible = false;
            全部收缩ToolStripMenuItem.Visible = false;
            全部展开ToolStripMenuItem.Visible = false;
            添加子主题ToolStripMenuItem.Visible = false;
            向上显示隐藏ToolStripMenuItem.Visible = false;
            向下显示隐藏ToolStripMenuItem.Visible = false;
            音标编辑器ToolStripMenuItem.Visible = false;
            粘贴ToolStripMenuItem.Visible = false;
            数据MenuItem.Visible = false;
            toolStripSeparator1.Visible = false;
            toolStripSeparator3.Visible = false;
            toolStripSeparator4.Visible = false;
            显示全图MenuItem3.Visible = false;
            原图大小MenuItem7.Visible = false;
            自动布局MenuItem.Visible = false;
            缩小MenuItem9.Visible = false;
            刷新MenuItem10.Visible = false;
            聚焦中心主题MenuItem3.Visible = false;
            放大MenuItem8.Visible = false;
            删除图标MenuItem4.Visible = false;
            联系MenuItem5.Visible = false;
            边界MenuItem6.Visible = false;
            toolStripSeparator7.Visible = false;
            toolStripSeparator6.Visible = false;
            toolStripSeparator5.Visible = false;
        }

        /// <summary>
        ///根据默认类型右键任务列表显示
        /// </summary>
         private void loadMenuAll()
        {
            父主题ToolStripMenuItem.Visible = true;
            迷你主题ToolStripMenuItem.Visible = true;
            图片ToolStripMenuItem.Visible = true;
            子主题ToolStripMenuItem.Visible = true;
            边界MenuItem6.Visible = true;
            // The loop reaches only the top-level entries of contextMenuStrip1.Items; the items
            // named before and after it are set directly, wherever they sit.
            for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
            {
                contextMenuStrip1.Items[i].Visible = true;
            }
            简图编辑器MenuItem1.Visible = true;
        }

        /// <summary>
        /// 进行次序整理 
        /// </summary>
        private void SortChildren()
        {
            // For a topic that is not Line, Mini or Father, the parent's children are sorted by Y
            // from top to bottom. Each out-of-order pair at i and j is removed and inserted back
            // crosswise: [A at Y 50, B at Y 10] becomes [B, A]. After the item at i is removed the
            // other sits at j - 1, and the two inserts refill both slots.
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Line && _mindMap_SelectedNode.Type != MindMap_Type.Mini && _mindMap_SelectedNode.Type != MindMap_Type.Father)
            {
                MindMap_Node child = null;
                MindMap_Node child1 = null;
                if (_mindMap_SelectedNode.HasParents())
                {
                    MindMap_Node parent = _mindMap_SelectedNode.Parents;
                    for (int i = 0; i < parent.Children.Count - 1; i++)
                    {
                        for (int j = i + 1; j < parent.Children.Count; j++)
                        {
                            if (parent.Children[i].Y > parent.Children[j].Y)
                            {
                                child = parent.Children[i];
                                child1 = parent.Children[j];

                                parent.RemoveChildren(child);
                                parent.RemoveChildren(child1);

                                parent.InsertChildren(i, child1);
                                parent.InsertChildren(j, child);
                            }
                        }
                    }
                    return;
                }
            }
            else if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type == MindMap_Type.Father && _mindMap_SelectedNode.HasParents())
            {
                MindMap_Node parent = _mindMap_SelectedNode.Parents;
                // For a Father topic only its own place changes. Right of the parent it starts at
                // index 0 and moves past each sibling in the first half whose bottom edge lies
                // above it, so right-side topics run top to bottom.
                if (_mindMap_SelectedNode.X > parent.X)
                {
                    parent.Children.Remove(_mindMap_SelectedNode);
                    parent.Children.Insert(0, _mindMap_SelectedNode);
                    for (int i = 0; i <= parent.Children.Count / 2; i++)
                    {
                        if (_mindMap_SelectedNode.Y > parent.Children[i].Y + parent.Children[i].Height)
                        {
                            parent.Children.Remove(_mindMap_SelectedNode);
                            parent.Children.Insert(i, _mindMap_SelectedNode);
                        }
                    }
                }

                // Left of the parent it starts last and moves up one slot past each sibling in the
                // second half whose bottom edge lies above it, so there lower topics come earlier.
                if (_mindMap_SelectedNode.X < parent.X)
                {
                    parent.Children.Remove(_mindMap_SelectedNode);
                    parent.Children.Add(_mindMap_SelectedNode);
                    for (int i = parent.Children.Count - 1; i > parent.Children.Count / 2; i--)
                    {
                        if (_mindMap_SelectedNode.Y > parent.Children[i].Y + parent.Children[i].Height)
                        {
                            parent.Children.Remove(_mindMap_SelectedNode);
                            parent.Children.Insert(i, _mindMap_SelectedNode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 添加前置节点 
        /// </summary>
        private void AddUpNode()
        {
            // Does nothing for Line, Mini or locked topics. The selected topic needs a parent,
            // whose colour, Children and Type are read below.
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Line && _mindMap_SelectedNode.Type != MindMap_Type.Mini && !_mindMap_SelectedNode.Locked)
            {
                MindMap_Node child = new MindMap_Node("子主题", _mindMap_SelectedNode.X, 0, MindMap_Type.Father);
                MindMap_Node parent = _mindMap_SelectedNode.Parents;

                // Siblings of a non-Father topic become Child topics in the parent's colour and
                // the 13-point font; siblings of a Father topic stay Father with a colour from the
                // current sibling count.
                if (_mindMap_SelectedNode.Type != MindMap_Type.Father)
                {
                    child.Type = MindMap_Type.Child;

                    child.ChangeColor(parent.Color);

                    child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));
                }
                else
                {
                    child.ChangeColor(Color_Random.getColor(parent.Children.Count));
                }

                if (parent != null && parent.Type == MindMap_Type.Mini)
                {
                    child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));
                }

                // If the gap from the previous sibling's bottom edge to this topic is more than
                // the new topic's height plus 40, the new topic fits 20 above. With a new topic 30
                // high, a gap of 80 fits and a gap of 70 does not.
                int index = parent.Children.IndexOf(_mindMap_SelectedNode) - 1;
                if (index >= 0 && (_mindMap_SelectedNode.Y - (parent.Children[index].Y + parent.Children[index].Height)) > ((child.Height + 40)))
                {
                    child.MoveNode(_mindMap_SelectedNode.X, (_mindMap_SelectedNode.Y - 20 - child.Height));
                }
                else
                {
                    // Otherwise every sibling before the selected one is raised by 20 plus the new
                    // topic's height. Only each sibling's own Y is set here; their children are
                    // not moved with them.
                    for (int i = 0; i < parent.Children.Count - 1; i++)
                    {
                        if (parent.Children[i] == _mindMap_SelectedNode)
                        {
                            break;
                        }
                        parent.Children[i].Y = parent.Children[i].Y - 20 - child.Height;
                    }

                    child.MoveNode(_mindMap_SelectedNode.X, (_mindMap_SelectedNode.Y - 20 - child.Height));
                }

                child.AddParents(parent);
                // Inserted at the selected topic's index, so it comes just before it in Children.
                parent.InsertChildren(parent.Children.IndexOf(_mindMap_SelectedNode), child);

                _mindMap_SelectedNode.Selected = false;

                _mindMap_SelectedNode = child;

                _mindMap_SelectedNode.Selected = true;
            }
        }
        /// <summary>
        /// 添加后置节点 
        /// </summary>
        private void AddDownNode()
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Line && _mindMap_SelectedNode.Type != MindMap_Type.Mini && !_mindMap_SelectedNode.Locked)
            {
                MindMap_Node child = null;
                // Under the map root, of type Center, the new sibling is a Father topic coloured by
                // sibling count. Elsewhere it is a Child in the parent's colour, or coloured by
                // count under a Mini topic.
                if (_mindMap_SelectedNode.Parents.Type != MindMap_Type.Center && _mindMap_SelectedNode.Type != MindMap_Type.Mini)
                {
                    child = new MindMap_Node("子主题", _mindMap_SelectedNode.X, 0, MindMap_Type.Child);

                    child.ChangeFont(new Font("宋体", 13f, FontStyle.Regular));

                    if (_mindMap_SelectedNode.Parents.Type != MindMap_Type.Mini)
                    {
                        child.ChangeColor(_mindMap_SelectedNode.Parents.Color);
                    }
                    else
                    {
                        Color color1 = Color_Random.getColor(_mindMap_SelectedNode.Parents.Children.Count);
                        child.ChangeColor(color1);
                    }
                }
                else
                {
                    child = new MindMap_Node("子主题", _mindMap_SelectedNode.X, 0, MindMap_Type.Father);
                    Color color1 = Color_Random.getColor(_mindMap_SelectedNode.Parents.Children.Count);
                    child.ChangeColor(color1);
                }

                MindMap_Node parent = _mindMap_SelectedNode.Parents;
                // Mirrors AddUpNode: the new topic fits 20 below when the next sibling's top edge
                // is more than its height plus 40 away; otherwise every sibling after the selected
                // one is lowered by 20 plus that height, again only their own Y.
                int index = parent.Children.IndexOf(_mindMap_SelectedNode) + 1;
                if (index < parent.Children.Count && (parent.Children[index].Y - (_mindMap_SelectedNode.Y + _mindMap_SelectedNode.Height)) > (child.Height + 40))
                {
                    child.MoveNode(_mindMap_SelectedNode.X, (_mindMap_SelectedNode.Y + 20 + _mindMap_SelectedNode.Height));
                }
                else
                {
                    for (int i = parent.Children.Count - 1; i > 0; i--)
                    {
                        if (parent.Children[i] == _mindMap_SelectedNode)
                        {
                            break;
                        }
                        parent.Children[i].Y = parent.Children[i].Y + 20 + child.Height;
                    }
                    child.MoveNode(_mindMap_SelectedNode.X, (_mindMap_SelectedNode.Y + 20 + _mindMap_SelectedNode.Height));
                }
                child.AddParents(parent);
                // Inserted right after the selected topic in Children.
                parent.InsertChildren(parent.Children.IndexOf(_mindMap_SelectedNode) + 1, child);
                _mindMap_SelectedNode.Selected = false;
                _mindMap_SelectedNode = child;
                _mindMap_SelectedNode.Selected = true;
            }
        }
        /// <summary>
        /// 碰撞检测
        /// </summary>
        /// <param name="allnode">节点</param>
        /// <param name="direction">判断标志</param>
        /// <returns></returns>
        private bool Collision(MindMap_Node allnode, char direction)
        {
            // Tests the selected topic against allnode, then depth first against its descendants,
            // returning true on the first hit. When the selected topic is reached as a child it
            // and its subtree are skipped, so it is not tested against itself or its own children;
            // direction passes unchanged to CollisionNode.
            if (_mindMap_SelectedNode.CollisionNode(allnode, direction))
            {
                return true;
            }
            else
            {
                foreach (MindMap_Node node in allnode.Children)
                {
                    if (!(node == _mindMap_SelectedNode))
                    {
                        if (this.Collision(node, direction))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void SaveMap(int index)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "心智图文件 (*.ixzt)|*.ixzt";
            sfd.AddExtension = true;
            sfd.Title = "保存文件";
            // A name starting with temp gets a save dialog suggesting the first line of the root
            // text, so a root reading Plan, a line break, Notes offers Plan. Other names are saved
            // to their path directly. Cancelling the dialog changes nothing.
            if (_mindMap_Name[index].StartsWith("temp"))
            {
                sfd.FileName = _mindMap_Tree[index].Mmm.Word.Split('\n')[0].Trim();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The saved map holds the root's message, the messages of the tab's Mini
                    // topics and the tab's relation list.
                    List<MindMap_Message> list1 = new List<MindMap_Message>();
                    foreach (MindMap_Node n in _mindMap_MiniNode[index])
                    {
                        list1.Add(n.Mmm);
                    }
                    MindMap_Map map = new MindMap_Map();
                    map.Tree = _mindMap_Tree[index].Mmm;
                    map.Mini = list1;
                    map.Relation = _mindMap_Relation[index];
                    // An empty password saves without one; otherwise the password is used for this
                    // save and then cleared, so the next save has none unless it is set again.
                    if (password.Equals(""))
                    {
                        MindMap_Stream.saveMap(map, sfd.FileName);
                    }
                    else
                    {
                        MindMap_Stream.saveMap(map, sfd.FileName, password);
                        password = "";
                    }
                    // The tab is marked saved and keeps the chosen path as its name, so the next
                    // call takes the direct branch.
                    _mindMap_IsSave[index] = true;
                    _mindMap_Name[index] = sfd.FileName;
                    DrawWork.SelectedDockContainerItem.Text = System.IO.Path.GetFileNameWithoutExtension(_mindMap_Name[DrawWork.SelectedDockTab]);
                }
            }
            else
            {
                List<MindMap_Message> list1 = new List<MindMap_Message>();
                foreach (MindMap_Node n in _mindMap_MiniNode[index])
                {
                    list1.Add(n.Mmm);
                }
                MindMap_Map map = new MindMap_Map();
                map.Tree = _mindMap_Tree[index].Mmm;
                map.Mini = list1;
                map.Relation = _mindMap_Relation[index];
                if (password.Equals(""))
                {
                    MindMap_Stream.saveMap(map, _mindMap_Name[index]);
                }
                else 
                { 
                    MindMap_Stream.saveMap(map, _mindMap_Name[index],password); 
                    password=""; 
                }
                _mindMap_IsSave[index] = true;
                DrawWork.Items[index].Text = System.IO.Path.GetFileNameWithoutExtension(_mindMap_Name[index]);
            }
        }
        /// <summary>
        /// 顺势移动
        /// </summary>
        /// <param name="node">节点</param>
        private void MirroringMove(MindMap_Node node)
        {
            // Children are mirrored first, each across the node's current X. The node then goes to
            // 2 × parent X − node X, as the half widths cancel, and MoveNodes carries the mirrored
            // children along, reflecting the whole subtree across the parent's X. Parent at 100,
            // node at 160, child at 220: the child goes to 100, then both shift by −120, to 40 and
            // −20. On a root, only its descendants are reflected, across the root's X. Y never
            // changes.
            if (node.HasChildren())
            {
                foreach (MindMap_Node child in node.Children)
                {
                    this.MirroringMove(child);
                }
            }
            if (node.HasParents())
            {
                int x1 = node.Parents.X + node.Parents.Width / 2 - (node.X - node.Parents.X + node.Parents.Width / 2);
                int y1 = node.Y;
                MoveNodes(x1, y1, node);
            }
        }
        /// <summary>
        /// 边框
        /// </summary>
        private void LoadBorder()
        {
            int index = 0;
            // Builds four border buttons named 0 to 3 in rows of up to three, so one row of three
            // and one of one; the limit of 7 rows is not reached with n at 4. Each 55 by 55 image
            // is a preview drawn by mmb.DrawBorder for that index; the Graphics is disposed, the
            // bitmap kept as the image.
            for (int n = 4, i = 0; i < 7 && index < n; i++)
            {
                DevComponents.DotNetBar.ItemContainer ic = new DevComponents.DotNetBar.ItemContainer();
                for (int j = 0; j < 3 && index < n; index++, j++)
                {
                    DevComponents.DotNetBar.ButtonItem bi = new DevComponents.DotNetBar.ButtonItem();
                    bi.Name = index + "";
                    bi.Size = new Size(55, 55);
                    Bitmap bmp = new Bitmap(55, 55);
                    Graphics g = Graphics.FromImage(bmp);
                    mmb.DrawBorder(index, g, 2, 10, 50, 30, null);
                    g.Dispose();
                    bi.Image = bmp;
                    bi.Click += new EventHandler(border_Click);
                    ic.SubItems.Add(bi);
                }
                if (ic.SubItems.Count > 0)
                {
                    itemPanel2.Items.Add(ic);
                }
            }
        }
        /// <summary>
        /// 子主题用来居中
        /// </summary>
        private void VToCenter()
        {
            // Uses the last canvas in _mindMap_Canvas, not the selected tab's, and scrolls its
            // Panel to the middle: a canvas 2000 high in a panel 600 high gives (2000 - 600 + 20)
            // / 2 = 710. When the result is not positive the scroll stays put.
            PictureBox pb = _mindMap_Canvas[_mindMap_Canvas.Count - 1];
            Panel panel = pb.Parent as Panel;
            int value = (pb.Height - panel.Height + 20) / 2;
            if (value > 0)
            {
                panel.VerticalScroll.Value = value;
            }
            this.Refresh();
        }
        /// <summary>
        /// 子主题用来居中
        /// </summary>
        private void HToCenter()
        {
            // Same as VToCenter, with widths and the horizontal scroll.
            PictureBox pb = _mindMap_Canvas[_mindMap_Canvas.Count - 1];
            Panel panel = pb.Parent as Panel;
            int value = (pb.Width - panel.Width + 20) / 2;
            if (value > 0)
            {
                panel.HorizontalScroll.Value = value;
            }
            this.Refresh();
        }
        /// <summary>
        /// 复制该图
        /// </summary>
        private void InHistory()
        {
            // Pushes a snapshot of the selected tab, with its tree copy, image and Mini and flash
            // topic lists, onto that tab's undo stack and marks the tab unsaved. Callers take it
            // before changing the map, as the Enter key handler does before AddDownNode.
            StackMessage s = new StackMessage();
            s.Index = DrawWork.SelectedDockTab;
            s.TreeNode1 = _mindMap_Tree[DrawWork.SelectedDockTab].Copy();
            s.Image = _mindMap_Image[DrawWork.SelectedDockTab];
            s.MiniNode = CopyList(_mindMap_MiniNode[DrawWork.SelectedDockTab]);
            s.FlashNode = CopyList(_mindMap_FlashNode[DrawWork.SelectedDockTab]);
            _mindMap_History[DrawWork.SelectedDockTab].Push(s);
            _mindMap_IsSave[DrawWork.SelectedDockTab] = false;
        }
        /// <summary>
        /// 从新绘图
        /// </summary>
        private void InNew()
        {
            // Same snapshot as InHistory, pushed on the _mindMap_Redo stack instead.
            StackMessage s = new StackMessage();
            s.Index = DrawWork.SelectedDockTab;
            s.TreeNode1 = _mindMap_Tree[DrawWork.SelectedDockTab].Copy();
            s.Image = _mindMap_Image[DrawWork.SelectedDockTab];
            s.MiniNode = CopyList(_mindMap_MiniNode[DrawWork.SelectedDockTab]);
            s.FlashNode = CopyList(_mindMap_FlashNode[DrawWork.SelectedDockTab]);
            _mindMap_Redo[DrawWork.SelectedDockTab].Push(s);
            _mindMap_IsSave[DrawWork.SelectedDockTab] = false;
        }
    }
}
