/*
 * Drives the equation, pinyin and phonetic editors of a live Window and checks where the drawn
 * picture ends up and how the map is laid out around it. Each modal dialog is answered from
 * Application.Idle while the handler that opened it is still blocked. Dialogs holds the shared
 * helpers: OnShown must be registered before the click that opens the dialog, Find and Press work
 * through the form's controls, and Ink measures dark pixels so the formula and pinyin drawings can
 * be checked by their geometry. Each EditorTests instance builds a fresh map in its constructor,
 * and Dispose releases its window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace 心智图1._0.Tests
{
    /// <summary>Answers the dialogs a handler opens, through their controls.</summary>
    internal static class Dialogs
    {
        /// <summary>Runs answer on the next shown form of type T, from inside its modal loop.</summary>
        public static void OnShown<T>(Action<T> answer) where T : Form
        {
            // Declared first and assigned after, so the lambda can unsubscribe itself by
            // reference.
            EventHandler idle = null;
            // A modal dialog's message loop raises Application.Idle, so this runs while the
            // opening handler still waits; forms of other types, hidden forms and non-modal forms
            // are skipped, and the handler stays registered until a match appears.
            idle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && f.Modal)
                    {
                        // Removed before answering, so each registration answers one dialog only;
                        // the next dialog needs another OnShown.
                        Application.Idle -= idle;
                        answer((T)f);
                        return;
                    }
                }
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// Searches nested controls too; a name that is not found throws IndexOutOfRangeException.
        /// </summary>
        public static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        /// <summary>Clicks a button whether or not its form is on screen.</summary>
        public static void Press(Form form, string name)
        {
            // Calls the protected OnClick through reflection, which dispatches to the control's
            // own override and, unlike Button.PerformClick, does not first check that the button
            // can be selected.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(form, name), new object[] { EventArgs.Empty });
        }

        /// <summary>The bounds of the pixels that are not transparent or white.</summary>
        public static Rectangle Ink(Bitmap b, Rectangle area)
        {
            // l and t start high and r and d start at -1, so the first ink pixel sets all four,
            // and r still being negative means none was found. A pixel counts only when its alpha
            // exceeds 100 and its brightness is below 0.5. Right and bottom are exclusive: a
            // single ink pixel at (3, 4) gives X=3, Y=4, Width=1, Height=1.
            int l = int.MaxValue, t = int.MaxValue, r = -1, d = -1;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.A > 100 && c.GetBrightness() < 0.5f) { l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); d = Math.Max(d, y); }
                }
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r + 1, d + 1);
        }
    }

    /// <summary>
    /// Every fact gets its own window and map, built by the constructor and released by Dispose.
    /// </summary>
    public class EditorTests : IDisposable
    {
        readonly Window w = new Window();
        readonly MindMap_Node topic, sibling, child;

        /// <summary>A map root → A → {topic → child, sibling}, the topic selected and titled in Chinese and English.</summary>
        public EditorTests()
        {
            // Each subtopic command leaves the new topic selected, so the new topic is read back
            // from the selection; resetting the selection to a before the last command makes
            // sibling a second child of a, added after topic and child.
            w.Set("_mindMap_SelectedNode", w.Get<List<MindMap_Node>>("_mindMap_Tree")[0]);
            w.Click("子主题ToolStripMenuItem_Click");
            MindMap_Node a = w.Get<MindMap_Node>("_mindMap_SelectedNode");
            w.Click("子主题ToolStripMenuItem_Click");
            topic = w.Get<MindMap_Node>("_mindMap_SelectedNode");
            w.Click("子主题ToolStripMenuItem_Click");
            child = w.Get<MindMap_Node>("_mindMap_SelectedNode");
            w.Set("_mindMap_SelectedNode", a);
            w.Click("子主题ToolStripMenuItem_Click");
            sibling = w.Get<MindMap_Node>("_mindMap_SelectedNode");
            // The title is set last, so the editors start from a non-empty word, which
            // AssertPictureOnTopic expects them to clear.
            topic.ChangeMessage("中文 English");
            w.Set("_mindMap_SelectedNode", topic);
        }

        public void Dispose() { w.Dispose(); }

        /// <summary>The topic shows the picture and its child is laid out beside it; the pinyin and phonetic editors also relay the sibling below it.</summary>
        void AssertPictureOnTopic(Bitmap drawn, bool branch)
        {
            // The picture replaces the text, so the word must be empty; branch is false for the
            // equation editor, and then the sibling check is skipped.
            Assert.Equal("", topic.Mmm.Word);
            Assert.Equal(drawn.Size, topic.Image.Size);
            Assert.True(topic.Width >= drawn.Width && topic.Height >= drawn.Height);
            Assert.True(child.X >= topic.X + topic.Width, "child overlaps the grown topic");
            Assert.True(!branch || sibling.Y >= topic.Y + topic.Height, "sibling overlaps the grown topic");
        }

        static Bitmap Formula(string text)
        {
            // The dialog is built but never shown; Press works on controls that are off screen, so
            // the result is read straight from DialogResult and Filepath.
            MindMap_Equation f = new MindMap_Equation(MindMap_Stream.GetMindMapPath());
            Dialogs.Find(f, "formula").Text = text;
            Dialogs.Press(f, "buttonX1");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.StartsWith(MindMap_Stream.GetMindMapPath() + "/temp/", f.Filepath);
            return new Bitmap(f.Filepath);
        }

        [Fact]
        public void EquationEditorPutsTheFormulaOnTheTopic()
        {
            string file = null;
            // Filepath is captured inside the answer because the dialog is already closed when the
            // click returns.
            Dialogs.OnShown<MindMap_Equation>(f => { Dialogs.Find(f, "formula").Text = "x^2+y_1 中文"; Dialogs.Press(f, "buttonX1"); file = f.Filepath; });
            w.Click("MindMap_equationEditor_Click");
            AssertPictureOnTopic(new Bitmap(file), false);
        }

        [Fact]
        public void FormulaWithNothingSelectedBecomesAFloatingTopic()
        {
            // With no selection, the formula goes to the first page's floating list instead of
            // onto a topic.
            w.Set("_mindMap_SelectedNode", null);
            Dialogs.OnShown<MindMap_Equation>(f => { Dialogs.Find(f, "formula").Text = "a_1"; Dialogs.Press(f, "buttonX1"); });
            w.Click("MindMap_equationEditor_Click");
            MindMap_Node floating = Assert.Single(w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]);
            Assert.NotNull(floating.Image);
        }

        [Fact]
        public void EmptyFormulaOrCancelLeavesTheTopic()
        {
            // Each of the four dialogs is registered just before its own click. An empty formula
            // is confirmed, a formula and a phonetic entry are answered with buttonX2, and the
            // pinyin dialog is answered with buttonX2 alone. None of them may change the topic's
            // image or word, or the floating list.
            Bitmap before = topic.Image;
            Dialogs.OnShown<MindMap_Equation>(f => Dialogs.Press(f, "buttonX1"));
            w.Click("MindMap_equationEditor_Click");
            Dialogs.OnShown<MindMap_Equation>(f => { Dialogs.Find(f, "formula").Text = "x^2"; Dialogs.Press(f, "buttonX2"); });
            w.Click("MindMap_equationEditor_Click");
            Dialogs.OnShown<SpellForm>(f => Dialogs.Press(f, "buttonX2"));
            w.Click("MindMap_pinyinEditor_Click");
            Dialogs.OnShown<SoundmarkForm>(f => { Dialogs.Find(f, "soundmark").Text = "ˈɪŋɡlɪʃ"; Dialogs.Press(f, "buttonX2"); });
            w.Click("MindMap_phoneticEditor_Click");
            Assert.Same(before, topic.Image);
            Assert.Equal("中文 English", topic.Mmm.Word);
            Assert.Empty(w.Get<List<List<MindMap_Node>>>("_mindMap_MiniNode")[0]);
        }

        [Fact]
        public void PinyinEditorPutsTheAnnotatedWordOnTheTopic()
        {
            Bitmap drawn = null;
            Dialogs.OnShown<SpellForm>(f =>
            {
                // spellBitMap hands over the drawn picture so its size can be compared with the
                // topic's. As PinyinIsCentredOverItsOwnCharacter shows, Controls[0] and
                // Controls[2] of panel1 take the syllables of the first and second characters.
                f.spellBitMap += b => drawn = b;
                Dialogs.Find(f, "panel1").Controls[0].Text = "zhōng";
                Dialogs.Find(f, "panel1").Controls[2].Text = "wén";
                Dialogs.Press(f, "buttonX1");
            });
            w.Click("MindMap_pinyinEditor_Click");
            AssertPictureOnTopic(drawn, true);
        }

        [Fact]
        public void PhoneticEditorPutsTheTranscribedWordOnTheTopic()
        {
            Bitmap drawn = null;
            Dialogs.OnShown<SoundmarkForm>(f =>
            {
                f.soundmarkBitMap += b => drawn = b;
                Dialogs.Find(f, "soundmark").Text = "ˈɪŋɡlɪʃ";
                Dialogs.Press(f, "buttonX1");
            });
            w.Click("MindMap_phoneticEditor_Click");
            AssertPictureOnTopic(drawn, true);
        }

        [Fact]
        public void FormulaRaisesSuperscriptsLowersSubscriptsAndDrawsEmptyAsTheSkippedBox()
        {
            // Every result is measured by its dark pixels: x alone gives the base glyph's box, and
            // in the other two the ink right of x.Right + 1 is taken as the script.
            Bitmap plain = Formula("x"), sup = Formula("x^2"), sub = Formula("x_{12}");
            Rectangle x = Dialogs.Ink(plain, new Rectangle(Point.Empty, plain.Size));
            Rectangle two = Dialogs.Ink(sup, Rectangle.FromLTRB(x.Right + 1, 0, sup.Width, sup.Height));
            Rectangle twelve = Dialogs.Ink(sub, Rectangle.FromLTRB(x.Right + 1, 0, sub.Width, sub.Height));
            // A superscript sits higher than x and is shorter; the two-digit subscript sits lower
            // and must be more than 1.5 times as wide as the single 2.
            Assert.True(two.Top < x.Top && two.Bottom < x.Bottom && two.Height < x.Height, "superscript " + two + ", x " + x);
            Assert.True(twelve.Top > x.Top && twelve.Bottom > x.Bottom && twelve.Width > two.Width * 1.5, "subscript " + twelve + ", x " + x);
            // A blank formula must give a fixed 26×32 picture, and a lone ^ a picture of another
            // size.
            Assert.Equal(new Size(26, 32), Formula("  ").Size);
            Assert.NotEqual(new Size(26, 32), Formula("^").Size);
        }

        [Fact]
        public void PinyinIsCentredOverItsOwnCharacter()
        {
            Bitmap drawn = null;
            // Built directly with a two-character word; only the second character's box is filled
            // in.
            SpellForm f = new SpellForm("中i", new Font("宋体", 18f));
            f.spellBitMap += b => drawn = b;
            Dialogs.Find(f, "panel1").Controls[2].Text = "zhuàng";
            Dialogs.Press(f, "buttonX1");
            // line starts on the first inked row and stops on the first blank row below it, which
            // is the gap between the pinyin and the word. Ink above line is the pinyin, and ink
            // below it within the pinyin's columns is taken as i; some ink must also lie below and
            // to the left, which is 中.
            int line = Dialogs.Ink(drawn, new Rectangle(Point.Empty, drawn.Size)).Top;
            while (!Dialogs.Ink(drawn, new Rectangle(0, line, drawn.Width, 1)).IsEmpty) line++;
            Rectangle spell = Dialogs.Ink(drawn, new Rectangle(0, 0, drawn.Width, line));
            Rectangle i = Dialogs.Ink(drawn, Rectangle.FromLTRB(spell.Left, line, spell.Right, drawn.Height));
            Assert.False(Dialogs.Ink(drawn, Rectangle.FromLTRB(0, line, spell.Left, drawn.Height)).IsEmpty, "中 should lie left of the pinyin");
            // The two centres may differ by at most 2 px: pinyin spanning 40 to 70 has centre 55,
            // so the centre of i must fall between 53 and 57.
            Assert.InRange(i.Left + i.Width / 2f - (spell.Left + spell.Width / 2f), -2f, 2f);
        }
    }
}
