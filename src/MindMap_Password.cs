/*
 * A modal password dialog: OK and Cancel each set DialogResult and close the form. The caller
 * reads the typed text through Passwords once ShowDialog returns, as openMap does.
 */
namespace 心智图1._0
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 密码窗口：加密时设定密码，打开加密的心智图时输入密码。
    /// </summary>
    public class MindMap_Password : Office2007Form
    {
        private IContainer components;
        private LabelX labelX1;
        private TextBox textPassword;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;

        public MindMap_Password()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gives the text box contents exactly as typed, which is an empty string when nothing was
        /// entered.
        /// </summary>
        public string Passwords
        {
            get { return this.textPassword.Text; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Callers must check for DialogResult.OK before using Passwords, because closing with
            // Cancel leaves the typed text in place.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textPassword = new TextBox();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            base.SuspendLayout();
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(20, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(60, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "密码：";
            this.textPassword.Location = new Point(80, 23);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new Size(170, 21);
            this.textPassword.TabIndex = 1;
            this.buttonOK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOK.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new Point(94, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Style = eDotNetBarStyle.Metro;
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonCancel.Location = new Point(175, 66);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Style = eDotNetBarStyle.Metro;
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(270, 105);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.textPassword);
            base.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MindMap_Password";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "密码";
            base.ResumeLayout(false);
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
