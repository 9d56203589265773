/*
 * Dialog that edits one data string, starting from the value passed to the constructor.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;

namespace 心智图1._0
{
	/// <summary>
	/// 数据：输入主题的数据。
	/// </summary>
	public class MindMap_DataInput : Office2007Form
	{
		private LabelX labelX1;

		private TextBox textBox1;

		private ButtonX buttonX1;

		private ButtonX buttonX2;

		private string data;

		/// <summary>
		/// 确定后为改过的输入；未改或取消时为原来的数据。
		/// </summary>
		public string Data
		{
			get
			{
				// A null original compares as "", so leaving the box empty and pressing OK returns
				// null rather than "".
				return base.DialogResult == DialogResult.OK && !this.textBox1.Text.Equals(this.data ?? "") ? this.textBox1.Text : this.data;
			}
		}

		public MindMap_DataInput(string data)
		{
			this.InitializeComponent();
			this.data = data;
			this.textBox1.Text = data;
		}

		private void InitializeComponent()
		{
			this.labelX1 = new LabelX();
			this.textBox1 = new TextBox();
			this.buttonX1 = new ButtonX();
			this.buttonX2 = new ButtonX();
			base.SuspendLayout();
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX1.Location = new Point(12, 14);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(50, 23);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "数据：";
			this.textBox1.Location = new Point(68, 15);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(224, 21);
			this.textBox1.TabIndex = 1;
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.DialogResult = DialogResult.OK;
			this.buttonX1.Location = new Point(136, 52);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(75, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 2;
			this.buttonX1.Text = "确定";
			this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX2.DialogResult = DialogResult.Cancel;
			this.buttonX2.Location = new Point(217, 52);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new Size(75, 23);
			this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 3;
			this.buttonX2.Text = "取消";
			base.AcceptButton = this.buttonX1;
			base.CancelButton = this.buttonX2;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(304, 87);
			base.Controls.Add(this.buttonX2);
			base.Controls.Add(this.buttonX1);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "MindMap_DataInput";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "数据";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
