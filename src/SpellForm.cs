/*
 * A pinyin dialog for a word. The constructor builds one text box and one label per character in
 * the scroll panel. On OK the dialog measures every column, draws each pinyin in a smaller font
 * centred above its character in one bitmap, passes the bitmap to spellBitMap subscribers and
 * closes with DialogResult.OK.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace 心智图1._0
{
    public class SpellForm : Office2007Form
    {
        public delegate void SpellBitMap(Bitmap bitmap);

        /// <summary>
        /// 确定时收到注好拼音的图片
        /// </summary>
        public event SpellBitMap spellBitMap;

        private LabelX labelX1;
        private Panel panel1;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private string word;
        private Font font;
        private TextBox[] spells;

        public SpellForm(string word, Font font)
        {
            this.word = word;
            this.font = font;
            // InitializeComponent must come first because it creates panel1, which the loop fills.
            this.InitializeComponent();
            // There is one box per UTF-16 char, so spells[i] lines up with word[i] in the click
            // handler.
            this.spells = new TextBox[word.Length];
            for (int i = 0; i < word.Length; i++)
            {
                // 每个字一列：上面填拼音，下面是这个字。
                this.spells[i] = new TextBox();
                // Columns sit 64 px apart and are each 60 px wide; the panel's AutoScroll reveals
                // long words.
                this.spells[i].Location = new Point(i * 64 + 4, 4);
                this.spells[i].Size = new Size(60, 21);
                this.spells[i].TextAlign = HorizontalAlignment.Center;
                Label label = new Label();
                label.Font = new Font(font.FontFamily, 15f);
                label.Location = new Point(i * 64 + 4, 30);
                label.Size = new Size(60, 30);
                label.Text = word[i].ToString();
                label.TextAlign = ContentAlignment.MiddleCenter;
                this.panel1.Controls.Add(this.spells[i]);
                this.panel1.Controls.Add(label);
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            Font small = new Font(this.font.FontFamily, this.font.Size * 0.6f, FontStyle.Regular, this.font.Unit);
            // GenericTypographic measures without GDI+ padding, and MeasureTrailingSpaces keeps
            // spaces in the width.
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            Graphics m = Graphics.FromImage(new Bitmap(1, 1));
            SizeF[] chars = new SizeF[this.word.Length], spellSizes = new SizeF[this.word.Length];
            float[] columns = new float[this.word.Length];
            // top is the line height of the small font, which is the height of the pinyin row.
            float width = 0, top = small.GetHeight(m);
            for (int i = 0; i < this.word.Length; i++)
            {
                // 拼音与字在同一列里各自居中；注了拼音的列两侧留出小字高的六分之一。
                chars[i] = m.MeasureString(this.word[i].ToString(), this.font, 0, sf);
                spellSizes[i] = m.MeasureString(this.spells[i].Text, small, 0, sf);
                // Example: a character 20 wide, a pinyin 30 wide and top 12 give a 34-wide column.
                // With no pinyin, the column is just the character's 20.
                columns[i] = Math.Max(chars[i].Width, spellSizes[i].Width) + (this.spells[i].Text == "" ? 0 : top / 3);
                width += columns[i];
            }
            // The height is the pinyin row plus one line of the word's font; the width rounds up
            // and adds one spare pixel.
            Bitmap bitmap = new Bitmap((int)Math.Ceiling(width) + 1, (int)Math.Ceiling(top + this.font.GetHeight(m)));
            Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float x = 0;
            for (int i = 0; i < this.word.Length; i++)
            {
                g.DrawString(this.spells[i].Text, small, Brushes.Black, x + (columns[i] - spellSizes[i].Width) / 2, 0, sf);
                g.DrawString(this.word[i].ToString(), this.font, Brushes.Black, x + (columns[i] - chars[i].Width) / 2, top, sf);
                x += columns[i];
            }
            if (this.spellBitMap != null)
            {
                this.spellBitMap(bitmap);
            }
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.panel1 = new Panel();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            base.SuspendLayout();
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(12, 9);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(400, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "在每个字上方填写它的拼音（可带声调）：";
            this.panel1.AutoScroll = true;
            this.panel1.Location = new Point(12, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 84);
            this.panel1.TabIndex = 1;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(256, 134);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Text = "确定";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = DialogResult.Cancel;
            this.buttonX2.Location = new Point(337, 134);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 23);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 3;
            this.buttonX2.Text = "取消";
            base.CancelButton = this.buttonX2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(424, 169);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.labelX1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SpellForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "拼音编辑器";
            base.ResumeLayout(false);
        }
    }
}
