/*
 * Drives the main window's tool commands: the schedule dialog, the about box, help, update and the
 * welcome bar. Most tests pass Dialogs.OnShown a callback that works a dialog of the given type
 * and closes it, then raise the handler that opens it. Reminders are kept in schedule.txt in the
 * mind map folder, which the constructor and Dispose delete so each test starts with none. Day,
 * Add and Delete work a Calender form by picking a date and then reading its list, typing a
 * reminder, or selecting one and pressing a button.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Calendar;
using Xunit;

namespace 心智图1._0.Tests
{
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class once per test, so each test gets a new main window, released in
        /// Dispose.
        /// </summary>
        readonly Window w = new Window();
        readonly string store = MindMap_Stream.GetMindMapPath() + "/schedule.txt";
        /// <summary>
        /// Two different days, so reminders must be kept apart by date.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2026, 5, 1), Day2 = new DateTime(2026, 5, 4);

        public ToolsTests() { File.Delete(store); }

        public void Dispose() { w.Dispose(); File.Delete(store); }

        /// <summary>Picks the day and returns the reminders the dialog lists for it.</summary>
        static string[] Day(Form f, DateTime day)
        {
            ((MonthCalendar)Dialogs.Find(f, "monthCalendar1")).SetDate(day);
            // Setting the date is expected to refill listBox1 with that day's reminders, read back
            // as strings.
            return ((ListBox)Dialogs.Find(f, "listBox1")).Items.Cast<string>().ToArray();
        }

        static void Add(Form f, DateTime day, string text)
        {
            // The day is picked first so the reminder is stored under it.
            Day(f, day);
            Dialogs.Find(f, "reminder").Text = text;
            Dialogs.Press(f, "buttonX1");
        }

        static void Delete(Form f, DateTime day, string text)
        {
            // The day is picked first so the list holds that day's reminders to select from.
            Day(f, day);
            ((ListBox)Dialogs.Find(f, "listBox1")).SelectedItem = text;
            Dialogs.Press(f, "buttonX2");
        }

        [Fact]
        public void RemindersForTwoDaysSurviveClosingAndRestartAndOneIsDeleted()
        {
            // Three reminders, two on the same day, are added in one session; the next session
            // checks they survived closing the dialog and deletes one.
            Dialogs.OnShown<Calender>(f => { Add(f, Day1, "交作业 homework"); Add(f, Day2, "开会"); Add(f, Day2, "复习"); f.Close(); });
            w.Click("MindMap_schedule_Click");
            Dialogs.OnShown<Calender>(f =>
            {
                Assert.Equal(new[] { "交作业 homework" }, Day(f, Day1));
                Assert.Equal(new[] { "开会", "复习" }, Day(f, Day2));
                Delete(f, Day2, "开会");
                f.Close();
            });
            w.Click("MindMap_schedule_Click");
            // A new window must read the remaining reminders back from the store, showing they
            // were saved and not only kept in memory.
            using (Window restarted = new Window())
            {
                Dialogs.OnShown<Calender>(f => { Assert.Equal(new[] { "复习" }, Day(f, Day2)); Assert.Equal(new[] { "交作业 homework" }, Day(f, Day1)); f.Close(); });
                restarted.Click("MindMap_schedule_Click");
            }
        }

        [Fact]
        public void ReminderStoreRefusesEmptyEntries()
        {
            // The dialog is used without being shown. Blank and whitespace-only reminders must add
            // nothing and must not create the store.
            Calender c = new Calender();
            Add(c, Day1, "   ");
            Add(c, Day1, "");
            Assert.Empty(Day(c, Day1));
            Assert.False(File.Exists(store));
        }

        [Fact]
        public void AboutShowsVersion101()
        {
            string version = null;
            Dialogs.OnShown<AboutMindMap>(f => { version = Dialogs.Find(f, "version").Text; Dialogs.Press(f, "buttonX1"); });
            w.Click("About_Click");
            Assert.Equal("版本：1.01", version);
        }

        /// <summary>
        /// Repository root, two levels above this source file's compile-time path.
        /// </summary>
        static string Repo([CallerFilePath] string here = "") { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "../..")); }

        [Fact]
        public void HelpOpensTheHelpFileWithExplorer()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("MINDMAP_STUB_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Repo() + "/stubs/bin:" + Environment.GetEnvironmentVariable("PATH"));
            string here = Environment.CurrentDirectory;
            // Runs the handler from the temp folder so the expected help path comes from
            // GetMindMapPath and not the working directory. The finally block restores the
            // directory even if the handler throws.
            Environment.CurrentDirectory = Path.GetTempPath();
            try { w.Click("mindMap_help_Click"); } finally { Environment.CurrentDirectory = here; }
            // GetTempFileName left the log empty, so this waits up to about five seconds for the
            // launched explorer to write its command line.
            for (int i = 0; i < 50 && File.ReadAllText(log) == ""; i++) Thread.Sleep(100);
            Assert.Equal("explorer " + MindMap_Stream.GetMindMapPath() + "/help.chm", File.ReadAllText(log).Trim());
        }

        [Fact]
        public void UpdateTellsThereIsNoneAndWelcomeShowsItsBar()
        {
            // Showing the window matters because a control inside a hidden form always reads
            // Visible as false.
            w.Main.Show();
            string message = null;
            // Catches whatever form opens next; the update check is expected to answer with a
            // message box.
            Dialogs.OnShown<Form>(f => { message = f.GetType().Name; f.Close(); });
            w.Click("buttonItem64_Click");
            Assert.Equal("MessageBoxForm", message);
            // The Help tab is selected first so the welcome bar on it can become visible.
            w.Get<DevComponents.DotNetBar.RibbonControl>("ribbonControl1").SelectedRibbonTabItem = w.Get<DevComponents.DotNetBar.RibbonTabItem>("Help");
            w.Click("Welcome_MouseEnter");
            Assert.True(w.Get<Control>("ribbonBar4").Visible);
            w.Click("Welcome_MouseLeave");
            Assert.False(w.Get<Control>("ribbonBar4").Visible);
        }
    }
}
