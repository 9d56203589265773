/*
 * Dialog that collects a link target, either typed or chosen with the browse button; the radio
 * buttons decide whether it counts as a URL or a file.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 心智图1._0
{
	/// <summary>
	/// 超链接：输入网址或浏览选择文件。
	/// </summary>
	class MindMap_AddLink : Office2007Form
	{
		private LabelX labelX1;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private TextBox textBox1;

		private ButtonX buttonX3;

		private ButtonX buttonX1;

		private ButtonX buttonX2;

		/// <summary>
		/// 输入的链接，空输入为 ""；不带协议的网址前补 "http://"。
		/// </summary>
		public string Path
		{
			get
			{
				string path = this.textBox1.Text.Trim();
				return path.Equals("") || this.radioButton2.Checked || path.Contains("://") ? path : "http://" + path;
			}
		}

		public LinkType Type
		{
			get
			{
				return this.radioButton2.Checked ? LinkType.File : LinkType.URL;
			}
		}

		public MindMap_AddLink()
		{
			this.InitializeComponent();
		}

		private void buttonX3_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = "选择文件";
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				this.textBox1.Text = ofd.FileName;
				// Browsing switches to the file type, so Path adds no http prefix.
				this.radioButton2.Checked = true;
			}
		}

		private void InitializeComponent()
		{
			this.labelX1 = new LabelX();
			this.radioButton1 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.textBox1 = new TextBox();
			this.buttonX3 = new ButtonX();
			this.buttonX1 = new ButtonX();
			this.buttonX2 = new ButtonX();
			base.SuspendLayout();
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX1.Location = new Point(12, 12);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(60, 23);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "链接到：";
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new Point(80, 12);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new Size(60, 23);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "网址";
			this.radioButton2.Location = new Point(150, 12);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new Size(60, 23);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "文件";
			this.textBox1.Location = new Point(14, 44);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(300, 21);
			this.textBox1.TabIndex = 3;
			this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX3.Location = new Point(322, 43);
			this.buttonX3.Name = "buttonX3";
			this.buttonX3.Size = new Size(75, 23);
			this.buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX3.TabIndex = 4;
			this.buttonX3.Text = "浏览…";
			this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.DialogResult = DialogResult.OK;
			this.buttonX1.Location = new Point(241, 84);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(75, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 5;
			this.buttonX1.Text = "确定";
			this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX2.DialogResult = DialogResult.Cancel;
			this.buttonX2.Location = new Point(322, 84);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new Size(75, 23);
			this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 6;
			this.buttonX2.Text = "取消";
			base.AcceptButton = this.buttonX1;
			base.CancelButton = this.buttonX2;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(409, 119);
			base.Controls.Add(this.buttonX2);
			base.Controls.Add(this.buttonX1);
			base.Controls.Add(this.buttonX3);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.radioButton2);
			base.Controls.Add(this.radioButton1);
			base.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "MindMap_AddLink";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "超链接";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
