/*
 * Runs the mind map canvas. It paints each tab's picture box from an offscreen bitmap and turns
 * mouse presses and clicks into selection of nodes, relation lines and picture resize handles. It
 * also runs clipboard cut and paste, subtree locking, child adding and node blinking. Every canvas
 * step indexes per-tab collections (_mindMap_Tree, _mindMap_MiniNode, _mindMap_Relation,
 * _mindMap_Image, _mindMap_Canvas, _mindMap_FlashNode) by DrawWork.SelectedDockTab, so it acts
 * only on the open tab. WinForms raises MouseDown before MouseClick, so PictureBox_MouseDown sets
 * _mindMap_SelectedNode, and PictureBox_MouseClick then uses it to pick a menu, show notes, finish
 * a relation or open a link. Refresh calls repaint through PictureBox_Paint, and timer1_Tick
 * refreshes and toggles blinking nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace 心智图1._0
{
    public partial class MindMap_Main : Office2007Form
    {
        /// <summary>
        /// Sets Locked on the node and then recurses depth-first into every child, so the whole
        /// subtree is locked. Pasting onto a locked node creates a floating node instead of a
        /// child. Child adding and blink toggling return early on a locked selection, and the node
        /// context menu is not shown for it.
        /// </summary>
        private void LockNode(MindMap_Node node)
        {
            node.Locked = true;
            if (node.HasChildren())
            {
                foreach (MindMap_Node child in node.Children)
                {
                    LockNode(child);
                }
            }
        }

        /// <summary>
        /// Mirrors LockNode by clearing Locked on the whole subtree. A descendant that was locked
        /// on its own is unlocked too, because the flag is the only lock state a node keeps.
        /// </summary>
        private void UnLockNode(MindMap_Node node)
        {
            node.Locked = false;
            if (node.HasChildren())
            {
                foreach (MindMap_Node child in node.Children)
                {
                    UnLockNode(child);
                }
            }
        }

        /// <summary>
        /// Makes a shallow copy: a new list that holds the same node references. Adding to or
        /// removing from either list leaves the other unchanged, but changes made to a node show
        /// through both lists.
        /// </summary>
        private List<MindMap_Node> CopyList(List<MindMap_Node> ls)
        {
            List<MindMap_Node> copy = new List<MindMap_Node>();
            foreach (MindMap_Node item in ls)
            {
                copy.Add(item);
            }
            return copy;
        }

        /// <summary>
        /// Puts the node's picture on the clipboard, then removes it from the canvas. A pure image
        /// node is dropped from the tab's floating list; any other node keeps its place and only
        /// loses its picture and its image-selected flag. No history entry is recorded first.
        /// </summary>
        private void CutImage(MindMap_Node node)
        {
            System.Windows.Forms.IDataObject data = new System.Windows.Forms.DataObject();
            // The format name is the Bitmap type's full name, and autoConvert is false, so the
            // data is offered only under that name.
            data.SetData(typeof(Bitmap).FullName, false, node.Mmm.Image);
            // Passing false for copy means the clipboard data does not stay after the program
            // exits.
            System.Windows.Forms.Clipboard.SetDataObject(data, false);
            if (node.Type == MindMap_Type.Image)
            {
                _mindMap_MiniNode[DrawWork.SelectedDockTab].Remove(node);
            }
            else
            {
                node.RemoveImage();
                node.IsSelectedImage = false;
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        /// <summary>
        /// Records a history entry, puts the node's MindMap_Message on the clipboard and detaches
        /// the node. A floating node leaves the tab's floating list. An attached node is unlinked
        /// from its parent in both directions through _mindMap_SelectedNode. A node that is neither
        /// floating nor has a parent stays in place, and only its copy goes to the clipboard.
        /// </summary>
        private void CutNode(MindMap_Node node)
        {
            InHistory();
            // GetFormat registers the message type's full name as a clipboard format if it is not
            // known yet, so the same name can be used to read the message back.
            DataFormats.Format format = DataFormats.GetFormat(typeof(MindMap_Message).FullName);
            System.Windows.Forms.IDataObject data = new System.Windows.Forms.DataObject();
            data.SetData(format.Name, false, node.Mmm);
            System.Windows.Forms.Clipboard.SetDataObject(data, false);
            if (node.Type == MindMap_Type.Mini)
            {
                _mindMap_MiniNode[DrawWork.SelectedDockTab].Remove(node);
            }
            else if (node.HasParents())
            {
                _mindMap_SelectedNode.Parents.RemoveChildren(node);
                _mindMap_SelectedNode.RemoveParents();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        /// <summary>
        /// Builds a new node from a copied message; a null message does nothing, and no history
        /// entry is made. Placement has three cases. Onto a centre or floating node, the new node
        /// goes to its left. Onto any other unlocked node, it goes under that node's last child, or
        /// beside the node if it has no children. With no target or a locked target, it becomes a
        /// floating node at the last mouse-down point.
        /// </summary>
        private void PasteNode(MindMap_Node selectednode, MindMap_Message message)
        {
            if (message != null)
            {
                InHistory();
                MindMap_Node mmn = new MindMap_Node(message);
                // Clears any border carried over in the message; only the floating case below sets
                // one again.
                mmn.ChangeBorder(null);
                if (selectednode != null && !selectednode.Locked)
                {
                    if (selectednode.Type == MindMap_Type.Center || selectednode.Type == MindMap_Type.Mini)
                    {
                        //将右边的节点镜像到左边
                        if(mmn.X>selectednode.X+selectednode.Width/2)
                         MirroringMove(mmn);

                        // The node goes to the left of a centre or floating target, 30 px away,
                        // and 150 px above its centre line. For a target at (400,300) and a node
                        // 100x40, it lands at (270,130).
                        MoveNodes(selectednode.X - mmn.Width - 30, selectednode.Y - 150 - (mmn.Height / 2), mmn);
                        // Parent and child links are set both ways, so later hit tests and drawing
                        // that walk from the target reach the new node.
                        mmn.AddParents(selectednode);
                        selectednode.AddChildren(mmn);
                    }
                    else
                    {
                        //将不在一边的节点镜像到同一边
                        if((mmn.X > selectednode.getCenter(selectednode).X + selectednode.getCenter(selectednode).Width && selectednode.X < selectednode.getCenter(selectednode).X)
                        ||(mmn.X<selectednode.getCenter(selectednode).X&&selectednode.X>selectednode.getCenter(selectednode).X+selectednode.getCenter(selectednode).Width))
                        MirroringMove(mmn);
                       
                        // With existing children, the node keeps the last child's X and goes 30 px
                        // below it. For example, a last child at (500,200) with height 40 puts the
                        // new node at (500,270).
                        if (selectednode.HasChildren())
                        {
                            MoveNodes(selectednode.Children[selectednode.Children.Count - 1].X, selectednode.Children[selectednode.Children.Count - 1].Y + selectednode.Children[selectednode.Children.Count - 1].Height + 30, mmn);
                            mmn.AddParents(selectednode);
                            selectednode.AddChildren(mmn);
                        }
                        else
                        {
                            // A childless target that lies left of its parent gets the node 30 px
                            // to its left; otherwise the node goes 30 px to its right at the same
                            // Y. For example, a target at X 600 with width 120 puts the node at X
                            // 750.
                            if (selectednode.Parents != null && selectednode.X < selectednode.Parents.X)
                            {
                                MoveNodes(selectednode.X - mmn.Width - 30, selectednode.Y, mmn);
                            }
                            else
                            {
                                MoveNodes(selectednode.X + selectednode.Width + 30, selectednode.Y, mmn);
                            }
                            mmn.AddParents(selectednode);
                            // This branch runs only when the target has no children, so the colour
                            // index passed here is always 0.
                            mmn.ChangeColor(Color_Random.getColor(selectednode.Children.Count));
                            selectednode.AddChildren(mmn);
                        }
                    }
                }
                else
                {
                    // The node becomes a floating node. It is added to the tab's floating list,
                    // typed Mini, given border.png from the program folder's Image directory,
                    // detached from any parent and moved to the last mouse-down position.
                    _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(mmn);
                    mmn.Type = MindMap_Type.Mini;
                    mmn.ChangeBorder(new Bitmap(_mindMap_FilePath + "/Image/border.png"));
                    mmn.RemoveParents();
                    MoveNodes(_mindMap_MouseX, _mindMap_MouseY, mmn);
                }
            }
        }

        /// <summary>
        /// A null image does nothing. With a target node, the picture is attached to that node and
        /// the method returns. Without one, a new image node is created at the position recorded on
        /// the last node press (_mindMap_SelectNodeX/Y) and added to the floating list. No history
        /// entry or refresh happens here.
        /// </summary>
        private void PasteImage(MindMap_Node selectednode, Bitmap image_temp)
        {
            if (image_temp != null)
            {
                if (selectednode != null)
                {
                    selectednode.AddImage(image_temp);
                    return;
                }
                MindMap_Node mmn_i = new MindMap_Node(image_temp, _mindMap_SelectNodeX, _mindMap_SelectNodeY);
                _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(mmn_i);
            }
        }

        private void ZoomImage()
        {
        }

        /// <summary>
        /// Copies a node's font and alignment into the toolbar buttons and combos; Icon and Image
        /// nodes carry no text, so they leave the toolbar as it is.
        /// </summary>
        private void GetFont(MindMap_Node node)
        {
            if (node.Type==MindMap_Type.Icon||node.Type==MindMap_Type.Image)
                return ;
            
            String fontname = node.Font.Name;
            // The size is rounded to a whole number before matching combo text. Convert.ToInt32
            // rounds halves to even, so 10.5 gives "10" and 11.5 gives "12".
            String fontsize = Convert.ToString(Convert.ToInt32(node.Font.Size));
            buttonFontBold.Checked = node.Font.Bold;
            buttonFontItalic.Checked = node.Font.Italic;
            buttonFontUnderline.Checked = node.Font.Underline;

            // Both searches start at index 1, so item 0 of each combo is never matched. If no item
            // matches, the previous selection stays.
            for (int i = 1; i < comboFont.Items.Count; i++)
            {
                ComboItem com = comboFont.Items[i] as ComboItem;
                if (fontname.Equals(com.Text))
                {
                    comboFont.SelectedItem = com;
                    break;
                }
            }
            for (int i = 1; i < comboFontSize.Items.Count; i++)
            {
                ComboItem com = comboFontSize.Items[i] as ComboItem;
                if (fontsize.Equals(com.Text))
                {
                    comboFontSize.SelectedItem = com;
                    break;
                }
            }
            // Alignment is read from _mindMap_SelectedNode rather than node. In
            // PictureBox_MouseDown these are the same node, since the selection is set just before
            // this call.
            switch (_mindMap_SelectedNode.Align)
            {
                case Align.Left:
                    this.buttonAlignLeft.Checked = true;
                    this.buttonAlignCenter.Checked = false;
                    this.buttonAlignRight.Checked = false;
                    break;
                case Align.Center:
                    this.buttonAlignLeft.Checked = false;
                    this.buttonAlignCenter.Checked = true;
                    this.buttonAlignRight.Checked = false;
                    break;
                case Align.Right:
                    this.buttonAlignLeft.Checked = false;
                    this.buttonAlignCenter.Checked = false;
                    this.buttonAlignRight.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the text box's text into the selected node, then hides and disposes the box and
        /// leaves edit mode. With no selected node, the box stays open. Setting
        /// _mindMap_PaintTakesFocus makes the next paint move keyboard focus to the canvas's
        /// parent.
        /// </summary>
        private void SaveMessage()
        {
            if (_mindMap_SelectedNode != null)
            {
                _mindMap_SelectedNode.ChangeMessage(tb.Text);
                tb.Visible = false;
                tb.Dispose();
                tb = null;
                _mindMap_EditMessage = false;
                _mindMap_PaintTakesFocus = true;
            }
        }

        /// <summary>
        /// Draws the tab's scene into its offscreen bitmap in a fixed order: white background,
        /// relation curves with labels, the tree, the _mindMap_wimage picture, then floating nodes.
        /// Later layers cover earlier ones, so nodes sit over relation lines. The bitmap is then
        /// copied to the screen, and the drag line and resize frame are drawn straight onto the
        /// screen on top.
        /// </summary>
        private void PictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (_mindMap_PaintTakesFocus)
            {
                PictureBox pic = sender as PictureBox;
                pic.Parent.Focus();
            }
            // A negative tab index means no tab is open, and nothing is drawn.
            if (DrawWork.SelectedDockTab >=0)
            {
                Graphics buffer = Graphics.FromImage(_mindMap_Image[DrawWork.SelectedDockTab]);
                buffer.Clear(Color.White);

                foreach (MindMap_Relation mmr in _mindMap_Relation[DrawWork.SelectedDockTab])
                {
                    // Each relation gets its own pen with its colour, width and dash style, and an
                    // arrowhead at the curve's end. The pen is disposed at the end of each pass.
                    Pen pen = new Pen(mmr.RelationColor, mmr.LineWidth);
                    pen.EndCap = LineCap.ArrowAnchor;
                    pen.DashStyle = mmr.LineType;
                    Graphics g = Graphics.FromImage(_mindMap_Image[DrawWork.SelectedDockTab]);
                    g.DrawCurve(pen, mmr.DrawRelation());
                    // A relation without a font gets 宋体 10, stored on the relation so later paints
                    // reuse it.
                    if (mmr.font == null)
                    {
                        mmr.font = new Font("宋体", 10);
                    }
                    Size size = g.MeasureString(mmr.Message, mmr.font).ToSize();
                    // The label is centred on M2. For example, M2 at (300,200) and a 60x14 label
                    // draws at (270,193).
                    g.DrawString(mmr.Message, mmr.font, Brushes.Black, mmr.M2.X - size.Width / 2, mmr.M2.Y - size.Height / 2);
                    // Only the selected relation shows its 6x6 squares at M1 and M3, the same size
                    // and place as the squares PictureBox_MouseDown tests for dragging them, plus
                    // a box 3 px around the label.
                    if (_mindMap_selectR && _mindMap_selectRelation == mmr)
                    {
                        g.DrawRectangle(pen, mmr.M1.X - 3, mmr.M1.Y - 3, 6, 6);
                        g.DrawRectangle(Pens.Aquamarine, mmr.M2.X - size.Width / 2 - 3, mmr.M2.Y - size.Height / 2 - 3, size.Width + 6, size.Height + 6);
                        g.DrawRectangle(pen, mmr.M3.X - 3, mmr.M3.Y - 3, 6, 6);
                    }
                    g.Dispose();
                    pen.Dispose();
                }
                reDrawMindMap(_mindMap_Tree[DrawWork.SelectedDockTab], buffer);
                {
                    // The picture is scaled to half size and centred under the tree's root, 40 px
                    // below it. For example, a 64x48 picture becomes 32x24; with the root at
                    // (400,300) sized 120x40, it lands at (444,380).
                    Bitmap bitmap = new Bitmap(_mindMap_wimage, _mindMap_wimage.Width / 2, _mindMap_wimage.Height / 2);
                    buffer.DrawImage(bitmap, _mindMap_Tree[DrawWork.SelectedDockTab].X + _mindMap_Tree[DrawWork.SelectedDockTab].Width / 2 - bitmap.Width / 2, _mindMap_Tree[DrawWork.SelectedDockTab].Y + _mindMap_Tree[DrawWork.SelectedDockTab].Height + 40);
                    bitmap.Dispose();
                }
                foreach (var item in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                {
                    reDrawMindMap(item, buffer);
                }
                buffer.Dispose();
                // The bitmap is drawn at the canvas origin and covers everything painted earlier
                // in this call.
                e.Graphics.DrawImage(_mindMap_Image[DrawWork.SelectedDockTab], 0, 0);

                // While a link is being dragged, a red 2 px line runs from dragLineStart to
                // roundPanel's location.
                if (previousNode != null && isLine)
                {
                    e.Graphics.DrawLine(new Pen(Color.Red, 2f), dragLineStart, roundPanel.Location);
                }

                // The resize frame uses the current node's picture size, or its icon size if it
                // has no picture; with neither, no frame is drawn.
                if (isSelected && currentNode != null )
                {
                    if(currentNode.Image!=null)
                      drawSelectedRect(e.Graphics, currentNode.X, currentNode.Y, currentNode.Image.Width, currentNode.Image.Height);
                    else if (currentNode.Icon != null)
                      drawSelectedRect(e.Graphics, currentNode.X, currentNode.Y, currentNode.Icon.Width, currentNode.Icon.Height);
                    
                }
            }
        }

        /// <summary>
        /// Handles a press in this order. It commits a pending text edit, checks the resize zones,
        /// stores the pointer and marks the tab unsaved. It then tests relation handles and labels,
        /// clears a selected relation, and finally hit-tests nodes to update the selection.
        /// </summary>
        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (_mindMap_EditMessage)
            {
                SaveMessage();
            }
            //当前为选中图片模式
            if (isSelected)
            {
                //右侧
                if (this.isRightMouseScope(e))
                {
                    // The else-if chain sets at most one of the three flags on a press; flags left
                    // from earlier presses are not cleared here.
                    this.isMouseDownRight = true;
                }
                //底部
                else if (this.isDownMouseScope(e))
                {
                    this.isMouseDownDown = true;
                }
                //右下角
                else if (this.isRDMouseScope(e))
                {
                    this.isMouseDownRD = true;
                }
            }

            // PasteNode places a new floating node at this stored point.
            _mindMap_MouseX = e.X;
            _mindMap_MouseY = e.Y;

            // Any press marks the tab unsaved and adds "*" to its title. The EndsWith check keeps
            // the star from being added again on later presses.
            if (!DrawWork.SelectedDockContainerItem.Text.EndsWith("*"))
            {
                _mindMap_IsSave[DrawWork.SelectedDockTab] = false;
                DrawWork.SelectedDockContainerItem.Text += "*";
            }

            foreach (MindMap_Relation mmr in _mindMap_Relation[DrawWork.SelectedDockTab])
            {
                // Labels are measured with 宋体 13 on the 1x1 bitmap of _mindMap_Measure, only to get
                // the hit rectangle.
                Size msg = _mindMap_Measure.MeasureString(mmr.Message, new Font("宋体", 13f)).ToSize();

                // The label hit box reaches 3 px past the measured text on each side.
                Rectangle rm2 = new Rectangle(mmr.M2.X - msg.Width / 2 - 3, mmr.M2.Y - msg.Height / 2 - 3, msg.Width + 6, msg.Height + 6);

                // While a relation is selected, a press on any relation's M1, M2 or M3 square
                // starts moving that point. It also drops the node selection and returns, so no
                // node hit test runs.
                if (_mindMap_selectR)
                {
                    Rectangle rm1 = new Rectangle(mmr.M1.X - 3, mmr.M1.Y - 3, 6, 6);
                    Rectangle rm3 = new Rectangle(mmr.M3.X - 3, mmr.M3.Y - 3, 6, 6);
                    if (rm1.Contains(e.X, e.Y))
                    {
                        moveM1 = true;
                        if (_mindMap_SelectedNode != null)
                        {
                            _mindMap_SelectedNode.Selected = false;
                            _mindMap_SelectedNode = null;
                        }
                        _mindMap_selectRelation = mmr;
                        return;
                    }
                    else if (rm2.Contains(e.X, e.Y))
                    {
                        moveM2 = true;
                        if (_mindMap_SelectedNode != null)
                        {
                            _mindMap_SelectedNode.Selected = false;
                            _mindMap_SelectedNode = null;
                        }
                        _mindMap_selectRelation = mmr;
                        return;
                    }
                    else if (rm3.Contains(e.X, e.Y))
                    {
                        moveM3 = true;
                        if (_mindMap_SelectedNode != null)
                        {
                            _mindMap_SelectedNode.Selected = false;
                            _mindMap_SelectedNode = null;
                        }
                        _mindMap_selectRelation = mmr;
                        return;
                    }
                }
                // A press on a label selects that relation and returns at once; the first relation
                // in the list that is hit wins.
                if (rm2.Contains(new Point(e.X, e.Y)))
                {
                    _mindMap_selectR = true;
                    _mindMap_selectRelation = mmr;
                    return;
                }
            }
            // A press away from all relations while one is selected only deselects it. Any open
            // label box (tbr) is committed to the relation's message and disposed, and the method
            // returns without selecting a node.
            if (_mindMap_selectR)
            {
                _mindMap_selectR = false;
                if (tbr != null)
                {
                    _mindMap_selectRelation.Message = tbr.Text;
                    tbr.Visible = false;
                    tbr.Dispose();
                    tbr = null;
                }
                _mindMap_selectRelation = null;
                return;
            }
            
            // Floating nodes are tested before the tree, so where they overlap a floating node
            // wins; the first match ends the search.
            MindMap_Node node = null;
            foreach (MindMap_Node mindmap_floor in _mindMap_MiniNode[DrawWork.SelectedDockTab])
            {
                node = selectNode(e.X, e.Y, mindmap_floor);
                if (node != null)
                {
                    break;
                }
            }
            if (node == null)
            {
                node = selectNode(e.X, e.Y, _mindMap_Tree[DrawWork.SelectedDockTab]);
            }
            if (node != null)
            {
                if (node.Type == MindMap_Type.Father)
                {
                    SetDkey(node);
                }
                // Stores the pointer's offset from the node's top-left corner. For example, a
                // press at (130,95) on a node at (100,80) gives (30,15).
                _mindMap_DistanceX = e.X - node.X;
                _mindMap_DistanceY = e.Y - node.Y;
                if (_mindMap_SelectedNode != null)
                {
                    _mindMap_SelectedNode.Selected = false;
                    _mindMap_SelectedNode = null;
                }
                _mindMap_SelectedNode = node;
                _mindMap_SelectedNode.Selected = true;
                // The node position is recorded here, and PasteImage later uses it to place a new
                // picture node.
                _mindMap_SelectNodeX = node.X;
                _mindMap_SelectNodeY = node.Y;
                GetFont(_mindMap_SelectedNode);
                // Marks whether the press landed on the node's picture rather than its text.
                if (_mindMap_SelectedNode.isEnterImage(e.X, e.Y))
                {
                    _mindMap_SelectedNode.IsSelectedImage = true;
                }
                else
                {
                    _mindMap_SelectedNode.IsSelectedImage = false;
                }
            }
            else
            {
                // A press on empty canvas clears both the selection and its image flag.
                if (_mindMap_SelectedNode != null)
                {
                    _mindMap_SelectedNode.Selected = false;
                    _mindMap_SelectedNode.IsSelectedImage = false;
                    _mindMap_SelectedNode = null;
                }
            }
            isNewNode = true;
        }

        /// <summary>
        /// On the right button, picks and shows a context menu for the relation, canvas or node. On
        /// the left button, it handles the notes balloon, relation add or remove, the expand and
        /// collapse toggles and link opening.
        /// </summary>
        private void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            if (e.Button == MouseButtons.Right)
            {
                // A selected relation gets its own menu, and the method returns before the canvas
                // refresh.
                if (_mindMap_selectRelation != null && _mindMap_selectR)
                {
                    contextMenuStrip2.Show(pic, e.X, e.Y);
                    return;
                }
                else
                {
                    // Every menu item is loaded first, then a narrower loader runs. With no node
                    // selected, the canvas menu is shown and the method returns. A press on the
                    // node's picture, or an Image or Icon node, gets the image menu. A node with a
                    // background image, or a floating node, gets loadMenu. Any other node gets the
                    // child menu.
                    this.loadMenuAll();
                    if (_mindMap_SelectedNode == null)
                    {
                        this.loadMenuForCanvas();
                        //画板的右键菜单
                        contextMenuStrip1.Show(pic, e.X, e.Y);
                        return;
                    }
                    else if (_mindMap_SelectedNode.isEnterImage(e.X, e.Y) || _mindMap_SelectedNode.Type == MindMap_Type.Image || _mindMap_SelectedNode.Type == MindMap_Type.Icon)
                    {
                        this.loadMenuForImage();//图片的右键菜单
                    }
                    else if (_mindMap_SelectedNode.Mmm.BackGroundImage != null || _mindMap_SelectedNode.Type == MindMap_Type.Mini)
                    {
                        this.loadMenu();//泡泡的右键菜单
                    }
                    else
                    {
                        //子节点的右键菜单
                        this.loadMenuForChild();
                    }
                    // For a locked node the menu is prepared but never shown.
                    if (_mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
                    {
                        contextMenuStrip1.Show(pic, e.X, e.Y);
                    }
                }
            }
            pic.Refresh();

            if (e.Button == MouseButtons.Left)
            {
                
                //气泡，只要点击了气泡，始终会显示气泡提示框，但是鼠标移动出气泡范围，气泡提示框会隐藏。
                if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Notes != null && !_mindMap_SelectedNode.Notes.Equals("") && e.X > _mindMap_SelectedNode.X && e.X < _mindMap_SelectedNode.X + _mindMap_SelectedNode.Width && e.Y > _mindMap_SelectedNode.Y && e.Y < _mindMap_SelectedNode.Y +_mindMap_SelectedNode.Height/2 )
                {
                    // The balloon anchor is created once as a 3x3 transparent panel inside the
                    // picture box. Each qualifying click moves it under the pointer, so the
                    // balloon points at the click. The click must fall strictly inside the node's
                    // upper half; for a node at Y 100 with height 40, that is Y 101 to 119.
                    if (balloonPanel == null)
                    {
                        balloonPanel = new Panel();
                        ((PictureBox)sender).Controls.Add(balloonPanel);
                        balloonPanel.Size = new Size(3, 3);
                        balloonPanel.Parent = (PictureBox)sender;
                        balloonPanel.BackColor = Color.Transparent;
                    }
                    balloonPanel.Location = new Point(e.X-1, e.Y-1);
                    balloonTip.SetBalloonCaption(balloonPanel, "笔记");
                    balloonTip.SetBalloonText(balloonPanel, _mindMap_SelectedNode.Notes);
                }
                
                // In relation mode, _mindMap_Temp holds the start node and this click's selection
                // is the other end. A click on the start node itself does nothing, and the mode
                // stays on.
                if (_mindMap_ToRelation && _mindMap_SelectedNode != null)
                {
                    if (_mindMap_RemoveRelation)
                    {
                        // Remove mode drops the relation returned by the start node from the tab's
                        // list and turns off both mode flags. _mindMap_Temp and the current
                        // selection are left set.
                        if (_mindMap_SelectedNode != _mindMap_Temp)
                        {
                            _mindMap_Temp.Selected = false;
                            MindMap_Relation mmr = _mindMap_Temp.RemoveRelation(_mindMap_SelectedNode);
                            _mindMap_Relation[DrawWork.SelectedDockTab].Remove(mmr);
                            _mindMap_ToRelation = false;
                            _mindMap_RemoveRelation = false;
                        }
                    }
                    else
                    {
                        if (_mindMap_SelectedNode != _mindMap_Temp)
                        {
                            // Creates a relation from the start node to the clicked node and
                            // stores it on both the tab list and the start node. It then clears
                            // both selections and leaves relation mode.
                            MindMap_Relation mmr = new MindMap_Relation(_mindMap_Temp, _mindMap_SelectedNode);
                            _mindMap_Relation[DrawWork.SelectedDockTab].Add(mmr);
                            _mindMap_Temp.AddRelation(mmr);
                            _mindMap_Temp.Selected = false;
                            _mindMap_Temp = null;
                            _mindMap_SelectedNode.Selected = false;
                            _mindMap_SelectedNode = null;
                            _mindMap_ToRelation = false;
                        }
                    }
                }
                else
                {
                    //左侧或者右侧的操作符
                    MindMap_Node operatenode = getOperateFromCenter(e);
                    // A node with children has a toggle square at its outer bottom corner. For a
                    // right-side node at (500,200) sized 100x40, clicks with X 591 to 619 and Y
                    // 231 to 259 flip ShowChildren. A left-side node uses X from X-19 to X+9
                    // instead.
                    if (operatenode != null && operatenode.Children.Count > 0)
                    {
                        if (operatenode.X > operatenode.getCenter(operatenode).X && e.X > operatenode.X - 10 + operatenode.Width && e.X < operatenode.X + operatenode.Width + 20 && e.Y > operatenode.Y + operatenode.Height - 10 && e.Y < operatenode.Y + operatenode.Height + 20)
                        {
                            if (operatenode.ShowChildren)
                            {
                                operatenode.ShowChildren = false;
                            }
                            else
                            {
                                operatenode.ShowChildren = true;
                            }
                        }
                        else if (operatenode.X < operatenode.getCenter(operatenode).X && e.X < operatenode.X + 10 && e.X > operatenode.X - 20 && e.Y > operatenode.Y + operatenode.Height - 10 && e.Y < operatenode.Y + operatenode.Height + 20)
                        {
                            if (operatenode.ShowChildren)
                            {
                                operatenode.ShowChildren = false;
                            }
                            else
                            {
                                operatenode.ShowChildren = true;
                            }
                        }
                    }
                    else
                    {
                        // Here the tree is tested before floating nodes, the reverse of the order
                        // in PictureBox_MouseDown.
                        operatenode = selectNode(e.X, e.Y, _mindMap_Tree[DrawWork.SelectedDockTab]);
                        if (operatenode == null)
                        {
                            foreach (MindMap_Node mindmap_floor in _mindMap_MiniNode[DrawWork.SelectedDockTab])
                            {
                                operatenode = selectNode(e.X, e.Y, mindmap_floor);
                                if (operatenode != null)
                                {
                                    break;
                                }
                            }
                        }

                        //链接
                        if (operatenode != null)
                        {
                            if (operatenode.Link != null && !operatenode.Link.Equals("") && e.X > operatenode.X + operatenode.Width - 30)
                            {
                                String link = operatenode.Link;
                                if (!operatenode.Link.StartsWith("http://"))
                                {
                                    link = "/n," + operatenode.Link;
                                }
                                Process.Start("explorer", link);
                            }
                        }
                    }
                }
            }
        }

        private void drawSelectedRect(Graphics graphics, int x, int y, int width, int height)
        {
            Pen pen = new Pen(Color.Blue, 1f);
            Rectangle r = new Rectangle(x - 7, y - 7, 6, 6);
            graphics.DrawRectangle(pen, r);
                                    
            r = new Rectangle(x + width / 2 - 3, y - 7, 6, 6);
            graphics.DrawRectangle(pen, r);
            
            r = new Rectangle(x + width + 1, y - 7, 6, 6);
            graphics.DrawRectangle(pen, r);

            r = new Rectangle(x + width + 1, y + height / 2 - 3, 6, 6);
            graphics.DrawRectangle(pen, r);

            r = new Rectangle(x + width + 1, y + height + 1, 6, 6);
            graphics.DrawRectangle(pen, r);

            r = new Rectangle(x + width / 2 - 3, y + height + 1, 6, 6);
            graphics.DrawRectangle(pen, r);             

            r = new Rectangle(x - 7, y + height + 1, 6, 6);
            graphics.DrawRectangle(pen, r);

            r = new Rectangle(x - 7, y + height / 2 - 3, 6, 6);
            graphics.DrawRectangle(pen, r);

            // Each side's dotted line is split into two parts that stop 3 px either side of the
            // middle handle.
            Pen pen1 = new Pen(Color.Blue);
            pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            graphics.DrawLine(pen1, x - 1, y - 4, x + width / 2 - 3, y - 4);
            graphics.DrawLine(pen1, x + width / 2 + 3, y - 4, x + width, y - 4);
            graphics.DrawLine(pen1, x + width + 4, y, x + width + 4, y + height / 2 - 3);
            graphics.DrawLine(pen1, x + width + 4, y + height / 2 + 3, x + width + 4, y + height + 1);


            graphics.DrawLine(pen1, x + width, y + height + 4, x + width / 2 + 3, y + height + 4);
            graphics.DrawLine(pen1, x + width / 2 - 3, y + height + 4, x, y + height + 4);
            graphics.DrawLine(pen1, x - 4, y + height, x - 4, y + height / 2 + 3);
            graphics.DrawLine(pen1, x - 4, y + height / 2 - 3, x - 4, y);
        }

        //判断当前是否再图片的右侧
        private bool isRightMouseScope(MouseEventArgs e)
        {
            // Any exception returns false. For example, a node with no picture throws on
            // Image.Width, so icon-only nodes never report this zone. For a picture at (100,50)
            // sized 80x60, the zone is X 161 to 189 and Y 56 to 99.
            try
            {
                if (currentNode != null)
                {
                    if ((e.Location.X > (currentNode.X + currentNode.Image.Width - 20))
                        && (e.Location.X < (currentNode.X + currentNode.Image.Width + 10))
                        && (e.Location.Y > (currentNode.Y + 5))
                        && (e.Location.Y < (currentNode.Y + currentNode.Image.Height - 10)))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //判断当前是否在图片的底部
        private bool isDownMouseScope(MouseEventArgs e)
        {
            // For the same 80x60 picture at (100,50), the bottom zone is X 111 to 164 and Y 101 to
            // 119. Exceptions return false here as well.
            try
            {
                if (currentNode != null)
                {
                    if ((e.Location.X > (currentNode.X + 10))
                        && (e.Location.X < (currentNode.X + currentNode.Image.Width - 15))
                        && (e.Location.Y > (currentNode.Y + currentNode.Image.Height - 10))
                        && (e.Location.Y < (currentNode.Y + currentNode.Image.Height + 10)))
                    {
                        return true;
                    }
                }
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //判断当前是否在图片的右下角
        private bool isRDMouseScope(MouseEventArgs e)
        {
            // For that picture, the corner zone is X 171 to 189 and Y 101 to 119. It does not
            // overlap the right or bottom zones, and exceptions return false.
            try
            {
                if (currentNode != null)
                {
                    if ((e.Location.X > (currentNode.X + currentNode.Image.Width - 10))
                        && (e.Location.X < (currentNode.X + currentNode.Image.Width + 10))
                        && (e.Location.Y < (currentNode.Y + currentNode.Image.Height + 10))
                        && (e.Location.Y > (currentNode.Y + currentNode.Image.Height - 10)))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //在当前选中节点和鼠标交互时　对节点的宽和高　进行缩小或放大变换
        private void OperateWithMouse(int width, int height)
        {
            // With no current node the new size is ignored.
            if (currentNode != null)
            {
                currentNode.resetImageOrIcon(width, height);
            }
        }

        /// <summary>
        /// Adds a child to the selected node after recording history. A locked node or an empty
        /// selection does nothing. Centre and floating nodes use their own add routines. Afterwards
        /// the selected node's border is redrawn if it has one; otherwise AddNodeBorder runs on
        /// whatever node CheckNodeBorder returns, if any.
        /// </summary>
        private void 子主题ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode == null || _mindMap_SelectedNode.Locked)
            {
                return;
            }
            InHistory();
            if (_mindMap_SelectedNode.Type == MindMap_Type.Center)
            {
                AddChildNodeToCenter();
            }
            else if (_mindMap_SelectedNode.Type == MindMap_Type.Mini)
            {
                AddChildToMini();
            }
            else
            {
                AddChildNode();
            }
            if (_mindMap_SelectedNode.NodeBorder != null)
            {
                _mindMap_SelectedNode.AddNodeBorder();
            }
            else if (CheckNodeBorder(_mindMap_SelectedNode) != null)
            {
                CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void MindMap_refresh_Click(object sender, EventArgs e)
        {
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        /// <summary>
        /// Toggles the selected node in the tab's blink list after recording history. A node
        /// already in the list is removed and made visible again, so it is not left hidden partway
        /// through a blink. Any other node is added.
        /// </summary>
        private void MindMap_flash_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode == null || _mindMap_SelectedNode.Locked)
            {
                return;
            }
            InHistory();
            
                
            // Both branches add the node when it is not already in the list; the count check only
            // skips the search when the list is empty.
            if (_mindMap_FlashNode[DrawWork.SelectedDockTab].Count != 0)
            {
                foreach (MindMap_Node item in _mindMap_FlashNode[DrawWork.SelectedDockTab])
                {
                    if (item == _mindMap_SelectedNode)
                    {
                        // Removing during the foreach is followed straight away by a return, so
                        // the loop never continues over the changed list.
                        _mindMap_FlashNode[DrawWork.SelectedDockTab].Remove(_mindMap_SelectedNode);
                        _mindMap_SelectedNode.Visible = true;
                        return;
                    }
                }
                _mindMap_FlashNode[DrawWork.SelectedDockTab].Add(_mindMap_SelectedNode);
                return;
            }
            else
            {
                _mindMap_FlashNode[DrawWork.SelectedDockTab].Add(_mindMap_SelectedNode); 
                return;
            }
        }

        /// <summary>
        /// Refresh runs before the toggle, so each flip shows on the next tick, and all blinking
        /// nodes flip together. flashTicks counts ticks, forcing a collection every 5000.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0)
            {
                flashTicks++;
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                
                if (_mindMap_FlashNode[DrawWork.SelectedDockTab].Count != 0)
                {
                    // Each blinking node flips its Visible flag on every tick.
                    foreach (MindMap_Node item in _mindMap_FlashNode[DrawWork.SelectedDockTab])
                    {
                        if (item.Visible)
                        {
                            item.Visible = false;
                        }
                        else
                        {
                            item.Visible = true;
                        }
                    }
                }
                // Resetting to 0 makes the equality test match again after the next 5000 ticks;
                // the counter advances only while a tab is open.
                if (flashTicks == 5000)
                {
                    System.GC.Collect();
                    flashTicks = 0;
                }
            }
        }
    }
}
