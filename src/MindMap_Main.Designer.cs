using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace 心智图1._0
{
    partial class MindMap_Main
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.File = new DevComponents.DotNetBar.Office2007StartButton();
            this.ribbonPanel8 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar22 = new DevComponents.DotNetBar.RibbonBar();
            this.new_m = new DevComponents.DotNetBar.ButtonItem();
            this.open_m = new DevComponents.DotNetBar.ButtonItem();
            this.save_m = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar23 = new DevComponents.DotNetBar.RibbonBar();
            this.paintPreview_m = new DevComponents.DotNetBar.ButtonItem();
            this.paint_m = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar24 = new DevComponents.DotNetBar.RibbonBar();
            this.outto_m = new DevComponents.DotNetBar.ButtonItem();
            this.exit_m = new DevComponents.DotNetBar.ButtonItem();
            this.file_m = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_revocation = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_redo = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_cut = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_copy = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_paste = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_delete = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_equationEditor = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_pinyinEditor = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_phoneticEditor = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_preferences = new DevComponents.DotNetBar.ButtonItem();
            this.Edit = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar5 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_showProperty = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar6 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_flash = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar7 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_showAll = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_enlarge = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_narrow = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_refresh = new DevComponents.DotNetBar.ButtonItem();
            this.view = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel3 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar8 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_parentsNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_childNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_miniNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_upNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_downNode = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar10 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_iconToNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_imageToNode = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar9 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_hyperlinkToNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_borderToNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_dataToNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_linkToNode = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_notesToNode = new DevComponents.DotNetBar.ButtonItem();
            this.insert = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel4 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar13 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_autoLayout = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar11 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_up = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_down = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_left = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_right = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar12 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_upExchange = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_downExchange = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_leftExchange = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_rightExchange = new DevComponents.DotNetBar.ButtonItem();
            this.Layout = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel5 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar16 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_seeUp = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_seeDown = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar15 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_seeCenter = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_seeNode = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar14 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_focusCenter = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_centerForThis = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_unfoldAll = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_shrinkAll = new DevComponents.DotNetBar.ButtonItem();
            this.navigation = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel6 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar20 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItem66 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem61 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar19 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_encryption = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar18 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_lockNode = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar17 = new DevComponents.DotNetBar.RibbonBar();
            this.MindMap_schedule = new DevComponents.DotNetBar.ButtonItem();
            this._5S = new DevComponents.DotNetBar.ButtonItem();
            this._10S = new DevComponents.DotNetBar.ButtonItem();
            this._15S = new DevComponents.DotNetBar.ButtonItem();
            this.Stop_Timer = new DevComponents.DotNetBar.ButtonItem();
            this.Tools = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonPanel7 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar21 = new DevComponents.DotNetBar.RibbonBar();
            this.mindMap_help = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem63 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem64 = new DevComponents.DotNetBar.ButtonItem();
            this.my_name = new DevComponents.DotNetBar.ButtonItem();
            this.About = new DevComponents.DotNetBar.ButtonItem();
            this.Welcome = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar4 = new DevComponents.DotNetBar.RibbonBar();
            this.Help = new DevComponents.DotNetBar.RibbonTabItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.galleryContainer2 = new DevComponents.DotNetBar.GalleryContainer();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.MindMap_newFile = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_openFile = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_saveFile = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_paintPreview = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_paint = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_outTo = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_clearList = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_save = new DevComponents.DotNetBar.ButtonItem();
            this.MindMap_Exit = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite9 = new DevComponents.DotNetBar.DockSite();
            this.DrawWork = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem3 = new DevComponents.DotNetBar.TabItem();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem();
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem4 = new DevComponents.DotNetBar.TabItem();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.colorCombControl1 = new DevComponents.DotNetBar.ColorPickers.ColorCombControl();
            this.customColorBlender1 = new DevComponents.DotNetBar.ColorPickers.CustomColorBlender();
            this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.comboFont = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboFontSize = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboItem17 = new DevComponents.Editors.ComboItem();
            this.comboItem19 = new DevComponents.Editors.ComboItem();
            this.comboItem20 = new DevComponents.Editors.ComboItem();
            this.comboItem21 = new DevComponents.Editors.ComboItem();
            this.buttonFontBold = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontItalic = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontUnderline = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignLeft = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignCenter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignRight = new DevComponents.DotNetBar.ButtonItem();
            this.colorPickerDropDown1 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.labelStatus = new DevComponents.DotNetBar.LabelItem();
            this.labelPosition = new DevComponents.DotNetBar.LabelItem();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.插入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.父主题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.子主题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.迷你主题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.图片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.学科图片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.图片库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.本地图片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加子主题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.公式编辑器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.拼音编辑器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.音标编辑器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.简图编辑器MenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.数据MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.笔记MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加笔记ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除笔记ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.超链接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加超连接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除超链接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除图标MenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.联系MenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.添加联系ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除联系ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.边界MenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.添加边界ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除边界ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部收缩ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部展开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.向上显示隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.向下显示隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.聚焦中心主题MenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.显示全图MenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.原图大小MenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.放大MenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.缩小MenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.刷新MenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.自动布局MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.线条类型ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.虚线ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粗细ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.极细ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.默认ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粗ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.倍粗ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.倍粗ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.极粗ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除节点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timerPopMsgWnd = new System.Windows.Forms.Timer(this.components);
            this.balloonTip = new DevComponents.DotNetBar.BalloonTip();
            this.File.Name = "File";
            this.File.Text = "文件";
            this.File.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer5 });
            this.ribbonPanel8.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar24, this.ribbonBar23, this.ribbonBar22 });
            this.ribbonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel8.Name = "ribbonPanel8";
            this.ribbonBar22.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar22.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.new_m, this.open_m, this.save_m });
            this.ribbonBar22.Name = "ribbonBar22";
            this.ribbonBar22.Text = "文件";
            this.new_m.Name = "new_m";
            this.new_m.Text = "新建";
            this.new_m.Click += new System.EventHandler(this.MindMap_newFile_Click);
            this.open_m.Name = "open_m";
            this.open_m.Text = "打开";
            this.open_m.Click += new System.EventHandler(this.MindMap_openFile_Click);
            this.save_m.Name = "save_m";
            this.save_m.Text = "保存";
            this.save_m.Click += new System.EventHandler(this.MindMap_saveFile_Click);
            this.ribbonBar23.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar23.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.paintPreview_m, this.paint_m });
            this.ribbonBar23.Name = "ribbonBar23";
            this.ribbonBar23.Text = "打印";
            this.paintPreview_m.Name = "paintPreview_m";
            this.paintPreview_m.Text = "打印预览";
            this.paintPreview_m.Click += new System.EventHandler(this.paintPreview_m_Click);
            this.paint_m.Name = "paint_m";
            this.paint_m.Text = "打印";
            this.paint_m.Click += new System.EventHandler(this.paint_m_Click);
            this.ribbonBar24.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar24.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.outto_m, this.exit_m });
            this.ribbonBar24.Name = "ribbonBar24";
            this.ribbonBar24.Text = "导出";
            this.outto_m.Name = "outto_m";
            this.outto_m.Text = "导出图片";
            this.outto_m.Click += new System.EventHandler(this.MindMap_outTo_Click);
            this.exit_m.Name = "exit_m";
            this.exit_m.Text = "退出";
            this.exit_m.Click += new System.EventHandler(this.MindMap_Exit_Click);
            this.file_m.Checked = true;
            this.file_m.Name = "file_m";
            this.file_m.Panel = this.ribbonPanel8;
            this.file_m.Text = "文件";
            this.ribbonPanel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar3, this.ribbonBar2, this.ribbonBar1 });
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_revocation, this.MindMap_redo });
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Text = "撤销";
            this.MindMap_revocation.Name = "MindMap_revocation";
            this.MindMap_revocation.Text = "撤销";
            this.MindMap_revocation.Click += new System.EventHandler(this.MindMap_revocation_Click);
            this.MindMap_redo.Name = "MindMap_redo";
            this.MindMap_redo.Text = "重做";
            this.MindMap_redo.Click += new System.EventHandler(this.MindMap_redo_Click);
            this.ribbonBar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_cut, this.MindMap_copy, this.MindMap_paste, this.MindMap_delete });
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Text = "剪贴板";
            this.MindMap_cut.Name = "MindMap_cut";
            this.MindMap_cut.Text = "剪切";
            this.MindMap_cut.Click += new System.EventHandler(this.MindMap_cut_Click);
            this.MindMap_copy.Name = "MindMap_copy";
            this.MindMap_copy.Text = "复制";
            this.MindMap_copy.Click += new System.EventHandler(this.MindMap_copy_Click);
            this.MindMap_paste.Name = "MindMap_paste";
            this.MindMap_paste.Text = "粘贴";
            this.MindMap_paste.Click += new System.EventHandler(this.MindMap_paste_Click);
            this.MindMap_delete.Name = "MindMap_delete";
            this.MindMap_delete.Text = "删除";
            this.MindMap_delete.Click += new System.EventHandler(this.MindMap_delete_Click);
            this.ribbonBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_equationEditor, this.MindMap_pinyinEditor, this.MindMap_phoneticEditor, this.MindMap_preferences });
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Text = "编辑器";
            this.MindMap_equationEditor.Name = "MindMap_equationEditor";
            this.MindMap_equationEditor.Text = "公式编辑器";
            this.MindMap_equationEditor.Click += new System.EventHandler(this.MindMap_equationEditor_Click);
            this.MindMap_pinyinEditor.Name = "MindMap_pinyinEditor";
            this.MindMap_pinyinEditor.Text = "拼音编辑器";
            this.MindMap_pinyinEditor.Click += new System.EventHandler(this.MindMap_pinyinEditor_Click);
            this.MindMap_phoneticEditor.Name = "MindMap_phoneticEditor";
            this.MindMap_phoneticEditor.Text = "音标编辑器";
            this.MindMap_phoneticEditor.Click += new System.EventHandler(this.MindMap_phoneticEditor_Click);
            this.MindMap_preferences.Name = "MindMap_preferences";
            this.MindMap_preferences.Text = "简图编辑器";
            this.MindMap_preferences.Click += new System.EventHandler(this.MindMap_preferences_Click);
            this.Edit.Name = "Edit";
            this.Edit.Panel = this.ribbonPanel1;
            this.Edit.Text = "编辑";
            this.ribbonPanel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar7, this.ribbonBar6, this.ribbonBar5 });
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonBar5.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_showProperty });
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Text = "面板";
            this.MindMap_showProperty.Name = "MindMap_showProperty";
            this.MindMap_showProperty.Text = "属性面板";
            this.MindMap_showProperty.Click += new System.EventHandler(this.MindMap_showProperty_Click);
            this.ribbonBar6.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_flash });
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Text = "闪烁";
            this.MindMap_flash.Name = "MindMap_flash";
            this.MindMap_flash.Text = "闪烁";
            this.MindMap_flash.Click += new System.EventHandler(this.MindMap_flash_Click);
            this.ribbonBar7.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar7.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_showAll, this.MindMap_enlarge, this.MindMap_narrow, this.buttonItem4, this.MindMap_refresh });
            this.ribbonBar7.Name = "ribbonBar7";
            this.ribbonBar7.Text = "显示";
            this.MindMap_showAll.Name = "MindMap_showAll";
            this.MindMap_showAll.Text = "显示全图";
            this.MindMap_showAll.Click += new System.EventHandler(this.MindMap_showAll_Click);
            this.MindMap_enlarge.Name = "MindMap_enlarge";
            this.MindMap_enlarge.Text = "放大";
            this.MindMap_enlarge.Click += new System.EventHandler(this.MindMap_enlarge_Click);
            this.MindMap_narrow.Name = "MindMap_narrow";
            this.MindMap_narrow.Text = "缩小";
            this.MindMap_narrow.Click += new System.EventHandler(this.MindMap_narrow_Click);
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.Text = "原图大小";
            this.buttonItem4.Click += new System.EventHandler(this.buttonItem4_Click_1);
            this.MindMap_refresh.Name = "MindMap_refresh";
            this.MindMap_refresh.Text = "刷新";
            this.MindMap_refresh.Click += new System.EventHandler(this.MindMap_refresh_Click);
            this.view.Name = "view";
            this.view.Panel = this.ribbonPanel2;
            this.view.Text = "视图";
            this.ribbonPanel3.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar9, this.ribbonBar10, this.ribbonBar8 });
            this.ribbonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonBar8.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_parentsNode, this.MindMap_childNode, this.MindMap_miniNode, this.MindMap_upNode, this.MindMap_downNode });
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Text = "主题";
            this.MindMap_parentsNode.Name = "MindMap_parentsNode";
            this.MindMap_parentsNode.Text = "父主题";
            this.MindMap_parentsNode.Click += new System.EventHandler(this.父主题ToolStripMenuItem_Click);
            this.MindMap_childNode.Name = "MindMap_childNode";
            this.MindMap_childNode.Text = "子主题";
            this.MindMap_childNode.Click += new System.EventHandler(this.子主题ToolStripMenuItem_Click);
            this.MindMap_miniNode.Name = "MindMap_miniNode";
            this.MindMap_miniNode.Text = "迷你主题";
            this.MindMap_miniNode.Click += new System.EventHandler(this.迷你主题ToolStripMenuItem_Click);
            this.MindMap_upNode.Name = "MindMap_upNode";
            this.MindMap_upNode.Text = "前置主题";
            this.MindMap_upNode.Click += new System.EventHandler(this.MindMap_upNode_Click);
            this.MindMap_downNode.Name = "MindMap_downNode";
            this.MindMap_downNode.Text = "后置主题";
            this.MindMap_downNode.Click += new System.EventHandler(this.MindMap_downNode_Click);
            this.ribbonBar10.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar10.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_iconToNode, this.MindMap_imageToNode });
            this.ribbonBar10.Name = "ribbonBar10";
            this.ribbonBar10.Text = "图片";
            this.MindMap_iconToNode.Name = "MindMap_iconToNode";
            this.MindMap_iconToNode.Text = "图标";
            this.MindMap_iconToNode.Click += new System.EventHandler(this.MindMap_iconToNode_Click);
            this.MindMap_imageToNode.Name = "MindMap_imageToNode";
            this.MindMap_imageToNode.Text = "图片";
            this.MindMap_imageToNode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem2, this.buttonItem3, this.buttonItem1 });
            this.ribbonBar9.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_hyperlinkToNode, this.MindMap_borderToNode, this.MindMap_dataToNode, this.MindMap_linkToNode, this.MindMap_notesToNode });
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.Text = "附加";
            this.MindMap_hyperlinkToNode.Name = "MindMap_hyperlinkToNode";
            this.MindMap_hyperlinkToNode.Text = "超链接";
            this.MindMap_hyperlinkToNode.Click += new System.EventHandler(this.MindMap_hyperlinkToNode_Click);
            this.MindMap_borderToNode.Name = "MindMap_borderToNode";
            this.MindMap_borderToNode.Text = "边界";
            this.MindMap_borderToNode.Click += new System.EventHandler(this.MindMap_borderToNode_Click);
            this.MindMap_dataToNode.Name = "MindMap_dataToNode";
            this.MindMap_dataToNode.Text = "数据";
            this.MindMap_dataToNode.Click += new System.EventHandler(this.MindMap_dataToNode_Click);
            this.MindMap_linkToNode.Name = "MindMap_linkToNode";
            this.MindMap_linkToNode.Text = "联系";
            this.MindMap_linkToNode.Click += new System.EventHandler(this.MindMap_linkToNode_Click);
            this.MindMap_notesToNode.Name = "MindMap_notesToNode";
            this.MindMap_notesToNode.Text = "笔记";
            this.MindMap_notesToNode.Click += new System.EventHandler(this.MindMap_notesToNode_Click);
            this.insert.Name = "insert";
            this.insert.Panel = this.ribbonPanel3;
            this.insert.Text = "插入";
            this.ribbonPanel4.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar12, this.ribbonBar11, this.ribbonBar13 });
            this.ribbonPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel4.Name = "ribbonPanel4";
            this.ribbonBar13.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar13.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_autoLayout });
            this.ribbonBar13.Name = "ribbonBar13";
            this.ribbonBar13.Text = "布局";
            this.MindMap_autoLayout.Name = "MindMap_autoLayout";
            this.MindMap_autoLayout.Text = "自动布局";
            this.MindMap_autoLayout.Click += new System.EventHandler(this.MindMap_autoLayout_Click);
            this.ribbonBar11.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar11.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_up, this.MindMap_down, this.MindMap_left, this.MindMap_right });
            this.ribbonBar11.Name = "ribbonBar11";
            this.ribbonBar11.Text = "移动";
            this.MindMap_up.Name = "MindMap_up";
            this.MindMap_up.Text = "上移";
            this.MindMap_up.Click += new System.EventHandler(this.MindMap_up_Click);
            this.MindMap_down.Name = "MindMap_down";
            this.MindMap_down.Text = "下移";
            this.MindMap_down.Click += new System.EventHandler(this.MindMap_down_Click);
            this.MindMap_left.Name = "MindMap_left";
            this.MindMap_left.Text = "左移";
            this.MindMap_left.Click += new System.EventHandler(this.MindMap_left_Click);
            this.MindMap_right.Name = "MindMap_right";
            this.MindMap_right.Text = "右移";
            this.MindMap_right.Click += new System.EventHandler(this.MindMap_right_Click);
            this.ribbonBar12.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar12.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_upExchange, this.MindMap_downExchange, this.MindMap_leftExchange, this.MindMap_rightExchange });
            this.ribbonBar12.Name = "ribbonBar12";
            this.ribbonBar12.Text = "交换";
            this.MindMap_upExchange.Name = "MindMap_upExchange";
            this.MindMap_upExchange.Text = "向上交换";
            this.MindMap_upExchange.Click += new System.EventHandler(this.MindMap_upExchange_Click);
            this.MindMap_downExchange.Name = "MindMap_downExchange";
            this.MindMap_downExchange.Text = "向下交换";
            this.MindMap_downExchange.Click += new System.EventHandler(this.MindMap_downExchange_Click);
            this.MindMap_leftExchange.Name = "MindMap_leftExchange";
            this.MindMap_leftExchange.Text = "向左交换";
            this.MindMap_leftExchange.Click += new System.EventHandler(this.MindMap_leftExchange_Click);
            this.MindMap_rightExchange.Name = "MindMap_rightExchange";
            this.MindMap_rightExchange.Text = "向右交换";
            this.MindMap_rightExchange.Click += new System.EventHandler(this.MindMap_rightExchange_Click);
            this.Layout.Name = "Layout";
            this.Layout.Panel = this.ribbonPanel4;
            this.Layout.Text = "布局";
            this.ribbonPanel5.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar14, this.ribbonBar15, this.ribbonBar16 });
            this.ribbonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel5.Name = "ribbonPanel5";
            this.ribbonBar16.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar16.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_seeUp, this.MindMap_seeDown });
            this.ribbonBar16.Name = "ribbonBar16";
            this.ribbonBar16.Text = "显示隐藏";
            this.MindMap_seeUp.Name = "MindMap_seeUp";
            this.MindMap_seeUp.Text = "向上显示隐藏";
            this.MindMap_seeUp.Click += new System.EventHandler(this.MindMap_seeUp_Click);
            this.MindMap_seeDown.Name = "MindMap_seeDown";
            this.MindMap_seeDown.Text = "向下显示隐藏";
            this.MindMap_seeDown.Click += new System.EventHandler(this.MindMap_seeDown_Click);
            this.ribbonBar15.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar15.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_seeCenter, this.MindMap_seeNode });
            this.ribbonBar15.Name = "ribbonBar15";
            this.ribbonBar15.Text = "分支";
            this.MindMap_seeCenter.Name = "MindMap_seeCenter";
            this.MindMap_seeCenter.Text = "展开分支";
            this.MindMap_seeCenter.Click += new System.EventHandler(this.MindMap_seeCenter_Click);
            this.MindMap_seeNode.Name = "MindMap_seeNode";
            this.MindMap_seeNode.Text = "收缩分支";
            this.MindMap_seeNode.Click += new System.EventHandler(this.MindMap_seeNode_Click);
            this.ribbonBar14.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar14.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_focusCenter, this.MindMap_centerForThis, this.MindMap_unfoldAll, this.MindMap_shrinkAll });
            this.ribbonBar14.Name = "ribbonBar14";
            this.ribbonBar14.Text = "全图";
            this.MindMap_focusCenter.Name = "MindMap_focusCenter";
            this.MindMap_focusCenter.Text = "聚焦中心主题";
            this.MindMap_focusCenter.Click += new System.EventHandler(this.MindMap_focusCenter_Click);
            this.MindMap_centerForThis.Name = "MindMap_centerForThis";
            this.MindMap_centerForThis.Text = "居中显示";
            this.MindMap_centerForThis.Click += new System.EventHandler(this.MindMap_centerForThis_Click);
            this.MindMap_unfoldAll.Name = "MindMap_unfoldAll";
            this.MindMap_unfoldAll.Text = "全部展开";
            this.MindMap_unfoldAll.Click += new System.EventHandler(this.MindMap_unfoldAll_Click);
            this.MindMap_shrinkAll.Name = "MindMap_shrinkAll";
            this.MindMap_shrinkAll.Text = "全部收缩";
            this.MindMap_shrinkAll.Click += new System.EventHandler(this.MindMap_shrinkAll_Click);
            this.navigation.Name = "navigation";
            this.navigation.Panel = this.ribbonPanel5;
            this.navigation.Text = "导航";
            this.ribbonPanel6.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar17, this.ribbonBar18, this.ribbonBar19, this.ribbonBar20 });
            this.ribbonPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel6.Name = "ribbonPanel6";
            this.ribbonBar20.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar20.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem66, this.buttonItem61 });
            this.ribbonBar20.Name = "ribbonBar20";
            this.ribbonBar20.Text = "网络";
            this.buttonItem66.Name = "buttonItem66";
            this.buttonItem66.Text = "登录";
            this.buttonItem66.Click += new System.EventHandler(this.buttonItem66_Click_1);
            this.buttonItem61.Name = "buttonItem61";
            this.buttonItem61.Text = "上传";
            this.buttonItem61.Click += new System.EventHandler(this.buttonItem61_Click);
            this.ribbonBar19.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar19.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_encryption });
            this.ribbonBar19.Name = "ribbonBar19";
            this.ribbonBar19.Text = "加密";
            this.MindMap_encryption.Name = "MindMap_encryption";
            this.MindMap_encryption.Text = "加密";
            this.MindMap_encryption.Click += new System.EventHandler(this.MindMap_encryption_Click);
            this.ribbonBar18.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar18.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_lockNode });
            this.ribbonBar18.Name = "ribbonBar18";
            this.ribbonBar18.Text = "锁定";
            this.MindMap_lockNode.Name = "MindMap_lockNode";
            this.MindMap_lockNode.Text = "锁定";
            this.MindMap_lockNode.Click += new System.EventHandler(this.MindMap_lockNode_Click);
            this.ribbonBar17.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar17.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_schedule, this._5S, this._10S, this._15S, this.Stop_Timer });
            this.ribbonBar17.Name = "ribbonBar17";
            this.ribbonBar17.Text = "日程与自动保存";
            this.MindMap_schedule.Name = "MindMap_schedule";
            this.MindMap_schedule.Text = "日程提醒";
            this.MindMap_schedule.Click += new System.EventHandler(this.MindMap_schedule_Click);
            this._5S.Name = "_5S";
            this._5S.Text = "每5分钟";
            this._5S.Click += new System.EventHandler(this._5S_Click);
            this._10S.Name = "_10S";
            this._10S.Text = "每10分钟";
            this._10S.Click += new System.EventHandler(this._10S_Click);
            this._15S.Name = "_15S";
            this._15S.Text = "每15分钟";
            this._15S.Click += new System.EventHandler(this._15S_Click);
            this.Stop_Timer.Name = "Stop_Timer";
            this.Stop_Timer.Text = "停止自动保存";
            this.Stop_Timer.Click += new System.EventHandler(this.buttonItem4_Click);
            this.Tools.Name = "Tools";
            this.Tools.Panel = this.ribbonPanel6;
            this.Tools.Text = "工具";
            this.ribbonPanel7.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonBar4, this.ribbonBar21 });
            this.ribbonPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel7.Name = "ribbonPanel7";
            this.ribbonBar21.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar21.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.mindMap_help, this.buttonItem63, this.buttonItem64, this.my_name, this.About, this.Welcome });
            this.ribbonBar21.Name = "ribbonBar21";
            this.ribbonBar21.Text = "帮助";
            this.mindMap_help.Name = "mindMap_help";
            this.mindMap_help.Text = "帮助";
            this.mindMap_help.Click += new System.EventHandler(this.mindMap_help_Click);
            this.buttonItem63.Name = "buttonItem63";
            this.buttonItem63.Text = "开发团队";
            this.buttonItem63.Click += new System.EventHandler(this.buttonItem63_Click);
            this.buttonItem64.Name = "buttonItem64";
            this.buttonItem64.Text = "版本更新";
            this.buttonItem64.Click += new System.EventHandler(this.buttonItem64_Click);
            this.my_name.Name = "my_name";
            this.my_name.Text = "我的名片";
            this.my_name.Click += new System.EventHandler(this.my_name_Click);
            this.About.Name = "About";
            this.About.Text = "关于";
            this.About.Click += new System.EventHandler(this.About_Click);
            this.Welcome.Name = "Welcome";
            this.Welcome.Text = "欢迎";
            this.ribbonBar4.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Text = "欢迎";
            this.Help.Name = "Help";
            this.Help.Panel = this.ribbonPanel7;
            this.Help.Text = "帮助";
            this.ribbonControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.ribbonPanel8, this.ribbonPanel1, this.ribbonPanel2, this.ribbonPanel3, this.ribbonPanel4, this.ribbonPanel5, this.ribbonPanel6, this.ribbonPanel7 });
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.File, this.file_m, this.Edit, this.view, this.insert, this.Layout, this.navigation, this.Tools, this.Help });
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Size = new System.Drawing.Size(1024, 100);
            this.ribbonControl1.TitleText = "心智图";
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "学科图片";
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "图片库";
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem3_Click);
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "本地图片";
            this.buttonItem1.Click += new System.EventHandler(this.图片ToolStripMenuItem_Click);
            this.Stop_Timer.Checked = true;
            this.Welcome.MouseEnter += new System.EventHandler(this.Welcome_MouseEnter);
            this.Welcome.MouseLeave += new System.EventHandler(this.Welcome_MouseLeave);
            this.ribbonBar4.Items.Add(this.labelItem2);
            this.ribbonBar4.Visible = false;
            this.labelItem2.ForeColor = System.Drawing.Color.Blue;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Click += new System.EventHandler(this.labelItem2_Click);
            this.labelItem2.MouseHover += new System.EventHandler(this.labelItem2_MouseHover);
            this.labelItem2.MouseLeave += new System.EventHandler(this.labelItem2_MouseLeave);
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer6, this.itemContainer8 });
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer7, this.galleryContainer2 });
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_newFile, this.MindMap_openFile, this.MindMap_saveFile, this.MindMap_paintPreview, this.MindMap_paint, this.MindMap_outTo });
            this.galleryContainer2.Name = "galleryContainer2";
            this.galleryContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem1, this.MindMap_clearList });
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.MindMap_save, this.MindMap_Exit });
            this.MindMap_newFile.Name = "MindMap_newFile";
            this.MindMap_newFile.Text = "新建";
            this.MindMap_newFile.Click += new System.EventHandler(this.MindMap_newFile_Click);
            this.MindMap_openFile.Name = "MindMap_openFile";
            this.MindMap_openFile.Text = "打开";
            this.MindMap_openFile.Click += new System.EventHandler(this.MindMap_openFile_Click);
            this.MindMap_saveFile.Name = "MindMap_saveFile";
            this.MindMap_saveFile.Text = "保存";
            this.MindMap_saveFile.Click += new System.EventHandler(this.MindMap_saveFile_Click);
            this.MindMap_paintPreview.Name = "MindMap_paintPreview";
            this.MindMap_paintPreview.Text = "打印预览";
            this.MindMap_paintPreview.Click += new System.EventHandler(this.paintPreview_m_Click);
            this.MindMap_paint.Name = "MindMap_paint";
            this.MindMap_paint.Text = "打印";
            this.MindMap_paint.Click += new System.EventHandler(this.paint_m_Click);
            this.MindMap_outTo.Name = "MindMap_outTo";
            this.MindMap_outTo.Text = "导出图片";
            this.MindMap_outTo.Click += new System.EventHandler(this.MindMap_outTo_Click);
            this.MindMap_clearList.Name = "MindMap_clearList";
            this.MindMap_clearList.Text = "清除列表";
            this.MindMap_clearList.Click += new System.EventHandler(this.MindMap_clearList_Click);
            this.MindMap_save.Name = "MindMap_save";
            this.MindMap_save.Text = "保存";
            this.MindMap_save.Click += new System.EventHandler(this.MindMap_saveFile_Click);
            this.MindMap_Exit.Name = "MindMap_Exit";
            this.MindMap_Exit.Text = "退出";
            this.MindMap_Exit.Click += new System.EventHandler(this.MindMap_Exit_Click);
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "最近使用的文档";
            this.dotNetBarManager1.ParentForm = this;
            this.dockSite9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockSite9.Name = "dockSite9";
            this.dockSite9.Controls.AddRange(new System.Windows.Forms.Control[] { this.DrawWork });
            this.DrawWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DrawWork.Name = "DrawWork";
            this.DrawWork.CloseSingleTab = true;
            this.DrawWork.Text = "心智图";
            this.DrawWork.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.dockContainerItem1, this.dockContainerItem2 });
            this.DrawWork.DockTabClosing += new System.EventHandler<DevComponents.DotNetBar.DockTabClosingEventArgs>(this.DrawWork_DockTabClosing);
            this.DrawWork.Closing += new System.EventHandler<DevComponents.DotNetBar.BarClosingEventArgs>(this.DrawWork_Closing);
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Control = this.panelDockContainer1;
            this.dockContainerItem1.Text = "心智图1";
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "心智图2";
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Controls.AddRange(new System.Windows.Forms.Control[] { this.bar1 });
            this.bar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(240, 560);
            this.bar1.Text = "属性面板";
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.dockContainerItem3 });
            this.panelDockContainer2.Name = "panelDockContainer2";
            this.panelDockContainer2.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabControl1, this.panelEx1 });
            this.dockContainerItem3.Name = "dockContainerItem3";
            this.dockContainerItem3.Control = this.panelDockContainer2;
            this.dockContainerItem3.Text = "属性";
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(240, 28);
            this.panelEx1.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelX1 });
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX1.Name = "labelX1";
            this.labelX1.Text = "主题属性";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabControlPanel3, this.tabControlPanel1, this.tabControlPanel2, this.tabControlPanel4 });
            this.tabControl1.Tabs.AddRange(new DevComponents.DotNetBar.TabItem[] { this.tabItem3, this.tabItem1, this.tabItem2, this.tabItem4 });
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.TabItem = this.tabItem3;
            this.tabControlPanel3.Controls.AddRange(new System.Windows.Forms.Control[] { this.itemPanel1 });
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.AttachedControl = this.tabControlPanel3;
            this.tabItem3.Text = "字体";
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.TabItem = this.tabItem1;
            this.tabControlPanel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.colorCombControl1, this.labelX2 });
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Text = "主题颜色";
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.TabItem = this.tabItem2;
            this.tabControlPanel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.itemPanel2 });
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Text = "边框";
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.TabItem = this.tabItem4;
            this.tabControlPanel4.Controls.AddRange(new System.Windows.Forms.Control[] { this.customColorBlender1, this.labelX5 });
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.AttachedControl = this.tabControlPanel4;
            this.tabItem4.Text = "背景颜色";
            this.labelX2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX2.Name = "labelX2";
            this.labelX2.Text = "主题颜色";
            this.labelX5.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX5.Name = "labelX5";
            this.labelX5.Text = "背景颜色";
            this.colorCombControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorCombControl1.Name = "colorCombControl1";
            this.colorCombControl1.SelectedColorChanged += new System.EventHandler(this.colorCombControl1_SelectedColorChanged);
            this.customColorBlender1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customColorBlender1.Name = "customColorBlender1";
            this.customColorBlender1.SelectedColorChanged += new System.EventHandler(this.customColorBlender1_SelectedColorChanged_1);
            this.itemPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.AutoScroll = true;
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer10 });
            this.itemContainer10.Name = "itemContainer10";
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer1 });
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem3, this.comboFont, this.comboFontSize, this.itemContainer3, this.itemContainer2, this.labelItem4, this.colorPickerDropDown1 });
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer4 });
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonFontBold, this.buttonFontItalic, this.buttonFontUnderline });
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer9 });
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonAlignLeft, this.buttonAlignCenter, this.buttonAlignRight });
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "字体:";
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.Text = "字体颜色:";
            this.comboFont.ComboWidth = 150;
            this.comboFont.Items.AddRange(new object[] { this.comboItem3, this.comboItem4, this.comboItem5, this.comboItem6, this.comboItem7, this.comboItem9 });
            this.comboFont.Name = "comboFont";
            this.comboFont.SelectedIndexChanged += new System.EventHandler(this.comboFont_SelectedIndexChanged);
            this.comboFont.ExpandChange += new System.EventHandler(this.comboFont_ExpandChange);
            this.comboItem3.Text = "宋体";
            this.comboItem4.Text = "黑体";
            this.comboItem5.Text = "楷体";
            this.comboItem6.Text = "仿宋";
            this.comboItem7.Text = "隶书";
            this.comboItem9.Text = "微软雅黑";
            this.comboFontSize.ComboWidth = 150;
            this.comboFontSize.Items.AddRange(new object[] { this.comboItem11, this.comboItem13, this.comboItem15, this.comboItem17, this.comboItem19, this.comboItem20, this.comboItem21 });
            this.comboFontSize.Name = "comboFontSize";
            this.comboFontSize.SelectedIndexChanged += new System.EventHandler(this.comboFontSize_SelectedIndexChanged);
            this.comboFontSize.ExpandChange += new System.EventHandler(this.comboFontSize_ExpandChange);
            this.comboItem11.Text = "";
            this.comboItem13.Text = "10";
            this.comboItem15.Text = "12";
            this.comboItem17.Text = "13";
            this.comboItem19.Text = "18";
            this.comboItem20.Text = "26";
            this.comboItem21.Text = "36";
            this.buttonFontBold.Name = "buttonFontBold";
            this.buttonFontBold.Text = "粗体";
            this.buttonFontBold.Click += new System.EventHandler(this.buttonFont_Click);
            this.buttonFontItalic.Name = "buttonFontItalic";
            this.buttonFontItalic.Text = "斜体";
            this.buttonFontItalic.Click += new System.EventHandler(this.buttonFont_Click);
            this.buttonFontUnderline.Name = "buttonFontUnderline";
            this.buttonFontUnderline.Text = "下划线";
            this.buttonFontUnderline.Click += new System.EventHandler(this.buttonFont_Click);
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Text = "左对齐";
            this.buttonAlignLeft.Click += new System.EventHandler(this.AlignButton_Click);
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.Text = "居中";
            this.buttonAlignCenter.Click += new System.EventHandler(this.AlignButton_Click);
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Text = "右对齐";
            this.buttonAlignRight.Click += new System.EventHandler(this.AlignButton_Click);
            this.colorPickerDropDown1.Name = "colorPickerDropDown1";
            this.colorPickerDropDown1.Text = "字体颜色";
            this.colorPickerDropDown1.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDown1_SelectedColorChanged);
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Controls.AddRange(new System.Windows.Forms.Control[] { this.bar2 });
            this.bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(1024, 25);
            this.bar2.Text = "状态栏";
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelStatus, this.labelPosition });
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "就绪";
            this.labelPosition.ForeColor = System.Drawing.Color.Blue;
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Click += new System.EventHandler(this.labelPosition_Click);
            this.labelPosition.MouseHover += new System.EventHandler(this.labelPosition_MouseHover);
            this.labelPosition.MouseLeave += new System.EventHandler(this.labelPosition_MouseLeave);
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.Name = "dockSite1";
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.Name = "dockSite3";
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Name = "dockSite5";
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Name = "dockSite6";
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Name = "dockSite7";
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Name = "dockSite8";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.插入ToolStripMenuItem, this.添加子主题ToolStripMenuItem, this.toolStripSeparator1, this.公式编辑器ToolStripMenuItem, this.拼音编辑器ToolStripMenuItem, this.音标编辑器ToolStripMenuItem, this.简图编辑器MenuItem1, this.toolStripSeparator2, this.剪切ToolStripMenuItem, this.复制ToolStripMenuItem, this.粘贴ToolStripMenuItem, this.删除ToolStripMenuItem, this.toolStripSeparator3, this.数据MenuItem, this.笔记MenuItem, this.超链接ToolStripMenuItem, this.删除图标MenuItem4, this.联系MenuItem5, this.边界MenuItem6, this.toolStripSeparator7, this.向上显示隐藏ToolStripMenuItem, this.向下显示隐藏ToolStripMenuItem, this.全部收缩ToolStripMenuItem, this.全部展开ToolStripMenuItem, this.toolStripSeparator5, this.聚焦中心主题MenuItem3, this.toolStripSeparator6, this.显示全图MenuItem3, this.原图大小MenuItem7, this.放大MenuItem8, this.缩小MenuItem9, this.刷新MenuItem10, this.toolStripSeparator4, this.自动布局MenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.插入ToolStripMenuItem.Name = "插入ToolStripMenuItem";
            this.插入ToolStripMenuItem.Text = "插入";
            this.插入ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.父主题ToolStripMenuItem, this.子主题ToolStripMenuItem, this.迷你主题ToolStripMenuItem, this.图片ToolStripMenuItem });
            this.父主题ToolStripMenuItem.Name = "父主题ToolStripMenuItem";
            this.父主题ToolStripMenuItem.Text = "父主题";
            this.父主题ToolStripMenuItem.Click += new System.EventHandler(this.父主题ToolStripMenuItem_Click);
            this.子主题ToolStripMenuItem.Name = "子主题ToolStripMenuItem";
            this.子主题ToolStripMenuItem.Text = "子主题";
            this.子主题ToolStripMenuItem.Click += new System.EventHandler(this.子主题ToolStripMenuItem_Click);
            this.迷你主题ToolStripMenuItem.Name = "迷你主题ToolStripMenuItem";
            this.迷你主题ToolStripMenuItem.Text = "迷你主题";
            this.迷你主题ToolStripMenuItem.Click += new System.EventHandler(this.迷你主题ToolStripMenuItem_Click);
            this.图片ToolStripMenuItem.Name = "图片ToolStripMenuItem";
            this.图片ToolStripMenuItem.Text = "图片";
            this.图片ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.学科图片ToolStripMenuItem, this.图片库ToolStripMenuItem, this.本地图片ToolStripMenuItem });
            this.学科图片ToolStripMenuItem.Name = "学科图片ToolStripMenuItem";
            this.学科图片ToolStripMenuItem.Text = "学科图片";
            this.学科图片ToolStripMenuItem.Click += new System.EventHandler(this.buttonItem2_Click);
            this.图片库ToolStripMenuItem.Name = "图片库ToolStripMenuItem";
            this.图片库ToolStripMenuItem.Text = "图片库";
            this.图片库ToolStripMenuItem.Click += new System.EventHandler(this.buttonItem3_Click);
            this.本地图片ToolStripMenuItem.Name = "本地图片ToolStripMenuItem";
            this.本地图片ToolStripMenuItem.Text = "本地图片";
            this.本地图片ToolStripMenuItem.Click += new System.EventHandler(this.图片ToolStripMenuItem_Click);
            this.添加子主题ToolStripMenuItem.Name = "添加子主题ToolStripMenuItem";
            this.添加子主题ToolStripMenuItem.Text = "添加子主题";
            this.添加子主题ToolStripMenuItem.Click += new System.EventHandler(this.子主题ToolStripMenuItem_Click);
            this.公式编辑器ToolStripMenuItem.Name = "公式编辑器ToolStripMenuItem";
            this.公式编辑器ToolStripMenuItem.Text = "公式编辑器";
            this.公式编辑器ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_equationEditor_Click);
            this.拼音编辑器ToolStripMenuItem.Name = "拼音编辑器ToolStripMenuItem";
            this.拼音编辑器ToolStripMenuItem.Text = "拼音编辑器";
            this.拼音编辑器ToolStripMenuItem.Click += new System.EventHandler(this.拼音编辑器ToolStripMenuItem_Click);
            this.音标编辑器ToolStripMenuItem.Name = "音标编辑器ToolStripMenuItem";
            this.音标编辑器ToolStripMenuItem.Text = "音标编辑器";
            this.音标编辑器ToolStripMenuItem.Click += new System.EventHandler(this.音标编辑器ToolStripMenuItem_Click);
            this.简图编辑器MenuItem1.Name = "简图编辑器MenuItem1";
            this.简图编辑器MenuItem1.Text = "简图编辑器";
            this.简图编辑器MenuItem1.Click += new System.EventHandler(this.MindMap_preferences_Click);
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_cut_Click);
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_copy_Click);
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_paste_Click);
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_delete_Click);
            this.数据MenuItem.Name = "数据MenuItem";
            this.数据MenuItem.Text = "数据";
            this.数据MenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.添加数据ToolStripMenuItem, this.删除数据ToolStripMenuItem });
            this.添加数据ToolStripMenuItem.Name = "添加数据ToolStripMenuItem";
            this.添加数据ToolStripMenuItem.Text = "添加数据";
            this.添加数据ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_dataToNode_Click);
            this.删除数据ToolStripMenuItem.Name = "删除数据ToolStripMenuItem";
            this.删除数据ToolStripMenuItem.Text = "删除数据";
            this.删除数据ToolStripMenuItem.Click += new System.EventHandler(this.删除数据ToolStripMenuItem_Click);
            this.笔记MenuItem.Name = "笔记MenuItem";
            this.笔记MenuItem.Text = "笔记";
            this.笔记MenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.添加笔记ToolStripMenuItem, this.删除笔记ToolStripMenuItem });
            this.添加笔记ToolStripMenuItem.Name = "添加笔记ToolStripMenuItem";
            this.添加笔记ToolStripMenuItem.Text = "添加笔记";
            this.添加笔记ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_notesToNode_Click);
            this.删除笔记ToolStripMenuItem.Name = "删除笔记ToolStripMenuItem";
            this.删除笔记ToolStripMenuItem.Text = "删除笔记";
            this.删除笔记ToolStripMenuItem.Click += new System.EventHandler(this.删除笔记ToolStripMenuItem_Click);
            this.超链接ToolStripMenuItem.Name = "超链接ToolStripMenuItem";
            this.超链接ToolStripMenuItem.Text = "超链接";
            this.超链接ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.添加超连接ToolStripMenuItem, this.删除超链接ToolStripMenuItem });
            this.添加超连接ToolStripMenuItem.Name = "添加超连接ToolStripMenuItem";
            this.添加超连接ToolStripMenuItem.Text = "添加超链接";
            this.添加超连接ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_hyperlinkToNode_Click);
            this.删除超链接ToolStripMenuItem.Name = "删除超链接ToolStripMenuItem";
            this.删除超链接ToolStripMenuItem.Text = "删除超链接";
            this.删除超链接ToolStripMenuItem.Click += new System.EventHandler(this.删除超链接ToolStripMenuItem_Click);
            this.删除图标MenuItem4.Name = "删除图标MenuItem4";
            this.删除图标MenuItem4.Text = "删除图标";
            this.删除图标MenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.联系MenuItem5.Name = "联系MenuItem5";
            this.联系MenuItem5.Text = "联系";
            this.联系MenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.添加联系ToolStripMenuItem, this.删除联系ToolStripMenuItem });
            this.添加联系ToolStripMenuItem.Name = "添加联系ToolStripMenuItem";
            this.添加联系ToolStripMenuItem.Text = "添加联系";
            this.添加联系ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_linkToNode_Click);
            this.删除联系ToolStripMenuItem.Name = "删除联系ToolStripMenuItem";
            this.删除联系ToolStripMenuItem.Text = "删除联系";
            this.删除联系ToolStripMenuItem.Click += new System.EventHandler(this.删除联系ToolStripMenuItem_Click);
            this.边界MenuItem6.Name = "边界MenuItem6";
            this.边界MenuItem6.Text = "边界";
            this.边界MenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.添加边界ToolStripMenuItem, this.删除边界ToolStripMenuItem });
            this.添加边界ToolStripMenuItem.Name = "添加边界ToolStripMenuItem";
            this.添加边界ToolStripMenuItem.Text = "添加边界";
            this.添加边界ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_borderToNode_Click);
            this.删除边界ToolStripMenuItem.Name = "删除边界ToolStripMenuItem";
            this.删除边界ToolStripMenuItem.Text = "删除边界";
            this.删除边界ToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.全部收缩ToolStripMenuItem.Name = "全部收缩ToolStripMenuItem";
            this.全部收缩ToolStripMenuItem.Text = "全部收缩";
            this.全部收缩ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_shrinkAll_Click);
            this.全部展开ToolStripMenuItem.Name = "全部展开ToolStripMenuItem";
            this.全部展开ToolStripMenuItem.Text = "全部展开";
            this.全部展开ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_unfoldAll_Click);
            this.向上显示隐藏ToolStripMenuItem.Name = "向上显示隐藏ToolStripMenuItem";
            this.向上显示隐藏ToolStripMenuItem.Text = "向上显示隐藏";
            this.向上显示隐藏ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_seeUp_Click);
            this.向下显示隐藏ToolStripMenuItem.Name = "向下显示隐藏ToolStripMenuItem";
            this.向下显示隐藏ToolStripMenuItem.Text = "向下显示隐藏";
            this.向下显示隐藏ToolStripMenuItem.Click += new System.EventHandler(this.MindMap_seeDown_Click);
            this.聚焦中心主题MenuItem3.Name = "聚焦中心主题MenuItem3";
            this.聚焦中心主题MenuItem3.Text = "聚焦中心主题";
            this.聚焦中心主题MenuItem3.Click += new System.EventHandler(this.MindMap_focusCenter_Click);
            this.显示全图MenuItem3.Name = "显示全图MenuItem3";
            this.显示全图MenuItem3.Text = "显示全图";
            this.显示全图MenuItem3.Click += new System.EventHandler(this.MindMap_showAll_Click);
            this.原图大小MenuItem7.Name = "原图大小MenuItem7";
            this.原图大小MenuItem7.Text = "原图大小";
            this.原图大小MenuItem7.Click += new System.EventHandler(this.buttonItem4_Click_1);
            this.放大MenuItem8.Name = "放大MenuItem8";
            this.放大MenuItem8.Text = "放大";
            this.放大MenuItem8.Click += new System.EventHandler(this.MindMap_enlarge_Click);
            this.缩小MenuItem9.Name = "缩小MenuItem9";
            this.缩小MenuItem9.Text = "缩小";
            this.缩小MenuItem9.Click += new System.EventHandler(this.MindMap_narrow_Click);
            this.刷新MenuItem10.Name = "刷新MenuItem10";
            this.刷新MenuItem10.Text = "刷新";
            this.刷新MenuItem10.Click += new System.EventHandler(this.MindMap_refresh_Click);
            this.自动布局MenuItem.Name = "自动布局MenuItem";
            this.自动布局MenuItem.Text = "自动布局";
            this.自动布局MenuItem.Click += new System.EventHandler(this.MindMap_autoLayout_Click);
            this.颜色ToolStripMenuItem.Name = "颜色ToolStripMenuItem";
            this.颜色ToolStripMenuItem.Text = "颜色";
            this.颜色ToolStripMenuItem.Click += new System.EventHandler(this.颜色ToolStripMenuItem_Click);
            this.线条类型ToolStripMenuItem.Name = "线条类型ToolStripMenuItem";
            this.线条类型ToolStripMenuItem.Text = "线条类型";
            this.线条类型ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem2, this.虚线ToolStripMenuItem });
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "直线";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click_1);
            this.虚线ToolStripMenuItem.Name = "虚线ToolStripMenuItem";
            this.虚线ToolStripMenuItem.Text = "虚线";
            this.虚线ToolStripMenuItem.Click += new System.EventHandler(this.虚线ToolStripMenuItem_Click);
            this.粗细ToolStripMenuItem.Name = "粗细ToolStripMenuItem";
            this.粗细ToolStripMenuItem.Text = "粗细";
            this.粗细ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.极细ToolStripMenuItem, this.默认ToolStripMenuItem, this.粗ToolStripMenuItem, this.倍粗ToolStripMenuItem, this.倍粗ToolStripMenuItem1, this.极粗ToolStripMenuItem });
            this.极细ToolStripMenuItem.Name = "极细ToolStripMenuItem";
            this.极细ToolStripMenuItem.Text = "极细";
            this.极细ToolStripMenuItem.Click += new System.EventHandler(this.极细ToolStripMenuItem_Click);
            this.默认ToolStripMenuItem.Name = "默认ToolStripMenuItem";
            this.默认ToolStripMenuItem.Text = "默认";
            this.默认ToolStripMenuItem.Click += new System.EventHandler(this.默认ToolStripMenuItem_Click);
            this.粗ToolStripMenuItem.Name = "粗ToolStripMenuItem";
            this.粗ToolStripMenuItem.Text = "粗";
            this.倍粗ToolStripMenuItem.Name = "倍粗ToolStripMenuItem";
            this.倍粗ToolStripMenuItem.Text = "倍粗";
            this.倍粗ToolStripMenuItem.Click += new System.EventHandler(this.倍粗ToolStripMenuItem_Click);
            this.倍粗ToolStripMenuItem1.Name = "倍粗ToolStripMenuItem1";
            this.倍粗ToolStripMenuItem1.Text = "三倍粗";
            this.倍粗ToolStripMenuItem1.Click += new System.EventHandler(this.倍粗ToolStripMenuItem1_Click);
            this.极粗ToolStripMenuItem.Name = "极粗ToolStripMenuItem";
            this.极粗ToolStripMenuItem.Text = "极粗";
            this.极粗ToolStripMenuItem.Click += new System.EventHandler(this.极粗ToolStripMenuItem_Click);
            this.删除节点ToolStripMenuItem.Name = "删除节点ToolStripMenuItem";
            this.删除节点ToolStripMenuItem.Text = "删除联系";
            this.删除节点ToolStripMenuItem.Click += new System.EventHandler(this.删除节点ToolStripMenuItem_Click);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.颜色ToolStripMenuItem, this.线条类型ToolStripMenuItem, this.粗细ToolStripMenuItem, this.删除节点ToolStripMenuItem });
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dockSite9, this.dockSite2, this.dockSite6, this.dockSite1, this.dockSite5, this.dockSite4, this.dockSite8, this.dockSite3, this.dockSite7, this.ribbonControl1 });
            this.Name = "MindMap_Main";
            this.Text = "心智图";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MindMap_Main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MindMap_Main_FormClosing);
        }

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
                        int parentCenterX = _mindMap_SelectedNode.Parents.X + _mindMap_SelectedNode.Parents.Width / 2;
                        if ((_mindMap_Dkey == 'R' && e.X < parentCenterX) || (_mindMap_Dkey == 'L' && e.X > parentCenterX))
                        {
                            foreach (MindMap_Node cNode in _mindMap_SelectedNode.Children)
                            {
                                this.MirroringMove(cNode);
                                if (cNode.NodeBorder != null)
                                {
                                    cNode.AddNodeBorder();
                                }
                            }
                            if (_mindMap_Dkey == 'R')
                            {
                                _mindMap_Dkey = 'L';
                            }
                            else if (_mindMap_Dkey == 'L')
                            {
                                _mindMap_Dkey = 'R';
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
            Bitmap file = new Bitmap(_mindMap_FilePath + "/Image/CenterImage/" + cl.ImageFileName);
            Bitmap image = new Bitmap(file, 110, 88);
            file.Dispose();
            MindMap_Node centerNode = new MindMap_Node("中心主题", image, 0, 0);
            NewDock(centerNode);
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
                    _mindMap_SelectedNode.AddNodeBorder();
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void 迷你主题ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(_mindMap_SelectedNode == null && DrawWork.SelectedDockTab >= 0){
                this.InHistory();
                MindMap_Node miniNode = new MindMap_Node("迷你主题", _mindMap_MouseX, _mindMap_MouseY, MindMap_Type.Mini);
                _mindMap_MiniNode[DrawWork.SelectedDockTab].Add(miniNode);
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
                if (previousNode.Type == MindMap_Type.Center)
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
            if (DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            this.InHistory();
            this.AddUpNode();
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null)
            {
                _mindMap_SelectedNode.AddNodeBorder();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void MindMap_downNode_Click(object sender, EventArgs e)
        {
            if (DrawWork.SelectedDockTab < 0)
            {
                return;
            }
            this.InHistory();
            this.AddDownNode();
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null)
            {
                _mindMap_SelectedNode.AddNodeBorder();
            }
            _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
        }

        private void 图片ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab < 0 || _mindMap_SelectedNode != null && _mindMap_SelectedNode.Locked){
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
            _mindMap_PaintTakesFocus = false;
            AboutMindMap about = new AboutMindMap();
            about.ShowDialog();
            _mindMap_PaintTakesFocus = true;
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
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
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
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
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
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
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
                    this.CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
                }
            }
        }

        private void MindMap_upExchange_Click(object sender, EventArgs e)
        {
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.Type != MindMap_Type.Center && _mindMap_SelectedNode.Type != MindMap_Type.Mini)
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
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Mmm.BackGroundImage == null && _mindMap_SelectedNode.Type != MindMap_Type.Mini && _mindMap_SelectedNode.HasParents() && _mindMap_SelectedNode.Parents.Parents != null)
            {
                MindMap_Node parents = _mindMap_SelectedNode.Parents;
                MindMap_Node gparents = parents.Parents;
                int X = _mindMap_SelectedNode.X;
                int Y = _mindMap_SelectedNode.Y;
                List<MindMap_Node> children = new List<MindMap_Node>();
                foreach (MindMap_Node child in _mindMap_SelectedNode.Children)
                {
                    children.Add(child);
                }
                _mindMap_SelectedNode.ClearChildren();
                foreach (MindMap_Node sibling in parents.Children)
                {
                    if (sibling == _mindMap_SelectedNode)
                    {
                        _mindMap_SelectedNode.AddChildren(parents);
                    }
                    else
                    {
                        _mindMap_SelectedNode.AddChildren(sibling);
                        sibling.AddParents(_mindMap_SelectedNode);
                    }
                }
                parents.ClearChildren();
                foreach (MindMap_Node child in children)
                {
                    parents.AddChildren(child);
                    child.AddParents(parents);
                }
                parents.AddParents(_mindMap_SelectedNode);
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
            MindMap_Node node = _mindMap_SelectedNode;
            if (node != null && node.HasChildren())
            {
                _mindMap_SelectedNode = node.Children[0];
                MindMap_leftExchange_Click(sender, e);
                _mindMap_SelectedNode = node;
            }
        }

        private void MindMap_openFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog mindMap = new OpenFileDialog();
            mindMap.Filter = "心智图文件(*.ixzt)|*ixzt";
            mindMap.CheckFileExists = true;
            if (mindMap.ShowDialog() == DialogResult.OK)
            {
                this.OpenMap(mindMap.FileName);
            }
        }

        /// <summary>
        /// 打开心智图文件：已打开的切换到它的页，否则记入最近使用的文档并新开一页。
        /// </summary>
        private void OpenMap(string fileName)
        {
            for (int i = 0; i < _mindMap_Name.Count; i++)
            {
                if (_mindMap_Name[i].Equals(fileName))
                {
                    DrawWork.SelectedDockTab = i;
                    return;
                }
            }
            MindMap_Stream.saveList(fileName, _mindMap_FilePath + "/logfile/logfile.zl");
            this.LoadRecentList();
            MindMap_Map map = MindMap_Stream.openMap(fileName);
            if (map == null)
            {
                return;
            }
            MindMap_Node tree = new MindMap_Node(map.Tree);
            this.NewDock(tree);
            string title = System.IO.Path.GetFileNameWithoutExtension(fileName);
            DrawWork.SelectedDockContainerItem.Text = title;
            this._mindMap_Name.Add(fileName);
            foreach (MindMap_Message message in map.Mini)
            {
                _mindMap_MiniNode[_mindMap_MiniNode.Count - 1].Add(new MindMap_Node(message));
            }
            _mindMap_Relation.RemoveAt(_mindMap_Relation.Count - 1);
            _mindMap_Relation.Add(map.Relation);
            for (int i = 0; i < 2; i++)
            {
                this.HToCenter();
                this.VToCenter();
            }
        }

        /// <summary>
        /// 最近使用的文档：logfile.zl 里的文件列在“最近使用的文档”和“清除列表”之间，点一项即打开它。
        /// </summary>
        private void LoadRecentList()
        {
            while (galleryContainer2.SubItems.Count > 2)
            {
                galleryContainer2.SubItems.RemoveAt(1);
            }
            foreach (string file in MindMap_Stream.ReadFromFile("logfile/logfile.zl").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DevComponents.DotNetBar.ButtonItem item = new DevComponents.DotNetBar.ButtonItem();
                item.Text = System.IO.Path.GetFileName(file);
                item.Click += delegate { this.OpenMap(file); };
                galleryContainer2.SubItems.Insert(galleryContainer2.SubItems.Count - 1, item);
            }
        }

        private void MindMap_clearList_Click(object sender, EventArgs e)
        {
            MindMap_Stream.WriteToFile("", "logfile/logfile.zl");
            this.LoadRecentList();
        }

        private void MindMap_saveFile_Click(object sender, EventArgs e)
        {
            if(DrawWork.SelectedDockTab >= 0){
                this.SaveMap(DrawWork.SelectedDockTab);
            }
        }

        private void MindMap_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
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
                    _mindMap_Image[DrawWork.SelectedDockTab].Save(sfd.FileName, new[] { System.Drawing.Imaging.ImageFormat.Jpeg, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Png }[sfd.FilterIndex - 1]);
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
            bmp.Dispose();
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
                IDataObject dataObject = new DataObject();
                dataObject.SetData(DataFormats.Text,false,tb.SelectedText);
                Clipboard.SetDataObject(dataObject,false);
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
                    _mindMap_SelectedNode.AddNodeBorder();
                }
            }
        }

        private void MindMap_copy_Click(object sender, EventArgs e)
        {
            if (tb != null && tb.Visible)
            {
                IDataObject dataObject = new DataObject();
                dataObject.SetData(DataFormats.Text,false,tb.SelectedText);
                Clipboard.SetDataObject(dataObject,false);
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

        private void MindMap_paste_Click(object sender, EventArgs e)
        {
            if(tb != null && tb.Visible){
                IDataObject dataObject = Clipboard.GetDataObject();
                  // 判断格式是不是我们需要的
                string text = dataObject.GetData(DataFormats.Text) as string;
                if (text != null && !text.Equals("")) {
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
                if (DrawWork.SelectedDockTab >= 0 && (_mindMap_SelectedNode == null || _mindMap_SelectedNode.Type != MindMap_Type.Image))
                {
                    MindMap_Message message = null;
                    Bitmap image = null;
                    IDataObject dataObject = Clipboard.GetDataObject();
                    // 判断格式是不是我们需要的
                    if (dataObject.GetDataPresent(typeof(MindMap_Message).FullName))
                    {
                        message = dataObject.GetData(typeof(MindMap_Message).FullName) as MindMap_Message;
                        if ((_mindMap_SelectedNode != null && message.Type != MindMap_Type.Father && message.Type != MindMap_Type.Child) || (_mindMap_SelectedNode == null && (message.Type == MindMap_Type.Father || message.Type == MindMap_Type.Child)))
                        {
                            return;
                        }
                        this.PasteNode(_mindMap_SelectedNode, message);
                    }
                    else if (dataObject.GetDataPresent(typeof(Bitmap).FullName))
                    {
                        image = dataObject.GetData(typeof(Bitmap).FullName) as Bitmap;
                        this.PasteImage(_mindMap_SelectedNode, image);
                    }
                    if(_mindMap_SelectedNode != null && _mindMap_SelectedNode.NodeBorder != null){
                        _mindMap_SelectedNode.AddNodeBorder();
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
                            this.CheckNodeBorder(_mindMap_SelectedNode).AddNodeBorder();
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
            if (this.DrawWork.SelectedDockTab < 0)
            {
                return;
            }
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
