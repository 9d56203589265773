/*
 * Shows a small window with the user's name and a local IP address, both filled in when the window
 * loads; its single button closes it. The name comes from the name card stored by MindMap_Stream,
 * and the address comes from a DNS lookup of this machine's host name.
 */
namespace 心智图1._0
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class MindMap_nameCard : Office2007Form
    {
        private IContainer components;
        private LabelX title;
        private LabelX labelX1;
        private LabelX Name_show;
        private LabelX labelX2;
        private LabelX IP_show;
        private ButtonX buttonX1;

        public MindMap_nameCard()
        {
            // Load is hooked before the controls are built, which works because the event only
            // fires when the form is first shown.
            base.Load += new EventHandler(this.MindMap_nameCard_Load);
            this.InitializeComponent();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.title = new LabelX();
            this.labelX1 = new LabelX();
            this.Name_show = new LabelX();
            this.labelX2 = new LabelX();
            this.IP_show = new LabelX();
            this.buttonX1 = new ButtonX();
            base.SuspendLayout();
            this.title.BackgroundStyle.Class = "";
            this.title.BackgroundStyle.CornerType = eCornerType.Square;
            this.title.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.title.Location = new Point(101, 12);
            this.title.Name = "title";
            this.title.Size = new Size(118, 23);
            this.title.TabIndex = 1;
            this.title.Text = "我的用户名";
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(50, 69);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(75, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "用户名：";
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.Name_show.Location = new Point(114, 69);
            this.Name_show.Name = "Name_show";
            this.Name_show.Size = new Size(159, 23);
            this.Name_show.TabIndex = 3;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(50, 115);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(75, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "IP地址:";
            this.IP_show.BackgroundStyle.Class = "";
            this.IP_show.BackgroundStyle.CornerType = eCornerType.Square;
            this.IP_show.Location = new Point(107, 115);
            this.IP_show.Name = "IP_show";
            this.IP_show.Size = new Size(159, 23);
            this.IP_show.TabIndex = 5;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(244, 174);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 6;
            this.buttonX1.Text = "退出";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(331, 207);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.IP_show);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.Name_show);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.title);
            this.DoubleBuffered = true;
            base.Name = "MindMap_nameCard";
            this.Text = "心智图";
            base.ResumeLayout(false);
        }

        private void MindMap_nameCard_Load(object sender, EventArgs e)
        {
            string nameCard = MindMap_Stream.GetNameCard();
            char[] separator = new char[] { ';' };
            // Split always returns at least one element, so parts[0] exists. With "abc;xyz" it is
            // "abc", and with no semicolon it is the whole string.
            string[] parts = nameCard.Split(separator);
            this.Name_show.Text = parts[0];
            // This lookup throws if the host name cannot be resolved, and then the rest of Load
            // does not run.
            IPHostEntry local = Dns.GetHostEntry(Dns.GetHostName());
            // The first IPv4 address other than loopback is shown, otherwise the first address.
            // Address order comes from the system's resolver. An empty list makes index 0 throw.
            IPAddress lan = Array.Find(local.AddressList, a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            if (lan != null)
            {
                this.IP_show.Text = lan.ToString();
            }
            else
            {
                this.IP_show.Text = local.AddressList[0].ToString();
            }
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
