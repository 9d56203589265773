/*
 * Hosts a tabbed mind-map editor window in which each tab is a scrolling panel holding a 1754×1240
 * PictureBox canvas backed by an off-screen bitmap of the same size. Per-tab state is kept in
 * parallel lists, one entry per tab in the order the tabs are created. The parameterless
 * constructor opens one default page with a centre node. The file constructor reads a map through
 * MindMap_Stream and falls back to the default page when that read returns null. Both paths go
 * through NewDock, which builds the canvas, wires its handlers, draws the root node centred and
 * appends to every per-tab list; InitSrvAccess is called last in each path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using System.Drawing.Imaging;

namespace 心智图1._0
{
    public partial class MindMap_Main : Office2007Form
    {
        ////////////////////////////////////////
        private List<MindMap_Node> _mindMap_Tree = new List<MindMap_Node>();//节点
        /// <summary>
        /// Off-screen drawing surface for each tab. NewDock creates it at the same 1754×1240 size
        /// as that tab's PictureBox, clears it to white and draws the root node into it first.
        /// </summary>
        private List<Bitmap> _mindMap_Image = new List<Bitmap>();//画布
        /// <summary>
        /// One PictureBox per tab. NewDock wires its Paint and mouse handlers, so those handlers
        /// get the tab's own canvas as sender.
        /// </summary>
        private List<PictureBox> _mindMap_Canvas = new List<PictureBox>();//显示界面
        /// <summary>
        /// Per-tab saved flag. NewDock sets it to true for every new page, whether the page is a
        /// default page or a map read from a file.
        /// </summary>
        private List<Boolean> _mindMap_IsSave = new List<Boolean>();//保存标识
        /// <summary>
        /// Per-tab list of collapsed nodes. NewDock adds an empty list, and the file constructor
        /// then fills the newest entry from the map's Mini messages.
        /// </summary>
        private List<List<MindMap_Node>> _mindMap_MiniNode = new List<List<MindMap_Node>>();//收缩
        /// <summary>
        /// Per-tab list of bitmaps. NewDock appends an empty list for each new page.
        /// </summary>
        private List<List<Bitmap>> _mindMap_Lines = new List<List<Bitmap>>();//折线
        /// <summary>
        /// File path or default name per tab. NewDefaultPage adds it before calling NewDock, while
        /// the file constructor adds it after, so between those two steps this list is one entry
        /// shorter than the other per-tab lists.
        /// </summary>
        private List<string> _mindMap_Name = new List<string>();//文件名
        ////////////////////////////////////////
        private int _mindMap_DistanceX = 0;//鼠标X和节点X方向的距离
        private int _mindMap_DistanceY = 0;//鼠标Y和节点Y方向的距离
        private int _mindMap_MouseX = 0;//移动时的鼠标X坐标偏移量
        private int _mindMap_MouseY = 0;//移动时的鼠标Y坐标偏移量
        private int _mindMap_SelectNodeX = 0;//拖动节点时选中节点的坐标和偏移量
        private int _mindMap_SelectNodeY = 0;//
        /// <summary>
        /// Stays null until some handler assigns it, so code reading it must allow for no
        /// selection.
        /// </summary>
        private MindMap_Node _mindMap_SelectedNode;//选中的节点
        private MindMap_Node _mindMap_Temp;//暂时存储
        ///////////////////////////////////////
        private List<List<MindMap_Node>> _mindMap_FlashNode = new List<List<MindMap_Node>>();//闪烁的节点
        private MindMap_Relation _mindMap_selectRelation;//选中的联系
        /// <summary>
        /// Per-tab relations. NewDock adds an empty list, and the file constructor replaces that
        /// last entry with the list read from the map.
        /// </summary>
        private List<List<MindMap_Relation>> _mindMap_Relation = new List<List<MindMap_Relation>>();//联系
        private bool _mindMap_selectR = false;//只有选中主图窗口才能添加联系
        private bool _mindMap_ToRelation = false;//要添加联系
        private bool _mindMap_EditMessage = false;//添加格式刷
        /// <summary>
        /// As a field initializer, this load runs when the form object is created, before either
        /// constructor body. _mindMap_FilePath must therefore be static, because instance members
        /// cannot be used in field initializers. An exception thrown here aborts construction of
        /// the whole form.
        /// </summary>
        private Bitmap _mindMap_wimage = new Bitmap(_mindMap_FilePath + "/Image/wimage.png");//格式刷图片
        private bool _mindMap_IsMove = false;//移动节点
        /////////////////////////////
        private List<Stack<StackMessage>> _mindMap_History = new List<Stack<StackMessage>>();//撤销
        private List<Stack<StackMessage>> _mindMap_Redo = new List<Stack<StackMessage>>();//重做
        private MindMap_Border mmb = new MindMap_Border();//边界线
        private Boolean moveM1 = false, moveM2 = false, moveM3 = false;//记录移动的状态
        private Boolean _mindMap_RemoveRelation = false;//删除联系
        private bool bShowPopWindow = false; //弹窗已经拉出
        private Thread connectToSrvThread;
        public int iUploadClientInfoSuccess;
        private bool _mindMap_PaintTakesFocus = true;//重绘时把焦点交回画布
        /////////////////////////////////////
        Hashtable nameValueListSrv = new Hashtable();
        /////////////////////////////////////
        bool isSelected;//是否选中
        MindMap_Node currentNode;//当前选中节点
        bool isMouseDownRight;//右键
        bool isMouseDownDown;//向下键
        bool isMouseDownRD;//右下键
        int flashTicks;
        int childGap = 14;
        int perWidth = 175;
        int perHeight = 124;
        int times = 10;
        TextBox tb;//输入框
        TextBox tbr;//联系输入框
        Panel balloonPanel;//气球面板
        Panel roundPanel;//圆面板
        bool isNewNode;//新建节点
        bool isLine;//判断是否需要画折线
        List<MindMap_Node> nodes = new List<MindMap_Node>();//平级关系的节点
        /// <summary>
        /// Starts as an empty node instead of null, so code that reads it before any deletion still
        /// gets an object.
        /// </summary>
        MindMap_Node previousNode = new MindMap_Node();//上一个节点，删除节点时可以做多级撤销
        Point dragLineStart;

        /// <summary>
        /// Version text kept in key=value form.
        /// </summary>
        public const string strVersion = "version=1.01";
        private const int WS_MINIMIZEBOX = 0x20000;//为了使Form最小化时带有动画效果，能够自动在任务栏显示最小化的Form
        private const int CS_DBLCLKS = 0x8;//接收双击事件

        private char _mindMap_Dkey = 'C';//选择画笔类型

        //记录数据库登陆密码
        private string password = "";

        /// <summary>
        /// Shell32 import that fills the SHFILEINFO structure passed by reference with information
        /// about the given path. uFlags selects which parts are filled, and cbFileInfo must be the
        /// size of that structure.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "SHGetFileInfo")]
        private static extern int SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// Designer-managed controls below are assigned by InitializeComponent, which both
        /// constructors call first so every control exists before the code touches DrawWork or the
        /// ribbon.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel4;
        private DevComponents.DotNetBar.RibbonBar ribbonBar13;
        private DevComponents.DotNetBar.ButtonItem MindMap_autoLayout;
        private DevComponents.DotNetBar.RibbonBar ribbonBar12;
        private DevComponents.DotNetBar.ButtonItem MindMap_upExchange;
        private DevComponents.DotNetBar.ButtonItem MindMap_downExchange;
        private DevComponents.DotNetBar.ButtonItem MindMap_leftExchange;
        private DevComponents.DotNetBar.ButtonItem MindMap_rightExchange;
        private DevComponents.DotNetBar.RibbonBar ribbonBar11;
        private DevComponents.DotNetBar.ButtonItem MindMap_up;
        private DevComponents.DotNetBar.ButtonItem MindMap_down;
        private DevComponents.DotNetBar.ButtonItem MindMap_left;
        private DevComponents.DotNetBar.ButtonItem MindMap_right;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
        private DevComponents.DotNetBar.RibbonBar ribbonBar10;
        private DevComponents.DotNetBar.ButtonItem MindMap_iconToNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_imageToNode;
        private DevComponents.DotNetBar.RibbonBar ribbonBar8;
        private DevComponents.DotNetBar.ButtonItem MindMap_parentsNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_childNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_miniNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_upNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_downNode;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar7;
        private DevComponents.DotNetBar.ButtonItem MindMap_showAll;
        private DevComponents.DotNetBar.ButtonItem MindMap_enlarge;
        private DevComponents.DotNetBar.ButtonItem MindMap_narrow;
        private DevComponents.DotNetBar.ButtonItem MindMap_refresh;
        private DevComponents.DotNetBar.RibbonBar ribbonBar6;
        private DevComponents.DotNetBar.ButtonItem MindMap_flash;
        private DevComponents.DotNetBar.RibbonBar ribbonBar5;
        private DevComponents.DotNetBar.ButtonItem MindMap_showProperty;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar3;
        private DevComponents.DotNetBar.ButtonItem MindMap_equationEditor;
        private DevComponents.DotNetBar.ButtonItem MindMap_pinyinEditor;
        private DevComponents.DotNetBar.ButtonItem MindMap_phoneticEditor;
        private DevComponents.DotNetBar.ButtonItem MindMap_preferences;
        private DevComponents.DotNetBar.RibbonBar ribbonBar2;
        private DevComponents.DotNetBar.ButtonItem MindMap_cut;
        private DevComponents.DotNetBar.ButtonItem MindMap_copy;
        private DevComponents.DotNetBar.ButtonItem MindMap_paste;
        private DevComponents.DotNetBar.ButtonItem MindMap_delete;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.ButtonItem MindMap_revocation;
        private DevComponents.DotNetBar.ButtonItem MindMap_redo;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel5;
        private DevComponents.DotNetBar.RibbonBar ribbonBar16;
        private DevComponents.DotNetBar.ButtonItem MindMap_seeUp;
        private DevComponents.DotNetBar.ButtonItem MindMap_seeDown;
        private DevComponents.DotNetBar.RibbonBar ribbonBar15;
        private DevComponents.DotNetBar.ButtonItem MindMap_seeCenter;
        private DevComponents.DotNetBar.ButtonItem MindMap_seeNode;
        private DevComponents.DotNetBar.RibbonBar ribbonBar14;
        private DevComponents.DotNetBar.ButtonItem MindMap_focusCenter;
        private DevComponents.DotNetBar.ButtonItem MindMap_centerForThis;
        private DevComponents.DotNetBar.ButtonItem MindMap_unfoldAll;
        private DevComponents.DotNetBar.ButtonItem MindMap_shrinkAll;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel6;
        private DevComponents.DotNetBar.RibbonBar ribbonBar20;
        private DevComponents.DotNetBar.ButtonItem buttonItem61;
        private DevComponents.DotNetBar.RibbonBar ribbonBar19;
        private DevComponents.DotNetBar.ButtonItem MindMap_encryption;
        private DevComponents.DotNetBar.RibbonBar ribbonBar18;
        private DevComponents.DotNetBar.ButtonItem MindMap_lockNode;
        private DevComponents.DotNetBar.RibbonBar ribbonBar17;
        private DevComponents.DotNetBar.ButtonItem MindMap_schedule;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel8;
        private DevComponents.DotNetBar.RibbonBar ribbonBar24;
        private DevComponents.DotNetBar.ButtonItem outto_m;
        private DevComponents.DotNetBar.ButtonItem exit_m;
        private DevComponents.DotNetBar.RibbonBar ribbonBar23;
        private DevComponents.DotNetBar.ButtonItem paintPreview_m;
        private DevComponents.DotNetBar.ButtonItem paint_m;
        private DevComponents.DotNetBar.RibbonBar ribbonBar22;
        private DevComponents.DotNetBar.ButtonItem new_m;
        private DevComponents.DotNetBar.ButtonItem open_m;
        private DevComponents.DotNetBar.ButtonItem save_m;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel7;
        private DevComponents.DotNetBar.RibbonBar ribbonBar21;
        private DevComponents.DotNetBar.ButtonItem mindMap_help;
        private DevComponents.DotNetBar.ButtonItem buttonItem63;
        private DevComponents.DotNetBar.ButtonItem buttonItem64;
        private DevComponents.DotNetBar.ButtonItem my_name;
        private DevComponents.DotNetBar.RibbonTabItem file_m;
        private DevComponents.DotNetBar.RibbonTabItem Edit;
        private DevComponents.DotNetBar.RibbonTabItem view;
        private DevComponents.DotNetBar.RibbonTabItem insert;
        private DevComponents.DotNetBar.RibbonTabItem Layout;
        private DevComponents.DotNetBar.RibbonTabItem navigation;
        private DevComponents.DotNetBar.RibbonTabItem Tools;
        private DevComponents.DotNetBar.RibbonTabItem Help;
        private DevComponents.DotNetBar.Office2007StartButton File;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.ButtonItem MindMap_newFile;
        private DevComponents.DotNetBar.ButtonItem MindMap_openFile;
        private DevComponents.DotNetBar.ButtonItem MindMap_saveFile;
        private DevComponents.DotNetBar.ButtonItem MindMap_paintPreview;
        private DevComponents.DotNetBar.ButtonItem MindMap_paint;
        private DevComponents.DotNetBar.ButtonItem MindMap_outTo;
        private DevComponents.DotNetBar.ButtonItem MindMap_clearList;
        private DevComponents.DotNetBar.GalleryContainer galleryContainer2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ButtonItem MindMap_Exit;
        private DevComponents.DotNetBar.ButtonItem MindMap_save;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.LabelItem labelStatus;
        internal DevComponents.DotNetBar.LabelItem labelPosition;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite9;
        private DevComponents.DotNetBar.Bar DrawWork;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 插入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 父主题ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 子主题ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 迷你主题ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 图片ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加子主题ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 公式编辑器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 拼音编辑器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 音标编辑器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 数据MenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 笔记MenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加笔记ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除笔记ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 超链接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加超连接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除超链接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 全部收缩ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部展开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 向上显示隐藏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 向下显示隐藏ToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timerPopMsgWnd;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem Welcome;
        private DevComponents.DotNetBar.ButtonItem About;
        private DevComponents.DotNetBar.RibbonBar ribbonBar4;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.ButtonItem _5S;
        private DevComponents.DotNetBar.ButtonItem _10S;
        private DevComponents.DotNetBar.ButtonItem _15S;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private System.Windows.Forms.ToolStripMenuItem 学科图片ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 图片库ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 本地图片ToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem66;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.ButtonItem Stop_Timer;
        private DevComponents.DotNetBar.ColorPickers.ColorCombControl colorCombControl1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabItem3;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.ColorPickers.CustomColorBlender customColorBlender1;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ComboBoxItem comboFont;
        private DevComponents.DotNetBar.ComboBoxItem comboFontSize;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem buttonFontBold;
        private DevComponents.DotNetBar.ButtonItem buttonFontItalic;
        private DevComponents.DotNetBar.ButtonItem buttonFontUnderline;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonAlignLeft;
        private DevComponents.DotNetBar.ButtonItem buttonAlignCenter;
        private DevComponents.DotNetBar.ButtonItem buttonAlignRight;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.Editors.ComboItem comboItem17;
        private DevComponents.Editors.ComboItem comboItem19;
        private DevComponents.Editors.ComboItem comboItem20;
        private DevComponents.Editors.ComboItem comboItem21;
        private DevComponents.DotNetBar.ColorPickerDropDown colorPickerDropDown1;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private System.Windows.Forms.ToolStripMenuItem 简图编辑器MenuItem1;
        private DevComponents.DotNetBar.ItemPanel itemPanel2;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        private System.Windows.Forms.ToolStripMenuItem 删除图标MenuItem4;
        private DevComponents.DotNetBar.BalloonTip balloonTip;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private System.Windows.Forms.ToolStripMenuItem 联系MenuItem5;
        private System.Windows.Forms.ToolStripMenuItem 添加联系ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除联系ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 边界MenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 添加边界ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除边界ToolStripMenuItem;
        private DevComponents.DotNetBar.RibbonBar ribbonBar9;
        private DevComponents.DotNetBar.ButtonItem MindMap_hyperlinkToNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_borderToNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_dataToNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_linkToNode;
        private DevComponents.DotNetBar.ButtonItem MindMap_notesToNode;
        private System.Windows.Forms.ToolStripMenuItem 聚焦中心主题MenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 显示全图MenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 原图大小MenuItem7;
        private System.Windows.Forms.ToolStripMenuItem 放大MenuItem8;
        private System.Windows.Forms.ToolStripMenuItem 缩小MenuItem9;
        private System.Windows.Forms.ToolStripMenuItem 刷新MenuItem10;
        private System.Windows.Forms.ToolStripMenuItem 自动布局MenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 颜色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 线条类型ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粗细ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除节点ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 虚线ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 极细ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 默认ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粗ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 倍粗ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 倍粗ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 极粗ToolStripMenuItem;

        /// <summary>
        /// Opens the window with a single default page.
        /// </summary>
        public MindMap_Main()
        {
            InitializeComponent();

            //设置Form大小和不能移动到任务栏
            int _width;
            int _height;
            // Width comes from the full screen bounds but height from the working area, so a
            // maximized window stops above the taskbar. For example, on a 1920×1080 screen with a
            // 40-pixel taskbar, the maximized window is 1920×1040 placed at (1,1).
            _width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            _height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

            this.MaximizedBounds = new Rectangle(1, 1, _width, _height);

            // Removes the designer's tabs so DrawWork.Items.Count is zero. NewDefaultPage then
            // names the first page temp1.ixzt and NewDock titles it 心智图1.
            DrawWork.Items.Clear();

            NewDefaultPage();

            // Server access is set up only after the first page exists.
            this.InitSrvAccess();
        }

        /// <summary>
        /// Opens the given map file in its own tab, or a default page when the read returns null.
        /// </summary>
        public MindMap_Main(string _fileName)
        {
            InitializeComponent();
            //设置Form大小和不能移动到任务栏
            int _width;
            int _height;
            _width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            _height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

            this.MaximizedBounds = new Rectangle(1, 1, _width, _height);
            DrawWork.Items.Clear();
            // Shows the ribbon's file tab when the window starts from a file.
            ribbonControl1.SelectedRibbonTabItem = file_m;
            
            // saveList receives the opened path and the log file path before the map is read, so
            // this call happens even when the read then fails.
            MindMap_Stream.saveList(_fileName, _mindMap_FilePath + "/logfile/logfile.zl");
            MindMap_Map _map = MindMap_Stream.openMap(_fileName);//读取
            // On a null map the default page is built and InitSrvAccess is still called before the
            // early return, so both outcomes leave one page and an initialised server connection.
            if (_map == null)
            {
                NewDefaultPage();
                this.InitSrvAccess();
                return;
            }
            // Rebuilds the node tree from the map's stored Tree data; NewDock repositions it to
            // the canvas centre.
            MindMap_Node _node = new MindMap_Node(_map.Tree);//生成树
            //将新建的节点加入画布
            NewDock(_node);
            // The tab title is the file name without folder and extension: "C:\maps\plan.ixzt" gives "plan".
            string _tempName = System.IO.Path.GetFileNameWithoutExtension(_fileName);
            // Overwrites the 心智图n title that NewDock gave the tab. This relies on NewDock having
            // just made the new tab the selected item.
            DrawWork.SelectedDockContainerItem.Text = _tempName;
            // Added after NewDock, so this path's name sits at the same index as the page NewDock
            // appended.
            _mindMap_Name.Add(_fileName);
            //初始化
            foreach (MindMap_Message mess in _map.Mini)//收缩
            {
                // Count - 1 is the entry NewDock just appended, so the collapsed nodes are
                // attached to the page being opened, not to an older tab.
                _mindMap_MiniNode[_mindMap_MiniNode.Count - 1].Add(new MindMap_Node(mess));
            }
            // Stores the map's own list object rather than a copy, replacing the empty list
            // NewDock created for this page.
            _mindMap_Relation[_mindMap_Relation.Count - 1] = _map.Relation;//联系
            this.InitSrvAccess();

        }

        //辅助方法
        //默认一页
        private void NewDefaultPage()
        {
            // Loads the default centre-topic icon from the application's image folder.
            Bitmap _file = new Bitmap(_mindMap_FilePath + "/Image/CenterImage/图标 (1).png");
            // The Bitmap(Image, int, int) constructor draws a new 110×88 copy, so the node image
            // no longer depends on the file-backed bitmap.
            Bitmap _bitmap = new Bitmap(_file, 110, 88);
            // GDI+ keeps the source file locked while a Bitmap loaded from it is alive. Disposing
            // it right after scaling releases the file, and the scaled copy stays usable.
            _file.Dispose();

            // The 0,0 position is only provisional, because NewDock recentres the node on the
            // canvas before drawing it.
            MindMap_Node _node = new MindMap_Node("中心主题", _bitmap, 0, 0);
            // Count + 1 is read before NewDock adds the tab, so this number matches the tab title
            // NewDock computes the same way. With two tabs already open, the new page is
            // temp3.ixzt and its tab is 心智图3.
            _mindMap_Name.Add("temp" + (DrawWork.Items.Count + 1) + ".ixzt");
            NewDock(_node);
        }
        //将节点加入
        private void NewDock(MindMap_Node Tree)
        {
            #region  Canvas
            MindMap_Node _node = Tree;
            PictureBox _pictureBox = new PictureBox();
            _pictureBox.Location = new Point(0, 0);
            // Fixed canvas size. The bitmap created below must have the same size so that bitmap
            // coordinates match mouse coordinates on the PictureBox.
            _pictureBox.Size = new Size(1754, 1240);
            _pictureBox.Paint += new PaintEventHandler(PictureBox_Paint);
            _pictureBox.MouseClick += new MouseEventHandler(PictureBox_MouseClick);
            // Two MouseMove handlers are attached; on each move, PictureBox_MouseMove runs first
            // and AddNewNodeWhenDropFather second, in subscription order.
            _pictureBox.MouseMove += new MouseEventHandler(PictureBox_MouseMove);
            _pictureBox.MouseDown += new MouseEventHandler(PictureBox_MouseDown);
            _pictureBox.MouseDoubleClick += new MouseEventHandler(PictureBox_MouseDoubleClick);
            _pictureBox.MouseUp += new MouseEventHandler(PictureBox_MouseUp);
            _pictureBox.MouseMove += new MouseEventHandler(AddNewNodeWhenDropFather);
            // Backing image for this tab, kept in _mindMap_Image at the same index as the canvas.
            Bitmap _bitmap = new Bitmap(1754, 1240);
            Graphics _graphics = Graphics.FromImage(_bitmap);
            // Cleared to white because a new Bitmap starts fully transparent.
            _graphics.Clear(Color.White);

            // Centres the root node on the bitmap. A 110×88 node gets X = 877 - 55 = 822 and Y =
            // 620 - 44 = 576.
            _node.X = _bitmap.Width / 2 - _node.Width / 2;
            _node.Y = _bitmap.Height / 2 - _node.Height / 2;
            // Draws the root node into the backing bitmap; the Graphics object is disposed right
            // afterwards because only this first drawing uses it.
            _node.DrawNode(_graphics);
            _graphics.Dispose();

            // The panel scrolls a canvas larger than the visible area. Dock Fill makes it fill the
            // tab, which supersedes the Size set above, and AutoScroll adds scroll bars sized to
            // the PictureBox.
            Panel _panel = new Panel();
            _panel.Size = _pictureBox.Size;
            _panel.Location = new Point(0, 0);
            _panel.AutoScroll = true;
            _panel.Dock = DockStyle.Fill;
            _panel.Controls.Add(_pictureBox);
            // Keys reach the panel through PreviewKeyDown, so they are seen before normal key
            // processing on the panel.
            _panel.PreviewKeyDown += new PreviewKeyDownEventHandler(_panel_PreviewKeyDown);
            _panel.MouseWheel += new MouseEventHandler(_panel_MouseWheel);

            DockContainerItem _item = new DockContainerItem();
            _item.Control = _panel;
            // Title uses the tab count before this item is added, so the first tab is 心智图1.
            _item.Text = "心智图" + (DrawWork.Items.Count + 1);

            // The tab is added to DrawWork before the per-tab lists grow, so the new page's index
            // is the old Count in every list.
            DrawWork.Items.Add(_item);

            // Appends one entry to every per-tab list except _mindMap_Name, whose entry each
            // caller adds itself. Any list left out here would shift every later tab's index in
            // that list.
            _mindMap_Tree.Add(_node);
            _mindMap_Canvas.Add(_pictureBox);
            _mindMap_Image.Add(_bitmap);
            _mindMap_MiniNode.Add(new List<MindMap_Node>());
            // A new page starts out marked as saved.
            _mindMap_IsSave.Add(true);
            _mindMap_FlashNode.Add(new List<MindMap_Node>());
            _mindMap_History.Add(new Stack<StackMessage>());
            _mindMap_Redo.Add(new Stack<StackMessage>());
            _mindMap_Relation.Add(new List<MindMap_Relation>());
            _mindMap_Lines.Add(new List<Bitmap>());

            _pictureBox.Focus();

            DrawWork.Show();
            // Makes this tab the selected item, which the file constructor relies on when it
            // renames the tab right after NewDock returns.
            DrawWork.SelectedDockContainerItem = _item;

            #endregion
        }

        void _panel_MouseWheel(object sender, MouseEventArgs e)
        {

        }
    }
}
