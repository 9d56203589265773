/*
 * Login form that sends the trimmed user name, the password and the first local host address to
 * the server in one request. On an "ok" status it writes the returned name card to the name card
 * file and closes. Ask is the shared request helper: it opens one REQ socket per call, sends one
 * Unicode frame, receives one frame and parses the reply into a key-value table.
 */
namespace 心智图1._0
{
    using DevComponents.DotNetBar;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using ZeroMQ;
    using 心智图1._0.Properties;

    /// <summary>
    /// 登录：把用户名和密码发给平台服务器，成功后保存服务器返回的名片。
    /// </summary>
    public class MindMap_Login : Office2007Form
    {
        private IContainer components;
        private LabelX title;
        private LabelX labelX1;
        private TextBox textName;
        private LabelX labelX2;
        private TextBox textPassword;
        private ButtonX buttonX1;

        public MindMap_Login()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 向平台服务器发送一帧 name=value[zjh]…，返回应答的 name=value 表；服务器无应答时为 null。
        /// </summary>
        internal static Hashtable Ask(string text)
        {
            using (ZmqContext ctx = ZmqContext.Create())
            using (ZmqSocket req = ctx.CreateSocket(SocketType.REQ))
            {
                req.Connect(Settings.Default.ServerAddress);
                // Zero linger lets the socket close at once when the method returns, without
                // holding on to unsent messages.
                req.Linger = TimeSpan.Zero;
                // Send and receive each wait up to 5000 ms, and a timeout on either one returns
                // null.
                if (SendStatus.Sent != req.Send(text, Encoding.Unicode, TimeSpan.FromMilliseconds(5000)))
                {
                    return null;
                }
                string result = req.Receive(Encoding.Unicode, TimeSpan.FromMilliseconds(5000));
                if (result == null)
                {
                    return null;
                }
                Hashtable answer = new Hashtable();
                // Each piece is split at its first "=", so values may contain "=". Pieces with no
                // key or no "=" are skipped, and a repeated key keeps its last value.
                foreach (string pair in result.Split(new string[] { "[zjh]" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int idx = pair.IndexOf('=');
                    if (idx > 0)
                    {
                        answer[pair.Substring(0, idx)] = pair.Substring(idx + 1);
                    }
                }
                return answer;
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string name = this.textName.Text.Trim();
            if (name.Equals("") || this.textPassword.Text.Equals(""))
            {
                MessageBox.Show("请输入用户名和密码！");
                return;
            }
            // The address sent is the first one DNS lists for this host.
            Hashtable answer = Ask("login=" + name + "[zjh]password=" + this.textPassword.Text + "[zjh]ip=" + Dns.GetHostAddresses(Dns.GetHostName())[0]);
            // Null means the server did not reply. Any reply whose status is not "ok", including
            // one with no status key, is shown as a failure with its message value.
            if (answer == null)
            {
                MessageBox.Show("无法连接服务器，请稍后再试！");
            }
            else if ("ok".Equals(answer["status"]))
            {
                MindMap_Stream.WriteToFile((string)answer["namecard"], MindMap_Stream.NameCardFile);
                MessageBox.Show("登录成功！");
                base.Close();
            }
            else
            {
                MessageBox.Show("登录失败：" + answer["message"]);
            }
        }

        private void InitializeComponent()
        {
            this.title = new LabelX();
            this.labelX1 = new LabelX();
            this.textName = new TextBox();
            this.labelX2 = new LabelX();
            this.textPassword = new TextBox();
            this.buttonX1 = new ButtonX();
            base.SuspendLayout();
            this.title.BackgroundStyle.Class = "";
            this.title.BackgroundStyle.CornerType = eCornerType.Square;
            this.title.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.title.Location = new Point(122, 12);
            this.title.Name = "title";
            this.title.Size = new Size(118, 30);
            this.title.TabIndex = 0;
            this.title.Text = "用户登录";
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(50, 69);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(75, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "用户名：";
            this.textName.Location = new Point(114, 69);
            this.textName.Name = "textName";
            this.textName.Size = new Size(159, 21);
            this.textName.TabIndex = 2;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(50, 115);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(75, 23);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "密码：";
            this.textPassword.Location = new Point(114, 115);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new Size(159, 21);
            this.textPassword.TabIndex = 4;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(244, 174);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 5;
            this.buttonX1.Text = "登录";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(331, 207);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.textPassword);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.textName);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.title);
            this.DoubleBuffered = true;
            base.Name = "MindMap_Login";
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
