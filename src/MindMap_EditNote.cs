/*
 * Dialog for a multiline note. Message returns the current text however the dialog was closed, and
 * Enter adds a line break because no accept button is set.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;

namespace 心智图1._0
{
	/// <summary>
	/// 笔记：编辑主题的多行笔记，确定后由 Message 取回。
	/// </summary>
	public class MindMap_EditNote : Office2007Form
	{
		private LabelX labelX1;

		private TextBox textBox1;

		private ButtonX buttonX1;

		private ButtonX buttonX2;

		public string Message
		{
			get
			{
				return this.textBox1.Text;
			}
		}

		public MindMap_EditNote(string notes)
		{
			this.InitializeComponent();
			this.textBox1.Text = notes;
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
			this.labelX1.Location = new Point(12, 9);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(200, 23);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "笔记内容：";
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Location = new Point(12, 36);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = ScrollBars.Vertical;
			this.textBox1.Size = new Size(360, 180);
			this.textBox1.TabIndex = 1;
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.DialogResult = DialogResult.OK;
			this.buttonX1.Location = new Point(216, 226);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(75, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 2;
			this.buttonX1.Text = "确定";
			this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX2.DialogResult = DialogResult.Cancel;
			this.buttonX2.Location = new Point(297, 226);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new Size(75, 23);
			this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 3;
			this.buttonX2.Text = "取消";
			base.CancelButton = this.buttonX2;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(384, 261);
			base.Controls.Add(this.buttonX2);
			base.Controls.Add(this.buttonX1);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "MindMap_EditNote";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "笔记";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
