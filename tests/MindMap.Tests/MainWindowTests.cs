/*
 * Drives the main window's editing commands the way its controls would. Items are clicked through
 * PerformClick or their Click delegates, canvas and key events are raised through the protected
 * On… methods, and modal windows are answered by a polling timer. Each fact starts from a shown
 * window with one page whose centre is Root. Child builds branches through the insert ribbon and
 * leaves the new topic selected, and the next command acts on that topic. Results are read from
 * the window's private lists and checked by position, child order and flags, or for the whole tree
 * through Snapshot; the captions of answered windows collect in shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace 心智图1._0.Tests
{
    /// <summary>
    /// The main window's editing jobs, raised through the items and canvas events InitializeComponent and NewDock wire.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Public and non-public instance members, so that protected On… methods and event backing
        /// fields can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Window w = new Window();
        /// <summary>
        /// Captions of the windows that Answer responded to, in order.
        /// </summary>
        readonly List<string> shown = new List<string>();
        /// <summary>
        /// Only one Answer timer exists at a time; Dispose releases the last one.
        /// </summary>
        Timer timer;

        /// <summary>
        /// The window is shown so that Visible, scrolling and dock tabs behave as they do on
        /// screen.
        /// </summary>
        public MainWindowTests() { w.Main.Show(); }

        public void Dispose()
        {
            timer?.Dispose();
            w.Dispose();
        }

        MindMap_Node Root { get { return w.Get<List<MindMap_Node>>("_mindMap_Tree")[0]; } }
        MindMap_Node Sel { get { return w.Get<MindMap_Node>("_mindMap_SelectedNode"); } }
        PictureBox Pic { get { return w.Get<List<PictureBox>>("_mindMap_Canvas")[0]; } }

        /// <summary>
        /// Invokes Control's protected On&lt;ev&gt; through reflection; the call dispatches to the
        /// control's override, so handlers wired to the event run as they would for real input.
        /// </summary>
        static void On(Control c, string ev, EventArgs e) { typeof(Control).GetMethod("On" + ev, Any).Invoke(c, new object[] { e }); }

        /// <summary>Raises an item's event as the item does (a menu item's click, a ButtonItem's Click...).</summary>
        static void Raise(object o, string ev = "Click")
        {
            // Menu items can click themselves. For any other item the event's delegate is read
            // from its backing field.
            if (o is ToolStripItem) { ((ToolStripItem)o).PerformClick(); return; }
            // Walks up the base types until one declares a field named ev, then invokes its
            // delegate with (o, EventArgs.Empty). With nothing subscribed this does nothing; a
            // name that no type declares ends in NullReferenceException once BaseType runs out.
            Type t = o.GetType();
            while (t.GetField(ev, Any | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
            ((Delegate)t.GetField(ev, Any | BindingFlags.DeclaredOnly).GetValue(o))?.DynamicInvoke(o, EventArgs.Empty);
        }

        /// <summary>
        /// The item is looked up by its field name on the window.
        /// </summary>
        void Press(string item) { Raise(w.Get<object>(item)); }

        void Mouse(string ev, int x, int y, MouseButtons b = MouseButtons.Left)
        {
            // The click count is 2 only for DoubleClick.
            On(Pic, "Mouse" + ev, new MouseEventArgs(b, ev == "DoubleClick" ? 2 : 1, x, y, 0));
        }

        void Click(int x, int y, MouseButtons b = MouseButtons.Left)
        {
            // Move, Down, Up and Click come in the order WinForms raises them; the first move,
            // with no button, gives hover tracking the point before the press.
            Mouse("Move", x, y, MouseButtons.None);
            Mouse("Down", x, y, b);
            Mouse("Up", x, y, b);
            Mouse("Click", x, y, b);
        }

        /// <summary>
        /// Clicking a node's middle selects it.
        /// </summary>
        void Select(MindMap_Node n) { Click(n.X + n.Width / 2, n.Y + n.Height / 2); }

        void Drag(int x, int y, int x2, int y2)
        {
            Mouse("Move", x, y, MouseButtons.None);
            Mouse("Down", x, y);
            // Four steps of a quarter of the way each, with integer division: from (10, 10) to
            // (50, 90) the moves land at (20, 30), (30, 50), (40, 70) and (50, 90).
            for (int i = 1; i <= 4; i++) Mouse("Move", x + (x2 - x) * i / 4, y + (y2 - y) * i / 4);
            Mouse("Up", x2, y2);
        }

        /// <summary>Presses, in the next modal window, the button with this text (or closes it after 5 s); its caption goes to shown.</summary>
        void Answer(string button)
        {
            // Any earlier timer is disposed, so only one answer is pending.
            timer?.Dispose();
            timer = new Timer { Interval = 100 };
            int ticks = 0;
            // A Windows Forms timer ticks on the UI thread, which a modal loop keeps pumping, so
            // it can act while the handler that opened the window waits.
            timer.Tick += (o, e) =>
            {
                // The last visible modal form is taken as the newest one, and only its direct
                // child controls are searched for the button's text.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                Control b = f == null ? null : f.Controls.Cast<Control>().FirstOrDefault(c => c.Text == button);
                // ticks counts only the ticks that found a modal form; after more than 50 of them,
                // about 5 s, the form is closed so that a missing button cannot hang the run.
                if (f != null && ++ticks > 50) f.Close();
                if (b == null) return;
                // The timer stops at the first match, so one Answer responds to one window.
                timer.Stop();
                shown.Add(f.Text);
                On(b, "Click", EventArgs.Empty);
            };
            timer.Start();
        }

        /// <summary>
        /// Keys go to the canvas's parent through PreviewKeyDown.
        /// </summary>
        void Key(Keys k) { On(Pic.Parent, "PreviewKeyDown", new PreviewKeyDownEventArgs(k)); }

        /// <summary>Adds a subtopic to n through the insert ribbon and returns it.</summary>
        MindMap_Node Child(MindMap_Node n)
        {
            // Child, and every fact built on it, relies on the new subtopic being left selected.
            Select(n);
            Press("MindMap_childNode");
            return Sel;
        }

        [Fact]
        public void StartShowsCentreTopicOnFirstPage()
        {
            Bar work = w.Get<Bar>("DrawWork");
            Assert.Equal("中心主题", Root.Mmm.Word);
            Assert.Equal(MindMap_Type.Center, Root.Type);
            Assert.Equal(new[] { "心智图1" }, work.Items.Cast<BaseItem>().Select(i => i.Text));
            Assert.Equal(0, work.SelectedDockTab);
            // Root is centred on a 1754 px wide canvas: a centre 200 px wide would sit at x = 777.
            Assert.Equal((1754 - Root.Width) / 2, Root.X);
            Assert.Equal("temp1.ixzt", w.Get<List<string>>("_mindMap_Name").Single());
        }

        [Fact]
        public void ClickSelectsTopicAndPanelShowsItsFont()
        {
            Select(Root);
            Assert.Same(Root, Sel);
            Assert.True(Root.Selected);
            // The panel shows the selected topic's font, which for the centre is size 26 and bold.
            Assert.Equal("26", w.Get<ComboBoxItem>("comboFontSize").Text);
            Assert.True(w.Get<ButtonItem>("buttonFontBold").Checked);
            // (20, 20) is empty canvas, and a click there clears the selection.
            Click(20, 20);
            Assert.Null(Sel);
            Assert.False(Root.Selected);
        }

        [Fact]
        public void DragMovesTopicWithItsSubtree()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Point pa = new Point(a.X, a.Y), p1 = new Point(a1.X, a1.Y);
            // Grabbing 5 px inside a and releasing 40 px right and 60 px down must move both a and
            // its subtopic by exactly (40, 60).
            Drag(a.X + 5, a.Y + 5, a.X + 45, a.Y + 65);
            Assert.Equal(new Point(pa.X + 40, pa.Y + 60), new Point(a.X, a.Y));
            Assert.Equal(new Point(p1.X + 40, p1.Y + 60), new Point(a1.X, a1.Y));
        }

        [Fact]
        public void MainBranchDraggedAcrossCentreMirrors()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            // d is how far a1 sits right of a; after a is dragged across the centre, a1 must sit
            // the same distance to its left.
            int d = a1.X - a.X;
            Assert.True(d > 0);
            Drag(a.X + 5, a.Y + 5, Root.X - 150, a.Y + 5);
            Assert.True(a.X < Root.X);
            Assert.Equal(d, a.X - a1.X);
        }

        [Fact]
        public void MainBranchWithTwoSubtopicsDraggedAcrossCentreMirrorsOnce()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a);
            // Both moves stay left of the centre's middle, and the subtopics must end left of a,
            // so the branch is mirrored once although the pointer moves twice on that side.
            int x = Root.X + Root.Width / 2, y = a.Y + 5;
            Mouse("Move", a.X + 5, y, MouseButtons.None);
            Mouse("Down", a.X + 5, y);
            Mouse("Move", x - 100, y);
            Mouse("Move", x - 150, y);
            Mouse("Up", x - 150, y);
            Assert.True(a1.X < a.X && a2.X < a.X);
        }

        [Fact]
        public void SpaceF12OrDoubleClickEditsTextInPlace()
        {
            MindMap_Node a = Child(Root);
            TextBox tb;
            // Each key opens tb on the canvas with the current word; Return commits the text and
            // removes the box, which leaves the field null.
            foreach (Keys k in new[] { Keys.Space, Keys.F12 })
            {
                Key(k);
                tb = w.Get<TextBox>("tb");
                Assert.Same(Pic, tb.Parent);
                Assert.Equal(a.Mmm.Word, tb.Text);
                tb.Text = k.ToString();
                On(tb, "KeyDown", new KeyEventArgs(Keys.Return));
                Assert.Null(w.Get<TextBox>("tb"));
                Assert.Equal(k.ToString(), a.Mmm.Word);
            }
            // A double click also opens the editor, and text typed into tb reaches the word at
            // once, before any Return.
            Mouse("DoubleClick", a.X + 3, a.Y + 3);
            tb = w.Get<TextBox>("tb");
            tb.Text = "计划";
            Assert.Equal("计划", a.Mmm.Word);
            // Shift+Return keeps the box open for a second line, and a plain Return then commits
            // both lines.
            On(tb, "KeyDown", new KeyEventArgs(Keys.Shift | Keys.Return));
            tb = w.Get<TextBox>("tb");
            tb.Text = "计划\r\n第二行";
            On(tb, "KeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal("计划\r\n第二行", a.Mmm.Word);
        }

        [Fact]
        public void ArrowKeysMoveSelectionAndEnterAddsSibling()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a);
            Select(a1);
            // Down and Up step between siblings, Left goes to the parent, and Right goes back to
            // the first child, a1.
            Key(Keys.Down);
            Assert.Same(a2, Sel);
            Key(Keys.Up);
            Assert.Same(a1, Sel);
            Key(Keys.Left);
            Assert.Same(a, Sel);
            Key(Keys.Right);
            Assert.Same(a1, Sel);
            Select(a);
            // Enter on a main branch adds a sibling after it under Root, of type Father and placed
            // lower.
            Key(Keys.Enter);
            Assert.Equal(2, Root.Children.Count);
            Assert.Same(Root.Children[1], Sel);
            Assert.Equal(MindMap_Type.Father, Sel.Type);
            Assert.True(Sel.Y > a.Y);
        }

        [Fact]
        public void RedDotDragFromCornerMakesSubtopic()
        {
            MindMap_Node a = Child(Root);
            // A click on empty canvas clears the selection first.
            Click(5, 5);
            // The drag starts 8 px right of a's lower-right corner; dropping it 90 px right and 25
            // px down must create a Child topic there, within 2 px.
            int x = a.X + a.Width + 8, y = a.Y + a.Height;
            Drag(x, y, x + 90, y + 25);
            MindMap_Node n = a.Children.Single();
            Assert.Equal(MindMap_Type.Child, n.Type);
            Assert.InRange(n.X - x - 90, -2, 2);
            Assert.InRange(n.Y - y - 25, -2, 2);
            // The same kind of drag from the centre's right side makes a second main branch, of
            // type Father.
            Drag(Root.X + Root.Width + 5, Root.Y + 40, Root.X + Root.Width + 120, Root.Y + 200);
            Assert.Equal(MindMap_Type.Father, Root.Children[1].Type);
            // A drag of only 22 px must not add a topic.
            Drag(a.X + a.Width + 8, a.Y + a.Height, a.X + a.Width + 30, a.Y + a.Height);
            Assert.Single(a.Children);
        }

        [Fact]
        public void CornerToggleCollapsesAndExpandsChildren()
        {
            MindMap_Node a = Child(Root);
            Child(a);
            Click(5, 5);
            // A click 5 px beyond a's lower-right corner toggles folding: the first click folds
            // the branch and the second unfolds it.
            Click(a.X + a.Width + 5, a.Y + a.Height + 5);
            Assert.False(a.ShowChildren);
            Click(a.X + a.Width + 5, a.Y + a.Height + 5);
            Assert.True(a.ShowChildren);
        }

        [Fact]
        public void InsertParentTopicBetweenTopicAndItsParent()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            int x = a1.X;
            Press("MindMap_parentsNode");
            MindMap_Node p = Sel;
            Assert.Same(p, a.Children.Single());
            Assert.Same(a1, p.Children.Single());
            Assert.Same(p, a1.Parents);
            // The new parent takes a1's old X, and a1 moves right by its own width plus 30.
            Assert.Equal(x, p.X);
            Assert.Equal(x + a1.Width + 30, a1.X);
        }

        [Fact]
        public void MiniTopicFloatsWhereCanvasWasClickedAndTakesSubtopics()
        {
            // The click on empty canvas records where the mini topic will float.
            Click(300, 260);
            Press("MindMap_miniNode");
            MindMap_Node m = w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0].Single();
            Assert.Equal(MindMap_Type.Mini, m.Type);
            Assert.Equal(new Point(300, 260), new Point(m.X, m.Y));
            MindMap_Node c = Child(m);
            Assert.Same(m, c.Parents);
            // A subtopic of a floating topic has type Father, like a main branch of the centre.
            Assert.Equal(MindMap_Type.Father, c.Type);
        }

        [Fact]
        public void SiblingTopicsGoBeforeAndAfterSelected()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            // a1 is selected at this point: upNode inserts a topic before it, and downNode, after
            // a1 is selected again, inserts one after it.
            Press("MindMap_upNode");
            MindMap_Node up = Sel;
            Select(a1);
            Press("MindMap_downNode");
            Assert.Equal(new[] { up, a1, Sel }, a.Children);
            Assert.True(up.Y < a1.Y && a1.Y < Sel.Y);
            Assert.All(a.Children, c => Assert.Equal(MindMap_Type.Child, c.Type));
        }

        [Fact]
        public void MenuDeletesCutsCopiesAndPastesTopics()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), b = Child(Root);
            Child(a1);
            Select(a1);
            // Copy takes a1 together with its own subtopic; the pasted branch is a new node that
            // keeps one child.
            Raise(w.Get<object>("复制ToolStripMenuItem"));
            Select(b);
            Raise(w.Get<object>("粘贴ToolStripMenuItem"));
            MindMap_Node copy = b.Children.Single();
            Assert.NotSame(a1, copy);
            Assert.Single(copy.Children);
            Select(a1);
            // Cut removes a1; pasting into a restores a topic with the same word, which is
            // compared by text only.
            Raise(w.Get<object>("剪切ToolStripMenuItem"));
            Assert.Empty(a.Children);
            Select(a);
            Raise(w.Get<object>("粘贴ToolStripMenuItem"));
            Assert.Equal(a1.Mmm.Word, a.Children.Single().Mmm.Word);
            // Deleting the pasted copy empties b and clears the selection.
            Select(copy);
            Raise(w.Get<object>("删除ToolStripMenuItem"));
            Assert.Empty(b.Children);
            Assert.Null(Sel);
        }

        [Fact]
        public void TopicPictureIsCutAndPastedOnAnotherTopic()
        {
            MindMap_Node a = Child(Root), b = Child(Root);
            a.AddImage(new Bitmap(40, 30));
            // A click near the top-left corner selects the picture rather than the topic, so cut
            // takes only the picture.
            Click(a.X + 5, a.Y + 5);
            Assert.True(a.IsSelectedImage);
            Press("MindMap_cut");
            Assert.Null(a.Image);
            Select(b);
            Press("MindMap_paste");
            Assert.NotNull(b.Image);
        }

        [Fact]
        public void FloatingPictureTakesNoPastedTopicAndNoLeftExchange()
        {
            MindMap_Node a = Child(Root), pic = new MindMap_Node(new Bitmap(40, 30), 200, 200);
            w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0].Add(pic);
            // The selection is a, so a is copied; pasting onto the floating picture and exchanging
            // the picture with a parent must both change nothing.
            Press("MindMap_copy");
            Select(pic);
            Assert.Same(pic, Sel);
            Press("MindMap_paste");
            Assert.Empty(pic.Children);
            Press("MindMap_leftExchange");
            Assert.Null(pic.Parents);
        }

        [Fact]
        public void PropertyPanelSetsFontSizeStyleAlignmentAndColours()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Select(a);
            // Font index 1 must set 黑体, and size index 5 must set 26.
            w.Get<ComboBoxItem>("comboFont").SelectedIndex = 1;
            Assert.Equal("黑体", a.Font.OriginalFontName);
            w.Get<ComboBoxItem>("comboFontSize").SelectedIndex = 5;
            Assert.Equal(26f, a.Font.Size);
            Press("buttonFontBold");
            Assert.True(a.Font.Bold);
            // Italic replaces bold rather than adding to it and unchecks the bold button; pressing
            // italic again returns the font to Regular.
            Press("buttonFontItalic");
            Assert.Equal(FontStyle.Italic, a.Font.Style);
            Assert.False(w.Get<ButtonItem>("buttonFontBold").Checked);
            Press("buttonFontItalic");
            Assert.Equal(FontStyle.Regular, a.Font.Style);
            Press("buttonAlignRight");
            Assert.Equal(Align.Right, a.Align);
            Assert.False(w.Get<ButtonItem>("buttonAlignCenter").Checked);
            ColorPickerDropDown pick = w.Get<ColorPickerDropDown>("colorPickerDropDown1");
            pick.SelectedColor = Color.Red;
            // SelectedColorChanged is raised by hand after SelectedColor is set.
            Raise(pick, "SelectedColorChanged");
            Assert.Equal(Color.Red, a.FontColor);
            Control comb = w.Get<Control>("colorCombControl1");
            // A click at (30, 30) on the colour comb sets the fill of a and of its subtree to the
            // colour the comb then reports.
            On(comb, "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
            Color c = ((DevComponents.DotNetBar.ColorPickers.ColorCombControl)comb).SelectedColor;
            Assert.Equal(c, a.Color);
            Assert.Equal(c, a1.Color);
            ItemPanel gallery = w.Get<ItemPanel>("itemPanel2");
            // The border gallery's buttons are named by border type, 0 to 3, and type 0 removes
            // the border.
            ButtonItem[] borders = gallery.Items.Cast<BaseItem>().SelectMany(i => i.SubItems.Cast<ButtonItem>()).ToArray();
            Assert.Equal(new[] { "0", "1", "2", "3" }, borders.Select(i => i.Name));
            Raise(borders[1]);
            Assert.Equal(1, a.BorderType);
            Control blend = w.Get<Control>("customColorBlender1");
            On(blend, "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 40, 20, 0));
            // The blender's colour is checked against the middle pixel of the border picture.
            Assert.Equal(((DevComponents.DotNetBar.ColorPickers.CustomColorBlender)blend).SelectedColor.ToArgb(), a.Border.GetPixel(a.Border.Width / 2, a.Border.Height / 2).ToArgb());
            Raise(borders[0]);
            Assert.Null(a.Border);
            // showProperty toggles the property bar: the first press hides it and the second shows
            // it again.
            Press("MindMap_showProperty");
            Assert.False(w.Get<Bar>("bar1").Visible);
            Press("MindMap_showProperty");
            Assert.True(w.Get<Bar>("bar1").Visible);
        }

        /// <summary>A message box shape drawn at (20, 20) on a white 200x200 picture.</summary>
        static Bitmap MessageBox(Action<MindMap_Border, Graphics> draw)
        {
            // The white background means any pixel darker than mid grey counts as ink.
            Bitmap b = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(b)) { g.Clear(Color.White); draw(new MindMap_Border(), g); }
            return b;
        }

        [Fact]
        public void EllipseMessageBoxOfOddWidthStaysInItsBox()
        {
            Bitmap b = MessageBox((m, g) => m.drawEllipseMessageBox(g, new Point(20, 20), 121, 90, 0, Brushes.Yellow));
            // Rows 0 to 17, which lie above the box's top at y = 20, must stay free of ink for an
            // ellipse of odd width 121.
            Assert.Equal(Rectangle.Empty, Dialogs.Ink(b, new Rectangle(0, 0, 200, 18)));
        }

        [Fact]
        public void CloudOutlinesAreClosed()
        {
            Bitmap body = MessageBox((m, g) => m.drawCloudMessageBox(g, new Point(20, 20), 100, 90, 2, null));
            Bitmap cloud = MessageBox((m, g) => m.drawCloudMessageBox(g, new Point(20, 20), 100, 90, 0, null));
            // Every pixel that is dark in the type-2 drawing must also be dark in the type-0
            // drawing.
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                    Assert.True(body.GetPixel(x, y).GetBrightness() > 0.5f || cloud.GetPixel(x, y).GetBrightness() < 0.5f, "outline gap at " + x + "," + y);
            Bitmap border = MessageBox((m, g) => m.drawCloud(g, new Pen(Color.Black, 2), new Point(20, 20), 120, 80, null));
            // Flood-fills from the corner (0, 0) through light pixels in four directions; if it
            // reaches (100, 80), inside the 120×80 cloud drawn at (20, 20), the outline has a gap.
            HashSet<Point> outside = new HashSet<Point> { Point.Empty };
            Queue<Point> next = new Queue<Point>(outside);
            while (next.Count > 0)
            {
                Point p = next.Dequeue();
                foreach (Point n in new[] { new Point(p.X + 1, p.Y), new Point(p.X - 1, p.Y), new Point(p.X, p.Y + 1), new Point(p.X, p.Y - 1) })
                    if (n.X >= 0 && n.Y >= 0 && n.X < 200 && n.Y < 200 && border.GetPixel(n.X, n.Y).GetBrightness() > 0.5f && outside.Add(n)) next.Enqueue(n);
            }
            Assert.DoesNotContain(new Point(100, 80), outside);
        }

        [Fact]
        public void BoundaryFramesABranchWhoseSubtopicsAllLieBelowIt()
        {
            MindMap_Node a = Child(Root), b = Child(a), c = Child(a);
            // Both subtopics are moved below a, the lower one 120 px down, so the frame has to
            // reach past c.
            b.MoveNode(b.X, a.Y + 40);
            c.MoveNode(c.X, a.Y + 120);
            Select(a);
            Press("MindMap_borderToNode");
            // The frame's bottom is a.Y plus its offset BorderY plus the frame's height.
            Assert.True(a.Y + a.BorderY + a.NodeBorder.Height >= c.Y + c.Height, "frame ends above the lowest subtopic");
        }

        [Fact]
        public void AutoLayoutPlacesBranchesBySideAndScope()
        {
            // Of the four main branches, the first three must lie on the right and the fourth on
            // the left; a1 and a2 are subtopics of m[0].
            MindMap_Node[] m = Enumerable.Range(0, 4).Select(i => Child(Root)).ToArray();
            MindMap_Node a1 = Child(m[0]), a2 = Child(m[0]);
            // With nothing selected, the layout covers the whole page.
            Click(5, 5);
            Press("MindMap_autoLayout");
            Assert.All(m.Take(3), n => Assert.Equal(Root.X + Root.Width + 30, n.X));
            Assert.Equal(Root.X - m[3].Width - 30, m[3].X);
            Assert.True(m[0].Y < m[1].Y && m[1].Y < m[2].Y);
            // m[1] has no subtopics, so its gap to m[2] must be its own height plus the 30 px pad.
            Assert.Equal(m[1].Height + 30, m[2].Y - m[1].Y);
            // Subtopics must start 14 px right of their parent's right edge.
            Assert.Equal(m[0].X + m[0].Width + 14, a1.X);
            Assert.True(a2.Y - a1.Y >= a1.Height);
            int[] ys = m.Select(n => n.Y).ToArray();
            // Laying out again from Root must leave every main branch where it was.
            Select(Root);
            Press("MindMap_autoLayout");
            Assert.Equal(ys, m.Select(n => n.Y));
            Assert.Equal(Root.X + Root.Width + 30, m[1].X);
        }

        [Fact]
        public void AutoLayoutGivesABranchItsLeavesHeightsEachWithThePad()
        {
            MindMap_Node a = Child(Root), b = Child(Root), a1 = Child(a), a2 = Child(a);
            Click(5, 5);
            Press("MindMap_autoLayout");
            // A branch's scope is the larger of two sums: its leaves' heights, each plus 30, and
            // its own height plus 30. b must then start scope − scope / 2 + a.Height below a. With
            // leaves 40 px high and a 50 px high, scope = max(140, 80) = 140, so b.Y − a.Y = 140 −
            // 70 + 50 = 120; an odd scope of 141 gives 141 − 70 + 50 = 121.
            int scope = Math.Max(a1.Height + 30 + a2.Height + 30, a.Height + 30);
            Assert.Equal(scope - scope / 2 + a.Height, b.Y - a.Y);
        }

        [Fact]
        public void TwoPixelMovesStopAtNeighbour()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a);
            Select(a2);
            int x = a2.X, y = a2.Y;
            // Down and right each move a2 by 2 px.
            foreach (string b in new[] { "MindMap_down", "MindMap_right" }) Press(b);
            Assert.Equal(new Point(x + 2, y + 2), new Point(a2.X, a2.Y));
            Press("MindMap_left");
            Assert.Equal(x, a2.X);
            // Set directly, outside the history, so a2 sits 10 px below a1. From there the up move
            // must be refused and add no undo entry, while a move down still works.
            a2.MoveNode(x, a1.Y + a1.Height + 10);
            int undo = w.Get<List<Stack<StackMessage>>>("_mindMap_History")[0].Count;
            Press("MindMap_up");
            Assert.Equal(a1.Y + a1.Height + 10, a2.Y);
            Assert.Equal(undo, w.Get<List<Stack<StackMessage>>>("_mindMap_History")[0].Count);
            Press("MindMap_down");
            Assert.Equal(a1.Y + a1.Height + 12, a2.Y);
        }

        [Fact]
        public void SiblingsExchangePlacesUpAndDown()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a);
            Point p1 = new Point(a1.X, a1.Y), p2 = new Point(a2.X, a2.Y);
            // a2 is selected: upExchange swaps it with a1 in both child order and position, and a
            // second press at the top changes nothing.
            Press("MindMap_upExchange");
            Assert.Equal(new[] { a2, a1 }, a.Children);
            Assert.Equal(p1, new Point(a2.X, a2.Y));
            Assert.Equal(p2, new Point(a1.X, a1.Y));
            Press("MindMap_upExchange");
            Assert.Equal(new[] { a2, a1 }, a.Children);
            Press("MindMap_downExchange");
            Assert.Equal(new[] { a1, a2 }, a.Children);
            Assert.Equal(p2, new Point(a2.X, a2.Y));
        }

        [Fact]
        public void MainBranchesExchangeAlongTheirSide()
        {
            MindMap_Node[] m = Enumerable.Range(0, 2).Select(i => Child(Root)).ToArray();
            // m[1] is selected and already last, so downExchange leaves it at index 1.
            Press("MindMap_downExchange");
            Assert.Equal(1, Root.Children.IndexOf(m[1]));
            m = m.Concat(Enumerable.Range(0, 3).Select(i => Child(Root))).ToArray();
            // With five main branches, m[3] and m[4] are expected on the left side.
            Point p0 = new Point(m[0].X, m[0].Y), p3 = new Point(m[3].X, m[3].Y), p4 = new Point(m[4].X, m[4].Y);
            Select(m[1]);
            Press("MindMap_upExchange");
            Assert.Equal(0, Root.Children.IndexOf(m[1]));
            Assert.Equal(p0, new Point(m[1].X, m[1].Y));
            Select(m[3]);
            // The left column runs upward, so the branch drawn above m[3] is m[4]; an up exchange
            // moves m[3] to index 4 and swaps the two positions.
            Assert.True(m[4].Y < m[3].Y, "the left column runs bottom to top");
            Press("MindMap_upExchange");
            Assert.Equal(4, Root.Children.IndexOf(m[3]));
            Assert.Equal(p4, new Point(m[3].X, m[3].Y));
            Assert.Equal(p3, new Point(m[4].X, m[4].Y));
            Press("MindMap_downExchange");
            Assert.Equal(3, Root.Children.IndexOf(m[3]));
        }

        [Fact]
        public void LeftExchangeSwapsTopicWithItsParent()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a), a11 = Child(a1);
            Point pa = new Point(a.X, a.Y), p1 = new Point(a1.X, a1.Y);
            Select(a1);
            // a1 takes a's place under Root, with a ahead of a's other child; a keeps a1's old
            // subtopic, and the two swap positions.
            Press("MindMap_leftExchange");
            Assert.Same(a1, Root.Children.Single());
            Assert.Equal(new[] { a, a2 }, a1.Children);
            Assert.Equal(new[] { a11 }, a.Children);
            Assert.True(new[] { a, a2 }.All(n => n.Parents == a1) && a11.Parents == a && a1.Parents == Root);
            Assert.Equal(pa, new Point(a1.X, a1.Y));
            Assert.Equal(p1, new Point(a.X, a.Y));
            // Repaints so the drawing code runs over the rearranged tree.
            Pic.Refresh();
        }

        [Fact]
        public void RightExchangeSwapsTopicWithItsFirstChild()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a1b = Child(a), a2 = Child(a1);
            Select(a2);
            // a2 has no subtopics, so nothing changes; for a, its first child a1 takes its place
            // and a takes a1's subtopic.
            Press("MindMap_rightExchange");
            Assert.Same(a2, a1.Children.Single());
            Select(a);
            Press("MindMap_rightExchange");
            Assert.Same(a1, Root.Children.Single());
            Assert.Equal(new[] { a, a1b }, a1.Children);
            Assert.Equal(new[] { a2 }, a.Children);
        }

        [Fact]
        public void NavigationHidesShowsAndFoldsBranches()
        {
            MindMap_Node a = Child(Root), b = Child(Root), a1 = Child(a), a2 = Child(a), a3 = Child(a);
            Select(a3);
            // seeUp on a3 hides only the siblings above it, not b, and a second press shows them
            // again.
            Press("MindMap_seeUp");
            Assert.False(a1.Show || a2.Show);
            Assert.True(b.Show, "only branches above, level by level");
            Press("MindMap_seeUp");
            Assert.True(a1.Show && a2.Show);
            Select(a1);
            // Hiding downward from a1 hides the siblings below it and also the later main branch
            // b; seeDown is then pressed without a check on its result.
            Raise(w.Get<object>("向下显示隐藏ToolStripMenuItem"));
            Assert.False(a2.Show || a3.Show);
            Assert.False(b.Show);
            Press("MindMap_seeDown");
            Select(a);
            Press("MindMap_seeNode");
            Assert.False(a.ShowChildren);
            Press("MindMap_seeCenter");
            Assert.True(a.ShowChildren);
            Press("MindMap_shrinkAll");
            Assert.False(a.ShowChildren || b.ShowChildren);
            Raise(w.Get<object>("全部展开ToolStripMenuItem"));
            Assert.True(a.ShowChildren && b.ShowChildren);
            // focusCenter moves the selection to Root and away from a.
            Press("MindMap_focusCenter");
            Assert.Same(Root, Sel);
            Assert.False(a.Selected);
            Panel view = (Panel)Pic.Parent;
            view.HorizontalScroll.Value = 0;
            // With the scroll at 0, centerForThis must set it to (canvas width − view width + 20)
            // / 2: a 1754 px canvas in a 1000 px view gives 387.
            Press("MindMap_centerForThis");
            Assert.Equal((Pic.Width - view.Width + 20) / 2, view.HorizontalScroll.Value);
        }

        [Fact]
        public void BlinkWholeMapAndZoom()
        {
            MindMap_Node a = Child(Root);
            Press("MindMap_flash");
            // Only a goes into the blink list, not the centre.
            Assert.Same(a, w.Get<List<List<MindMap_Node>>>("_mindMap_FlashNode")[0].Single());
            // Each timer1_Tick toggles a's visibility; the third leaves a hidden, so the fact can
            // check that stopping the blink makes it visible again.
            w.Click("timer1_Tick");
            Assert.False(a.Visible);
            w.Click("timer1_Tick");
            Assert.True(a.Visible);
            w.Click("timer1_Tick");
            Press("MindMap_flash");
            Assert.Empty(w.Get<List<List<MindMap_Node>>>("_mindMap_FlashNode")[0]);
            Assert.True(a.Visible);
            DockContainerItem page = w.Get<Bar>("DrawWork").SelectedDockContainerItem;
            // showAll puts the page's whole-map picture in the canvas's place, and a click on that
            // picture brings the canvas back.
            Press("MindMap_showAll");
            PictureBox all = page.Control.Controls.OfType<PictureBox>().Single();
            Assert.Same(w.Get<List<Bitmap>>("_mindMap_Image")[0], all.Image);
            On(all, "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 9, 9, 0));
            Assert.Same(Pic.Parent, page.Control);
            float size = Root.Font.Size;
            Press("MindMap_enlarge");
            Press("MindMap_enlarge");
            // times goes from 10 to 12, and the canvas grows to 1754 × 12 / 10 and 1240 × 12 / 10,
            // truncated, which is 2104 × 1488.
            Assert.Equal(new Size(1754 + 350, 1240 + 248), Pic.Size);
            Assert.Equal(12, w.Get<int>("times"));
            Assert.True(Root.Font.Size > size);
            Raise(w.Get<object>("缩小MenuItem9"));
            Assert.Equal(11, w.Get<int>("times"));
            // buttonItem4 returns times to 10 and the canvas to its base size, and the font size
            // comes back to within three decimals.
            Press("buttonItem4");
            Assert.Equal(new Size(1754, 1240), Pic.Size);
            Assert.Equal(10, w.Get<int>("times"));
            Assert.Equal(size, Root.Font.Size, 3);
        }

        [Fact]
        public void UndoAndRedoStepThroughChanges()
        {
            MindMap_Node a = Child(Root);
            Child(a);
            // Two undos remove a's subtopic and then a, and a third with nothing left changes
            // nothing; two redos rebuild both.
            Press("MindMap_revocation");
            Assert.Empty(Root.Children[0].Children);
            Press("MindMap_revocation");
            Assert.Empty(Root.Children);
            Press("MindMap_revocation");
            Assert.Empty(Root.Children);
            Press("MindMap_redo");
            Assert.Single(Root.Children);
            Press("MindMap_redo");
            Assert.Single(Root.Children[0].Children);
        }

        [Fact]
        public void LockedBranchRefusesEditsAndMenu()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Select(a);
            Press("MindMap_lockNode");
            // Locking a locks its subtree, and pressing lock on a1 afterwards must leave it
            // locked.
            Assert.True(a.Locked && a1.Locked);
            Select(a1);
            Press("MindMap_lockNode");
            Assert.True(a1.Locked, "a child of a locked topic stays locked");
            Press("MindMap_delete");
            Press("MindMap_childNode");
            Press("buttonFontBold");
            Assert.Same(a1, a.Children.Single());
            Assert.Empty(a1.Children);
            Assert.False(a1.Font.Bold);
            // A right click on a locked topic must not open its menu.
            Click(a1.X + 3, a1.Y + 3, MouseButtons.Right);
            Assert.False(w.Get<ContextMenuStrip>("contextMenuStrip1").Visible);
            Select(a);
            Press("MindMap_lockNode");
            Assert.False(a.Locked || a1.Locked);
        }

        [Fact]
        public void RelationIsAddedSelectedReshapedRelabelledStyledAndDeleted()
        {
            MindMap_Node a = Child(Root), b = Child(Root);
            Select(a);
            // The timer starts before the command because the window it answers opens while the
            // command runs; that window's caption goes to shown.
            Answer("OK");
            Raise(w.Get<object>("添加联系ToolStripMenuItem"));
            Select(b);
            MindMap_Relation r = w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[0].Single();
            // The second click completes the relation from a to b and clears the selection.
            Assert.True(r.Start == a && r.End == b && a.Relation.Single() == r && Sel == null);
            // A click on M2 selects the relation, and dragging M1 must move that point by exactly
            // (12, 20).
            Click(r.M2.X, r.M2.Y);
            Assert.Same(r, w.Get<MindMap_Relation>("_mindMap_selectRelation"));
            Point m1 = r.M1;
            Drag(m1.X, m1.Y, m1.X + 12, m1.Y + 20);
            Assert.Equal(new Point(m1.X + 12, m1.Y + 20), r.M1);
            // A double click on M2 edits the label in tbr, starting from 联系; Enter commits the new
            // label and hides the box.
            Mouse("DoubleClick", r.M2.X, r.M2.Y);
            TextBox tbr = w.Get<TextBox>("tbr");
            Assert.Equal("联系", tbr.Text);
            tbr.Text = "因果";
            On(tbr, "KeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("因果", r.Message);
            Assert.False(tbr.Visible);
            Click(r.M2.X, r.M2.Y, MouseButtons.Right);
            ContextMenuStrip menu = w.Get<ContextMenuStrip>("contextMenuStrip2");
            Assert.True(menu.Visible);
            menu.Close();
            Raise(w.Get<object>("虚线ToolStripMenuItem"));
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, r.LineType);
            Raise(w.Get<object>("toolStripMenuItem2"));
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Solid, r.LineType);
            // Each pair gives a menu item name and the width it must set. 倍粗ToolStripMenuItem1
            // already ends in 1 and is used as it stands, while the other names get the
            // ToolStripMenuItem suffix.
            foreach (var wd in new[] { Tuple.Create("极细", 1f), Tuple.Create("倍粗", 4f), Tuple.Create("倍粗ToolStripMenuItem1", 6f), Tuple.Create("粗", 6f), Tuple.Create("极粗", 8f), Tuple.Create("默认", 2f) })
            {
                Raise(w.Get<object>(wd.Item1.EndsWith("1") ? wd.Item1 : wd.Item1 + "ToolStripMenuItem"));
                Assert.Equal(wd.Item2, r.LineWidth);
            }
            // 删除节点ToolStripMenuItem removes the selected relation from the page and from a.
            Raise(w.Get<object>("删除节点ToolStripMenuItem"));
            Assert.Empty(w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[0]);
            Assert.Empty(a.Relation);
            Click(5, 5);
            Select(a);
            Answer("OK");
            // A second relation is made through MindMap_linkToNode, then removed by
            // 删除联系ToolStripMenuItem followed by a click on b.
            Press("MindMap_linkToNode");
            Select(b);
            Select(a);
            Answer("OK");
            Raise(w.Get<object>("删除联系ToolStripMenuItem"));
            Select(b);
            Assert.Empty(w.Get<List<List<MindMap_Relation>>>("_mindMap_Relation")[0]);
            Assert.Empty(a.Relation);
            // Three windows were answered, and the third has an empty caption.
            Assert.Equal(new[] { "提示", "提示", "" }, shown);
        }

        static Control CloseButton(Control c)
        {
            // Depth-first search for a Button whose text is ×; gives null when there is none.
            return c.Controls.Cast<Control>().Select(x => x is Button && x.Text == "×" ? x : CloseButton(x)).FirstOrDefault(x => x != null);
        }

        [Fact]
        public void ClosingChangedPageOrWindowAsksToSave()
        {
            Child(Root);
            Bar work = w.Get<Bar>("DrawWork");
            // A change marks the tab with * and the page as unsaved.
            Assert.EndsWith("*", work.Items[0].Text);
            Assert.False(w.Get<List<bool>>("_mindMap_IsSave")[0]);
            Control close = CloseButton(work);
            // Cancel keeps the page open and Cancel on exit keeps the window; No then closes the
            // page without saving and removes its tree.
            Answer("Cancel");
            On(close, "Click", EventArgs.Empty);
            Assert.Single(work.Items);
            Answer("Cancel");
            Press("exit_m");
            Assert.True(w.Main.Visible);
            Control page = Pic.Parent;
            Answer("No");
            On(close, "Click", EventArgs.Empty);
            page.Dispose(); // a closed page is no longer shown, nor disposed with the window
            Assert.Empty(work.Items);
            Assert.Empty(w.Get<List<MindMap_Node>>("_mindMap_Tree"));
            // Captions of the three prompts, in the order they were answered.
            Assert.Equal(new[] { "保存提示", "保存提示！", "保存提示" }, shown);
        }

        [Fact]
        public void ClosedPageTakesItsUndoHistoryAlong()
        {
            Child(Root);
            // This pick answers the centre-picture list that MindMap_newFile opens.
            InsertDialogTests.Pick<CenterList>(0);
            Press("MindMap_newFile");
            MindMap_Node second = w.Get<List<MindMap_Node>>("_mindMap_Tree")[1];
            w.Set("_mindMap_SelectedNode", second);
            Press("MindMap_childNode");
            string before = Snapshot(second);
            Bar work = w.Get<Bar>("DrawWork");
            // Closing tab 0 leaves the second page as the only one, and the undo and redo that
            // follow must use that page's history.
            work.SelectedDockTab = 0;
            Answer("No");
            On(CloseButton(work), "Click", EventArgs.Empty);
            Press("MindMap_revocation");
            Assert.Empty(Root.Children);
            // After the undo, Root is the second page's centre with its subtopic gone, and the
            // redo must bring it back to the snapshot.
            Assert.Equal(second.Mmm.Word, Root.Mmm.Word);
            Press("MindMap_redo");
            Assert.Equal(before, Snapshot(Root));
        }

        [Fact]
        public void CommandsWithNoPageOpenDoNothing()
        {
            Bar work = w.Get<Bar>("DrawWork");
            Control page = Pic.Parent;
            // The page is unchanged and is closed with no answer pending.
            On(CloseButton(work), "Click", EventArgs.Empty);
            page.Dispose();
            Assert.Empty(work.Items);
            InsertDialogTests.Pick<MindMap_Gallery>(0);
            Answer("OK");
            // shown must stay empty, so none of these commands may bring up a window that the
            // pending OK answer responds to.
            foreach (string b in new[] { "MindMap_paste", "MindMap_upNode", "MindMap_downNode", "buttonItem1", "buttonItem3", "paint_m" })
                Press(b);
            // Stopped so the pending answer cannot respond to later windows.
            timer.Stop();
            Assert.Empty(shown);
            InsertDialogTests.Pick<CenterList>(0);
            Press("MindMap_newFile");
            // buttonItem3 opens the gallery, which is answered by the Pick<MindMap_Gallery>
            // registered before the commands above; none of them used it up, so one picture floats
            // on the new page.
            Press("buttonItem3");
            Assert.Single(w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]);
        }

        string Snapshot(MindMap_Node n)
        {
            // Joins the word, position, visibility, folding, lock, colours, font, relation count
            // and border presence with every child's snapshot in order, so any change anywhere
            // below n alters the string.
            return string.Join(",", n.Mmm.Word, n.X, n.Y, n.Show, n.ShowChildren, n.Locked, n.Color, n.FontColor, n.Font, n.Relation.Count, n.Border != null) + "(" + string.Join(";", n.Children.Select(Snapshot)) + ")";
        }

        [Fact]
        public void CommandsWithNothingSelectedLeaveMapAsItWas()
        {
            MindMap_Node a = Child(Root);
            Child(a);
            // Clears the selection; every command below must leave the whole tree and the floating
            // list as they were.
            Click(5, 5);
            string map = Snapshot(Root);
            foreach (string b in new[] { "cut", "copy", "delete", "flash", "refresh", "parentsNode", "childNode", "upNode", "downNode", "up", "down", "left", "right",
                "upExchange", "downExchange", "leftExchange", "rightExchange", "seeUp", "seeDown", "seeCenter", "seeNode", "centerForThis", "lockNode",
                "borderToNode", "hyperlinkToNode", "notesToNode", "dataToNode", "linkToNode", "pinyinEditor", "phoneticEditor" })
                Press("MindMap_" + b);
            foreach (string b in new[] { "buttonFontBold", "buttonAlignLeft", "删除数据ToolStripMenuItem", "删除笔记ToolStripMenuItem", "删除超链接ToolStripMenuItem",
                "删除图标MenuItem4", "删除边界ToolStripMenuItem", "删除联系ToolStripMenuItem", "虚线ToolStripMenuItem", "极粗ToolStripMenuItem", "删除节点ToolStripMenuItem" })
                Press(b);
            Raise(w.Get<object>("colorPickerDropDown1"), "SelectedColorChanged");
            foreach (string c in new[] { "colorCombControl1", "customColorBlender1" })
                On(w.Get<Control>(c), "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
            // Changing the font and size lists with nothing selected must also leave the map
            // unchanged.
            w.Get<ComboBoxItem>("comboFont").SelectedIndex = 2;
            w.Get<ComboBoxItem>("comboFontSize").SelectedIndex = 2;
            Assert.Equal(map, Snapshot(Root));
            Assert.Empty(w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]);
        }
    }
}
