/*
 * Drives the mind-map window end to end through xUnit facts, each working in its own temporary
 * folder. Before triggering a handler by name, a fact arms a timer with answers for the modal
 * windows it expects. That way file dialogs, password prompts and message boxes get answered while
 * the handler is blocked on them. The titles of the answered windows collect in one list, which
 * facts check to see which dialogs appeared and in what order. One helper builds a sample map with
 * a child, grandchild, floating topic and relation, and a matching check verifies every part after
 * saving and reopening; the last facts call the stream class directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace 心智图1._0.Tests
{
    /// <summary>
    /// Saving, opening, encrypting, exporting and auto-saving maps, undo/redo and topic copy/paste.
    /// </summary>
    public class MapFileTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, since xUnit builds a new instance for each fact;
        /// Dispose deletes it with every map and image written there.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mapfile-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Titles of every modal window answered, in order, across all Answer calls of one fact.
        /// </summary>
        readonly List<string> shown = new List<string>();
        /// <summary>
        /// Kept so that Dispose can free every answering timer, including those whose queues never
        /// emptied.
        /// </summary>
        readonly List<Timer> timers = new List<Timer>();

        public MapFileTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            // A timer whose queue never emptied is still running; this is the only place it stops.
            timers.ForEach(t => t.Dispose());
            Directory.Delete(dir, true);
        }

        string F(string name) { return Path.Combine(dir, name); }

        /// <summary>Answers the modal windows (file dialog, password, message box) that show next, in turn.</summary>
        void Answer(params Action<Form>[] acts)
        {
            // Answer must be called before the handler that shows the dialog, because the handler
            // blocks in the dialog's own message loop; a Windows Forms timer still ticks there
            // every 200 ms and supplies the next answer.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(acts);
            Form last = null;
            Timer t = new Timer { Interval = 200 };
            timers.Add(t);
            t.Tick += (s, e) =>
            {
                // Takes the most recently opened visible modal form, skipping the one just
                // answered so a form that is still closing is not answered twice.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != last);
                // No dialog yet, or nothing left to answer: wait for the next tick. With no
                // answers at all, the timer keeps ticking until Dispose.
                if (f == null || queue.Count == 0) return;
                last = f;
                shown.Add(f.Text);
                queue.Dequeue()(f);
                // Stops after the last answer, so any later dialog in the fact needs its own
                // Answer call.
                if (queue.Count == 0) t.Stop();
            };
            t.Start();
        }

        /// <summary>
        /// Returns every descendant in pre-order, a parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        static void Press(Form f, params string[] texts)
        {
            // Matches any of the given captions, so one call serves both a Save and an Open
            // dialog; First throws if nothing matches.
            Control c = All(f).First(x => texts.Contains(x.Text));
            // OnClick is protected, so it is reached through reflection and raises the control's
            // Click event.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Mono's file dialog: types the name, picks the file type (1-based), presses Save or Open.</summary>
        static Action<Form> FileDialog(string file, int type = 0)
        {
            return f =>
            {
                // The exact type test leaves out ComboBox subclasses; of the rest, the
                // DropDownList box is taken as the type list and the DropDown box as the name
                // field.
                ComboBox[] boxes = All(f).Where(x => x.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToArray();
                // Type 0 keeps the dialog's default type; type 2 selects index 1.
                if (type > 0) boxes.First(b => b.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = type - 1;
                boxes.First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Press(f, "Save", "Open");
            };
        }

        static Action<Form> Password(string text)
        {
            return f => { All(f).OfType<TextBox>().First().Text = text; Press(f, "确定"); };
        }

        static readonly Action<Form> Close = f => f.Close();
        static readonly Action<Form> Cancel = f => Press(f, "取消");

        static List<MindMap_Node> Tree(Window w) { return w.Get<List<MindMap_Node>>("_mindMap_Tree"); }
        /// <summary>
        /// The facts expect the file name without its extension here, e.g. "计划" after saving
        /// 计划.ixzt.
        /// </summary>
        static string Tab(Window w) { return w.Get<Bar>("DrawWork").SelectedDockContainerItem.Text; }

        static void Select(Window w, MindMap_Node n)
        {
            // Sets both the topic's flag and the window's selected-topic field, since the handlers
            // called afterwards act on the selection.
            n.Selected = true;
            w.Set("_mindMap_SelectedNode", n);
        }

        /// <summary>Centre topic with a child (font, note, picture) and grandchild, a floating topic and a relation line from the child to it.</summary>
        static void Build(Window w)
        {
            MindMap_Node root = Tree(w)[0];
            Select(w, root);
            // Adds root.Children[0]; the next click is expected to add under child, so this click
            // must leave the new child selected.
            w.Click("子主题ToolStripMenuItem_Click");
            MindMap_Node child = root.Children[0];
            child.ChangeFont(new Font("宋体", 15f, FontStyle.Italic));
            child.AddNote("笔记内容");
            child.AddImage(new Bitmap(40, 20));
            w.Click("子主题ToolStripMenuItem_Click");
            child.Children[0].ChangeFontColor(Color.Green);
            // With nothing selected, 迷你主题ToolStripMenuItem_Click places a floating topic at the
            // stored mouse point, which AssertBuilt reads back as (300, 200).
            w.Set("_mindMap_SelectedNode", null);
            w.Set("_mindMap_MouseX", 300);
            w.Set("_mindMap_MouseY", 200);
            w.Click("迷你主题ToolStripMenuItem_Click");
            MindMap_Node mini = w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0][0];
            MindMap_Relation r = new MindMap_Relation(child, mini) { Message = "因为", RelationColor = Color.Red, LineWidth = 4f };
            // The relation goes both into page 0's list and into child's own list; AssertBuilt
            // checks that both hold the same object.
            w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[0].Add(r);
            child.AddRelation(r);
        }

        static void AssertBuilt(Window w, int page)
        {
            // The page index is 0 for a window started with the file, and 1 when the map is opened
            // beside the default page.
            MindMap_Node root = Tree(w)[page], child = root.Children[0];
            Assert.Equal("中心主题", root.Mmm.Word);
            Assert.Equal(new Size(110, 88), root.Mmm.BackGroundImage.Size);
            Assert.Equal(15f, child.Font.Size);
            Assert.Equal(FontStyle.Italic, child.Font.Style);
            Assert.Equal(Color_Random.getColor(0).ToArgb(), child.Color.ToArgb());
            Assert.Equal("笔记内容", child.Notes);
            // Expects 100x75 although a 40x20 bitmap was added, so the stored picture is not the
            // bitmap as given.
            Assert.Equal(new Size(100, 75), child.Image.Size);
            Assert.Equal("子主题", child.Children[0].Mmm.Word);
            Assert.Equal(Color.Green.ToArgb(), child.Children[0].FontColor.ToArgb());
            MindMap_Node mini = w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[page].Single();
            Assert.Equal(new Point(300, 200), new Point(mini.X, mini.Y));
            MindMap_Relation r = w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[page].Single();
            Assert.Equal("因为", r.Message);
            Assert.Equal(4f, r.LineWidth);
            Assert.Equal(Color.Red.ToArgb(), r.RelationColor.ToArgb());
            // Same rather than Equal: after a reload, the relation's ends must be the very message
            // objects of the loaded topics.
            Assert.Same(child.Mmm, r.Start.Mmm);
            Assert.Same(mini.Mmm, r.End.Mmm);
            Assert.Same(r, child.Relation.Single());
        }

        [Fact]
        public void SaveAsksNameForNewMapOnly()
        {
            using (Window w = new Window())
            {
                // Only the first save of an unnamed map is expected to ask for a name.
                Answer(FileDialog(F("计划.ixzt")));
                w.Click("MindMap_saveFile_Click");
                Assert.Equal(F("计划.ixzt"), w.Get<List<string>>("_mindMap_Name")[0]);
                Assert.Equal("计划", Tab(w));
                Assert.True(w.Get<List<bool>>("_mindMap_IsSave")[0]);
                Assert.Equal("中心主题", MindMap_Stream.openMap(F("计划.ixzt")).Tree.Word);

                // Armed in case a dialog shows; Assert.Single(shown) then proves that the second
                // save asked nothing.
                Answer(Close);
                Tree(w)[0].Mmm.Word = "新计划";
                w.Click("MindMap_saveFile_Click");
                Assert.Equal("新计划", MindMap_Stream.openMap(F("计划.ixzt")).Tree.Word);
                Assert.Single(shown);
            }
        }

        [Fact]
        public void SavingANamedMapDropsItsMarkerSoTheNextChangeCountsAgain()
        {
            using (Window w = new Window())
            {
                PictureBox pic = w.Get<List<PictureBox>>("_mindMap_Canvas")[0];
                w.Get<List<string>>("_mindMap_Name")[0] = F("plan.ixzt");
                // A left mouse down on the canvas counts as a change to the page.
                w.Call("PictureBox_MouseDown", pic, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                w.Click("MindMap_saveFile_Click");
                Assert.Equal("plan", Tab(w));
                w.Call("PictureBox_MouseDown", pic, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // The save had set the flag true; the next change sets it false again.
                Assert.False(w.Get<List<bool>>("_mindMap_IsSave")[0]);
            }
        }

        [Fact]
        public void StartWithFileAndOpenBringEverythingBack()
        {
            using (Window w = new Window())
            {
                w.Main.Show();
                Build(w);
                Answer(FileDialog(F("map.ixzt")));
                w.Click("MindMap_saveFile_Click");
                // A second file, so that opening it adds a page instead of switching to the map
                // already open.
                File.Copy(F("map.ixzt"), F("copy.ixzt"));
                using (Window started = new Window(F("map.ixzt")))
                {
                    AssertBuilt(started, 0);
                    Assert.Equal("map", Tab(started));
                }
                // Starting with a file puts its path at the top of the recent-files log.
                Assert.Equal(F("map.ixzt"), File.ReadAllLines(MindMap_Stream.GetMindMapPath() + "/logfile/logfile.zl")[0]);

                Answer(FileDialog(F("copy.ixzt")));
                w.Click("MindMap_openFile_Click");
                Assert.Equal(2, Tree(w).Count);
                Assert.Equal("copy", Tab(w));
                AssertBuilt(w, 1);

                Answer(FileDialog(F("map.ixzt")));
                w.Click("MindMap_openFile_Click");
                // Opening a map that is already open adds no page and selects its tab at index 0.
                Assert.Equal(2, Tree(w).Count);
                Assert.Equal(0, w.Get<Bar>("DrawWork").SelectedDockTab);
            }
        }

        /// <summary>
        /// Item 0 is a header; the file names follow it, newest first.
        /// </summary>
        static string[] Recent(Window w) { return w.Get<GalleryContainer>("galleryContainer2").SubItems.Cast<BaseItem>().Select(i => i.Text).ToArray(); }

        /// <summary>
        /// PerformClick is non-public, so it is reached through reflection.
        /// </summary>
        static void Press(BaseItem item) { typeof(BaseItem).GetMethod("PerformClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null); }

        [Fact]
        public void RecentMapsAreListedNewestFirstAndOpenFromTheMenu()
        {
            using (Window w = new Window())
            {
                w.Main.Show();
                Answer(FileDialog(F("map.ixzt")));
                w.Click("MindMap_saveFile_Click");
                File.Copy(F("map.ixzt"), F("a.ixzt"));
                File.Copy(F("map.ixzt"), F("b.ixzt"));
                Answer(FileDialog(F("a.ixzt")));
                w.Click("MindMap_openFile_Click");
                Answer(FileDialog(F("b.ixzt")));
                w.Click("MindMap_openFile_Click");
                Assert.Equal(new[] { "最近使用的文档", "b.ixzt", "a.ixzt" }, Recent(w).Take(3));
            }
            // A fresh window has to read the list back from the log file on disk.
            using (Window w = new Window())
            {
                w.Main.Show();
                Assert.Equal(new[] { "b.ixzt", "a.ixzt" }, Recent(w).Skip(1).Take(2));
                // Index 2 is a.ixzt, the second file; opening it adds a page and moves it to the
                // front.
                Press(w.Get<GalleryContainer>("galleryContainer2").SubItems[2]);
                Assert.Equal(2, Tree(w).Count);
                Assert.Equal("a", Tab(w));
                Assert.Equal(new[] { "a.ixzt", "b.ixzt" }, Recent(w).Skip(1).Take(2));
            }
        }

        [Fact]
        public void ClearListEmptiesTheRecentMapsForGood()
        {
            // Seeds the shared log so that the list has an entry to clear.
            MindMap_Stream.saveList(F("a.ixzt"), MindMap_Stream.GetMindMapPath() + "/logfile/logfile.zl");
            using (Window w = new Window())
            {
                w.Main.Show();
                Press(w.Get<ButtonItem>("MindMap_clearList"));
                Assert.Equal(new[] { "最近使用的文档", "清除列表" }, Recent(w));
            }
            // A new window rebuilds the list from the log, proving the clear reached the disk.
            using (Window w = new Window())
            {
                w.Main.Show();
                Assert.Equal(new[] { "最近使用的文档", "清除列表" }, Recent(w));
            }
        }

        [Fact]
        public void RelationOfAReopenedMapIsDeletedFromItsTopicsMenu()
        {
            using (Window w = new Window())
            {
                Build(w);
                Answer(FileDialog(F("map.ixzt")));
                w.Click("MindMap_saveFile_Click");
            }
            // Reopening builds new topic objects, so the delete must find the relation through
            // them.
            using (Window w = new Window(F("map.ixzt")))
            {
                MindMap_Node child = Tree(w)[0].Children[0], mini = w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0][0];
                Select(w, child);
                // 删除联系ToolStripMenuItem_Click shows a message that is closed here; a left click 2
                // pixels inside the floating topic then completes the deletion.
                Answer(Close);
                w.Click("删除联系ToolStripMenuItem_Click");
                Select(w, mini);
                w.Call("PictureBox_MouseClick", w.Get<List<PictureBox>>("_mindMap_Canvas")[0], new MouseEventArgs(MouseButtons.Left, 1, mini.X + 2, mini.Y + 2, 0));
                Assert.Empty(w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[0]);
                Assert.Empty(child.Relation);
            }
        }

        [Fact]
        public void OpenRefusesFileThatIsNoMap()
        {
            File.WriteAllText(F("text.ixzt"), "只是一段文字");
            using (Window w = new Window())
            {
                // Two windows are answered: the file dialog, then a message titled 打开文件 that is
                // closed.
                Answer(FileDialog(F("text.ixzt")), Close);
                w.Click("MindMap_openFile_Click");
                Assert.Single(Tree(w));
                Assert.Equal("打开文件", shown[1]);
            }
        }

        [Fact]
        public void StartWithFileThatIsNoMapOpensAPlainWindow()
        {
            File.WriteAllText(F("notes.txt"), "只是一段文字");
            // Armed before the constructor, which shows its message while starting.
            Answer(Close);
            using (Window w = new Window(F("notes.txt")))
            {
                Assert.Equal("中心主题", Tree(w).Single().Mmm.Word);
                // The window falls back to one default page with the default tab caption.
                Assert.Equal("心智图1", Tab(w));
            }
        }

        [Fact]
        public void EncryptedMapOpensOnlyWithItsPassword()
        {
            using (Window w = new Window())
            {
                Answer(Password("芝麻开门"));
                w.Click("MindMap_encryption_Click");
                // Setting the name directly skips the save dialog.
                w.Get<List<string>>("_mindMap_Name")[0] = F("secret.ixzt");
                w.Click("MindMap_saveFile_Click");
                // After the save, the window's password field is empty again.
                Assert.Equal("", w.Get<string>("password"));
            }
            // The password prompt comes from the constructor, so the answer is armed first.
            Answer(Password("芝麻开门"));
            using (Window w = new Window(F("secret.ixzt")))
            {
                Assert.Equal("中心主题", Tree(w)[0].Mmm.Word);
                Assert.Equal("密码", shown.Last());
            }
        }

        [Fact]
        public void ExportWritesPageInChosenType()
        {
            // Pairs each extension with the first two bytes its file is expected to start with;
            // the order follows the dialog's type list, counted from 1.
            var types = new[] { new { Ext = ".jpg", Head = new byte[] { 0xFF, 0xD8 } }, new { Ext = ".bmp", Head = new byte[] { 0x42, 0x4D } }, new { Ext = ".png", Head = new byte[] { 0x89, 0x50 } } };
            using (Window w = new Window())
            {
                for (int i = 0; i < types.Length; i++)
                {
                    // The name has no extension; the chosen type decides which one the file gets.
                    Answer(FileDialog(F("page"), i + 1));
                    try { w.Click("MindMap_outTo_Click"); }
                    catch (System.ComponentModel.Win32Exception) { } // Process.Start finds no viewer under Mono
                    Assert.Equal(types[i].Head, File.ReadAllBytes(F("page" + types[i].Ext)).Take(2).ToArray());
                    // Every type is also expected to produce the same fixed pixel size.
                    using (Bitmap b = new Bitmap(F("page" + types[i].Ext))) Assert.Equal(new Size(1754, 1240), b.Size);
                }
            }
        }

        [Fact]
        public void AutoSaveSavesCurrentMapOnItsIntervalUntilStopped()
        {
            using (Window w = new Window())
            {
                Timer timer2 = w.Get<Timer>("timer2");
                w.Click("_10S_Click");
                Assert.True(timer2.Enabled);
                // 600000 ms is ten minutes.
                Assert.Equal(600000, timer2.Interval);
                Assert.True(w.Get<ButtonItem>("_10S").Checked);
                Assert.False(w.Get<ButtonItem>("_5S").Checked);
                w.Get<List<string>>("_mindMap_Name")[0] = F("auto.ixzt");
                // Calls the tick handler directly instead of waiting out the interval.
                w.Click("timer2_Tick");
                Assert.Equal("中心主题", MindMap_Stream.openMap(F("auto.ixzt")).Tree.Word);
                // buttonItem4_Click stops auto-save and moves the check mark to Stop_Timer.
                w.Click("buttonItem4_Click");
                Assert.False(timer2.Enabled);
                Assert.False(w.Get<ButtonItem>("_10S").Checked);
                Assert.True(w.Get<ButtonItem>("Stop_Timer").Checked);
            }
        }

        [Fact]
        public void UndoRedoAndCopyPasteOfTopics()
        {
            using (Window w = new Window())
            {
                Build(w);
                Assert.Single(Tree(w)[0].Children);
                // Undo takes back the latest change first, the floating topic and then the
                // grandchild; redo puts the grandchild back.
                w.Click("MindMap_revocation_Click");
                Assert.Empty(w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]);
                w.Click("MindMap_revocation_Click");
                Assert.Empty(Tree(w)[0].Children[0].Children);
                w.Click("MindMap_redo_Click");
                Assert.Single(Tree(w)[0].Children[0].Children);

                MindMap_Node root = Tree(w)[0];
                Select(w, root.Children[0]);
                w.Click("MindMap_copy_Click");
                Select(w, root);
                w.Click("MindMap_paste_Click");
                Assert.Equal(2, root.Children.Count);
                MindMap_Node pasted = root.Children[1];
                // A distinct message object shows the paste made a copy, which still carries the
                // note and the grandchild.
                Assert.NotSame(root.Children[0].Mmm, pasted.Mmm);
                Assert.Equal("笔记内容", pasted.Notes);
                Assert.Equal("子主题", pasted.Children.Single().Mmm.Word);
            }
        }

        [Fact]
        public void PasswordMapRefusedOnCancelOrWrongPassword()
        {
            MindMap_Map map = new MindMap_Map { Tree = new MindMap_Message("主题", 0, 0) };
            // Saved with the password "pw" straight through the stream class, with no window
            // involved.
            MindMap_Stream.saveMap(map, F("locked.ixzt"), "pw");
            Answer(Cancel);
            Assert.Null(MindMap_Stream.openMap(F("locked.ixzt")));
            // "PW" differs only in case and is still refused; a message titled 打开文件 follows and is
            // closed.
            Answer(Password("PW"), Close);
            Assert.Null(MindMap_Stream.openMap(F("locked.ixzt")));
            // The list collects over both Answer calls: two prompts, then the refusal message.
            Assert.Equal(new[] { "密码", "密码", "打开文件" }, shown);
        }

        [Fact]
        public void SaveListKeepsRecentFilesNewestFirstOnce()
        {
            string log = F("log.zl");
            // Trace: [a], then [b, a]; then a moves back to the top, giving [a, b] with no
            // duplicate.
            MindMap_Stream.saveList("a.ixzt", log);
            MindMap_Stream.saveList("b.ixzt", log);
            MindMap_Stream.saveList("a.ixzt", log);
            Assert.Equal(new[] { "a.ixzt", "b.ixzt" }, File.ReadAllLines(log));
        }

        [Fact]
        public void RelationScalesLikeTopicsAndEndsOnTheirEdges()
        {
            MindMap_Node a = new MindMap_Node("甲", 100, 100, MindMap_Type.Father), b = new MindMap_Node("乙", 500, 100, MindMap_Type.Father);
            MindMap_Relation r = new MindMap_Relation(a, b) { M1 = new Point(105, 57), M2 = new Point(300, 20), M3 = new Point(499, 9) };
            // The expected values match dividing each coordinate by the second argument with
            // integer division, then multiplying by the first: 105/10=10, ×11=110; 499/10=49,
            // ×11=539; 9/10=0. Scaling back with (10, 11) gives 110/11×10=100 and 55/11×10=50.
            r.reSizeM(11, 10);
            Assert.Equal(new[] { new Point(110, 55), new Point(330, 22), new Point(539, 0) }, new[] { r.M1, r.M2, r.M3 });
            r.reSizeM(10, 11);
            Assert.Equal(new Point(100, 50), r.M1);

            // A fresh relation with unmoved control points yields five points; the first, middle
            // and last are checked.
            Point[] p = new MindMap_Relation(a, b).DrawRelation();
            Assert.Equal(5, p.Length);
            Assert.True(OnEdge(a, p[0]), "starts on the start topic's edge");
            Assert.True(OnEdge(b, p[4]), "ends on the end topic's edge, where the arrow shows");
            Assert.True(p[2].Y < a.Y && p[2].X > a.X && p[2].X < b.X, "label point between the topics, above them");
        }

        static bool OnEdge(MindMap_Node n, Point p)
        {
            // Accepts a point from one pixel outside the border to two pixels inside it: for X=100
            // and Width=60, X values 99 to 101 and 158 to 161 qualify, and likewise for Y.
            return new Rectangle(n.X - 1, n.Y - 1, n.Width + 3, n.Height + 3).Contains(p) && !new Rectangle(n.X + 2, n.Y + 2, n.Width - 4, n.Height - 4).Contains(p);
        }
    }
}
