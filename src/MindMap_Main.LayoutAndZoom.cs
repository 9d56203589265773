/*
 * Lays out, zooms and edits the mind map on the current dock tab. Every per-tab collection
 * (canvas, backing image, root tree, mini nodes, relations) is indexed by
 * DrawWork.SelectedDockTab. Auto layout splits the root's children into left and right columns,
 * gives each subtree the height calculateScope returns, and recurses through layoutChildrenNode.
 * Zoom keeps an integer factor in times (restore resets it to 10). Each zoom step rescales every
 * coordinate by times over the previous factor and sets fonts in proportion to times. Other
 * handlers toggle sibling visibility, manage borders, open editors whose bitmap callback re-lays
 * out the map, and hit-test the pointer for drag-to-add lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace 心智图1._0
{
    public partial class MindMap_Main : DevComponents.DotNetBar.Office2007Form
    {
        #region 控件

        /// <summary>
        /// Windows reads these parameters when the window handle is created, so the extra
        /// WS_MINIMIZEBOX style bit and the extra class-style bit apply only from creation on, not
        /// to a handle that already exists.
        /// </summary>
        protected override CreateParams CreateParams   //获取窗体的Style 
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style = cp.Style | WS_MINIMIZEBOX;   // 允许最小化操作
                cp.ClassStyle = cp.ClassStyle | 0x0008000;
                return cp;
            }
        }

        #endregion

        #region 界面更改

        /// <summary>
        /// 左右对齐方式设定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlignButton_Click(object sender, EventArgs e)
        {
            // Locked nodes and an empty selection are ignored, so the buttons' checked states do
            // not change in those cases.
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                _mindMap_PaintTakesFocus = false;
                DevComponents.DotNetBar.ButtonItem buttonItem = sender as DevComponents.DotNetBar.ButtonItem;
                // The clicked button is checked and the other two are cleared in each branch, so
                // only one alignment button stays checked. Dispatch goes by the Name property, so
                // the designer names must stay exactly these three strings.
                buttonItem.Checked = true;
                if (buttonItem.Name.Equals("buttonAlignLeft"))
                {
                    _mindMap_SelectedNode.ChangeAlign(Align.Left);
                    buttonAlignCenter.Checked = false;
                    buttonAlignRight.Checked = false;
                }
                else if (buttonItem.Name.Equals("buttonAlignCenter"))
                {
                    _mindMap_SelectedNode.ChangeAlign(Align.Center);
                    buttonAlignRight.Checked = false;
                    buttonAlignLeft.Checked = false;
                }
                else if (buttonItem.Name.Equals("buttonAlignRight"))
                {
                    _mindMap_SelectedNode.ChangeAlign(Align.Right);
                    buttonAlignLeft.Checked = false;
                    buttonAlignCenter.Checked = false;
                }
                _mindMap_PaintTakesFocus = false;
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 设置系统

        private void pb_SizeChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region 边框设置

        /// <summary>
        /// 节点边框特效设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void border_Click(object sender, EventArgs e)
        {
            // Border effects apply only to text-bearing nodes; image and icon nodes are skipped.
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked && _mindMap_SelectedNode.Type != MindMap_Type.Image && _mindMap_SelectedNode.Type != MindMap_Type.Icon)
            {
                DevComponents.DotNetBar.ButtonItem borderType = sender as DevComponents.DotNetBar.ButtonItem;
                // Each border button's Name holds its numeric border style. "0" removes the bitmap
                // border and resets BorderType.
                if (borderType.Name.Equals("0"))//默认情况
                {
                    _mindMap_SelectedNode.ChangeBorder(null);
                    _mindMap_SelectedNode.BorderType = 0;
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                else
                {
                    // The border is drawn into a bitmap exactly the node's size, starting at 0,0,
                    // so it covers the whole node. Convert.ToInt32 throws FormatException if a
                    // button name is not numeric.
                    Bitmap border = new Bitmap(_mindMap_SelectedNode.Width, _mindMap_SelectedNode.Height);
                    Graphics g = Graphics.FromImage(border);
                    mmb.DrawBorder(Convert.ToInt32(borderType.Name), g, 0, 0, border.Width, border.Height, null);
                    // The Graphics is disposed before the bitmap is handed to the node, so all
                    // drawing is finished when ChangeBorder receives it.
                    g.Dispose();
                    _mindMap_SelectedNode.ChangeBorder(border);
                    _mindMap_SelectedNode.BorderType = Convert.ToInt32(borderType.Name);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        #endregion

        #region 日程提醒菜单

        private void MindMap_schedule_Click(object sender, EventArgs e)
        {
            _mindMap_PaintTakesFocus = false;
            // _mindMap_PaintTakesFocus stays false for as long as the modal calendar is open. It is
            // set back only after ShowDialog returns.
            Calendar.Calender calendar = new Calendar.Calender();
            calendar.ShowDialog();
            _mindMap_PaintTakesFocus = true;
        }
        #endregion

        #region 自动布局
        private void MindMap_autoLayout_Click(object sender, EventArgs e)
        {
            // With nothing selected, or the centre selected, the whole tree of the current tab is
            // laid out. A Mini node is laid out as its own main node.
            if (_mindMap_SelectedNode == null ||_mindMap_SelectedNode.Type == MindMap_Type.Center )
            {
                layoutMainNode(_mindMap_Tree[DrawWork.SelectedDockTab]);
            }
            else if (_mindMap_SelectedNode.Type == MindMap_Type.Mini)
            {
                layoutMainNode(_mindMap_SelectedNode);
            }
            else
            {
                layoutChildrenNode(_mindMap_SelectedNode);
            }
            // Layout moves nodes, so every node in the tree that has a NodeBorder gets
            // AddNodeBorder called again so its border follows the new positions.
            CheckNodeBorderToTree(_mindMap_Tree[DrawWork.SelectedDockTab]);
        }

        /// <summary>
        /// Places the direct children of a main node (the centre or a Mini node) in a left and a
        /// right column beside it, centred vertically on the node. Subtrees with children are then
        /// laid out through layoutChildrenNode. Each child takes up as much height as
        /// calculateScope gives with a gap of 30.
        /// </summary>
        private void layoutMainNode(MindMap_Node main_Node)
        {
            int count = main_Node.Children.Count;
            // Only center.Y is used below. It is the vertical midpoint the two columns are centred
            // on.
            Point center = new Point(main_Node.X + main_Node.Width / 2, main_Node.Y + main_Node.Height / 2);
            List<MindMap_Node> listL = new List<MindMap_Node>();
            List<MindMap_Node> listR = new List<MindMap_Node>();
            for (int i = 0; i < count; i++)
            {
                MindMap_Node tempNode = main_Node.Children[i];
                Console.WriteLine(tempNode.Y);
                // A child counts as left only when its X is strictly less than the main node's X.
                // A child at exactly the same X goes into the right column.
                if (tempNode.X < main_Node.X)
                {
                    listL.Add(tempNode);
                }
                else
                {
                    listR.Add(tempNode);
                }
            }
            int totalHeightL = 0;
            for (int i = 0; i < listL.Count; i++)
            {
                MindMap_Node branch = listL[i];
                totalHeightL += calculateScope(branch, 30);
            }
            // Example: center.Y 300 and two leaf children of height 20 give a scope of 50 each and
            // a total of 100. Y starts at 300 - 50 - 30 = 220.
            int Y = center.Y - totalHeightL / 2 - 30;
            // The left column is walked from the last index to the first, so the highest index is
            // at the top. UpExchangeForFather and DownExchangeForFather rely on this order on the
            // left side.
            for (int i = listL.Count - 1; i >= 0; i--)
            {
                MindMap_Node branch = listL[i];
                int scope = calculateScope(branch, 30);
                if (branch.Children.Count > 0)
                {
                    // The branch's right edge is placed 30 px left of the main node. A branch with
                    // children is put near the middle of its scope before its own children are
                    // laid out around it.
                    branch.MoveNode(main_Node.X - branch.Width - 30, Y + scope / 2 - branch.Height + 30);
                    layoutChildrenNode(branch);
                }
                else
                {
                    // A leaf is bottom-aligned in its scope. With Y 220, scope 50 and height 20,
                    // its top is at 250, and the next slot starts at 270.
                    branch.MoveNode(main_Node.X - branch.Width - 30, Y + scope - branch.Height);
                }
                // Each subtree takes a band exactly as tall as its scope, so bands never overlap
                // inside one column.
                Y += scope;
            }

            int totalHeightR = 0;
            for (int i = 0; i < listR.Count; i++)
            {
                MindMap_Node tempNode = listR[i];
                totalHeightR += calculateScope(tempNode, 30);
            }
            // The right column is centred in the same way, using its own total height.
            Y = center.Y - totalHeightR / 2 - 30;
            for (int i = 0; i < listR.Count; i++)
            {
                MindMap_Node branch = listR[i];
                int scope = calculateScope(branch, 30);
                if (branch.Children.Count > 0)
                {
                    // On the right the branch starts 30 px past the main node's right edge. The
                    // column is walked in index order, so index 0 is at the top.
                    branch.MoveNode(main_Node.X + main_Node.Width + 30, Y + scope / 2 - branch.Height + 30);
                    layoutChildrenNode(branch);
                }
                else
                {
                    branch.MoveNode(main_Node.X + main_Node.Width + 30, Y + scope - branch.Height);
                }
                Y += scope;
            }
        }

        /// <summary>
        /// Recursively places a node's children in one column beside it, using the field childGap
        /// as the gap. Each child gets a band of its calculateScope height, and the bands run down
        /// from a start point centred on the father.
        /// </summary>
        private void layoutChildrenNode(MindMap_Node father)
        {
            int count = father.Children.Count;
            Point center = new Point(father.X + father.Width / 2, father.Y + father.Height / 2);
            if (count > 0)
            {
                // The total is the father's own scope: the sum of the child scopes, but never less
                // than the father's height plus the gap.
                int totalHeight = calculateScope(father, childGap);
                // Example: with childGap 30, a father centred at Y 200 and a total of 100, the
                // first band starts at 200 - 50 - 15 = 135.
                int beginY = center.Y - totalHeight / 2 - childGap / 2;
                int X = 0;
                foreach (MindMap_Node child in father.Children)
                {
                    int scope = calculateScope(child, childGap);
                    // The side depends on where the father lies relative to the point getCenter
                    // returns for it. Every child of one father goes to the same side.
                    if (father.X > father.getCenter(father).X)
                    {
                        X = father.X + father.Width + childGap;
                    }
                    else
                    {
                        X = father.X - child.Width - childGap;
                    }
                    // A single child is bottom-aligned with its father, so the two share a
                    // baseline.
                    if (child.Parents.Children.Count == 1)
                    {
                        child.MoveNode(X, father.Y + father.Height - child.Height);
                    }
                    else
                    {
                        // With several children, each child starts at the middle of its band. When
                        // the band is no taller than the child plus the gap (a leaf, or a subtree
                        // no taller than the child), the child is moved again so it sits at the
                        // bottom of the band. Example: childGap 30 and a leaf of height 20 give a
                        // band of 50, so the leaf's top is at beginY + 30.
                        child.MoveNode(X, beginY + scope / 2);
                        if (scope <= child.Height + childGap)
                        {
                            child.MoveNode(X, beginY + scope - child.Height);
                        }
                    }
                    // The recursion runs after the child has moved, so the grandchildren are
                    // placed against the child's new position.
                    layoutChildrenNode(child);
                    beginY += scope;
                }
            }
        }


        /// <summary>
        /// Returns the vertical space a subtree needs. For a leaf this is its height plus
        /// tempHeight. For an inner node it is the larger of that value and the sum of its
        /// children's scopes. Example: a node of height 20 with two leaf children of height 20 and
        /// a gap of 30 gets 50 + 50 = 100, which is more than 50, so 100.
        /// </summary>
        private int calculateScope(MindMap_Node father, int tempHeight)
        {
            int totalHeight = 0;
            if (father.Children.Count > 0)
            {
                foreach (MindMap_Node child in father.Children)
                {
                    totalHeight += calculateScope(child, tempHeight);
                }
                if (totalHeight < father.Height + tempHeight)
                {
                    totalHeight = father.Height + tempHeight;
                }
            }
            else
            {
                totalHeight = father.Height + tempHeight;
            }
            return totalHeight;

        }

        #endregion

        #region 插入公式菜单栏

        /// <summary>
        /// The callback is attached before the modal ShowDialog, so saveToMain runs while the
        /// dialog is open and the main-form selection cannot change. The canvas is refreshed even
        /// when nothing was selected.
        /// </summary>
        private void MindMap_pinyinEditor_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image)
            {
                SpellForm spellForm = new SpellForm(_mindMap_SelectedNode.Mmm.Word, _mindMap_SelectedNode.Mmm.Font);
                spellForm.spellBitMap += new SpellForm.SpellBitMap(saveToMain);
                spellForm.ShowDialog();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        /// <summary>
        /// Same steps as MindMap_pinyinEditor_Click, reached from a context-menu item.
        /// </summary>
        private void 拼音编辑器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image)
            {
                SpellForm spellForm = new SpellForm(_mindMap_SelectedNode.Mmm.Word, _mindMap_SelectedNode.Mmm.Font);
                spellForm.spellBitMap += new SpellForm.SpellBitMap(saveToMain);
                spellForm.ShowDialog();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }
        /// <summary>
        /// Bitmap callback shared by SpellForm and SoundmarkForm. After the equation is added the
        /// node's size can change, so its surroundings are laid out again. For a Father node the
        /// parent main node is re-laid out in full. For a Child node the parent is re-laid out
        /// through Layout_Node. Other types are not moved.
        /// </summary>
        public void saveToMain(Bitmap bitmap)
        {
            _mindMap_SelectedNode.AddEquation(bitmap);
            if(_mindMap_SelectedNode.Type==MindMap_Type.Father)
            {
                layoutMainNode(_mindMap_SelectedNode.Parents);
            }
            else if(_mindMap_SelectedNode.Type==MindMap_Type.Child)
            {
                Layout_Node(_mindMap_SelectedNode.Parents);
            }
        }

        /// <summary>
        /// Same pattern as the pinyin editor, but only the node's text is passed and the refresh
        /// happens only when a node was selected.
        /// </summary>
        private void MindMap_phoneticEditor_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image)
            {
                SoundmarkForm soundmarkForm = new SoundmarkForm(_mindMap_SelectedNode.Mmm.Word);
                soundmarkForm.soundmarkBitMap += new SoundmarkForm.SoundmarkBitMap(saveToMain);
                soundmarkForm.ShowDialog();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void 音标编辑器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image)
            {
                SoundmarkForm soundmarkForm = new SoundmarkForm(_mindMap_SelectedNode.Mmm.Word);
                soundmarkForm.soundmarkBitMap += new SoundmarkForm.SoundmarkBitMap(saveToMain);
                soundmarkForm.ShowDialog();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        #endregion

        #region 缩放

        /// <summary>
        /// Zooms in one step while the canvas is below 30 steps in width or in height. times is
        /// incremented first, so in every call below times - 1 is the previous factor.
        /// </summary>
        private void MindMap_enlarge_Click(object sender, EventArgs e)
        {
            if (_mindMap_Canvas[DrawWork.SelectedDockTab].Width < perWidth *30 || _mindMap_Canvas[DrawWork.SelectedDockTab].Height < perHeight*30)
            {
                times++;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Width += perWidth;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Height += perHeight;
                // A new bitmap is built by stretching the current backing image to the enlarged
                // canvas size.
                _mindMap_Image[DrawWork.SelectedDockTab] = new Bitmap(_mindMap_Image[DrawWork.SelectedDockTab], _mindMap_Canvas[DrawWork.SelectedDockTab].Size);
                // The coordinates are divided before they are multiplied, so the remainder is
                // lost. Example: X 105 going from factor 10 to 11 becomes 105 / 10 * 11 = 110.
                _mindMap_Tree[DrawWork.SelectedDockTab].MoveNode(_mindMap_Tree[DrawWork.SelectedDockTab].X / (times - 1) * times, _mindMap_Tree[DrawWork.SelectedDockTab].Y / (times - 1) * times);
                // The root font is 1.8 × times, so at the base factor 10 it is 18 pt bold, the
                // same size restore sets.
                _mindMap_Tree[DrawWork.SelectedDockTab].Resize(times, times - 1, new Font("宋体", 1.8F * times, FontStyle.Bold));
                ResizeNodes(_mindMap_Tree[DrawWork.SelectedDockTab], 1);
                // Mini nodes are not in the root tree, so each one is scaled here (font 1.3 ×
                // times) along with its own descendants.
                foreach (MindMap_Node mn in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                {
                    setNodeMessage(mn, times, times - 1, new Font("宋体", 1.3F * times, FontStyle.Bold));
                    ResizeNodes(mn, 1);
                }
                // Relations are scaled with the same pair of factors so that their geometry stays
                // in step with the nodes.
                foreach (MindMap_Relation mr in _mindMap_Relation[DrawWork.SelectedDockTab])
                {
                    mr.reSizeM(times, times - 1);
                }
            }
        }

        /// <summary>
        /// Zooms out one step while the canvas is above 6 steps in width or in height. Here the
        /// canvas shrinks before times is decremented, so in the calls below times + 1 is the
        /// previous factor.
        /// </summary>
        private void MindMap_narrow_Click(object sender, EventArgs e)
        {
            if (_mindMap_Canvas[DrawWork.SelectedDockTab].Width >perWidth*6 || _mindMap_Canvas[DrawWork.SelectedDockTab].Height >perHeight*6)
            {
                _mindMap_Canvas[DrawWork.SelectedDockTab].Width -= perWidth;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Height -= perHeight;
                _mindMap_Image[DrawWork.SelectedDockTab] = new Bitmap(_mindMap_Image[DrawWork.SelectedDockTab], _mindMap_Canvas[DrawWork.SelectedDockTab].Size);
                times--;
                _mindMap_Tree[DrawWork.SelectedDockTab].MoveNode(_mindMap_Tree[DrawWork.SelectedDockTab].X / (times + 1) * times, _mindMap_Tree[DrawWork.SelectedDockTab].Y / (times + 1) * times);
                _mindMap_Tree[DrawWork.SelectedDockTab].Resize(times, times + 1, new Font("宋体", 1.8F * times, FontStyle.Bold));
                ResizeNodes(_mindMap_Tree[DrawWork.SelectedDockTab], 0);
                foreach (MindMap_Node mn in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                {
                    setNodeMessage(mn, times, times + 1, new Font("宋体", 1.3F * times, FontStyle.Bold));
                    ResizeNodes(mn, 0);
                }
                foreach (MindMap_Relation mr in _mindMap_Relation[DrawWork.SelectedDockTab])
                {
                    mr.reSizeM(times, times + 1);
                }
            }
        }

        /// <summary>
        /// Scales every descendant of father, child by child. SizeMode 0 scales from times + 1,
        /// SizeMode 1 from times - 1, and any other value back to factor 10 from the current times.
        /// Direct children of the root get the larger font (1.3 × times, or 13 pt on restore); all
        /// deeper nodes and all children of Mini nodes get 1 × times or 10 pt.
        /// </summary>
        private void ResizeNodes(MindMap_Node father, int SizeMode)
        {
            Font font;
            foreach (MindMap_Node node in father.Children)
            {
                font = new Font("宋体", 1f * times, FontStyle.Regular);
                if (father == _mindMap_Tree[DrawWork.SelectedDockTab])
                {
                    font = new Font("宋体", 1.3f * times, FontStyle.Regular);
                }
                if (SizeMode == 0)//缩小
                {
                    setNodeMessage(node, times, times + 1, font);
                }
                else if (SizeMode == 1)//放大
                {
                    setNodeMessage(node, times, times - 1, font);
                }
                else//恢复
                {
                    font = new Font("宋体", 10f, FontStyle.Regular);
                    if (father == _mindMap_Tree[DrawWork.SelectedDockTab])
                    {
                        font = new Font("宋体", 13f, FontStyle.Regular);
                    }
                    // Restore mode still reads the old times, which is why restore resets times
                    // only at its end.
                    setNodeMessage(node, 10, times, font);
                }
                if (node.Children.Count > 0)
                {
                    ResizeNodes(node, SizeMode);
                }
            }
        }

        /// <summary>
        /// Resizes the node and then rescales its position by times over previousTimes with integer
        /// arithmetic. Example: X 255 from 10 to 11 becomes 255 / 10 * 11 = 275, the same result as
        /// for X 250.
        /// </summary>
        private void setNodeMessage(MindMap_Node node, int times, int previousTimes, Font font)
        {
            node.Resize(times, previousTimes, font);
            node.MoveNode(node.X / previousTimes * times, node.Y / previousTimes * times);
        }

        /// <summary>
        /// Returns the current tab to factor 10 and a fixed 1754 × 1240 canvas. Every scaling call
        /// uses the current times as the previous factor, so times may be set to 10 only after all
        /// of them have run.
        /// </summary>
        public void restore()
        {
            _mindMap_Canvas[DrawWork.SelectedDockTab].Width = 1754;
            _mindMap_Canvas[DrawWork.SelectedDockTab].Height = 1240;
            _mindMap_Image[DrawWork.SelectedDockTab] = new Bitmap(_mindMap_Image[DrawWork.SelectedDockTab], _mindMap_Canvas[DrawWork.SelectedDockTab].Size);
            _mindMap_Tree[DrawWork.SelectedDockTab].MoveNode(_mindMap_Tree[DrawWork.SelectedDockTab].X / times * 10, _mindMap_Tree[DrawWork.SelectedDockTab].Y / times * 10);
            _mindMap_Tree[DrawWork.SelectedDockTab].Resize(10, times, new Font("宋体", 18F, FontStyle.Bold));
            ResizeNodes(_mindMap_Tree[DrawWork.SelectedDockTab], 2);
            foreach (MindMap_Node mn in _mindMap_MiniNode[DrawWork.SelectedDockTab])
            {
                setNodeMessage(mn, 10, times, new Font("宋体", 13F, FontStyle.Bold));
                ResizeNodes(mn, 2);
            }
            // The horizontal and vertical centring calls are made twice in a row, before the
            // relations are rescaled.
            for (int i = 0; i < 2; i++)
            {
                HToCenter();
                VToCenter();
            }
            foreach (MindMap_Relation mr in _mindMap_Relation[DrawWork.SelectedDockTab])
            {
                mr.reSizeM(10, times);
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            times = 10;
        }
        #endregion
        /// <summary>
        /// Opens Paint. If the selected node has an image, Image is saved to temp/temp.jpg under
        /// _mindMap_FilePath and that file is opened. For Father, Child, None and Mini nodes only
        /// the image is removed from the node; a node of any other type is removed from the
        /// mini-node list. Process.Start returns at once, and nothing here reads the edited file
        /// back.
        /// </summary>
        private void MindMap_preferences_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                if (_mindMap_SelectedNode.Image != null || _mindMap_SelectedNode.Mmm.Image != null)
                {
                    _mindMap_SelectedNode.Image.Save(_mindMap_FilePath+"/temp/temp.jpg");
                    if (_mindMap_SelectedNode.Type == MindMap_Type.Father || _mindMap_SelectedNode.Type == MindMap_Type.Child || _mindMap_SelectedNode.Type == MindMap_Type.None || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
                    {
                        _mindMap_SelectedNode.RemoveImage();
                    }
                    else
                    {
                        _mindMap_MiniNode[DrawWork.SelectedDockTab].Remove(_mindMap_SelectedNode);
                    }
                    System.Diagnostics.Process.Start(@"C:\WINDOWS\system32\mspaint.exe",_mindMap_FilePath + "/temp/temp.jpg");
                }
                else
                {
                    System.Diagnostics.Process.Start(@"C:\WINDOWS\system32\mspaint.exe");
                }
            }
            else
            {
                System.Diagnostics.Process.Start(@"C:\WINDOWS\system32\mspaint.exe");
            }
        }
        /// <summary>
        /// Callback that puts a bitmap on the selected node and redraws. It assumes a node is still
        /// selected.
        /// </summary>
        public void saveToSelectImage(Bitmap bitmap)
        {
            _mindMap_SelectedNode.AddImage(bitmap);
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void fullPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Puts the parent of the current tab's canvas back into the selected dock container.
            DrawWork.SelectedDockContainerItem.Control=_mindMap_Canvas[DrawWork.SelectedDockTab].Parent;
        }

        private void MindMap_seeUp_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Father || _mindMap_SelectedNode.Type == MindMap_Type.Child)
                {
                    // The flag and the visibility are both toggled, so a second click undoes the
                    // first.
                    _mindMap_SelectedNode.SeeUp = !_mindMap_SelectedNode.SeeUp;
                    SeeUp(_mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        /// <summary>
        /// Toggles Show on every sibling that comes before the node in its parent's Children list.
        /// For a Child node it then repeats this for each ancestor up to the first Father. Example:
        /// with siblings [A, B, C] and node C, A and B flip.
        /// </summary>
        private void SeeUp(MindMap_Node node)
        {
            if (node.Type == MindMap_Type.Father)
            {
                for (int i = 0; i < node.Parents.Children.Count; i++)
                {
                    if (node.Parents.Children[i] == node)
                    {
                        break;
                    }
                    node.Parents.Children[i].Show = !node.Parents.Children[i].Show;
                }
            }
            else if (node.Type == MindMap_Type.Child)
            {
                foreach (MindMap_Node mn_node in node.Parents.Children)
                {
                    if (mn_node == node)
                    {
                        break;
                    }
                    mn_node.Show = !mn_node.Show;
                }
                SeeUp(node.Parents);
            }
        }

        /// <summary>
        /// Walks the siblings from the last one backward, toggling each until it reaches the node.
        /// A Child node then repeats this on its parent. The condition i &gt; 0 never visits index
        /// 0, so with [A, B, C] and node A, C and B flip and the loop ends.
        /// </summary>
        private void SeeDown(MindMap_Node node)
        {
            if (node.Type == MindMap_Type.Father)
            {
                for (int i = node.Parents.Children.Count - 1; i > 0; i--)
                {
                    if (node.Parents.Children[i] == node)
                    {
                        break;
                    }
                    node.Parents.Children[i].Show = !node.Parents.Children[i].Show;
                }
            }
            else if (node.Type == MindMap_Type.Child)
            {
                for (int i = node.Parents.Children.Count - 1; i > 0; i--)
                {
                    if (node.Parents.Children[i] == node)
                    {
                        break;
                    }
                    node.Parents.Children[i].Show = !node.Parents.Children[i].Show;
                }
                SeeDown(node.Parents);
            }
        }
        private void MindMap_seeDown_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Father || _mindMap_SelectedNode.Type == MindMap_Type.Child)
                {
                    _mindMap_SelectedNode.SeeDown = !_mindMap_SelectedNode.SeeDown;
                    SeeDown(_mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        private void MindMap_borderToNode_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                _mindMap_SelectedNode.AddNodeBorder();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }
        /// <summary>
        /// Returns true when some ancestor on the way up has ShowChildren false. The walk stops
        /// with false at a None or Mini node and at a node with no parent.
        /// </summary>
        private bool isFatherContract(MindMap_Node child)
        {
            bool contracted = false;
            if (child != null && child.Parents != null)
            {
                if (child.Type==MindMap_Type.None || child.Type == MindMap_Type.Mini)
                {
                    contracted = false;
                }
                else if (child.Parents.ShowChildren == false)
                {
                    contracted= true;
                }
                else
                {
                    contracted = isFatherContract(child.Parents);
                }
            }
            return contracted;
        }
        /// <summary>
        /// Re-lays out a Father or Child node's children with a fixed gap of 30. The band starts at
        /// the father's top edge minus half the total, not at its centre, and each child is placed
        /// at the middle of its band without the leaf bottom alignment layoutChildrenNode uses.
        /// </summary>
        private void Layout_Node(MindMap_Node father)
        {
            if (father.Type == MindMap_Type.Child || father.Type == MindMap_Type.Father)
            {
                int count = father.Children.Count;
                if (count > 0)
                {
                    int totalHeight = calculateScope(father, 30);
                    int beginY = father.Y - totalHeight / 2;
                    // The left-side X uses the first child's width for all children. The column
                    // moves right when the father lies right of the root node's X.
                    int X = father.X - father.Children[0].Width - 30;
                    if (father.X > _mindMap_Tree[DrawWork.SelectedDockTab].X)
                    {
                        X = father.X + father.Width + 30;
                    }
                    foreach (MindMap_Node child in father.Children)
                    {
                        int scope = calculateScope(child, 30);
                        child.MoveNode(X, beginY + scope / 2);
                        beginY += scope;
                        layoutChildrenNode(child);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nearest ancestor that has a NodeBorder, or null when no ancestor has one.
        /// </summary>
        private MindMap_Node CheckNodeBorder(MindMap_Node node)
        {
            if (node.HasParents())
            {
                if (node.Parents.NodeBorder != null)
                {
                    return node.Parents;
                }
                else
                {
                    return CheckNodeBorder(node.Parents);
                }
            }
            return null;
        }
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                // Removes the node's group border and resets its offsets, then redraws.
                _mindMap_SelectedNode.NodeBorder = null;
                _mindMap_SelectedNode.BorderX = 0;
                _mindMap_SelectedNode.BorderY = 0;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        /// <summary>
        /// Visits nodes parent first and calls AddNodeBorder again on each one that has a border.
        /// The return value is null in every case.
        /// </summary>
        private MindMap_Node CheckNodeBorderToTree(MindMap_Node tree)
        {
            if (tree.NodeBorder != null)
            {
                tree.AddNodeBorder();
            }
            if (tree.HasChildren())
            {
                foreach (MindMap_Node child in tree.Children)
                {
                    CheckNodeBorderToTree(child);
                }
            }
            return null;
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null)
            {
                _mindMap_SelectedNode.RemoveIcon();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        #region dragDrop
        /// <summary>
        /// Hit-tests the root tree first, then the mini nodes in list order; the first hit wins.
        /// </summary>
        private MindMap_Node getOperateFromCenter(MouseEventArgs e)
        {
            MindMap_Node temp = getOperateNode(e, _mindMap_Tree[DrawWork.SelectedDockTab]);
            if (temp == null)
            {
                foreach (MindMap_Node node in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                {
                    temp = getOperateNode(e, node);
                    if (temp != null)
                    {
                        break;
                    }
                }
            }
            return temp;
        }
        private MindMap_Node getOperateNode(MouseEventArgs e, MindMap_Node father)
        {
            // Two points are probed, 15 px above the pointer and 20 px to its left, then to its
            // right; the left one is tried first.
            MindMap_Node node = selectNode(e.X - 20, e.Y - 15, father);
            if (node == null)
            {
                node = selectNode(e.X + 20, e.Y - 15, father);
            }
            return node;
        }

        /// <summary>
        /// Mouse handler that decides whether a new-node line can be dragged from the node near the
        /// pointer. While isNewNode is set, the same previousNode is kept, so only the side test
        /// below is run again.
        /// </summary>
        private void AddNewNodeWhenDropFather(Object sender, MouseEventArgs e)
        {
            if (!isNewNode)
            {
                previousNode = getPreviousNode(e, _mindMap_Tree[DrawWork.SelectedDockTab]);
                if (previousNode == null)
                {
                    previousNode = getPreviousNodeFromMini(e);
                }
            }
            if (previousNode != null)
            {
                // The red 5 × 5 marker is created once and added to the sender, which must be a
                // PictureBox or the cast throws.
                if (roundPanel == null)
                {
                    roundPanel = new Panel();
                    ((PictureBox)sender).Controls.Add(roundPanel);
                    roundPanel.Size = new Size(5, 5);
                    roundPanel.BackColor = Color.Red;
                }
                // For the centre and Mini nodes, any point beyond the left or right edge offers a
                // line starting from that side's bottom corner. A point between the edges offers
                // none.
                if (previousNode.Type == MindMap_Type.Center || previousNode.Type == MindMap_Type.Mini)
                {
                    if (e.X < previousNode.X)
                    {
                        isLine = true;
                        dragLineStart = new Point(previousNode.X, previousNode.Y + previousNode.Height);
                    }
                    else if (e.X > previousNode.X + previousNode.Width)
                    {
                        isLine = true;
                        dragLineStart = new Point(previousNode.X + previousNode.Width, previousNode.Y + previousNode.Height);
                    }
                    else
                    {
                        isLine = false;
                    }
                }
                else if (previousNode.X > previousNode.getCenter(previousNode).X)
                {
                    dragLineStart = new Point(previousNode.X + previousNode.Width, previousNode.Y + previousNode.Height);
                    // For a node drawn right of its reference point, a new line is offered only
                    // inside a box 20 px to the right of its bottom-right corner and 10 px above
                    // or below it; once dragged (isNewNode) it stays while the pointer is on that side.
                    // No line is offered while an ancestor is collapsed.
                    if (!isFatherContract(previousNode) && e.X > dragLineStart.X && (isNewNode || e.X < dragLineStart.X + 20 && e.Y > dragLineStart.Y - 10 && e.Y < dragLineStart.Y + 10))
                    {
                        isLine = true;
                    }
                    else
                    {
                        isLine = false;
                    }
                }
                else
                {
                    // Mirror image of the right-hand case: the anchor is the bottom-left corner.
                    // Example: with the corner at (200, 100), a line is offered for 180 < X < 200
                    // and 90 < Y < 110.
                    dragLineStart = new Point(previousNode.X, previousNode.Y + previousNode.Height);
                    if (!isFatherContract(previousNode) && e.X < dragLineStart.X && (isNewNode || e.X > dragLineStart.X - 20 && e.Y > dragLineStart.Y - 10 && e.Y < dragLineStart.Y + 10))
                    {
                        isLine = true;
                    }
                    else
                    {
                        isLine = false;
                    }
                }
            }
            else
            {
                isLine = false;
            }
            // The marker sits 2 px down and to the right of the pointer so it does not cover the
            // hit point.
            if (isLine)
            {
                roundPanel.Location = new Point(e.X + 2, e.Y + 2);
                roundPanel.Visible = true;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
            else
            {
                // previousNode is cleared together with hiding the marker, so the next move
                // hit-tests again.
                if (roundPanel != null)
                {
                    roundPanel.Visible = false;
                    previousNode = null;
                }
            }
        }


        private MindMap_Node getPreviousNodeFromMini(MouseEventArgs e)
        {
            MindMap_Node tempNode = null;
            foreach (MindMap_Node node in _mindMap_MiniNode[DrawWork.SelectedDockTab])
            {
                tempNode = getPreviousNode(e, node);
                if (tempNode != null)
                {
                    break;
                }
            }
            return tempNode;
        }
        /// <summary>
        /// Probes five points in a fixed order: the pointer, 20 px left, 20 px left and 20 px up,
        /// 20 px right, and 20 px right and 20 px up. The first point selectNode finds a node at
        /// decides the result.
        /// </summary>
        private MindMap_Node getPreviousNode(MouseEventArgs e, MindMap_Node father)
        {
            MindMap_Node node = selectNode(e.X, e.Y, father);
            if (node == null)
            {
                node = selectNode(e.X - 20, e.Y, father);
                if (node == null)
                {
                    node = selectNode(e.X - 20, e.Y - 20, father);
                    if (node == null)
                    {
                        node = selectNode(e.X + 20, e.Y, father);
                        if (node == null)
                        {
                            node = selectNode(e.X + 20, e.Y - 20, father);
                        }
                    }
                }
            }
            return node;
        }
        #endregion

        /// <summary>
        /// Walks every descendant depth first and appends each node with non-empty Notes to the
        /// field nodes. The list is not cleared here, and father itself is not checked.
        /// </summary>
        private void selectedNodesWithNotes(MindMap_Node father)
        {
            foreach (MindMap_Node node in father.Children)
            {
                if (node.Notes != null && !node.Notes.Equals(""))
                {
                    nodes.Add(node);
                }
                selectedNodesWithNotes(node);
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }
        #region upDown
        /// <summary>
        /// Moves a Father node one place up in its column by swapping both its list position and
        /// its screen position with a neighbour. On the left the column is drawn in reverse index
        /// order, so up means index + 1; on the right it means index - 1.
        /// </summary>
        private void UpExchangeForFather()
        {
            if (_mindMap_SelectedNode.Type == MindMap_Type.Father)
            {
                if (_mindMap_SelectedNode.X < _mindMap_SelectedNode.Parents.X)
                {
                    int index = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                    MindMap_Node parent = _mindMap_SelectedNode.Parents;
                    if (index == parent.Children.Count - 1)
                    {
                        return;
                    }
                    // The old position is saved first because the first MoveNodes call changes the
                    // selected node's X and Y.
                    int tempX = _mindMap_SelectedNode.X;
                    int tempY = _mindMap_SelectedNode.Y;
                    MoveNodes(parent.Children[index + 1].X, parent.Children[index + 1].Y, _mindMap_SelectedNode);
                    MoveNodes(tempX, tempY, parent.Children[index + 1]);
                    parent.RemoveChildren(_mindMap_SelectedNode);
                    parent.InsertChildren(index + 1, _mindMap_SelectedNode);
                    SortChildren();
                }
                else if (_mindMap_SelectedNode.X > _mindMap_SelectedNode.Parents.X)
                {
                    int index = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                    MindMap_Node parent = _mindMap_SelectedNode.Parents;
                    if (index == 0)
                    {
                        return;
                    }
                    int tempX = _mindMap_SelectedNode.X;
                    int tempY = _mindMap_SelectedNode.Y;
                    MoveNodes(parent.Children[index - 1].X, parent.Children[index - 1].Y, _mindMap_SelectedNode);
                    MoveNodes(tempX, tempY, parent.Children[index - 1]);
                    parent.RemoveChildren(_mindMap_SelectedNode);
                    parent.InsertChildren(index - 1, _mindMap_SelectedNode);
                    SortChildren();
                }
            }
        }

        /// <summary>
        /// Moves a Father node one place down: index - 1 on the left, index + 1 on the right. Each
        /// side stops at its bottom entry, which tempIndex gives.
        /// </summary>
        private void DownExchangeForFather()
        {
            if (_mindMap_SelectedNode.Type == MindMap_Type.Father)
            {
                // tempIndex is the first child lying left of the parent, or the child count if none
                // does. It marks the bottom of the left column and, minus one, the last entry on the right.
                int tempIndex = _mindMap_SelectedNode.Parents.Children.Count;
                for (int i = 0; i < _mindMap_SelectedNode.Parents.Children.Count; i++)
                {
                    if (_mindMap_SelectedNode.Parents.Children[i].X < _mindMap_SelectedNode.Parents.X)
                    {
                        tempIndex = i;
                        break;
                    }
                }
                if (_mindMap_SelectedNode.X < _mindMap_SelectedNode.Parents.X)
                {
                    int index = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                    MindMap_Node parent = _mindMap_SelectedNode.Parents;
                    if (index == tempIndex)
                    {
                        return;
                    }
                    int tempX = _mindMap_SelectedNode.X;
                    int tempY = _mindMap_SelectedNode.Y;
                    MoveNodes(parent.Children[index - 1].X, parent.Children[index - 1].Y, _mindMap_SelectedNode);
                    MoveNodes(tempX, tempY, parent.Children[index - 1]);
                    parent.RemoveChildren(_mindMap_SelectedNode);
                    parent.InsertChildren(index - 1, _mindMap_SelectedNode);
                }
                else if (_mindMap_SelectedNode.X > _mindMap_SelectedNode.Parents.X)
                {
                    int index = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                    MindMap_Node parent = _mindMap_SelectedNode.Parents;
                    if (index == tempIndex - 1)
                    {
                        return;
                    }
                    int tempX = _mindMap_SelectedNode.X;
                    int tempY = _mindMap_SelectedNode.Y;
                    MoveNodes(parent.Children[index + 1].X, parent.Children[index + 1].Y, _mindMap_SelectedNode);
                    MoveNodes(tempX, tempY, parent.Children[index + 1]);
                    parent.RemoveChildren(_mindMap_SelectedNode);
                    parent.InsertChildren(index + 1, _mindMap_SelectedNode);
                }
            }
        }
        #endregion
        /// <summary>
        /// Records the node's side of its parent as 'R' or 'L'. When the X values are equal,
        /// _mindMap_Dkey keeps its old value.
        /// </summary>
        private void SetDkey(MindMap_Node node)
        {
            if (node.X>node.Parents.X)
            {
                _mindMap_Dkey = 'R';
            }
            else if (node.X < node.Parents.X)
            {
                _mindMap_Dkey = 'L';
            }
        }

        private void buttonItem4_Click_1(object sender, EventArgs e)
        {
            restore();
        }
    }
}
