/*
 * Keeps dated reminders in a list loaded from the schedule file and shows the ones for the day
 * picked in the calendar. Each add or delete rewrites the whole file and then refreshes the list.
 * Entries are matched on the Day prefix, so the list box shows only the text after the date and
 * tab.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using 心智图1._0;

namespace Calendar
{
    public class Calender : Office2007Form
    {
        // 每行一条提醒："yyyy-MM-dd\t内容"，存在程序目录下。
        private const string ScheduleFile = "schedule.txt";
        private MonthCalendar monthCalendar1;
        private LabelX labelX1;
        private TextBox reminder;
        private ButtonX buttonX1;
        private ListBox listBox1;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private List<string> schedule = new List<string>();

        public Calender()
        {
            this.InitializeComponent();
            // The split drops empty lines, so an empty file gives an empty schedule.
            this.schedule.AddRange(MindMap_Stream.ReadFromFile(ScheduleFile).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            this.ShowDay(null, null);
        }

        private string Day
        {
            // The trailing tab is part of the key, and both StartsWith and Substring in ShowDay
            // rely on it.
            get { return this.monthCalendar1.SelectionStart.ToString("yyyy-MM-dd") + "\t"; }
        }

        private void ShowDay(object sender, EventArgs e)
        {
            this.listBox1.Items.Clear();
            foreach (string item in this.schedule)
            {
                if (item.StartsWith(this.Day))
                {
                    this.listBox1.Items.Add(item.Substring(this.Day.Length));
                }
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // 空的提醒不添加。
            if (this.reminder.Text.Trim() != "")
            {
                this.schedule.Add(this.Day + this.reminder.Text.Trim());
                this.reminder.Text = "";
                this.Save();
            }
            this.reminder.Focus();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedItem != null)
            {
                // Rebuilds the stored line from the day and the shown text. List.Remove drops only
                // the first equal entry, so if there are two identical reminders on the same day,
                // one is kept.
                this.schedule.Remove(this.Day + this.listBox1.SelectedItem);
                this.Save();
            }
        }

        private void Save()
        {
            MindMap_Stream.WriteToFile(string.Join("\r\n", this.schedule), ScheduleFile);
            // Saving refreshes the list right away, so an added or removed reminder shows at once.
            this.ShowDay(null, null);
        }

        private void InitializeComponent()
        {
            this.monthCalendar1 = new MonthCalendar();
            this.labelX1 = new LabelX();
            this.reminder = new TextBox();
            this.buttonX1 = new ButtonX();
            this.listBox1 = new ListBox();
            this.buttonX2 = new ButtonX();
            this.buttonX3 = new ButtonX();
            base.SuspendLayout();
            this.monthCalendar1.Font = new Font("宋体", 8f);
            this.monthCalendar1.Location = new Point(12, 12);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateChanged += new DateRangeEventHandler(this.ShowDay);
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(250, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(220, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "选中日期的提醒：";
            this.reminder.Location = new Point(250, 41);
            this.reminder.Name = "reminder";
            this.reminder.Size = new Size(160, 21);
            this.reminder.TabIndex = 2;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(416, 40);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(54, 23);
            this.buttonX1.Style = eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 3;
            this.buttonX1.Text = "添加";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new Point(250, 70);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(220, 100);
            this.listBox1.TabIndex = 4;
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new Point(314, 178);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 23);
            this.buttonX2.Style = eDotNetBarStyle.Metro;
            this.buttonX2.TabIndex = 5;
            this.buttonX2.Text = "删除";
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX3.DialogResult = DialogResult.Cancel;
            this.buttonX3.Location = new Point(395, 178);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new Size(75, 23);
            this.buttonX3.Style = eDotNetBarStyle.Metro;
            this.buttonX3.TabIndex = 6;
            this.buttonX3.Text = "关闭";
            base.AcceptButton = this.buttonX1;
            base.CancelButton = this.buttonX3;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(482, 213);
            base.Controls.Add(this.buttonX3);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.listBox1);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.reminder);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.monthCalendar1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Calender";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日程提醒";
            base.ResumeLayout(false);
        }
    }
}
