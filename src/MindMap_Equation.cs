/*
 * Turns a typed formula into a PNG image. DrawFormula splits the text into runs tagged as normal,
 * superscript or subscript, measures each run to place it, then draws the runs into a bitmap sized
 * to fit. The OK click saves that bitmap under temp with a tick-based name and makes the file path
 * available through Filepath.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace 心智图1._0
{
    public class MindMap_Equation : Office2007Form
    {
        private LabelX labelX1;
        private TextBox formula;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private string path;

        /// <summary>
        /// 画好的公式图片（temp 目录下的 PNG）
        /// </summary>
        public string Filepath { get; private set; }

        public MindMap_Equation(string path)
        {
            this.path = path;
            this.InitializeComponent();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // The tick count keeps successive saves from sharing a file name.
            this.Filepath = this.path + "/temp/equation" + DateTime.Now.Ticks + ".png";
            DrawFormula(this.formula.Text).Save(this.Filepath, ImageFormat.Png);
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ^ 后的一个字符或 {…} 为上标，_ 后的为下标；空公式画成 26x32 的空框。
        /// </summary>
        private static Bitmap DrawFormula(string text)
        {
            Bitmap image;
            Graphics g;
            if (text.Trim() == "")
            {
                image = new Bitmap(26, 32);
                g = Graphics.FromImage(image);
                g.DrawRectangle(new Pen(Color.Gray) { DashStyle = DashStyle.Dot }, 4, 4, 17, 23);
                return image;
            }
            Font[] fonts = { new Font("宋体", 20f), new Font("宋体", 12f) };
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            List<string> parts = new List<string>();
            List<int> levels = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                // A marker in the last position has nothing to raise or lower, so it stays level
                // 0, which also keeps text[i + 1] inside the string. For example, "x^2" gives runs
                // x and 2 with levels 0 and 1, and "a_{ij}" gives a and ij with levels 0 and -1.
                int level = i + 1 == text.Length ? 0 : (text[i] == '^' ? 1 : (text[i] == '_' ? -1 : 0));
                string s = text[i].ToString();
                if (level != 0)
                {
                    // If there is no closing brace, IndexOf returns -1 and the brace character
                    // alone becomes the script run.
                    int end = text[i + 1] == '{' ? text.IndexOf('}', i + 1) : -1;
                    s = end > 0 ? text.Substring(i + 2, end - i - 2) : text[i + 1].ToString();
                    i = end > 0 ? end : i + 1;
                }
                parts.Add(s);
                levels.Add(level);
            }
            Graphics m = Graphics.FromImage(new Bitmap(1, 1));
            float big = fonts[0].GetHeight(m), small = fonts[1].GetHeight(m);
            float[] x = new float[parts.Count + 1];
            x[0] = 4;
            for (int i = 0; i < parts.Count; i++)
            {
                // x holds each run's left edge: x[i+1] adds the run's measured width to x[i],
                // using the big font for level 0 and the small one otherwise, starting from a
                // 4-pixel margin.
                x[i + 1] = x[i] + m.MeasureString(parts[i], fonts[levels[i] == 0 ? 0 : 1], 0, sf).Width;
            }
            // Width is the last edge plus a 4-pixel right margin; height is one big line plus one
            // small line, leaving room for a raised or lowered run.
            image = new Bitmap((int)Math.Ceiling(x[parts.Count]) + 4, (int)Math.Ceiling(big + small));
            g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < parts.Count; i++)
            {
                // 正文从小字高度的一半起画；上标顶在最上，下标底在最下。
                g.DrawString(parts[i], fonts[levels[i] == 0 ? 0 : 1], Brushes.Black, x[i], levels[i] == 0 ? small / 2 : (levels[i] > 0 ? 0 : big), sf);
            }
            return image;
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.formula = new TextBox();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            base.SuspendLayout();
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(360, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "请输入公式（^ 上标，_ 下标，多个字符用 {} 括起）：";
            this.formula.Font = new Font("宋体", 14f);
            this.formula.Location = new Point(12, 41);
            this.formula.Name = "formula";
            this.formula.Size = new Size(360, 29);
            this.formula.TabIndex = 1;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(216, 86);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Text = "确定";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = DialogResult.Cancel;
            this.buttonX2.Location = new Point(297, 86);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 23);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 3;
            this.buttonX2.Text = "取消";
            base.AcceptButton = this.buttonX1;
            base.CancelButton = this.buttonX2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(384, 121);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.formula);
            base.Controls.Add(this.labelX1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MindMap_Equation";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "公式编辑器";
            base.ResumeLayout(false);
        }
    }
}
