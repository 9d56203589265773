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
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Window w = new Window();
        readonly List<string> shown = new List<string>();
        Timer timer;

        public MainWindowTests() { w.Main.Show(); }

        public void Dispose()
        {
            timer?.Dispose();
            w.Dispose();
        }

        MindMap_Node Root { get { return w.Get<List<MindMap_Node>>("_mindMap_Tree")[0]; } }
        MindMap_Node Sel { get { return w.Get<MindMap_Node>("_mindMap_SelectedNode"); } }
        PictureBox Pic { get { return w.Get<List<PictureBox>>("_mindMap_Canvas")[0]; } }

        static void On(Control c, string ev, EventArgs e) { typeof(Control).GetMethod("On" + ev, Any).Invoke(c, new object[] { e }); }

        /// <summary>Raises an item's event as the item does (a menu item's click, a ButtonItem's Click...).</summary>
        static void Raise(object o, string ev = "Click")
        {
            if (o is ToolStripItem) { ((ToolStripItem)o).PerformClick(); return; }
            Type t = o.GetType();
            while (t.GetField(ev, Any | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
            ((Delegate)t.GetField(ev, Any | BindingFlags.DeclaredOnly).GetValue(o))?.DynamicInvoke(o, EventArgs.Empty);
        }

        void Press(string item) { Raise(w.Get<object>(item)); }

        void Mouse(string ev, int x, int y, MouseButtons b = MouseButtons.Left)
        {
            On(Pic, "Mouse" + ev, new MouseEventArgs(b, ev == "DoubleClick" ? 2 : 1, x, y, 0));
        }

        void Click(int x, int y, MouseButtons b = MouseButtons.Left)
        {
            Mouse("Down", x, y, b);
            Mouse("Up", x, y, b);
            Mouse("Click", x, y, b);
        }

        void Select(MindMap_Node n) { Click(n.X + n.Width / 2, n.Y + n.Height / 2); }

        void Drag(int x, int y, int x2, int y2)
        {
            Mouse("Move", x, y, MouseButtons.None);
            Mouse("Down", x, y);
            for (int i = 1; i <= 4; i++) Mouse("Move", x + (x2 - x) * i / 4, y + (y2 - y) * i / 4);
            Mouse("Up", x2, y2);
        }

        /// <summary>Presses, in the next modal window, the button with this text; its caption goes to shown.</summary>
        void Answer(string button)
        {
            timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                timer.Stop();
                shown.Add(f.Text);
                On(f.Controls.Cast<Control>().First(c => c.Text == button), "Click", EventArgs.Empty);
            };
            timer.Start();
        }

        void Key(Keys k) { On(Pic.Parent, "PreviewKeyDown", new PreviewKeyDownEventArgs(k)); }

        /// <summary>Adds a subtopic to n through the insert ribbon and returns it.</summary>
        MindMap_Node Child(MindMap_Node n)
        {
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
            Assert.Equal((1754 - Root.Width) / 2, Root.X);
            Assert.Equal("temp1.ixzt", w.Get<List<string>>("_mindMap_Name").Single());
        }

        [Fact]
        public void ClickSelectsTopicAndPanelShowsItsFont()
        {
            Select(Root);
            Assert.Same(Root, Sel);
            Assert.True(Root.Selected);
            Assert.Equal("26", w.Get<ComboBoxItem>("comboFontSize").Text);
            Assert.True(w.Get<ButtonItem>("buttonFontBold").Checked);
            Click(20, 20);
            Assert.Null(Sel);
            Assert.False(Root.Selected);
        }

        [Fact]
        public void DragMovesTopicWithItsSubtree()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Point pa = new Point(a.X, a.Y), p1 = new Point(a1.X, a1.Y);
            Drag(a.X + 5, a.Y + 5, a.X + 45, a.Y + 65);
            Assert.Equal(new Point(pa.X + 40, pa.Y + 60), new Point(a.X, a.Y));
            Assert.Equal(new Point(p1.X + 40, p1.Y + 60), new Point(a1.X, a1.Y));
        }

        [Fact]
        public void MainBranchDraggedAcrossCentreMirrors()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Assert.True(a1.X > a.X);
            Drag(a.X + 5, a.Y + 5, Root.X - 150, a.Y + 5);
            Assert.True(a.X < Root.X);
            Assert.True(a1.X < a.X, "the child follows to the outer side");
        }

        [Fact]
        public void DoubleClickOrSpaceEditsTextInPlace()
        {
            MindMap_Node a = Child(Root);
            Mouse("DoubleClick", a.X + 3, a.Y + 3);
            TextBox tb = w.Get<TextBox>("tb");
            Assert.Same(Pic, tb.Parent);
            tb.Text = "计划";
            Assert.Equal("计划", a.Mmm.Word);
            On(tb, "KeyDown", new KeyEventArgs(Keys.Shift | Keys.Return));
            tb = w.Get<TextBox>("tb");
            tb.Text = "计划\r\n第二行";
            On(tb, "KeyDown", new KeyEventArgs(Keys.Return));
            Assert.Null(w.Get<TextBox>("tb"));
            Assert.Equal("计划\r\n第二行", a.Mmm.Word);
            foreach (Keys k in new[] { Keys.Space, Keys.F12 })
            {
                Key(k);
                tb = w.Get<TextBox>("tb");
                Assert.Equal(a.Mmm.Word, tb.Text);
                tb.Text = k.ToString();
                On(tb, "KeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(k.ToString(), a.Mmm.Word);
            }
        }

        [Fact]
        public void ArrowKeysMoveSelectionAndEnterAddsSibling()
        {
            MindMap_Node a = Child(Root), a1 = Child(a), a2 = Child(a);
            Select(a1);
            Key(Keys.Down);
            Assert.Same(a2, Sel);
            Key(Keys.Up);
            Assert.Same(a1, Sel);
            Key(Keys.Left);
            Assert.Same(a, Sel);
            Key(Keys.Right);
            Assert.Same(a1, Sel);
            Select(a);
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
            Click(5, 5);
            int x = a.X + a.Width + 8, y = a.Y + a.Height;
            Drag(x, y, x + 90, y + 25);
            MindMap_Node n = a.Children.Single();
            Assert.Equal(MindMap_Type.Child, n.Type);
            Assert.Equal(new Point(x + 90 - 2, y + 25 - 2), new Point(n.X, n.Y));
            Drag(Root.X + Root.Width + 5, Root.Y + 40, Root.X + Root.Width + 120, Root.Y + 200);
            Assert.Equal(MindMap_Type.Father, Root.Children[1].Type);
            Drag(a.X + a.Width + 8, a.Y + a.Height, a.X + a.Width + 30, a.Y + a.Height);
            Assert.Single(a.Children);
        }

        [Fact]
        public void CornerToggleCollapsesAndExpandsChildren()
        {
            MindMap_Node a = Child(Root);
            Child(a);
            Click(5, 5);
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
            Assert.Equal(x, p.X);
            Assert.Equal(x + a1.Width + 30, a1.X);
        }

        [Fact]
        public void MiniTopicFloatsWhereCanvasWasClickedAndTakesSubtopics()
        {
            Click(300, 260);
            Press("MindMap_miniNode");
            MindMap_Node m = w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0].Single();
            Assert.Equal(MindMap_Type.Mini, m.Type);
            Assert.Equal(new Point(300, 260), new Point(m.X, m.Y));
            MindMap_Node c = Child(m);
            Assert.Same(m, c.Parents);
            Assert.Equal(MindMap_Type.Father, c.Type);
        }

        [Fact]
        public void SiblingTopicsGoBeforeAndAfterSelected()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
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
            Raise(w.Get<object>("复制ToolStripMenuItem"));
            Select(b);
            Raise(w.Get<object>("粘贴ToolStripMenuItem"));
            MindMap_Node copy = b.Children.Single();
            Assert.NotSame(a1, copy);
            Assert.Single(copy.Children);
            Select(a1);
            Raise(w.Get<object>("剪切ToolStripMenuItem"));
            Assert.Empty(a.Children);
            Select(a);
            Raise(w.Get<object>("粘贴ToolStripMenuItem"));
            Assert.Equal(a1.Mmm.Word, a.Children.Single().Mmm.Word);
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
            Click(a.X + 5, a.Y + 5);
            Assert.True(a.IsSelectedImage);
            Press("MindMap_cut");
            Assert.Null(a.Image);
            Select(b);
            Press("MindMap_parste");
            Assert.NotNull(b.Image);
        }

        [Fact]
        public void PropertyPanelSetsFontSizeStyleAlignmentAndColours()
        {
            MindMap_Node a = Child(Root), a1 = Child(a);
            Select(a);
            w.Get<ComboBoxItem>("comboFont").SelectedIndex = 1;
            Assert.Equal("黑体", a.Font.OriginalFontName);
            w.Get<ComboBoxItem>("comboFontSize").SelectedIndex = 5;
            Assert.Equal(26f, a.Font.Size);
            Press("buttonFontBold");
            Assert.True(a.Font.Bold);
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
            Raise(pick, "SelectedColorChanged");
            Assert.Equal(Color.Red, a.FontColor);
            Control comb = w.Get<Control>("colorCombControl1");
            On(comb, "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
            Color c = ((DevComponents.DotNetBar.ColorPickers.ColorCombControl)comb).SelectedColor;
            Assert.Equal(c, a.Color);
            Assert.Equal(c, a1.Color);
            ItemPanel gallery = w.Get<ItemPanel>("itemPanel2");
            ButtonItem[] borders = gallery.Items.Cast<BaseItem>().SelectMany(i => i.SubItems.Cast<ButtonItem>()).ToArray();
            Assert.Equal(new[] { "0", "1", "2", "3" }, borders.Select(i => i.Name));
            Raise(borders[1]);
            Assert.Equal(1, a.BorderType);
            Control blend = w.Get<Control>("customColorBlender1");
            On(blend, "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 40, 20, 0));
            Assert.Equal(((DevComponents.DotNetBar.ColorPickers.CustomColorBlender)blend).SelectedColor.ToArgb(), a.Border.GetPixel(a.Border.Width / 2, a.Border.Height / 2).ToArgb());
            Raise(borders[0]);
            Assert.Null(a.Border);
            Press("MindMap_showProperty");
            Assert.False(w.Get<Bar>("bar1").Visible);
            Press("MindMap_showProperty");
            Assert.True(w.Get<Bar>("bar1").Visible);
        }
    }
}
