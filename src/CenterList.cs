/*
 * Shows every image from a folder as picture buttons laid out in rows, and closes with OK when one
 * is clicked, keeping that image's name. The protected constructor takes the folder, title, tip
 * and image size, so subclasses can reuse the picker for other image folders.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 心智图1._0
{
	/// <summary>
	/// 新建：Image/CenterImage 的图片列成图片按钮，点一张即选定并关闭。图标和图片库对话框也由此派生。
	/// </summary>
	public class CenterList : Office2007Form
	{
		private LabelX labelX1;

		private ItemPanel itemPanel1;

		private ButtonX buttonX1;

		/// <summary>
		/// 选中图片的完整路径，未选时为空。
		/// </summary>
		protected string filename = "";

		/// <summary>
		/// 选中图片的文件名，关闭而未选时为 ""。
		/// </summary>
		public string ImageFileName
		{
			get
			{
				return Path.GetFileName(this.filename);
			}
		}

		public CenterList(string path) : this(path + "/Image/CenterImage", "新建", "请选择中心主题的样式：", new Size(110, 88))
		{
		}

		protected CenterList(string folder, string title, string tip, Size size)
		{
			this.InitializeComponent();
			this.Text = title;
			this.labelX1.Text = tip;
			this.LoadImage(folder, size);
		}

		private void LoadImage(string folder, Size size)
		{
			List<Bitmap> images = MindMap_Stream.GetImage(folder);
			// Buttons per row are the panel width less 20, divided by the image width plus 16, and
			// at least 1. With a 520-wide panel and 110-wide images this is 500 / 126 = 3.
			int count = Math.Max(1, (this.itemPanel1.Width - 20) / (size.Width + 16));
			ItemContainer itemContainer = null;
			for (int i = 0; i < images.Count; i++)
			{
				if (i % count == 0)
				{
					itemContainer = new ItemContainer();
					this.itemPanel1.Items.Add(itemContainer);
				}
				ButtonItem buttonItem = new ButtonItem();
				buttonItem.Image = images[i];
				buttonItem.ImageFixedSize = size;
				// The bitmap's Tag string becomes the button name, which the click handler copies
				// into filename.
				buttonItem.Name = images[i].Tag as string;
				itemContainer.SubItems.Add(buttonItem);
			}
		}

		private void itemPanel1_ItemClick(object sender, EventArgs e)
		{
			ButtonItem buttonItem = sender as ButtonItem;
			// Clicks on a row container rather than a button are ignored.
			if (buttonItem == null)
			{
				return;
			}
			this.filename = buttonItem.Name;
			base.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.labelX1 = new LabelX();
			this.itemPanel1 = new ItemPanel();
			this.buttonX1 = new ButtonX();
			base.SuspendLayout();
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX1.Location = new Point(12, 9);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(300, 23);
			this.labelX1.TabIndex = 0;
			this.itemPanel1.AutoScroll = true;
			this.itemPanel1.BackColor = Color.White;
			this.itemPanel1.BackgroundStyle.Class = "ItemPanel";
			this.itemPanel1.BackgroundStyle.CornerType = eCornerType.Square;
			this.itemPanel1.LayoutOrientation = eOrientation.Vertical;
			this.itemPanel1.Location = new Point(12, 38);
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Size = new Size(520, 280);
			this.itemPanel1.TabIndex = 1;
			this.itemPanel1.ItemClick += new EventHandler(this.itemPanel1_ItemClick);
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.DialogResult = DialogResult.Cancel;
			this.buttonX1.Location = new Point(457, 328);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(75, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 2;
			this.buttonX1.Text = "取消";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(544, 363);
			base.Controls.Add(this.buttonX1);
			base.Controls.Add(this.itemPanel1);
			base.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CenterList";
			base.StartPosition = FormStartPosition.CenterParent;
			base.ResumeLayout(false);
		}
	}
}
