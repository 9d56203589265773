using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace 心智图1._0
{
    partial class MindMap_Main
    {
        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if(this.isSelected && this.currentNode != null){
                if (isRightMouseScope(e))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else if (isDownMouseScope(e))
                {
                    this.Cursor = Cursors.SizeNS;
                }
                else if (isRDMouseScope(e))
                {
                    this.Cursor = Cursors.SizeNWSE;
                }else{
                    this.Cursor = Cursors.Default;
                }
                if(isMouseDownRight){
                    this.OperateWithMouse(e.X - currentNode.X, currentNode.Image.Height);
                    return;
                }if(isMouseDownDown){
                    this.OperateWithMouse(currentNode.Image.Width, e.Y - currentNode.Y);
                    return;
                }if(isMouseDownRD){
                    this.OperateWithMouse(e.X - currentNode.X, e.Y - currentNode.Y);
                }
                return;
            }
            this.Cursor = Cursors.Default;
            if (_mindMap_EditMessage)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (_mindMap_DistanceX != 0 && _mindMap_DistanceY != 0 && _mindMap_SelectedNode != null)
                {
                    if (!_mindMap_IsMove)
                    {
                        this.InHistory();
                        _mindMap_IsMove = true;
                    }
                    MoveNodes(e.X - _mindMap_DistanceX, e.Y - _mindMap_DistanceY, _mindMap_SelectedNode);

                    if (_mindMap_SelectedNode.Type == MindMap_Type.Father && _mindMap_Dkey != 'C')
                    {
                        int xx = _mindMap_SelectedNode.Parents.X + _mindMap_SelectedNode.Parents.Width / 2;
                        if ((_mindMap_Dkey == 'R' && e.X < xx) || (_mindMap_Dkey == 'L' && e.X > xx))
                        {
                            foreach (MindMap_Node cNode in _mindMap_SelectedNode.Children)
                            {
                                this.MirroringMove(cNode);
                                if (cNode.NodeBorder != null)
                                {
                                    cNode.AddNoderBorder();
                                }

                                if (_mindMap_Dkey == 'R')
                                {
                                    _mindMap_Dkey = 'L';
                                }
                                else if (_mindMap_Dkey == 'L')
                                {
                                    _mindMap_Dkey = 'R';
                                }
                            }
                            this._mindMap_SelectNodeX = _mindMap_SelectedNode.X;
                            this._mindMap_SelectNodeY = _mindMap_SelectedNode.Y;
                        }
                    }

                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (e.Button == MouseButtons.Left && _mindMap_selectR)
                {
                    if (moveM1)
                    {
                        _mindMap_selectRelation.M1 = new Point(e.X, e.Y);
                    }
                    else if (moveM2)
                    {
                        _mindMap_selectRelation.M2 = new Point(e.X, e.Y);
                    }
                    else if (moveM3)
                    {
                        _mindMap_selectRelation.M3 = new Point(e.X, e.Y);
                    }
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (this.isNewNode && roundPanel != null)
                {
                    roundPanel.Location = new Point(e.X - 2, e.Y - 2);
                    roundPanel.Visible = true;
                    this.isLine = true;
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }
        private void MindMap_newFile_Click(object sender, EventArgs e)
        {
            CenterList cl = new CenterList(_mindMap_FilePath); cl.ShowDialog();
            if(cl.ImageFileName.Equals("")){
                return;
            }
            Bitmap image = new Bitmap(_mindMap_FilePath + "/Image/CenterImage/" + cl.ImageFileName);
            image = new Bitmap(image, 110, 88);
            MindMap_Node tempMMN = new MindMap_Node("中心主题", image, 0, 0);
            NewDock(tempMMN);
            _mindMap_Name.Add("temp" + DrawWork.Items.Count + ".ixzt");
            for(int i = 0; i < 2; i++)
            {
                VToCenter();
                HToCenter();
            }
        }

        private void 父主题ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab >= 0){
                this.InHistory();
                this.InsertNode();
                if(_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null)
                {
                    _mindMap_SelectedNode.AddNoderBorder();
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void 迷你主题ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(_mindMap_SelectedNode == null && DrawWork.SelectedDockTab >= 0){
                this.InHistory();
                MindMap_Node _mindMap_Temp = new MindMap_Node("迷你主题", _mindMap_MouseX, _mindMap_MouseY, MindMap_Type.Mini);
                _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(_mindMap_Temp);
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if(this.isSelected){
                this.isMouseDownRight = false;
                this.isMouseDownDown = false;
                this.isMouseDownRD = false;
            }
            if(_mindMap_Dkey != 'C'){
                _mindMap_Dkey = 'C';
            }
            if (_mindMap_IsMove)
            {
                this.SortChildren();
                _mindMap_IsMove = false;
            }
            if (moveM1)
            {
                moveM1 = false;
            }
            else if (moveM2)
            {
                moveM2 = false;
            }
            else if (moveM3)
            {
                moveM3 = false;
            }
            if (this.isNewNode && previousNode != null)
            {
                this.InHistory();
                MindMap_Node insertNode = null;
                if (previousNode.Type == MindMap_Type.Root)
                {
                    if (e.X - previousNode.X < -40 || e.X - previousNode.X - previousNode.Width > 40)
                    {
                        insertNode = new MindMap_Node("子主题", 0, 0, MindMap_Type.Father); 
                        insertNode.ChangeColor(Color_Random.getColor(previousNode.Children.Count));
                    }
                }if(previousNode.Type == MindMap_Type.Mini){
                    if(e.X - previousNode.X < -40 || e.X - previousNode.X - previousNode.Width > 40)
                    {
                        insertNode = new MindMap_Node("子主题", 0, 0, MindMap_Type.Father);
                        insertNode.ChangeFont(new Font("宋体",10f,FontStyle.Regular));
                        insertNode.ChangeColor(Color_Random.getColor(previousNode.Children.Count));
                    }
                }
                
                if ((previousNode.X > previousNode.getCenter(previousNode).X && e.X - previousNode.X - previousNode.Width > 40) || (previousNode.X < previousNode.getCenter(previousNode).X && e.X - previousNode.X < -40))
                {
                    insertNode = new MindMap_Node("子主题", 0, 0, MindMap_Type.Child);
                    insertNode.ChangeColor(previousNode.Color);
                    insertNode.ChangeFont(new Font("宋体", 10f, FontStyle.Regular));
                }
                if (insertNode != null)
                {
                    insertNode.X = roundPanel.Location.X; 
                    insertNode.Y = roundPanel.Location.Y;
                    insertNode.AddParents(previousNode);
                    previousNode.AddChildren(insertNode);
                }
                this.CheckNodeBorderToTree(_mindMap_Tree[DrawWork.SelectedDockTab]);
            }
            this.isNewNode = false;
        }

        private void MindMap_upNode_Click(object sender, EventArgs e)
        {
            this.InHistory();
            this.AddUpNode();
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null)
            {
                _mindMap_SelectedNode.AddNoderBorder();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void MindMap_downNode_Click(object sender, EventArgs e)
        {
            this.InHistory();
            this.AddDownNode();
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null)
            {
                _mindMap_SelectedNode.AddNoderBorder();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void 图片ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(_mindMap_SelectedNode != null && _mindMap_SelectedNode.Locked){
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "所有图片(*.jpg,*.png,*.bmp,*.gif)|*.jpg;*.png;*.bmp;*.gif|jpg图片 (*.jpg)|*.jpg|png图片 (*.png)|*.png|bmp图片 (*.bmp)|*.bmp|gif图片(*.gif)|*.gif";
            ofd.CheckFileExists = true;
            ofd.AutoUpgradeEnabled = true;
            ofd.Title = "选择图片";
            Bitmap image = null;
            if(ofd.ShowDialog() == DialogResult.OK){
                image = new Bitmap(ofd.FileName);
                this.InHistory();
                if (_mindMap_SelectedNode != null)
                {
                    _mindMap_SelectedNode.AddImage(image);
                    this.layoutAfterInsert();
                }else{
                    MindMap_Node temp = new MindMap_Node(image, _mindMap_MouseX, _mindMap_MouseY);
                    _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(temp);
                }
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void About_Click(object sender, EventArgs e)
        {
            _mindMap_ScheduleKey = false;
            AboutMindMap about = new AboutMindMap();
            about.ShowDialog();
            _mindMap_ScheduleKey = true;
        }

        private void MindMap_up_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null)
            {
                if (!this.Collision(_mindMap_Tree[DrawWork.SelectedDockTab], 'u'))
                {
                    this.InHistory();
                    MoveNodes(_mindMap_SelectedNode.X, _mindMap_SelectedNode.Y - 2, _mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (this.CheckNodeBorder(_mindMap_SelectedNode) != null)
                {
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNoderBorder();
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void MindMap_down_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null)
            {
                if (!this.Collision(_mindMap_Tree[DrawWork.SelectedDockTab], 'd'))
                {
                    this.InHistory();
                    MoveNodes(_mindMap_SelectedNode.X, _mindMap_SelectedNode.Y + 2, _mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (this.CheckNodeBorder(_mindMap_SelectedNode) != null)
                {
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNoderBorder();
                }
            }
        }

        private void MindMap_left_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null)
            {
                if (!this.Collision(_mindMap_Tree[DrawWork.SelectedDockTab], 'l'))
                {
                    this.InHistory();
                    MoveNodes(_mindMap_SelectedNode.X - 2, _mindMap_SelectedNode.Y, _mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (this.CheckNodeBorder(_mindMap_SelectedNode) != null)
                {
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNoderBorder();
                }
            }
        }

        private void MindMap_right_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null)
            {
                if (!this.Collision(_mindMap_Tree[DrawWork.SelectedDockTab], 'r'))
                {
                    this.InHistory();
                    MoveNodes(_mindMap_SelectedNode.X + 2, _mindMap_SelectedNode.Y, _mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                if (this.CheckNodeBorder(_mindMap_SelectedNode) != null)
                {
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNoderBorder();
                }
            }
        }

        private void MindMap_upExchange_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.Type != MindMap_Type.Root && _mindMap_SelectedNode.Type != MindMap_Type.Mini)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Father)
                {
                    this.UpExchangeForFather();
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                else
                {
                    MindMap_Node parents = _mindMap_SelectedNode.Parents;
                    int index = parents.Children.IndexOf(_mindMap_SelectedNode);
                    if (index == 0)
                    {
                        return;
                    }
                    this.InHistory();
                    int x = _mindMap_SelectedNode.X;
                    int y = _mindMap_SelectedNode.Y;
                    MoveNodes(parents.Children[index - 1].X, parents.Children[index - 1].Y, _mindMap_SelectedNode);
                    MoveNodes(x, y, parents.Children[index - 1]);
                    parents.RemoveChildren(_mindMap_SelectedNode);
                    parents.InsertChildren(index - 1, _mindMap_SelectedNode);
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void MindMap_downExchange_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null && _mindMap_SelectedNode.Type != MindMap_Type.Mini)
            {
                if (_mindMap_SelectedNode.Type == MindMap_Type.Father)
                {
                    this.DownExchangeForFather();
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
                else
                {
                    MindMap_Node parents = _mindMap_SelectedNode.Parents;
                    int index = parents.Children.IndexOf(_mindMap_SelectedNode);
                    if (index == parents.Children.Count - 1)
                    {
                        return;
                    }
                    this.InHistory();
                    int x = _mindMap_SelectedNode.X;
                    int y = _mindMap_SelectedNode.Y;
                    MoveNodes(parents.Children[index + 1].X, parents.Children[index + 1].Y, _mindMap_SelectedNode);
                    MoveNodes(x, y, parents.Children[index + 1]);
                    parents.RemoveChildren(_mindMap_SelectedNode);
                    parents.InsertChildren(index + 1, _mindMap_SelectedNode);
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        private void MindMap_leftExchange_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null && _mindMap_SelectedNode.Type != MindMap_Type.Mini && _mindMap_SelectedNode.Parents.Parents != null)
            {
                MindMap_Node parents = _mindMap_SelectedNode.Parents;
                MindMap_Node gparents = parents.Parents;
                int X = _mindMap_SelectedNode.X;
                int Y = _mindMap_SelectedNode.Y;
                List<MindMap_Node> temp = new List<MindMap_Node>();
                foreach (MindMap_Node child in _mindMap_SelectedNode.Children)
                {
                    temp.Add(child);
                }
                _mindMap_SelectedNode.ClearChildren();
                foreach (MindMap_Node tempa in parents.Children)
                {
                    if (tempa == _mindMap_SelectedNode)
                    {
                        _mindMap_SelectedNode.AddChildren(parents);
                    }
                    _mindMap_SelectedNode.AddChildren(tempa);
                }
                parents.ClearChildren();
                foreach (MindMap_Node tempb in temp)
                {
                    parents.AddChildren(tempb);
                }
                parents.Parents = _mindMap_SelectedNode;
                _mindMap_SelectedNode.AddParents(gparents);
                int index = gparents.Children.IndexOf(parents);
                gparents.InsertChildren(index, _mindMap_SelectedNode);
                gparents.RemoveChildren(parents);
                _mindMap_SelectedNode.MoveNode(parents.X, parents.Y);
                parents.MoveNode(X, Y);
            }
        }

        private void MindMap_rightExchange_Click(object sender, EventArgs e)
        {
        }

        private void MindMap_openFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog mindMap = new OpenFileDialog();
            mindMap.Filter = "心智图文件(*.ixzt)|*ixzt";
            mindMap.CheckFileExists = true;
            if (mindMap.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < _mindMap_Name.Count; i++)
                {
                    if (_mindMap_Name[i].Equals(mindMap.FileName))
                    {
                        DrawWork.SelectedDockTab = i;
                        return;
                    }
                }
                MindMap_Stream.saveList(mindMap.FileName, _mindMap_FilePath + "/logfile/logfile.zl");
                MindMap_Map temp = MindMap_Stream.openMap(mindMap.FileName);
                if (temp == null)
                {
                    return;
                }
                MindMap_Node tempTree = new MindMap_Node(temp.Tree);
                this.NewDock(tempTree);
                string tempstr = mindMap.FileName;
                tempstr = tempstr.Substring(tempstr.LastIndexOf("\\") + 1, tempstr.LastIndexOf(".") - tempstr.LastIndexOf("\\") - 1);
                DrawWork.SelectedDockContainerItem.Text = tempstr;
                this._mindMap_Name.Add(mindMap.FileName);
                foreach (MindMap_Message temptree in temp.Mini)
                {
                    _mindMap_MiniNode[_mindMap_MiniNode.Count - 1].Add(new MindMap_Node(temptree));
                }
                _mindMap_Relation.RemoveAt(_mindMap_Relation.Count - 1);
                _mindMap_Relation.Add(temp.Relation);
                for (int i = 0; i < 2; i++)
                {
                    this.HToCenter();
                    this.VToCenter();
                }
            }
        }

        private void MindMap_saveFile_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab >= 0){
                this.SaveMap(DrawWork.SelectedDockTab);
            }
        }

        private void MindMap_Exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void MindMap_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < _mindMap_IsSave.Count; i++)
            {
                if(!_mindMap_IsSave[i]){
                    string name = DrawWork.Items[i].Text;
                    DialogResult result = MessageBox.Show(name + "文件没有保存，是否保存？", "保存提示！", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        this.SaveMap(i);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            try
            {
                System.Diagnostics.Process.Start("update.exe", "rename");
            }
            catch (Exception)
            {
            }
            System.Environment.Exit(0);
        }

        private void MindMap_outTo_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab >= 0){
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "导出图片";
                sfd.Filter = "jpg图像 (*.jpg)|*.jpg|bmp图像 (*.bmp)|*.bmp|png图像 (*.png)|*.png";
                sfd.FileName = _mindMap_Tree[DrawWork.SelectedDockTab].Mmm.Word.Split('\n')[0].Trim();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    _mindMap_Image[DrawWork.SelectedDockTab].Save(sfd.FileName);
                    System.Diagnostics.Process.Start(sfd.FileName);
                }
            }
        }

        private void paintPreview_m_Click(object sender, EventArgs e)
        {
            if (this.DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            System.Drawing.Printing.PrintDocument pd
                    = new System.Drawing.Printing.PrintDocument();
            pd.PrintPage
                    += new System.Drawing.Printing.PrintPageEventHandler
                    (pd_PrintPage);
            ppd.Document = pd;
            PageSettings pageSet = new PageSettings();
            foreach(PaperSize papersize in pd.DefaultPageSettings.PrinterSettings.PaperSizes){
                if (papersize.PaperName.Equals("A4"))
                {
                    pageSet.PaperSize = papersize;
                    break;
                }
            }
            pageSet.Landscape = true;
            pd.DefaultPageSettings = pageSet;
            ppd.ShowDialog();
        }
        void pd_PrintPage(object sender,
                System.Drawing.Printing.PrintPageEventArgs e)
        {
            Bitmap bmp = new Bitmap(_mindMap_Image[DrawWork.SelectedDockTab],1170,827);
            e.PageSettings.Landscape = true;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(bmp, -20, 0);
        }

        private void Welcome_MouseEnter(object sender, EventArgs e)
        {
            this.ribbonBar4.Visible = true;
        }

        private void Welcome_MouseLeave(object sender, EventArgs e)
        {
            this.ribbonBar4.Visible = false;
        }

        private void MindMap_cut_Click(object sender, EventArgs e)
        {
            if (tb != null && tb.Visible)
            {
                IDataObject sss = new DataObject();
                sss.SetData(DataFormats.Text,false,tb.SelectedText);
                Clipboard.SetDataObject(sss,false);
                tb.SelectedText = "";
                return;
            }
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                if (_mindMap_SelectedNode.IsSelectedImage)
                {
                    this.CutImage(_mindMap_SelectedNode);
                }else{
                    this.CutNode(_mindMap_SelectedNode); 
                }
                if(_mindMap_SelectedNode.NodeBorder != null){
                    _mindMap_SelectedNode.AddNoderBorder();
                }
            }
        }

        private void MindMap_copy_Click(object sender, EventArgs e)
        {
            if (tb != null && tb.Visible)
            {
                IDataObject sss = new DataObject();
                sss.SetData(DataFormats.Text,false,tb.SelectedText);
                Clipboard.SetDataObject(sss,false);
                return;
            }
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null && !_mindMap_SelectedNode.Locked)
            {
                DataFormats.Format format = DataFormats.GetFormat(typeof(MindMap_Message).FullName);
                IDataObject dataObject = new DataObject();
                MindMap_Node temp = _mindMap_SelectedNode.Copy();
                temp.RemoveParents();
                dataObject.SetData(format.Name, false, temp.Mmm);
                Clipboard.SetDataObject(dataObject, false);
            }
        }

        private void MindMap_parste_Click(object sender, EventArgs e)
        {
            if(tb != null && tb.Visible){
                IDataObject dataObject = Clipboard.GetDataObject();
                  // 判断格式是不是我们需要的
                string temp = dataObject.GetData(DataFormats.Text) as string;
                if (temp != null && !temp.Equals("")) {
                    tb.Paste();
                    return;
                }
            }
            else
            {
                if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Locked)
                {
                    return;
                }
                if (DrawWork.SelectedDockTab >= 0 || _mindMap_SelectedNode.Type != MindMap_Type.Image)
                {
                    MindMap_Message tempa = null;
                    Bitmap tempb = null;
                    IDataObject dataObject = Clipboard.GetDataObject();
                    // 判断格式是不是我们需要的
                    if (dataObject.GetDataPresent(typeof(MindMap_Message).FullName))
                    {
                        tempa = dataObject.GetData(typeof(MindMap_Message).FullName) as MindMap_Message;
                        if ((_mindMap_SelectedNode != null && tempa.Type != MindMap_Type.Father && tempa.Type != MindMap_Type.Child) || (_mindMap_SelectedNode == null && (tempa.Type == MindMap_Type.Father || tempa.Type == MindMap_Type.Child)))
                        {
                            return;
                        }
                        this.ParsteNode(_mindMap_SelectedNode, tempa);
                    }
                    else if (dataObject.GetDataPresent(typeof(Bitmap).FullName))
                    {
                        tempb = dataObject.GetData(typeof(Bitmap).FullName) as Bitmap;
                        this.ParsteImage(_mindMap_SelectedNode, tempb);
                    }
                    if(_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null){
                        _mindMap_SelectedNode.AddNoderBorder();
                    }
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        private void MindMap_delete_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab >= 0 && _mindMap_SelectedNode != null && !_mindMap_SelectedNode.Locked)
            {
                if (_mindMap_EditMessage && tb != null && !tb.SelectedText.Equals(""))
                {
                    tb.SelectedText = "";
                    return;
                }
                this.InHistory();
                if (tb == null || !tb.Visible)
                {
                    if (_mindMap_SelectedNode.IsSelectedImage)
                    {
                        _mindMap_SelectedNode.RemoveImage();
                        if(_mindMap_SelectedNode.Type == MindMap_Type.Image && !_mindMap_SelectedNode.HasParents()){
                            _mindMap_SelectedNode.Selected = false;
                            _mindMap_SelectedNode.IsSelectedImage = false;
                            _mindMap_SelectedNode = null;
                            return;
                        }
                        _mindMap_SelectedNode.IsSelectedImage = false;
                        return;
                    }
                    if (_mindMap_SelectedNode.HasParents())
                    {
                        _mindMap_SelectedNode.Parents.RemoveChildren(_mindMap_SelectedNode);
                        if(this.CheckNodeBorder(_mindMap_SelectedNode) != null)
                        {
                            this.CheckNodeBorder(_mindMap_SelectedNode).AddNoderBorder();
                        }
                        _mindMap_SelectedNode = null;
                    }
                    else if (_mindMap_SelectedNode.Type == MindMap_Type.Mini || _mindMap_SelectedNode.Type == MindMap_Type.Image || _mindMap_SelectedNode.Type == MindMap_Type.Icon)
                    {
                        _mindMap_MiniNode[DrawWork.SelectedDockTab].Remove(_mindMap_SelectedNode);
                        _mindMap_SelectedNode.Selected = false;
                        _mindMap_SelectedNode = null;
                    }
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                }
            }
        }

        private void _5S_Click(object sender, EventArgs e)
        {
            timer2.Interval = 300000;
            _5S.Checked = true;
            _10S.Checked = false;
            _15S.Checked = false;
            Stop_Timer.Checked = false;
            timer2.Start();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab >= 0){
                this.SaveMap(DrawWork.SelectedDockTab);
            }
        }

        private void _10S_Click(object sender, EventArgs e)
        {
            timer2.Interval = 600000;
            _5S.Checked = false;
            _10S.Checked = true;
            _15S.Checked = false;
            Stop_Timer.Checked = false;
            timer2.Start();
        }

        private void _15S_Click(object sender, EventArgs e)
        {
            timer2.Interval = 900000;
            _5S.Checked = false;
            _10S.Checked = false;
            _15S.Checked = true;
            Stop_Timer.Checked = false;
            timer2.Start();
        }

        private void paint_m_Click(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintDocument pd 
                = new System.Drawing.Printing.PrintDocument();
            pd.PrintPage 
                += new System.Drawing.Printing.PrintPageEventHandler
                (pd_PrintPage);
            pd.DocumentName = "" + DrawWork.SelectedDockTab;
            PaperSize paperSize = new PaperSize();
			foreach(PaperSize papersize in pd.DefaultPageSettings.PrinterSettings.PaperSizes){
                if(papersize.PaperName.Equals("A4")){
                    paperSize = papersize;
                    break;
                }
            }
			pd.DefaultPageSettings.PaperSize = paperSize;
            pd.DefaultPageSettings.Landscape = true;
            PrintDialog printDlg = new PrintDialog();
            printDlg.Document = pd;
            //判断是否点击了“打印”按钮
            if (System.Windows.Forms.DialogResult.OK == printDlg.ShowDialog()) {
                pd.Print();
            }
        }

        private void colorCombControl1_SelectedColorChanged(object sender, EventArgs e)
        {
            if((DrawWork.SelectedDockTab >= 0) && (this._mindMap_SelectedNode != null) && (this._mindMap_SelectedNode.Mmm.BackGroundImage == null) && (this._mindMap_SelectedNode.Type != MindMap_Type.Mini) && !_mindMap_SelectedNode.Locked)
            {
                this.InHistory();
                _mindMap_SelectedNode.ChangeColor(colorCombControl1.SelectedColor);
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void MindMap_revocation_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            if(_mindMap_History[DrawWork.SelectedDockTab].Count > 0){
                StackMessage sm = _mindMap_History[DrawWork.SelectedDockTab].Pop();
                if(sm != null && DrawWork.SelectedDockTab == sm.Index){
                    this.InNew();
                    _mindMap_Tree[sm.Index] = sm.TreeNode1;
                    _mindMap_Image[sm.Index] = sm.Image;
                    _mindMap_MiniNode[sm.Index] = sm.MiniNode;
                    _mindMap_FlashNode[sm.Index] = sm.FlashNode;
                }
                _mindMap_Canvas[sm.Index].Refresh();
            }
        }

        private void buttonItem66_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(nameValueListSrv["homeurl"].ToString());
        }

        private void MindMap_showProperty_Click(object sender, EventArgs e)
        {
            this.bar1.Visible = !bar1.Visible;
        }

    }
}
