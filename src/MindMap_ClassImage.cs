/*
 * Shows a picture-picking dialog with one folder tree per subject tab. Each tab's tree is built
 * from the folder named by the tab's text under the given root path. Clicking a folder with no
 * subfolders fills the right-hand panel with 80x80 thumbnails, in rows of five. Clicking a
 * thumbnail checks it and stores its name, which Filename then returns. The OK and Cancel buttons
 * close the dialog through their DialogResult values.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 心智图1._0
{
	public class MindMap_ClassImage : Office2007Form
	{
		/// <summary>
		/// A single connector and style instance, created in the constructor, are shared by every
		/// tab's tree.
		/// </summary>
		private NodeConnector nodeConnector1;

		private ElementStyle elementStyle1;

		private IContainer components = null;

		private PanelEx panelEx1;

		private ButtonX buttonX1;

		private ButtonX buttonX2;

		private PanelEx panelEx2;

		private ItemPanel itemPanel1;

		private SuperTabControl superTabControl1;

		private SuperTabControlPanel superTabControlPanel7;

		private SuperTabItem superTabItem7;

		private SuperTabControlPanel superTabControlPanel6;

		private SuperTabItem superTabItem6;

		private SuperTabControlPanel superTabControlPanel5;

		private SuperTabItem superTabItem5;

		private SuperTabControlPanel superTabControlPanel4;

		private SuperTabItem superTabItem4;

		private SuperTabControlPanel superTabControlPanel3;

		private SuperTabItem superTabItem3;

		private SuperTabControlPanel superTabControlPanel2;

		private SuperTabItem superTabItem2;

		private SuperTabControlPanel superTabControlPanel1;

		private SuperTabItem superTabItem1;

		private ReflectionLabel reflectionLabel1;

		private LinkLabel linkLabel1;

		/// <summary>
		/// Root folder for the image library, set once in the constructor before LoadTree reads it.
		/// </summary>
		private string path = "";

		/// <summary>
		/// Stays empty until a thumbnail is clicked; afterwards it holds the clicked button's Name.
		/// </summary>
		private string filename = "";

		public string Filename
		{
			get
			{
				return this.filename;
			}
			set
			{
				this.filename = value;
			}
		}

		/// <summary>
		/// InitializeComponent must run first, because LoadTree walks the tabs it creates. The
		/// connector and style must exist before LoadTree, because each tree gets them assigned.
		/// </summary>
		public MindMap_ClassImage(string path)
		{
			this.InitializeComponent();
			this.path = path;
			this.nodeConnector1 = new NodeConnector();
			this.elementStyle1 = new ElementStyle();
			this.nodeConnector1.LineColor = SystemColors.ControlText;
			this.elementStyle1.CornerType = eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = SystemColors.ControlText;
			this.LoadTree();
		}

		private void MindMap_ClassImage_Load(object sender, EventArgs e)
		{
			// Overrides the designer's SelectedTabIndex of 1, so the dialog opens on the first
			// tab.
			this.superTabControl1.SelectedTabIndex = 0;
			Control control = this.superTabControl1.Controls[0];
		}

		private void superTabControl1_TabItemOpen(object sender, SuperTabStripTabItemOpenEventArgs e)
		{
		}

		private void superTabControl1_TabIndexChanged(object sender, EventArgs e)
		{
			MessageBox.Show("test");
		}

		/// <summary>
		/// The tab text doubles as the folder name, so renaming a tab changes which folder is
		/// loaded. A new Bitmap is read from d.png for each tab; the Bitmap constructor throws if
		/// that file is missing.
		/// </summary>
		private void LoadTree()
		{
			foreach (SuperTabItem tab in this.superTabControl1.Tabs)
			{
				AdvTree advTree = new AdvTree();
				advTree.Dock = DockStyle.Fill;
				advTree.BackgroundStyle.Class = "TreeBorderKey";
				advTree.BackgroundStyle.CornerType = eCornerType.Square;
				advTree.Dock = DockStyle.Fill;
				advTree.Location = new Point(0, 0);
				advTree.NodesConnector = this.nodeConnector1;
				advTree.NodeStyle = this.elementStyle1;
				advTree.PathSeparator = ";";
				advTree.Size = new Size(114, 318);
				advTree.Styles.Add(this.elementStyle1);
				advTree.TabIndex = 0;
				advTree.BackColor = Color.White;
				advTree.ForeColor = Color.Black;
				advTree.Font = new Font("宋体", 9f, FontStyle.Regular);
				advTree.Nodes.Add(MindMap_Stream.GetFolderNode(new DirectoryInfo(this.path + "/Image/学科图片/" + tab.Text), new Bitmap(this.path + "/Image/d.png")));
				advTree.NodeClick += new TreeNodeMouseEventHandler(this.at_NodeClick);
				tab.AttachedControl.Controls.Add(advTree);
			}
		}

		private void at_NodeClick(object sender, TreeNodeMouseEventArgs e)
		{
			this.itemPanel1.AutoScroll = true;
			// The panel is cleared before the leaf check, so clicking a folder that has subfolders
			// leaves it empty. The thumbnails it held are disposed first.
			foreach (ItemContainer itemContainer in this.itemPanel1.Items)
			{
				foreach (ButtonItem buttonItem in itemContainer.SubItems)
				{
					// LoadImage gives every button an image, so each one can be disposed here.
					buttonItem.Image.Dispose();
				}
			}
			this.itemPanel1.Items.Clear();
			Node node = e.Node;
			if (node.Nodes.Count != 0)
			{
				return;
			}
			this.LoadImage(node);
			this.itemPanel1.Refresh();
		}

		/// <summary>
		/// Every thumbnail is unchecked first, so at most one stays checked. If the sender is not a
		/// ButtonItem, all stay unchecked and filename keeps its earlier value.
		/// </summary>
		private void itemPanel1_ItemClick(object sender, EventArgs e)
		{
			foreach (ItemContainer itemContainer in this.itemPanel1.Items)
			{
				foreach (ButtonItem buttonItem in itemContainer.SubItems)
				{
					buttonItem.Checked = false;
				}
			}
			ButtonItem picked = sender as ButtonItem;
			if (picked == null)
			{
				return;
			}
			picked.Checked = true;
			this.filename = picked.Name;
		}

		/// <summary>
		/// Builds image.Count / 5 + 1 rows: 12 images give rows of 5, 5 and 2. An exact multiple of
		/// five, or zero images, ends with an empty row.
		/// </summary>
		private void LoadImage(Node folder)
		{
			List<Bitmap> image = MindMap_Stream.GetImage(folder.Name);
			int imageIndex = 0;
			for (int i = 0; i < image.Count / 5 + 1; i++)
			{
				ItemContainer itemContainer = new ItemContainer();
				for (int j = 0; j < 5; j++)
				{
					if (imageIndex == image.Count)
					{
						break;
					}
					ButtonItem buttonItem = new ButtonItem();
					buttonItem.Image = image[imageIndex];
					buttonItem.ImageFixedSize = new Size(80, 80);
					// The bitmap's Tag becomes the name; when Tag is not a string, the name is
					// null.
					buttonItem.Name = (image[imageIndex].Tag as string);
					itemContainer.SubItems.Add(buttonItem);
					imageIndex++;
				}
				this.itemPanel1.Items.Add(itemContainer);
			}
		}

		/// <summary>
		/// Opens the site in the default browser.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.software-site.example/");
		}

		private void buttonX2_Click(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each tab text set here is read by LoadTree as a folder name.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEx1 = new PanelEx();
			this.reflectionLabel1 = new ReflectionLabel();
			this.buttonX1 = new ButtonX();
			this.buttonX2 = new ButtonX();
			this.panelEx2 = new PanelEx();
			this.itemPanel1 = new ItemPanel();
			this.superTabControl1 = new SuperTabControl();
			this.superTabControlPanel1 = new SuperTabControlPanel();
			this.superTabItem1 = new SuperTabItem();
			this.superTabControlPanel3 = new SuperTabControlPanel();
			this.superTabItem3 = new SuperTabItem();
			this.superTabControlPanel2 = new SuperTabControlPanel();
			this.superTabItem2 = new SuperTabItem();
			this.superTabControlPanel7 = new SuperTabControlPanel();
			this.superTabItem7 = new SuperTabItem();
			this.superTabControlPanel6 = new SuperTabControlPanel();
			this.superTabItem6 = new SuperTabItem();
			this.superTabControlPanel5 = new SuperTabControlPanel();
			this.superTabItem5 = new SuperTabItem();
			this.superTabControlPanel4 = new SuperTabControlPanel();
			this.superTabItem4 = new SuperTabItem();
			this.linkLabel1 = new LinkLabel();
			this.panelEx1.SuspendLayout();
			this.panelEx2.SuspendLayout();
			((ISupportInitialize)this.superTabControl1).BeginInit();
			this.superTabControl1.SuspendLayout();
			base.SuspendLayout();
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.reflectionLabel1);
			this.panelEx1.Dock = DockStyle.Top;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(673, 66);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			this.reflectionLabel1.BackgroundStyle.Class = "";
			this.reflectionLabel1.BackgroundStyle.CornerType = (eCornerType.Square);
			this.reflectionLabel1.Location = new Point(287, 0);
			this.reflectionLabel1.Name = "reflectionLabel1";
			this.reflectionLabel1.Size = new Size(147, 63);
			this.reflectionLabel1.TabIndex = 0;
			this.reflectionLabel1.Text = "<b><font size=\"+12\">学科图片库</font></b>";
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.DialogResult = DialogResult.OK;
			this.buttonX1.Location = new Point(454, 392);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(75, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 1;
			this.buttonX1.Text = "确定";
			this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX2.DialogResult = DialogResult.Cancel;
			this.buttonX2.Location = new Point(553, 392);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new Size(75, 23);
			this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 2;
			this.buttonX2.Text = "取消";
			this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
			this.panelEx2.CanvasColor = SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.Controls.Add(this.itemPanel1);
			this.panelEx2.Controls.Add(this.superTabControl1);
			this.panelEx2.Dock = DockStyle.Top;
			this.panelEx2.Location = new Point(0, 66);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new Size(673, 318);
			this.panelEx2.Style.Alignment = StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.Border = eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 3;
			this.panelEx2.Text = "panelEx2";
			this.itemPanel1.BackColor = Color.FromArgb(194, 217, 247);
			this.itemPanel1.BackgroundStyle.Class = "ItemPanel";
			this.itemPanel1.BackgroundStyle.CornerType = eCornerType.Square;
			this.itemPanel1.ContainerControlProcessDialogKey = true;
			this.itemPanel1.Dock = DockStyle.Fill;
			this.itemPanel1.LayoutOrientation = eOrientation.Vertical;
			this.itemPanel1.Location = new Point(231, 0);
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Size = new Size(442, 318);
			this.itemPanel1.TabIndex = 5;
			this.itemPanel1.Text = "itemPanel1";
			this.itemPanel1.ItemClick += new EventHandler(this.itemPanel1_ItemClick);
			this.superTabControl1.ControlBox.CloseBox.Name = "";
			this.superTabControl1.ControlBox.MenuBox.Name = "";
			this.superTabControl1.ControlBox.Name = "";
			this.superTabControl1.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.superTabControl1.ControlBox.MenuBox,
				this.superTabControl1.ControlBox.CloseBox
			});
			this.superTabControl1.Controls.Add(this.superTabControlPanel1);
			this.superTabControl1.Controls.Add(this.superTabControlPanel3);
			this.superTabControl1.Controls.Add(this.superTabControlPanel2);
			this.superTabControl1.Controls.Add(this.superTabControlPanel7);
			this.superTabControl1.Controls.Add(this.superTabControlPanel6);
			this.superTabControl1.Controls.Add(this.superTabControlPanel5);
			this.superTabControl1.Controls.Add(this.superTabControlPanel4);
			this.superTabControl1.Dock = DockStyle.Left;
			this.superTabControl1.Location = new Point(0, 0);
			this.superTabControl1.Name = "superTabControl1";
			this.superTabControl1.ReorderTabsEnabled = true;
			this.superTabControl1.SelectedTabFont = new Font("宋体", 9f, FontStyle.Bold);
			this.superTabControl1.SelectedTabIndex = 1;
			this.superTabControl1.Size = new Size(231, 318);
			this.superTabControl1.TabAlignment = eTabStripAlignment.Left;
			this.superTabControl1.TabFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.superTabControl1.TabIndex = 4;
			this.superTabControl1.TabLayoutType = eSuperTabLayoutType.SingleLineFit;
			this.superTabControl1.Tabs.AddRange(new BaseItem[]
			{
				this.superTabItem1,
				this.superTabItem2,
				this.superTabItem3,
				this.superTabItem4,
				this.superTabItem5,
				this.superTabItem6,
				this.superTabItem7
			});
			this.superTabControl1.TabStop = false;
			this.superTabControl1.TabStripTabStop = false;
			this.superTabControl1.TabItemOpen += new EventHandler<SuperTabStripTabItemOpenEventArgs>(this.superTabControl1_TabItemOpen);
			this.superTabControl1.TabIndexChanged += new EventHandler(this.superTabControl1_TabIndexChanged);
			this.superTabControlPanel1.Dock = DockStyle.Fill;
			this.superTabControlPanel1.Location = new Point(74, 0);
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.Size = new Size(157, 318);
			this.superTabControlPanel1.TabIndex = 1;
			this.superTabControlPanel1.TabItem = this.superTabItem1;
			this.superTabItem1.AttachedControl = this.superTabControlPanel1;
			this.superTabItem1.GlobalItem = false;
			this.superTabItem1.Name = "superTabItem1";
			this.superTabItem1.Text = "数学";
			this.superTabItem1.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel3.Dock = DockStyle.Fill;
			this.superTabControlPanel3.Location = new Point(74, 0);
			this.superTabControlPanel3.Name = "superTabControlPanel3";
			this.superTabControlPanel3.Size = new Size(157, 318);
			this.superTabControlPanel3.TabIndex = 0;
			this.superTabControlPanel3.TabItem = this.superTabItem3;
			this.superTabItem3.AttachedControl = this.superTabControlPanel3;
			this.superTabItem3.GlobalItem = false;
			this.superTabItem3.Name = "superTabItem3";
			this.superTabItem3.Text = "化学";
			this.superTabItem3.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel2.Dock = DockStyle.Fill;
			this.superTabControlPanel2.Location = new Point(74, 0);
			this.superTabControlPanel2.Name = "superTabControlPanel2";
			this.superTabControlPanel2.Size = new Size(157, 318);
			this.superTabControlPanel2.TabIndex = 0;
			this.superTabControlPanel2.TabItem = this.superTabItem2;
			this.superTabItem2.AttachedControl = this.superTabControlPanel2;
			this.superTabItem2.GlobalItem = false;
			this.superTabItem2.Name = "superTabItem2";
			this.superTabItem2.Text = "物理";
			this.superTabItem2.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel7.Dock = DockStyle.Fill;
			this.superTabControlPanel7.Location = new Point(74, 0);
			this.superTabControlPanel7.Name = "superTabControlPanel7";
			this.superTabControlPanel7.Size = new Size(157, 318);
			this.superTabControlPanel7.TabIndex = 0;
			this.superTabControlPanel7.TabItem = this.superTabItem7;
			this.superTabItem7.AttachedControl = this.superTabControlPanel7;
			this.superTabItem7.GlobalItem = false;
			this.superTabItem7.Name = "superTabItem7";
			this.superTabItem7.Text = "科学家";
			this.superTabItem7.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel6.Dock = DockStyle.Fill;
			this.superTabControlPanel6.Location = new Point(74, 0);
			this.superTabControlPanel6.Name = "superTabControlPanel6";
			this.superTabControlPanel6.Size = new Size(157, 318);
			this.superTabControlPanel6.TabIndex = 0;
			this.superTabControlPanel6.TabItem = this.superTabItem6;
			this.superTabItem6.AttachedControl = this.superTabControlPanel6;
			this.superTabItem6.GlobalItem = false;
			this.superTabItem6.Name = "superTabItem6";
			this.superTabItem6.Text = "信息技术";
			this.superTabItem6.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel5.Dock = DockStyle.Fill;
			this.superTabControlPanel5.Location = new Point(74, 0);
			this.superTabControlPanel5.Name = "superTabControlPanel5";
			this.superTabControlPanel5.Size = new Size(157, 318);
			this.superTabControlPanel5.TabIndex = 0;
			this.superTabControlPanel5.TabItem = this.superTabItem5;
			this.superTabItem5.AttachedControl = this.superTabControlPanel5;
			this.superTabItem5.GlobalItem = false;
			this.superTabItem5.Name = "superTabItem5";
			this.superTabItem5.Text = "地理";
			this.superTabItem5.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.superTabControlPanel4.Dock = DockStyle.Fill;
			this.superTabControlPanel4.Location = new Point(74, 0);
			this.superTabControlPanel4.Name = "superTabControlPanel4";
			this.superTabControlPanel4.Size = new Size(157, 318);
			this.superTabControlPanel4.TabIndex = 0;
			this.superTabControlPanel4.TabItem = this.superTabItem4;
			this.superTabItem4.AttachedControl = this.superTabControlPanel4;
			this.superTabItem4.GlobalItem = false;
			this.superTabItem4.Name = "superTabItem4";
			this.superTabItem4.Text = "生物";
			this.superTabItem4.TextAlignment = new eItemAlignment?(eItemAlignment.Far);
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new Point(13, 397);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(269, 12);
			this.linkLabel1.TabIndex = 4;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "更多图片在网站中，请注册或登录链接免费下载！";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			base.ClientSize = new Size(673, 421);
			base.Controls.Add(this.linkLabel1);
			base.Controls.Add(this.panelEx2);
			base.Controls.Add(this.buttonX2);
			base.Controls.Add(this.buttonX1);
			base.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "MindMap_ClassImage";
			this.Text = "选择图片";
			base.Load += new EventHandler(this.MindMap_ClassImage_Load);
			this.panelEx1.ResumeLayout(false);
			this.panelEx2.ResumeLayout(false);
			((ISupportInitialize)this.superTabControl1).EndInit();
			this.superTabControl1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
