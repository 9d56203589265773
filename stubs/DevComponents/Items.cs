// Stands in for DevComponents DotNetBar (a commercial suite): the items, their collection, styles and enums.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eOrientation { Horizontal, Vertical }
    public enum eCornerType { Square }
    public enum eButtonColor { OrangeWithBackground }
    public enum eDotNetBarStyle { StyleManagerControlled, Metro }
    public enum eItemAlignment { Far }
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eBorderType { None, SingleLine }
    public enum eTabStripAlignment { Left }
    public enum eSuperTabLayoutType { SingleLineFit }

    public class StyleColor { public eColorSchemePart ColorSchemePart { get; set; } }

    /// <summary>
    /// Nothing in this stub reads any of these style settings, so setting them changes nothing on
    /// screen. In DotNetBar, an ElementStyle paints the background, border and text of the control
    /// or item that uses it.
    /// </summary>
    public class ElementStyle : Component
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; }
        public StringAlignment Alignment { get; set; }
        public StyleColor BackColor1 { get; } = new StyleColor();
        public StyleColor BackColor2 { get; } = new StyleColor();
        public StyleColor BorderColor { get; } = new StyleColor();
        public StyleColor ForeColor { get; } = new StyleColor();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly object owner; readonly Action changed; readonly Action<BaseItem> removed;
        internal SubItemsCollection(object owner, Action changed, Action<BaseItem> removed = null) { this.owner = owner; this.changed = changed; this.removed = removed; }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); item.Owner = owner; changed(); }
        protected override void SetItem(int index, BaseItem item) { Drop(this[index]); base.SetItem(index, item); item.Owner = owner; changed(); }
        protected override void RemoveItem(int index) { BaseItem i = this[index]; base.RemoveItem(index); Drop(i); changed(); }
        protected override void ClearItems() { BaseItem[] a = this.ToArray(); base.ClearItems(); foreach (BaseItem i in a) Drop(i); changed(); }
        void Drop(BaseItem i) { if (i.Owner == owner) i.Owner = null; removed?.Invoke(i); }
    }

    /// <summary>An item: shown by the control or item holding it as a small control (its view).</summary>
    public class BaseItem : Component
    {
        string text = ""; bool visible = true;
        internal bool check;
        internal Control view, face, page;
        internal object Owner;
        public BaseItem() { SubItems = new SubItemsCollection(this, Sync); }
        public string Name { get; set; }
        public virtual string Text { get { return text; } set { text = value ?? ""; Sync(); } }
        public bool Visible { get { return visible; } set { visible = value; Sync(); } }
        public bool Checked { get { return check; } set { check = value; Sync(); if (value && this is PageItem) (Owner as TabHost)?.Select((PageItem)this); } }
        public SubItemsCollection SubItems { get; }
        public event EventHandler Click, MouseEnter, MouseLeave, MouseHover;

        internal Control View { get { if (view == null) { view = CreateView(); Sync(); } return view; } }
        internal virtual Control CreateView()
        {
            return Hook(new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText, Margin = new Padding(1) });
        }
        internal Control Hook(Control c)
        {
            face = c;
            c.Click += (s, e) => OnViewClick();
            c.MouseEnter += (s, e) => MouseEnter?.Invoke(this, e);
            c.MouseLeave += (s, e) => MouseLeave?.Invoke(this, e);
            c.MouseHover += (s, e) => MouseHover?.Invoke(this, e);
            return c;
        }
        internal virtual void Sync()
        {
            if (view == null) return;
            view.Visible = visible;
            if (face == null) return;
            face.Text = text;
            CheckBox b = face as CheckBox;
            if (b != null) { b.Checked = check; b.BackColor = check ? Color.FromArgb(255, 205, 120) : Color.Empty; }
        }
        internal virtual void OnViewClick() { PerformClick(); }
        /// <summary>Raises Click, then ItemClick of the ItemPanel the item sits in.</summary>
        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            object o = Owner;
            while (o is BaseItem) o = ((BaseItem)o).Owner;
            (o as ItemPanel)?.OnItemClick(this);
        }
        internal static void Fill(Control host, IEnumerable<BaseItem> items)
        {
            host.SuspendLayout();
            host.Controls.Clear();
            foreach (BaseItem i in items) host.Controls.Add(i.View);
            host.ResumeLayout();
        }
        internal static void ShowMenu(IEnumerable<BaseItem> items, Control at)
        {
            ContextMenuStrip m = new ContextMenuStrip();
            Menu(m.Items, items);
            m.Show(at, 0, at.Height);
        }
        static void Menu(ToolStripItemCollection to, IEnumerable<BaseItem> items)
        {
            foreach (BaseItem i in items.Where(x => x.Visible))
            {
                if (i is ItemContainer) { if (to.Count > 0) to.Add(new ToolStripSeparator()); Menu(to, i.SubItems); continue; }
                if (i is LabelItem) { to.Add(new ToolStripLabel(i.Text)); continue; }
                ToolStripMenuItem m = new ToolStripMenuItem(i.Text, (i as ButtonItem)?.Image) { Checked = i.Checked };
                m.Click += (s, e) => i.PerformClick();
                Menu(m.DropDownItems, i.SubItems);
                to.Add(m);
            }
        }
    }

    /// <summary>A button: raises Click, opens a drop-down of its SubItems when it has any, shows Checked.</summary>
    public class ButtonItem : BaseItem
    {
        Image image, shown; Size fixedSize, size;
        public Image Image { get { return image; } set { image = value; Scale(); } }
        public Size ImageFixedSize { get { return fixedSize; } set { fixedSize = value; Scale(); } }
        public Size Size { get { return size; } set { size = value; Scale(); } }
        void Scale()
        {
            Size s = size.IsEmpty ? fixedSize : new Size(size.Width - 8, size.Height - 8);
            shown = image == null || s.IsEmpty ? image : new Bitmap(image, s);
            Sync();
        }
        internal override void OnViewClick() { PerformClick(); if (SubItems.Count > 0) ShowMenu(SubItems, view); }
        internal override void Sync()
        {
            base.Sync();
            if (view == null) return;
            ((CheckBox)face).Image = shown;
            if (SubItems.Count > 0) face.Text += " ▾";
            if (!size.IsEmpty) { view.AutoSize = false; view.Size = size; }
        }
    }

    public class Office2007StartButton : ButtonItem { }

    public class LabelItem : BaseItem
    {
        Color fore;
        public Color ForeColor { get { return fore; } set { fore = value; Sync(); } }
        internal override Control CreateView() { return Hook(new Label { AutoSize = true, Margin = new Padding(3, 4, 3, 0) }); }
        internal override void Sync() { base.Sync(); if (view != null) view.ForeColor = fore; }
    }

    /// <summary>Lays its SubItems out in a row, or a column when Vertical.</summary>
    public class ItemContainer : BaseItem
    {
        eOrientation orientation;
        public eOrientation LayoutOrientation { get { return orientation; } set { orientation = value; Sync(); } }
        internal override Control CreateView()
        {
            return new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0) };
        }
        internal override void Sync()
        {
            base.Sync();
            if (view == null) return;
            ((FlowLayoutPanel)view).FlowDirection = orientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            Fill(view, SubItems);
        }
    }

    /// <summary>
    /// In this stub it shows as a plain ItemContainer row or column. DotNetBar's gallery adds
    /// scrolling and a drop-down of the items that do not fit.
    /// </summary>
    public class GalleryContainer : ItemContainer { }

    public class ComboBoxItem : BaseItem
    {
        readonly ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120, Margin = new Padding(2) };
        public ComboBoxItem()
        {
            box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            box.DropDown += (s, e) => ExpandChange?.Invoke(this, e);
            box.DropDownClosed += (s, e) => ExpandChange?.Invoke(this, e);
        }
        public ComboBox.ObjectCollection Items { get { return box.Items; } }
        public int SelectedIndex { get { return box.SelectedIndex; } set { box.SelectedIndex = value; } }
        public object SelectedItem { get { return box.SelectedItem; } set { box.SelectedItem = value; } }
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public int ComboWidth { get { return box.Width; } set { box.Width = value; } }
        public event EventHandler SelectedIndexChanged, ExpandChange;
        internal override Control CreateView() { return box; }
    }

    public class ColorPickerDropDown : ButtonItem
    {
        public Color SelectedColor { get; set; } = Color.Black;
        public event EventHandler SelectedColorChanged;
        /// <summary>
        /// A click raises Click and then opens a context menu below the button holding a ColorGrid.
        /// Picking a color closes that menu, stores the color and raises SelectedColorChanged.
        /// Assigning SelectedColor in code raises nothing. DotNetBar opens its own color palette
        /// popup here instead.
        /// </summary>
        internal override void OnViewClick()
        {
            PerformClick();
            ContextMenuStrip m = new ContextMenuStrip();
            ColorPickers.ColorGrid g = new ColorPickers.ColorGrid() { SelectedColor = SelectedColor };
            m.Items.Add(new ToolStripControlHost(g));
            g.SelectedColorChanged += (s, e) => { m.Close(); Pick(g.SelectedColor); };
            m.Show(view, 0, view.Height);
        }
        void Pick(Color c) { SelectedColor = c; SelectedColorChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>An item that is a tab: its header selects it in the TabHost holding it, which shows its page.</summary>
    public abstract class PageItem : BaseItem
    {
        internal void SetPage(Control c) { Control old = page; page = c; (Owner as TabHost)?.PageChanged(old); }
        internal override void OnViewClick() { (Owner as TabHost)?.Select(this); }
    }

    public class RibbonTabItem : PageItem { public RibbonPanel Panel { get { return page as RibbonPanel; } set { SetPage(value); } } }
    public class TabItem : PageItem { public TabControlPanel AttachedControl { get { return page as TabControlPanel; } set { SetPage(value); } } }

    public class SuperTabItem : PageItem
    {
        public Control AttachedControl { get { return page; } set { SetPage(value); } }
        /// <summary>
        /// GlobalItem and TextAlignment are only stored and have no effect in this stub. In
        /// DotNetBar, TextAlignment sets where the tab's text sits on its header.
        /// </summary>
        public bool GlobalItem { get; set; }
        public eItemAlignment? TextAlignment { get; set; }
    }

    public class DockContainerItem : PageItem
    {
        Button close;
        public Control Control { get { return page; } set { SetPage(value); } }
        internal override Control CreateView()
        {
            FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0, 0, 2, 0) };
            p.Controls.Add(base.CreateView());
            close = new Button { Text = "×", Size = new Size(22, 23), Margin = new Padding(0) };
            close.Click += (s, e) => (Owner as Bar)?.CloseTab(this);
            p.Controls.Add(close);
            return p;
        }
        internal override void Sync() { base.Sync(); if (close != null) close.Visible = (Owner as Bar)?.CloseSingleTab == true; }
    }
}

namespace DevComponents.Editors
{
    public class ComboItem : Component
    {
        public string Text { get; set; } = "";
        public override string ToString() { return Text; }
    }
}
