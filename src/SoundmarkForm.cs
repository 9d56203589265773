/*
 * A dialog for adding a phonetic transcription to a word. On OK it renders the word, with the
 * typed transcription centred below it, into a new bitmap, hands the bitmap to soundmarkBitMap
 * subscribers and closes with DialogResult.OK. Cancel closes through the button's own
 * DialogResult.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace 心智图1._0
{
    public class SoundmarkForm : Office2007Form
    {
        public delegate void SoundmarkBitMap(Bitmap bitmap);

        /// <summary>
        /// 确定时收到注好音标的图片
        /// </summary>
        public event SoundmarkBitMap soundmarkBitMap;

        private LabelX labelX1;
        private LabelX wordLabel;
        private TextBox soundmark;
        private ButtonX buttonX1;
        private ButtonX buttonX2;

        public SoundmarkForm(string word)
        {
            this.InitializeComponent();
            this.wordLabel.Text = word;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            Font wordFont = new Font("宋体", 18f), markFont = new Font("Lucida Sans Unicode", 14f);
            // A 1x1 bitmap only supplies a Graphics for measuring the two strings.
            Graphics m = Graphics.FromImage(new Bitmap(1, 1));
            SizeF word = m.MeasureString(this.wordLabel.Text, wordFont), mark = m.MeasureString(this.soundmark.Text, markFont);
            float width = Math.Max(word.Width, mark.Width);
            // Example: a 100x27 word and an 80x22 transcription give a 101x50 bitmap, with the
            // transcription drawn at x = (100-80)/2 = 10.
            Bitmap bitmap = new Bitmap((int)Math.Ceiling(width) + 1, (int)Math.Ceiling(word.Height + mark.Height) + 1);
            Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // 单词在上，音标在下，都水平居中。
            g.DrawString(this.wordLabel.Text, wordFont, Brushes.Black, (width - word.Width) / 2, 0);
            g.DrawString(this.soundmark.Text, markFont, Brushes.Black, (width - mark.Width) / 2, word.Height);
            if (this.soundmarkBitMap != null)
            {
                this.soundmarkBitMap(bitmap);
            }
            // Setting DialogResult closes the modal form. With no subscriber, the bitmap is simply
            // dropped.
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.wordLabel = new LabelX();
            this.soundmark = new TextBox();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            base.SuspendLayout();
            this.wordLabel.BackgroundStyle.Class = "";
            this.wordLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.wordLabel.Font = new Font("宋体", 15f);
            this.wordLabel.Location = new Point(12, 9);
            this.wordLabel.Name = "wordLabel";
            this.wordLabel.Size = new Size(320, 30);
            this.wordLabel.TabIndex = 0;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(12, 45);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(60, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "音标：";
            this.soundmark.Font = new Font("Lucida Sans Unicode", 12f);
            this.soundmark.Location = new Point(78, 45);
            this.soundmark.Name = "soundmark";
            this.soundmark.Size = new Size(254, 27);
            this.soundmark.TabIndex = 2;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(176, 86);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 3;
            this.buttonX1.Text = "确定";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = DialogResult.Cancel;
            this.buttonX2.Location = new Point(257, 86);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 23);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 4;
            this.buttonX2.Text = "取消";
            base.AcceptButton = this.buttonX1;
            base.CancelButton = this.buttonX2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(344, 121);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.soundmark);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.wordLabel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SoundmarkForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "音标编辑器";
            base.ResumeLayout(false);
        }
    }
}
