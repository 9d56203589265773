/*
 * Shows a fixed-size about dialog with the program title and the version text taken from
 * MindMap_Main.strVersion; its only button closes the dialog with OK.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 心智图1._0
{
    public class AboutMindMap : Office2007Form
    {
        private LabelX title;
        private LabelX version;
        private ButtonX buttonX1;

        public AboutMindMap()
        {
            this.InitializeComponent();
            // strVersion 形如 "version=1.01"，只显示等号后的版本号。
            this.version.Text = "版本：" + MindMap_Main.strVersion.Substring(MindMap_Main.strVersion.IndexOf('=') + 1);
        }

        private void InitializeComponent()
        {
            this.title = new LabelX();
            this.version = new LabelX();
            this.buttonX1 = new ButtonX();
            base.SuspendLayout();
            this.title.BackgroundStyle.Class = "";
            this.title.BackgroundStyle.CornerType = eCornerType.Square;
            this.title.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.title.Location = new Point(90, 20);
            this.title.Name = "title";
            this.title.Size = new Size(100, 30);
            this.title.TabIndex = 0;
            this.title.Text = "心智图";
            this.version.BackgroundStyle.Class = "";
            this.version.BackgroundStyle.CornerType = eCornerType.Square;
            this.version.Location = new Point(90, 60);
            this.version.Name = "version";
            this.version.Size = new Size(120, 23);
            this.version.TabIndex = 1;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = DialogResult.OK;
            this.buttonX1.Location = new Point(92, 100);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Text = "确定";
            base.AcceptButton = this.buttonX1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(260, 135);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.version);
            base.Controls.Add(this.title);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AboutMindMap";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于心智图";
            base.ResumeLayout(false);
        }
    }
}
