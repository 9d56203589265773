/*
 * An upload dialog. Browse fills a read-only path box with a chosen .ixzt file. Upload sends the
 * file's name, the logged-in user and the whole file as Base64 in one MindMap_Login.Ask request,
 * then reports the reply's status.
 */
namespace 心智图1._0
{
    using DevComponents.DotNetBar;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 上传：把选中的心智图文件以登录用户的名义发给平台服务器。
    /// </summary>
    public class MindMap_Upload : Office2007Form
    {
        private IContainer components;
        private LabelX title;
        private LabelX labelX1;
        private TextBox textFile;
        private ButtonX buttonX1;
        private ButtonX buttonX2;

        public MindMap_Upload()
        {
            this.InitializeComponent();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "心智图文件(*.ixzt)|*.ixzt";
            if (open.ShowDialog() == DialogResult.OK)
            {
                this.textFile.Text = open.FileName;
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            // Only Browse fills the read-only box, so an empty box means nothing was chosen.
            if (this.textFile.Text.Equals(""))
            {
                MessageBox.Show("请选择要上传的心智图文件！");
                return;
            }
            // Fields are joined with "[zjh]". The user is the text before the first ';' of the
            // name card, which is empty when the card is empty, because Split of "" gives one
            // empty field.
            Hashtable answer = MindMap_Login.Ask("upload=" + Path.GetFileName(this.textFile.Text) + "[zjh]user=" + MindMap_Stream.GetNameCard().Split(';')[0] + "[zjh]data=" + Convert.ToBase64String(File.ReadAllBytes(this.textFile.Text)));
            if (answer == null)
            {
                MessageBox.Show("无法连接服务器，请稍后再试！");
            }
            else if ("ok".Equals(answer["status"]))
            {
                MessageBox.Show("上传成功！");
            }
            else
            {
                MessageBox.Show("上传失败：" + answer["message"]);
            }
        }

        private void InitializeComponent()
        {
            this.title = new LabelX();
            this.labelX1 = new LabelX();
            this.textFile = new TextBox();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            base.SuspendLayout();
            this.title.BackgroundStyle.Class = "";
            this.title.BackgroundStyle.CornerType = eCornerType.Square;
            this.title.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.title.Location = new Point(101, 12);
            this.title.Name = "title";
            this.title.Size = new Size(138, 30);
            this.title.TabIndex = 0;
            this.title.Text = "上传心智图";
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(20, 69);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(60, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "文件：";
            this.textFile.Location = new Point(80, 69);
            this.textFile.Name = "textFile";
            this.textFile.ReadOnly = true;
            this.textFile.Size = new Size(180, 21);
            this.textFile.TabIndex = 2;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(266, 68);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(53, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 3;
            this.buttonX1.Text = "浏览…";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new Point(244, 174);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 23);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 4;
            this.buttonX2.Text = "上传";
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(331, 207);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.textFile);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.title);
            this.DoubleBuffered = true;
            base.Name = "MindMap_Upload";
            this.Text = "心智图";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
