/*
 * Opens the main window's insert dialogs (new page, icon, gallery, class picture, hyperlink, note,
 * data) and answers them through their controls with Dialogs.OnShown while the opening handler
 * blocks. It then checks what lands on the selected topic or, with nothing selected, on the first
 * page's floating list at the last recorded mouse position. A picked file and the stored image are
 * compared by their centre pixels, because the stored image is resized. The hyperlink fact puts a
 * stubs/bin directory first on PATH and reads the file named by MINDMAP_STUB_LOG to see which
 * explorer commands were launched. MainWindowTests reuses Pick.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace 心智图1._0.Tests
{
    /// <summary>The insert dialogs answered through their controls while the handler that opens them waits.</summary>
    public class InsertDialogTests : IDisposable
    {
        /// <summary>
        /// Non-public instance members, used to reach PerformClick and OnNodeMouseClick through
        /// reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        readonly Window w = new Window();
        readonly MindMap_Node topic;

        /// <summary>A child topic of the first page's centre, selected.</summary>
        public InsertDialogTests()
        {
            w.Set("_mindMap_SelectedNode", w.Get<List<MindMap_Node>>("_mindMap_Tree")[0]);
            w.Click("子主题ToolStripMenuItem_Click");
            topic = w.Get<MindMap_Node>("_mindMap_SelectedNode");
        }

        public void Dispose() { w.Dispose(); }

        /// <summary>
        /// Floating topics and pictures of the first page; the list is read anew on each access, so
        /// items added by handlers are seen.
        /// </summary>
        List<MindMap_Node> Floating { get { return w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]; } }

        /// <summary>
        /// Clears the selection and records a mouse position; the insert handlers are expected to
        /// put a floating item exactly at this point.
        /// </summary>
        void Deselect(int x, int y)
        {
            w.Set("_mindMap_SelectedNode", null);
            w.Set("_mindMap_MouseX", x);
            w.Set("_mindMap_MouseY", y);
        }

        /// <summary>
        /// A picked file and the stored image differ in size, so only their centre pixels are
        /// compared.
        /// </summary>
        static Color Middle(Bitmap b) { return b.GetPixel(b.Width / 2, b.Height / 2); }

        /// <summary>Clicks the picture button at index in the next picture dialog (or 取消 for -1); gives the clicked file.</summary>
        internal static Func<string> Pick<T>(int index, string ok = null) where T : Form
        {
            // Stays empty until the dialog is answered, and also when index is negative.
            string file = "";
            Dialogs.OnShown<T>(f =>
            {
                if (index < 0) { Dialogs.Press(f, "buttonX1"); return; }
                ItemPanel panel = (ItemPanel)Dialogs.Find(f, "itemPanel1");
                // The sub-items of all panel items are flattened in order, so index counts across
                // groups; an index past the end throws from ElementAt.
                BaseItem item = panel.Items.Cast<BaseItem>().SelectMany(c => c.SubItems.Cast<BaseItem>()).ElementAt(index);
                // The item's Name is taken as the picked file's path, which the facts then load as
                // a bitmap.
                file = item.Name;
                typeof(BaseItem).GetMethod("PerformClick", Private).Invoke(item, null);
                // ok names a confirming button, for dialogs where clicking a picture does not
                // finish the choice.
                if (ok != null) Dialogs.Press(f, ok);
            });
            // Returns a closure because the file is known only after the dialog has been answered;
            // call it after the click.
            return () => file;
        }

        void Answer<T>(string handler, string text, string button, Action<T> more = null) where T : Form
        {
            // The answer is registered before the click, because the click blocks until the dialog
            // closes.
            Dialogs.OnShown<T>(f => { Dialogs.Find(f, "textBox1").Text = text; if (more != null) more(f); Dialogs.Press(f, button); });
            w.Click(handler);
        }

        void Click(int x, int y)
        {
            // Calls the canvas handler with the first page's canvas as sender and a single left
            // click at (x, y).
            w.Call("PictureBox_MouseClick", w.Get<List<PictureBox>>("_mindMap_Canvas")[0], new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void NewMakesAPageWhoseCentreHasThePickedPictureAndNoneWhenClosed()
        {
            // The window is shown so the dock bar holds real pages; cancelling the centre-picture
            // list must add no page.
            w.Main.Show();
            Bar dock = w.Get<Bar>("DrawWork");
            Pick<CenterList>(-1);
            w.Click("MindMap_newFile_Click");
            Assert.Single(dock.Items);
            Func<string> picked = Pick<CenterList>(1);
            w.Click("MindMap_newFile_Click");
            Assert.Equal(2, dock.Items.Count);
            MindMap_Node centre = w.Get<List<MindMap_Node>>("_mindMap_Tree")[1];
            Assert.Equal(MindMap_Type.Center, centre.Type);
            // The new centre's background must be 110×88, and its middle pixel must match the
            // picked file's.
            Assert.Equal(new Size(110, 88), centre.Mmm.BackGroundImage.Size);
            Assert.Equal(Middle(new Bitmap(picked())), Middle(centre.Mmm.BackGroundImage));
            Assert.StartsWith(MindMap_Stream.GetMindMapPath() + "/Image/CenterImage/", picked());
        }

        [Fact]
        public void IconGoesOnTheTopicAtTwiceItsTextHeightOrFloatsAtTheLastClickAndCanBeDeleted()
        {
            // width is the topic's width without an icon; adding the icon must widen the topic,
            // and deleting it must restore exactly this width.
            int width = topic.Width;
            Pick<MindMap_Icon>(-1);
            w.Click("MindMap_iconToNode_Click");
            Assert.Null(topic.Icon);
            Func<string> picked = Pick<MindMap_Icon>(0);
            w.Click("MindMap_iconToNode_Click");
            // The icon's side is twice the truncated height of the topic's word in its font: a
            // word 21 px high gives a 42×42 icon and a topic at least 42 px wider.
            int text = Graphics.FromImage(new Bitmap(1, 1)).MeasureString(topic.Mmm.Word, topic.Font).ToSize().Height;
            Assert.Equal(new Size(2 * text, 2 * text), topic.Icon.Size);
            Assert.Equal(Middle(new Bitmap(picked())), Middle(topic.Icon));
            Assert.True(topic.Width >= width + 2 * text);
            w.Click("toolStripMenuItem4_Click");
            Assert.Null(topic.Icon);
            Assert.Equal(width, topic.Width);

            // With no selection, the icon becomes an Image-type floating node at the recorded
            // mouse position, sized 100×75.
            Deselect(300, 200);
            Pick<MindMap_Icon>(-1);
            w.Click("MindMap_iconToNode_Click");
            Assert.Empty(Floating);
            Pick<MindMap_Icon>(2);
            w.Click("MindMap_iconToNode_Click");
            MindMap_Node icon = Floating.Single();
            Assert.Equal(MindMap_Type.Image, icon.Type);
            Assert.Equal(new Point(300, 200), new Point(icon.X, icon.Y));
            Assert.Equal(new Size(100, 75), icon.Image.Size);
        }

        [Fact]
        public void GalleryAndSubjectPicturesGoOnTheTopicAndRelayoutOrFloatAtTheLastClick()
        {
            // below is a second main branch added after topic; the gallery picture must push it
            // down so that it starts under the grown topic.
            MindMap_Node centre = w.Get<List<MindMap_Node>>("_mindMap_Tree")[0];
            w.Set("_mindMap_SelectedNode", centre);
            w.Click("子主题ToolStripMenuItem_Click");
            MindMap_Node below = w.Get<MindMap_Node>("_mindMap_SelectedNode");
            w.Set("_mindMap_SelectedNode", topic);
            Func<string> picked = Pick<MindMap_Gallery>(0);
            w.Click("buttonItem3_Click");
            Assert.Equal(new Size(100, 75), topic.Image.Size);
            Assert.Equal(Middle(new Bitmap(picked())), Middle(topic.Image));
            Assert.True(below.Y >= topic.Y + topic.Height, "the next topic overlaps the grown one");

            Deselect(400, 300);
            Pick<MindMap_Gallery>(-1);
            w.Click("buttonItem3_Click");
            Assert.Empty(Floating);
            // The first tree node is clicked before the pick. The Pick registered inside this
            // answer runs on a later idle pass while the dialog is still modal, so it comes after
            // the node click. buttonX1 is then pressed to take the picture.
            Dialogs.OnShown<MindMap_ClassImage>(f =>
            {
                TreeView tree = Controls(f).OfType<DevComponents.AdvTree.AdvTree>().First();
                typeof(TreeView).GetMethod("OnNodeMouseClick", Private).Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });
                Pick<MindMap_ClassImage>(1, "buttonX1");
            });
            w.Click("buttonItem2_Click");
            MindMap_Node picture = Floating.Single();
            Assert.Equal(new Point(400, 300), new Point(picture.X, picture.Y));
            Assert.Equal(new Size(100, 75), picture.Image.Size);
        }

        static IEnumerable<Control> Controls(Control c)
        {
            // Every descendant control, depth first, each parent before its own children.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k)));
        }

        [Fact]
        public void PictureSizesFollowItsShapeAndItsHandlesResizeItToAtLeast10px()
        {
            int y = topic.Y;
            // A 30×90 picture is scaled into a 75×100 box and the topic rises by the picture's
            // height; a square gets 75×75 and a wide picture 100×75.
            topic.AddImage(new Bitmap(30, 90));
            Assert.Equal(new Size(75, 100), topic.Image.Size);
            Assert.Equal(y - 100, topic.Y);
            Assert.Equal(new Size(75, 75), new MindMap_Node(new Bitmap(40, 40), 0, 0).Image.Size);
            Assert.Equal(new Size(100, 75), new MindMap_Node(new Bitmap(90, 30), 0, 0).Image.Size);

            // A 120×90 picture is wide, so it becomes 100×75 and covers 200 to 300 across and 100
            // to 175 down.
            MindMap_Node picture = new MindMap_Node(new Bitmap(120, 90), 200, 100);
            Floating.Add(picture);
            PictureBox canvas = w.Get<List<PictureBox>>("_mindMap_Canvas")[0];
            Action<string, int, int> mouse = (h, x, y2) => w.Call(h, canvas, new MouseEventArgs(MouseButtons.Left, 1, x, y2, 0));
            // A press inside the picture selects it, and a double click comes before the handle
            // drags.
            mouse("PictureBox_MouseDown", 250, 130);
            w.Call("PictureBox_MouseDoubleClick", canvas, EventArgs.Empty);
            // Dragging from near the right edge to x = 340 must give width 140, which is 340 −
            // 200, the pointer less the left edge, not 100 plus the drag distance of 45; the
            // height stays 75.
            mouse("PictureBox_MouseDown", 295, 130);
            mouse("PictureBox_MouseMove", 340, 130);
            mouse("PictureBox_MouseUp", 340, 130);
            Assert.Equal(new Size(140, 75), picture.Image.Size);
            // Grabbed near the new lower-right corner (340, 175) and dragged up and to the left of
            // the picture's origin, both sizes would become negative, and 10 px is the expected
            // floor.
            mouse("PictureBox_MouseDown", 335, 174);
            mouse("PictureBox_MouseMove", 150, 50);
            mouse("PictureBox_MouseUp", 150, 50);
            Assert.Equal(new Size(10, 10), picture.Image.Size);
        }

        [Fact]
        public void LinkShowsTheLinkOrFileIconAndAClickOnItRunsExplorer()
        {
            // PATH gets stubs/bin in front with ':' as the separator, so a program named explorer
            // in that folder is found first. It writes its command lines to the log named here.
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("MINDMAP_STUB_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Bin() + ":" + Environment.GetEnvironmentVariable("PATH"));
            int width = topic.Width;
            Answer<MindMap_AddLink>("MindMap_hyperlinkToNode_Click", "www.example.com", "buttonX1");
            Assert.Equal("http://www.example.com", topic.Link);
            Assert.Equal(LinkType.URL, topic.LinkType);
            Assert.Equal(width + 28, topic.Width);
            Click(topic.X + topic.Width - 10, topic.Y + topic.Height / 2);

            Bitmap fileIcon = topic.FileIcon;
            // With radioButton2 checked, the same dialog makes a file link; the path is kept as
            // typed, and a new file icon replaces the old one.
            Answer<MindMap_AddLink>("MindMap_hyperlinkToNode_Click", "/tmp/报告.docx", "buttonX1", f => ((RadioButton)Dialogs.Find(f, "radioButton2")).Checked = true);
            Assert.Equal("/tmp/报告.docx", topic.Link);
            Assert.Equal(LinkType.File, topic.LinkType);
            Assert.NotSame(fileIcon, topic.FileIcon);
            Click(topic.X + topic.Width - 10, topic.Y + topic.Height / 2);
            // This click is near the left edge, away from the link icon, and must launch nothing,
            // so the log holds exactly two lines.
            Click(topic.X + 5, topic.Y + topic.Height / 2);

            string expected = "explorer http://www.example.com\nexplorer /n,/tmp/报告.docx\n";
            // The launches run outside this process, so the log is polled for up to 50 × 100 ms
            // before the final comparison.
            for (int i = 0; i < 50 && File.ReadAllText(log) != expected; i++) Thread.Sleep(100);
            Assert.Equal(expected, File.ReadAllText(log));
            File.Delete(log);

            w.Click("删除超链接ToolStripMenuItem_Click");
            Assert.Null(topic.Link);
            Assert.Equal(width, topic.Width);
        }

        /// <summary>
        /// CallerFilePath supplies this source file's path at compile time; stubs/bin lies two
        /// folders up from its directory.
        /// </summary>
        static string Bin([CallerFilePath] string here = "") { return Path.GetFullPath(Path.GetDirectoryName(here) + "/../../stubs/bin"); }

        [Fact]
        public void EmptyOrCancelledLinkChangesNothing()
        {
            // A blank address confirmed with OK and a real address answered with buttonX2 must
            // both leave the link unset.
            Answer<MindMap_AddLink>("MindMap_hyperlinkToNode_Click", "  ", "buttonX1");
            Answer<MindMap_AddLink>("MindMap_hyperlinkToNode_Click", "www.example.com", "buttonX2");
            Assert.Null(topic.Link);
        }

        [Fact]
        public void NoteShowsItsIconItsBalloonOnTheUpperHalfAndCanBeDeleted()
        {
            int height = topic.Height;
            // A cancel leaves Notes as the empty string. The note row adds 18 px, and that extra
            // height must survive the relayout that ChangeColor causes.
            Answer<MindMap_EditNote>("MindMap_notesToNode_Click", "第一行\n第二行", "buttonX2");
            Assert.Equal("", topic.Notes);
            Answer<MindMap_EditNote>("MindMap_notesToNode_Click", "第一行\n第二行", "buttonX1");
            Assert.Equal("第一行\n第二行", topic.Notes);
            Assert.Equal(height + 18, topic.Height);
            topic.ChangeColor(Color.Red);
            Assert.Equal(height + 18, topic.Height);
            // The note icon sits near the top-right corner: a point 9 px in from the right and 9
            // px down counts as on it, and a point 5 px from the left does not.
            Assert.True(topic.isEnterNote(topic.X + topic.Width - 9, topic.Y + 9) && !topic.isEnterNote(topic.X + 5, topic.Y + 9));
            // A click near the bottom opens no balloon; a click near the top places balloonPanel
            // at the topic's corner offset by (4, 2).
            Click(topic.X + 5, topic.Y + topic.Height - 3);
            Assert.Null(w.Get<Panel>("balloonPanel"));
            Click(topic.X + 5, topic.Y + 3);
            Assert.Equal(new Point(topic.X + 4, topic.Y + 2), w.Get<Panel>("balloonPanel").Location);
            Answer<MindMap_EditNote>("MindMap_notesToNode_Click", "x", "buttonX2");
            Assert.Equal("第一行\n第二行", topic.Notes);
            w.Click("删除笔记ToolStripMenuItem_Click");
            Assert.Equal("", topic.Notes);
            Assert.Equal(height, topic.Height);
        }

        [Fact]
        public void DataIsShownUnderTheTopicUnlessUnchangedOrCancelledAndCanBeDeleted()
        {
            int height = topic.Height;
            // Confirming an empty value leaves Data null, while the later delete sets it to the
            // empty string; the extra data height must also survive ChangeColor.
            Answer<MindMap_DataInput>("MindMap_dataToNode_Click", "", "buttonX1");
            Assert.Null(topic.Data);
            Answer<MindMap_DataInput>("MindMap_dataToNode_Click", "42", "buttonX1");
            Assert.Equal("42", topic.Data);
            Assert.True(topic.Height > height);
            int withData = topic.Height;
            topic.ChangeColor(Color.Red);
            Assert.Equal(withData, topic.Height);
            Answer<MindMap_DataInput>("MindMap_dataToNode_Click", "7", "buttonX2");
            Assert.Equal("42", topic.Data);
            w.Click("删除数据ToolStripMenuItem_Click");
            Assert.Equal("", topic.Data);
            Assert.Equal(height, topic.Height);
        }
    }
}
