/*
 * Runs the main form's view and insert commands for mind maps, which are shown one per dock tab in
 * DrawWork. Per-tab state lives in parallel lists such as _mindMap_Tree, _mindMap_MiniNode,
 * _mindMap_Image, _mindMap_Canvas and the undo/redo stacks, all indexed by
 * DrawWork.SelectedDockTab. Most handlers act on _mindMap_SelectedNode, skip it when it is Locked,
 * change it, then relayout and Refresh the current tab's canvas. Insert commands either attach
 * content to the selected node or, when nothing is selected, add a free node at
 * _mindMap_MouseX/_mindMap_MouseY to the tab's mini-node list. Double-click opens a TextBox over a
 * node or relation for in-place editing, which tb_TextChanged and tb_KeyDown keep in step with the
 * node.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.IO.Ports;
using System.IO;



namespace 心智图1._0
{
    public partial class MindMap_Main :Office2007Form
    {
        /// <summary>
        /// Form start-up: starts the one-second timers, sets font defaults, selects the starting
        /// tabs, loads borders and the recent-file list, centres the view, then checks the network
        /// and the user's name card.
        /// </summary>
        private void MindMap_Main_Load(object sender, EventArgs e)
        {
            timer1.Interval = 1000;
            // No node is selected at load, so the font combo handlers return without touching any
            // node if these index changes raise them.
            this.comboFont.SelectedIndex = 0;
            this.comboFontSize.SelectedIndex = 3;
            // The Tick handlers are attached here, so each call to this method adds one more
            // subscription.
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer1.Start();
            this.timer2.Stop();
            this.timerPopMsgWnd.Interval = 1000;
            this.timerPopMsgWnd.Tick += new System.EventHandler(this.timerPopMsgWnd_Tick);
            this.timerPopMsgWnd.Start();
            //设置Tab初始选择
            tabControl1.SelectedTab = tabItem3;
            this.ribbonControl1.SelectedRibbonTabItem = this.file_m;
            tabControl1.SelectedTab = tabItem3;
            //载入边框
            LoadBorder();
            LoadRecentList();
            // Two passes of vertical then horizontal centring are made, in alternating order.
            for (int i = 0; i < 2; i++)
            {
                VToCenter();
                HToCenter();
            }
            //登陆时获得信息
            if (!MindMap_Stream.InterOpen())
                this.labelPosition.Text = "网络连接失败，请查看网络情况！";
 
            // An empty name card hides ribbonBar19. Otherwise the card is split on ';' and its
            // third field decides, so a non-empty card needs at least three fields.
            if (MindMap_Stream.GetNameCard() == "")
            {
                this.ribbonBar19.Visible = false;
            }
            else {
                string userinfo = MindMap_Stream.GetNameCard();
                string s = userinfo.Split(';')[2];
                // A third field equal to "用户" also hides ribbonBar19. Any other value leaves it as
                // the designer set it.
                if (s.Equals("用户"))
                    this.ribbonBar19.Visible = false;

            }

        }        
        /// <summary>
        /// 视角复位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_focusCenter_Click(object sender, EventArgs e)
        {
            // Recentres the view as at load, then moves the selection to the current tab's root
            // tree node.
            for (int i = 0; i < 2; i++)
            {
                VToCenter();
                HToCenter();
            }
            // The old node is deselected first, so only one node keeps Selected set to true.
            if (_mindMap_SelectedNode != null)
                _mindMap_SelectedNode.Selected = false;
            _mindMap_Tree[DrawWork.SelectedDockTab].Selected = true;
            _mindMap_SelectedNode = _mindMap_Tree[DrawWork.SelectedDockTab];
        }
        /// <summary>
        /// 移动到当前的主题居中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_centerForThis_Click(object sender, EventArgs e)
        {
            HToCenter();
        }

        /// <summary>
        /// Swaps the tab's canvas for a Panel that shows the tab's stored map image, stretched to
        /// fill the canvas parent's size, so the whole map fits in view.
        /// </summary>
        private void MindMap_showAll_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0)
            {
                Panel fullPanel = new Panel();
                fullPanel.Size = _mindMap_Canvas[DrawWork.SelectedDockTab].Parent.Size;
                PictureBox pic = new PictureBox();
                pic.SizeMode = PictureBoxSizeMode.StretchImage;
                pic.Image = _mindMap_Image[DrawWork.SelectedDockTab];
                pic.Dock = DockStyle.Fill;
                // Clicks on the picture go to fullPanel_MouseClick, the handler that deals with
                // this overview panel.
                pic.MouseClick += new MouseEventHandler(fullPanel_MouseClick);
                pic.Parent = fullPanel;
                // Replacing the dock item's Control takes the canvas out of the tab. The canvas
                // object stays in _mindMap_Canvas.
                DrawWork.SelectedDockContainerItem.Control = fullPanel;
            }
        }
        /// <summary>
        /// 关闭计时器控制，同时让所有计时器菜单选项都不再被选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem4_Click(object sender, EventArgs e)
        {
            // Stops the interval timer, clears every interval option and checks Stop_Timer, so the
            // menu shows "stopped" as the only choice.
            timer2.Stop();
            _5S.Checked = false;
            _10S.Checked = false;
            _15S.Checked = false;
            Stop_Timer.Checked = true;
        }

        /// <summary>
        /// Runs before a dock tab closes. It offers to save an unsaved map, and then removes the
        /// tab's entry from every per-tab list.
        /// </summary>
        private void DrawWork_DockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            if (!_mindMap_IsSave[DrawWork.SelectedDockTab])
            {
                string title = DrawWork.SelectedDockContainerItem.Text;
                // The tab title ends with "*" when the map is modified. The title is cut at the
                // first "*", so "Plan*" is shown as "Plan" in the prompt.
                if (title.EndsWith("*"))
                    title =title.Substring(0, title.IndexOf("*"));
                DialogResult dialogResult = MessageBox.Show(this, "已经修改了" + title + "，是否保存?", "保存提示", MessageBoxButtons.YesNoCancel);
                // A non-empty password makes the map save even when the answer is No. No without a
                // password closes the tab without saving.
                if (dialogResult == DialogResult.Yes || !password.Equals(""))
                {
                    SaveMap(DrawWork.SelectedDockTab);
                }
                else if(dialogResult == DialogResult.Cancel)
                {
                    // Cancel keeps the tab open and returns before any list is touched, so the
                    // per-tab lists stay aligned with the tabs.
                    e.Cancel = true;
                    return;
                }

            }
            // Every per-tab list loses the same index. This keeps position i in each list pointing
            // to tab i once the later tabs shift down.
            _mindMap_IsSave.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Tree.RemoveAt(DrawWork.SelectedDockTab);
            // The selected node may belong to the closing tab, so the selection is cleared rather
            // than left pointing into a removed tree.
            _mindMap_SelectedNode = null;
            _mindMap_Name.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_MiniNode.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Image.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_FlashNode.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Canvas.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Relation.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_History.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Redo.RemoveAt(DrawWork.SelectedDockTab);
            _mindMap_Lines.RemoveAt(DrawWork.SelectedDockTab);
            // The later tabs move down one place; their undo/redo entries follow them.
            for (int i = DrawWork.SelectedDockTab; i < _mindMap_History.Count; i++)
                foreach (StackMessage sm in _mindMap_History[i].Concat(_mindMap_Redo[i]))
                    sm.Index = i;
            // The dock item is removed last, after every list entry has been removed at the same
            // index.
            DrawWork.Items.RemoveAt(DrawWork.SelectedDockTab);
        }

        /// <summary>
        /// The dock bar itself refuses to close while any tab remains, so tabs must be closed one
        /// by one through DrawWork_DockTabClosing.
        /// </summary>
        private void DrawWork_Closing(object sender, BarClosingEventArgs e)
        {
            if (DrawWork.Items.Count > 0)
                e.Cancel = true;
        }

        /// <summary>
        /// Expands only the first level: the root's direct children and the direct children of each
        /// free node. Deeper nodes keep their own ShowChildren flag.
        /// </summary>
        private void MindMap_unfoldAll_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0)
            {
                foreach (MindMap_Node tmp in _mindMap_Tree[DrawWork.SelectedDockTab].Children)
                    tmp.ShowChildren = true;
                foreach (MindMap_Node temp in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                    foreach (MindMap_Node tmp in temp.Children)
                        tmp.ShowChildren = true;
            }
        }

        /// <summary>
        /// The opposite of unfold-all. It collapses the same first-level nodes and leaves deeper
        /// flags alone.
        /// </summary>
        private void MindMap_shrinkAll_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0)
            {
                foreach (MindMap_Node tmp in _mindMap_Tree[DrawWork.SelectedDockTab].Children)
                    tmp.ShowChildren = false;
                foreach (MindMap_Node temp in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                    foreach (MindMap_Node tmp in temp.Children)
                        tmp.ShowChildren = false;
            }
        }

        /// <summary>
        /// Expands from the selection. For a Center or Mini node each direct child is opened. For
        /// any other node only that node's own children are shown.
        /// </summary>
        private void MindMap_seeCenter_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_SelectedNode != null)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Center
                    || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
                {
                    foreach (MindMap_Node tmp in _mindMap_SelectedNode.Children)
                    {
                        tmp.ShowChildren = true;
                    }
                }
                else
                {
                    _mindMap_SelectedNode.ShowChildren = true;
                }
            }
        }

        /// <summary>
        /// The same as MindMap_seeCenter_Click but collapsing: for Center or Mini nodes each direct
        /// child is collapsed, otherwise the node itself is.
        /// </summary>
        private void MindMap_seeNode_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_SelectedNode != null)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Center
                    || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
                {
                    foreach (MindMap_Node tmp in _mindMap_SelectedNode.Children)
                    {
                        tmp.ShowChildren = false;
                    }
                }
                else
                {
                    _mindMap_SelectedNode.ShowChildren = false;
                }
            }
        }
        /// <summary>
        /// 添加公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_equationEditor_Click(object sender, EventArgs e)
        {
            // Opens the equation editor, which writes its result to an image file at mee.Filepath.
            MindMap_Equation mee = new MindMap_Equation(_mindMap_FilePath);
            if (mee.ShowDialog() == DialogResult.OK)
            {
                
                // A Bitmap made from a file keeps that file locked until disposed, so the node
                // gets a copy and this one is disposed at the end.
                Bitmap image = new Bitmap(mee.Filepath);
                // An editor image of exactly 26 by 32 pixels is discarded and nothing is inserted.
                if (image.Width == 26 && image.Height == 32) { image.Dispose(); return; }
                // Equations attach only to an unlocked node that is neither an Icon nor an Image
                // node. Otherwise nothing is added, but the canvas still refreshes.
                if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked && _mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image)
                {
                    Bitmap ibm = new Bitmap(image);
                    _mindMap_SelectedNode.AddEquation(ibm);
                    // The node grows with the equation, so its children are laid out again around
                    // the new size.
                    layoutChildrenNode(_mindMap_SelectedNode);
                }
                else if (_mindMap_SelectedNode == null)
                {
                    Bitmap ibm = new Bitmap(image);
                    // With nothing selected, the equation becomes a free node at the last mouse
                    // position, kept in the tab's mini-node list rather than the main tree.
                    MindMap_Node temp = new MindMap_Node(ibm, _mindMap_MouseX, _mindMap_MouseY, "equction");
                    //添加原始图片
                    temp.Mmm.OriginalImage = ibm;
                    this._mindMap_MiniNode[DrawWork.SelectedDockTab].Add(temp);
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                image.Dispose();
                image = null;
            }
        }

        /// <summary>
        /// Redo pops the newest redo entry of the current tab. InHistory runs first, so the current
        /// state can be undone again, and then the tab's tree, image, free nodes and flash nodes
        /// are replaced from the entry.
        /// </summary>
        private void MindMap_redo_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_Redo[DrawWork.SelectedDockTab].Count > 0)
            {
                StackMessage sm = _mindMap_Redo[DrawWork.SelectedDockTab].Pop();
                // An entry whose Index differs from the current tab is popped but not applied. The
                // canvas of the tab it names is still refreshed.
                if (sm != null && DrawWork.SelectedDockTab == sm.Index)
                {
                    InHistory();
                    _mindMap_Tree[sm.Index] = sm.TreeNode1;
                    _mindMap_Image[sm.Index] = sm.Image;
                    _mindMap_MiniNode[sm.Index] = sm.MiniNode;
                    _mindMap_FlashNode[sm.Index] = sm.FlashNode;
                }
                _mindMap_Canvas[sm.Index].Refresh();
            }
        }
        /// <summary>
        /// 给指定节点加锁，被加锁的节点不能修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_lockNode_Click(object sender, EventArgs e)
        {
            // Toggles the lock on the selected node. The toggle is allowed on a node whose parent
            // is unlocked, or on a Center or Mini node. A child under a locked parent cannot be
            // toggled on its own.
            if (this._mindMap_SelectedNode != null)
            {
                if ((_mindMap_SelectedNode.HasParents() && !_mindMap_SelectedNode.Parents.Locked)
                        || _mindMap_SelectedNode.Type == MindMap_Type.Center
                        || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
                {
                    if (_mindMap_SelectedNode.Locked)
                    {
                        UnLockNode(_mindMap_SelectedNode);
                    }
                    else
                    {
                        LockNode(_mindMap_SelectedNode);
                    }
                }
            }
        }

        private void customColorBlender1_SelectedColorChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 利用所选择的图片大小节点大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_iconToNode_Click(object sender, EventArgs e)
        {
            // Picks an icon from the icon library. With a non-Image node selected, the icon is
            // added to it. With nothing selected, a new Image node is created. An Image node
            // selection adds nothing.
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Type != MindMap_Type.Image)
            {

                MindMap_Icon mic = new MindMap_Icon(_mindMap_FilePath);
                mic.ShowDialog();
                // An empty ImageFileName means the dialog closed without a choice, so no bitmap is
                // loaded.
                if (!mic.ImageFileName.Equals(""))
                {
                    // The icon file is read from Image/IconImage under _mindMap_FilePath.
                    Bitmap ib = new Bitmap(_mindMap_FilePath + "/Image/IconImage/" + mic.ImageFileName);
                    _mindMap_SelectedNode.AddIcon(ib);
                }
                mic.Close();


            }
            // This is a separate if, not an else. After the first branch the selection is still
            // set, so this branch runs only when nothing was selected from the start.
            if (_mindMap_SelectedNode == null)
            {
                MindMap_Icon mic = new MindMap_Icon(_mindMap_FilePath);
                mic.ShowDialog();
                if (!mic.ImageFileName.Equals(""))
                {
                    Bitmap ib = new Bitmap(_mindMap_FilePath + "/Image/IconImage/" + mic.ImageFileName);
                    MindMap_Node temp = new MindMap_Node();
                    temp.Type = MindMap_Type.Image;
                    // The new free node keeps the loaded bitmap as its original image as well as
                    // its shown image, then moves to the last mouse position.
                    temp.Mmm.OriginalImage = ib;
                    temp.AddImage(ib);
                    temp.MoveNode(_mindMap_MouseX, _mindMap_MouseY);
                    this._mindMap_MiniNode[DrawWork.SelectedDockTab].Add(temp);
                }
                mic.Close();
            }

            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }
        /// <summary>
        /// 为主题添加超链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_hyperlinkToNode_Click(object sender, EventArgs e)
        {
            // Adds a hyperlink to an unlocked selected node. The node also gets the shell icon for
            // the target's file type, which is drawn with the link.
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                MindMap_AddLink mal = new MindMap_AddLink();
                if (mal.ShowDialog() == DialogResult.OK)
                {
                    if (!mal.Path.Equals(""))
                    {
                        //获得路径后缀名
                        string path=mal.Path.ToString();
                        // The suffix is the text after the last '.'. For example,
                        // "C:\docs\plan.docx" gives ".docx". A path with no dot gives "." plus the
                        // whole path.
                        string[] pathParts = path.Split('.');
                        string suffix = "."+pathParts[pathParts.Length-1];
                        //根据后缀获得关联图标，添加到节点的FileIcon中
                        _mindMap_SelectedNode.FileIcon=MindMap_Main.GetFileIcon(suffix, false).ToBitmap();
                        Console.Write(mal.Path);
                        _mindMap_SelectedNode.AddLink(mal.Path,mal.Type);
                        // The dialog is disposed only on this path. Other results leave it to be
                        // collected.
                        mal.Dispose();
                        // Relayout starts from the tree's center, because the link icon can change
                        // the node's size.
                        layoutAfterInsert();
                    }
                }
            }
        }

        #region//获得文件图标的方法
        /// <summary>
        /// Asks the Windows shell, through SHGetFileInfo, for the icon of a file name or suffix.
        /// smallIcon chooses between the two flag values passed.
        /// </summary>
        public static System.Drawing.Icon GetFileIcon(string fileName, bool smallIcon)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            System.Drawing.Icon icon = null;
            int ret = SHGetFileInfo(fileName, 100u, ref shfi, 0u, (uint)(smallIcon ? 273 : 272));
            // A zero return from the shell call leaves icon null, and null is returned to the
            // caller.
            if (ret > 0)
                icon = System.Drawing.Icon.FromHandle(shfi.hIcon);
            return icon;
        }  
        #endregion

        private void MindMap_notesToNode_Click(object sender, EventArgs e)
        {
            // Opens the note editor with the node's current notes. OK replaces them through
            // AddNote. The tree is laid out again after either result.
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                MindMap_EditNote men = new MindMap_EditNote(_mindMap_SelectedNode.Notes);
                if (men.ShowDialog() == DialogResult.OK)
                {
                    _mindMap_SelectedNode.AddNote(men.Message);
                    men.Dispose();
                }
                layoutAfterInsert();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        /// <summary>
        /// Edits the node's data. The dialog always runs, but AddData is called only when it
        /// returns non-null data that differs from the current data.
        /// </summary>
        private void MindMap_dataToNode_Click(object sender, EventArgs e)
        {
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                MindMap_DataInput mdi = new MindMap_DataInput(_mindMap_SelectedNode.Data);
                mdi.ShowDialog();
                if (mdi.Data != null && !mdi.Data.Equals(_mindMap_SelectedNode.Data))
                {
                    _mindMap_SelectedNode.AddData(mdi.Data);
                }
                mdi.Dispose();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        /// <summary>
        /// Removes the data from an unlocked selected node and redraws. No relayout is done here.
        /// </summary>
        private void 删除数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                _mindMap_SelectedNode.RemoveData();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        /// <summary>
        /// Removes the notes from an unlocked selected node and redraws, without relayout.
        /// </summary>
        private void 删除笔记ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                _mindMap_SelectedNode.RemoveNotes();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        /// <summary>
        /// Removes the hyperlink from an unlocked selected node and redraws, without relayout.
        /// </summary>
        private void 删除超链接ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                _mindMap_SelectedNode.RemoveLink();
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }
        /// <summary>
        /// 添加图片库中的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem3_Click(object sender, EventArgs e)
        {
            // With no open tab there is no node list to add to, so the handler returns before
            // showing the gallery.
            if (DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            // The gallery lists images from the Image/图片库 folder under _mindMap_FilePath.
            MindMap_Gallery mig = new MindMap_Gallery(_mindMap_FilePath + "/Image/图片库");
            if (mig.ShowDialog() == DialogResult.OK)
            {
                if (!mig.Filename.Equals(""))
                {
                    // An unlocked selection gets the picture and the tree is laid out again. No
                    // selection creates a free picture node at the mouse. A locked selection adds
                    // nothing.
                    if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
                    {
                        _mindMap_SelectedNode.AddImage(new Bitmap(mig.Filename));
                        layoutAfterInsert();
                    }
                    else if (this._mindMap_SelectedNode == null)
                    {
                        MindMap_Node node = new MindMap_Node(new Bitmap(mig.Filename), _mindMap_MouseX, _mindMap_MouseY);
                        _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(node);
                    }
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }
        /// <summary>
        /// 关系连接线功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MindMap_linkToNode_Click(object sender, EventArgs e)
        {
            // Starts a relation line from the selected unlocked node. _mindMap_ToRelation marks a
            // pending relation, and the start node is kept in _mindMap_Temp.
            if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                //把标志设为真，表明将要建立关联线
                _mindMap_ToRelation = true;
                MessageBox.Show(this, "请选择要联系的主题！", "提示", MessageBoxButtons.OK);
                //临时保存当前选中的节点
                _mindMap_Temp = _mindMap_SelectedNode;
                // The selection is cleared after the start node is stored, so the start node is
                // not left selected while the other end is chosen.
                this._mindMap_SelectedNode = null;
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }
        /// <summary>
        /// 添加分类图库中的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            // The same flow as buttonItem3_Click, but the picture comes from the categorised image
            // dialog.
            if (DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            MindMap_ClassImage mci = new MindMap_ClassImage(_mindMap_FilePath);
            if (mci.ShowDialog() == DialogResult.OK)
            {
                if (!mci.Filename.Equals(""))
                {
                    // An unlocked selection gets the picture and relayout. With no selection a
                    // free node is made at the mouse. A locked selection adds nothing.
                    if (this._mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
                    {
                        _mindMap_SelectedNode.AddImage(new Bitmap(mci.Filename));
                        layoutAfterInsert();
                    }
                    else if (this._mindMap_SelectedNode == null)
                    {
                        MindMap_Node node = new MindMap_Node(new Bitmap(mci.Filename), _mindMap_MouseX, _mindMap_MouseY);
                        _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(node);
                    }
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        /// <summary>
        /// 插入内容后重新布局当前主题所在的树
        /// </summary>
        public void layoutAfterInsert()
        {
            // Needs a non-null _mindMap_SelectedNode. getCenter finds the center of the tree
            // holding it, and the whole tree is laid out from there.
            layoutMainNode(_mindMap_SelectedNode.getCenter(_mindMap_SelectedNode));
        }
        
        /// <summary>
        /// 编辑主题内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PictureBox_MouseDoubleClick(object sender, EventArgs e)
        {
            
            // When a relation line is selected, its label is edited. Otherwise the selected node's
            // text is edited, or an image node is marked.
            if (_mindMap_selectR)
            {
                // Text is measured on the 1x1 bitmap of _mindMap_Measure, since only the font
                // metrics matter here.
                System.Drawing.Size s = (_mindMap_Measure.MeasureString(_mindMap_selectRelation.Message, new Font("宋体", 13))).ToSize();
                this.tbr = new TextBox();
                // Empty text measures as 0 by 0, so a 20 by 20 box is used instead to keep the
                // editor visible and clickable.
                if (s.Height != 0 || s.Width != 0)
                {
                    tbr.Size = s;
                }
                else
                {
                    tbr.Size = new System.Drawing.Size(20, 20);
                }
                tbr.Multiline = true;

                tbr.BorderStyle = BorderStyle.FixedSingle;
                // Setting SelectedText on the new, empty box inserts the whole message, and
                // SelectAll then highlights it for overwriting.
                tbr.SelectedText = _mindMap_selectRelation.Message;
                tbr.MinimumSize = new System.Drawing.Size(10, tbr.Height);
                tbr.SelectAll();

                // The label editor sits at the relation's M2 point, moved 35 pixels to the left.
                tbr.Location = new System.Drawing.Point(_mindMap_selectRelation.M2.X - 35, _mindMap_selectRelation.M2.Y);

                tbr.Visible = true;
                tbr.Font = new Font("宋体", 13);

                tbr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbr_KeyDown);
                tbr.TextChanged += new System.EventHandler(this.tbr_TextChanged);
                tbr.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Controls.Add(tbr);
                tbr.Focus();
                tbr.Show();
                tbr.SelectAll();
                // _mindMap_PaintTakesFocus is cleared so the canvas does not take focus away from
                // the editor.
                _mindMap_PaintTakesFocus = false;
            }
            else
            {
                if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
                {
                    // An edit already in progress is committed first, so only one node text box is
                    // open at a time.
                    if (_mindMap_EditMessage)
                    {
                        SaveMessage();
                    }

                    // Image, Icon or picture-holding nodes are not edited as text. They become
                    // currentNode with isSelected set, and the redraw shows them as selected.
                    if (_mindMap_SelectedNode.Type == MindMap_Type.Image
                       || _mindMap_SelectedNode.Type == MindMap_Type.Icon
                       || _mindMap_SelectedNode.Image != null)
                    {
                        currentNode = _mindMap_SelectedNode;
                        isSelected = true;
                        _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                    }
                    else if (!_mindMap_SelectedNode.IsSelectedImage
                                && !_mindMap_SelectedNode.IsSelectedData
                                && !_mindMap_SelectedNode.IsSelectedIcon
                                && !_mindMap_SelectedNode.IsSelectedLink
                                && !_mindMap_SelectedNode.IsSelectedNote
                                && _mindMap_SelectedNode.Type != MindMap_Type.Icon)
                    {
                        isSelected = false;

                        _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                        _mindMap_PaintTakesFocus = false;

                        this.tb = new TextBox();
                        // The box is sized to the node's text in the node's font.
                        System.Drawing.Size s = (_mindMap_Measure.MeasureString(_mindMap_SelectedNode.Mmm.Word, _mindMap_SelectedNode.Font)).ToSize();
                        if (s.Height != 0 || s.Width != 0)
                        {
                            tb.Size = s;
                        }
                        else
                        {
                            tb.Size = new System.Drawing.Size(20, 20);
                        }
                        tb.Multiline = true;

                        tb.BorderStyle = BorderStyle.FixedSingle;
                        tb.SelectedText = _mindMap_SelectedNode.Mmm.Word;
                        tb.MinimumSize = new System.Drawing.Size(10, tb.Height);
                        tb.SelectAll();

                        // The box is centred on the node. For X=100, Width=80 and a box 40 wide,
                        // the box's left edge is 100+40-20 = 120.
                        tb.Location = new System.Drawing.Point(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width / 2 - tb.Width / 2, _mindMap_SelectedNode.Y + _mindMap_SelectedNode.Height / 2 - tb.Height / 2);

                        tb.Visible = true;
                        tb.Font = this._mindMap_SelectedNode.Font;
                        tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
                        tb.TextChanged += new System.EventHandler(this.tb_TextChanged);
                        tb.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;

                        _mindMap_Canvas[DrawWork.SelectedDockTab].Controls.Add(tb);

                        tb.Focus();
                        tb.Show();
                        tb.SelectAll();
                        // _mindMap_EditMessage marks an open editor, and the next double-click or
                        // Enter commits it through SaveMessage.
                        _mindMap_EditMessage = true;
                    }
                }
                else
                {
                    // A locked selection, or no selection, just clears the image selection mark
                    // and redraws.
                    isSelected = false;
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }
        /// <summary>A Graphics on a 1x1 bitmap, kept only to measure text with.</summary>
        private static readonly Graphics _mindMap_Measure = Graphics.FromImage(new Bitmap(1, 1));
        /// <summary>
        /// 文本框输入触发事件
        /// 输入的时候，实时的刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke in the node editor. It resizes the node to the text and
            // moves its children so they keep their side and gap.
            if (this._mindMap_SelectedNode.Font == null)
            {
                return;
            }
            TextBox s = sender as TextBox;
            System.Drawing.Size size = (_mindMap_Measure.MeasureString(s.Text, this._mindMap_SelectedNode.Font)).ToSize();
            // The node's centre and its old X and Width are saved before ChangeMessage resizes the
            // node.
            int cx = (_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width / 2);
            int cy = (_mindMap_SelectedNode.Y + _mindMap_SelectedNode.Height / 2);
            int old = _mindMap_SelectedNode.X;
            int act = _mindMap_SelectedNode.Width;
            this._mindMap_SelectedNode.ChangeMessage(s.Text);
            // act becomes the change in width. For example, 80 growing to 100 gives act = 20.
            act = _mindMap_SelectedNode.Width - act;
            if (_mindMap_SelectedNode.Type == MindMap_Type.Center || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
            {
                // Root-type nodes grow evenly around their old centre. old becomes the X shift, so
                // 80→100 moves X from 100 to 90 and old = -10.
                _mindMap_SelectedNode.MoveNode(cx - _mindMap_SelectedNode.Width / 2, cy - _mindMap_SelectedNode.Height / 2);
                old = _mindMap_SelectedNode.X - old;
                foreach (MindMap_Node tmp in _mindMap_SelectedNode.Children)
                {
                    // Children left of the node's new X move left by the shift and right-side
                    // children move right. A left child at 20 goes to 10, a right child at 220
                    // goes to 230.
                    if (tmp.X < _mindMap_SelectedNode.X)
                    {
                        MoveNodes((tmp.X + old), tmp.Y, tmp);
                    }
                    else
                    {
                        MoveNodes((tmp.X - old), tmp.Y, tmp);
                    }
                }
            }
            else if (_mindMap_SelectedNode.HasParents())
            {
                // A child drawn left of its parent grows leftward. X drops by act, so the right
                // edge that faces the parent stays put, and its children shift left by the same
                // act.
                if (_mindMap_SelectedNode.X < _mindMap_SelectedNode.Parents.X)
                {
                    _mindMap_SelectedNode.MoveNode(_mindMap_SelectedNode.X - act, _mindMap_SelectedNode.Y);
                    foreach (MindMap_Node tmp in _mindMap_SelectedNode.Children)
                    {
                        MoveNodes((tmp.X - act), tmp.Y, tmp);
                    }
                }
                else
                {
                    foreach (MindMap_Node tmp in _mindMap_SelectedNode.Children)
                    {
                        // A child on the right grows rightward. Its children are set 30 pixels
                        // past its new right edge and keep their Y.
                        MoveNodes((_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width + 30), tmp.Y, tmp);
                    }
                }
            }

            // The editor is recentred horizontally on the resized node and takes the measured text
            // width. Its height and Y stay as they were.
            s.Location = new Point((_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width / 2 - size.Width / 2), s.Location.Y);
            //更新输入文字框的大小，使其根据输入内容的改变而改变
            s.Size = new System.Drawing.Size(size.Width, s.Height);
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();


        }
        /// <summary>
        /// 捕捉shift+enter键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            System.Console.WriteLine((e.KeyData).ToString());
            // Shift+Enter adds a line break. Modifiers must be exactly Shift, so Ctrl+Shift+Enter
            // does not match here and, as a plain Enter key, commits instead.
            if ((e.Modifiers).CompareTo(System.Windows.Forms.Keys.Shift) == 0 && e.KeyCode.Equals(System.Windows.Forms.Keys.Return))
            {

                // The break is appended to the stored text itself, and the old box is thrown away
                // and rebuilt for the taller text.
                _mindMap_SelectedNode.Mmm.Word = _mindMap_SelectedNode.Mmm.Word + "\r\n";
                tb.Visible = false;
                tb.Dispose();
                tb = null;
                this.tb = new TextBox();
                // An extra "\r\n" is measured on top of the stored text, so the new box has room
                // for the line the user is about to type.
                System.Drawing.Size size = (_mindMap_Measure.MeasureString(_mindMap_SelectedNode.Mmm.Word + "\r\n", _mindMap_SelectedNode.Font)).ToSize();
                if (size.Height != 0 || size.Width != 0)
                {
                    tb.Size = size;
                }
                else
                {
                    tb.Size = new System.Drawing.Size(20, 20);
                }
                tb.Multiline = true;

                tb.BorderStyle = BorderStyle.FixedSingle;
                // Text is set before TextChanged is hooked below, so filling the box does not run
                // tb_TextChanged or resize the node.
                tb.Text = _mindMap_SelectedNode.Mmm.Word;
                tb.MinimumSize = new System.Drawing.Size(10, tb.Height);
                tb.Location = new System.Drawing.Point(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width / 2 - tb.Width / 2, _mindMap_SelectedNode.Y + _mindMap_SelectedNode.Height / 2 - tb.Height / 2);
                tb.Visible = true;
                tb.Font = _mindMap_SelectedNode.Font;
                tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
                tb.TextChanged += new System.EventHandler(this.tb_TextChanged);
                tb.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Controls.Add(tb);
                //光标转移
                tb.SelectionStart = tb.Text.Length;
                tb.Focus();
            }
            else if (e.KeyCode.Equals(System.Windows.Forms.Keys.Return))
            {
                // Enter without Shift commits the edit through SaveMessage.
                SaveMessage();

            }
        }
        /// <summary>
        /// 字体编辑控件
        /// 加粗、倾斜、下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFont_Click(object sender, EventArgs e)
        {
            // One handler serves the bold, italic and underline buttons and tells them apart by
            // the sender's Name.
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                ButtonItem temp = sender as ButtonItem;
                // The clicked button toggles. A new Font(font, style) replaces the whole style, so
                // only one of the three styles is active at a time.
                temp.Checked = !temp.Checked;
                if (temp.Checked && temp.Name.Equals("buttonFontBold"))
                {
                    _mindMap_SelectedNode.ChangeFont(new Font(_mindMap_SelectedNode.Font, FontStyle.Bold));
                    this.buttonFontItalic.Checked = false;
                    this.buttonFontUnderline.Checked = false;
                }
                else if (temp.Checked && temp.Name.Equals("buttonFontItalic"))
                {
                    _mindMap_SelectedNode.ChangeFont(new Font(_mindMap_SelectedNode.Font, FontStyle.Italic));
                    this.buttonFontUnderline.Checked = false;
                    this.buttonFontBold.Checked = false;
                }
                else if (temp.Checked && temp.Name.Equals("buttonFontUnderline"))
                {
                    _mindMap_SelectedNode.ChangeFont(new Font(_mindMap_SelectedNode.Font, FontStyle.Underline));
                    this.buttonFontBold.Checked = false;
                    this.buttonFontItalic.Checked = false;
                }
                else
                {
                    _mindMap_SelectedNode.ChangeFont(new Font(_mindMap_SelectedNode.Font, FontStyle.Regular));
                    this.buttonFontBold.Checked = false;
                    this.buttonFontItalic.Checked = false;
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }
        /// <summary>
        /// Uses the combo's text as the font family and keeps the node's size and style.
        /// _mindMap_PaintTakesFocus is then set so the canvas takes focus back.
        /// </summary>
        private void comboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                ComboBoxItem temp = sender as ComboBoxItem;
                _mindMap_SelectedNode.ChangeFont(new Font((temp.Text), _mindMap_SelectedNode.Font.Size, _mindMap_SelectedNode.Font.Style));
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                _mindMap_PaintTakesFocus = true;
            }
        }
        /// <summary>
        /// Sets the size from the chosen item's text, which must parse as a whole number for
        /// Convert.ToInt32. An empty item text leaves the font unchanged.
        /// </summary>
        private void comboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                ComboBoxItem temp = sender as ComboBoxItem;
                DevComponents.Editors.ComboItem select = temp.SelectedItem as DevComponents.Editors.ComboItem;
                if (!select.Text.Equals(""))
                {
                    _mindMap_SelectedNode.ChangeFont(new Font(_mindMap_SelectedNode.Font.Name, Convert.ToInt32(select.Text), _mindMap_SelectedNode.Font.Style));
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                _mindMap_PaintTakesFocus = true;
            }
        }
        /// <summary>
        /// 调色板选择颜色后触发事件
        /// 修改字体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPickerDropDown1_SelectedColorChanged(object sender, EventArgs e)
        {
            // Applies the picked color to the selected unlocked node's text. The canvas is redrawn
            // whether or not a node was changed.
            if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                _mindMap_PaintTakesFocus = false;
                DevComponents.DotNetBar.ColorPickerDropDown temp = sender as DevComponents.DotNetBar.ColorPickerDropDown;
                this._mindMap_SelectedNode.ChangeFontColor(temp.SelectedColor);
                _mindMap_PaintTakesFocus = false;
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

    }
}
