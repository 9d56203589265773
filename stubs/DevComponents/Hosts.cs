// Stands in for DevComponents DotNetBar (a commercial suite): the ribbon, bars, dock sites, tab controls and item panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Shows its items in a strip (top, or left when vertical); its PageItems are tabs, the selected one's page fills the rest.</summary>
    public class TabHost : Control
    {
        internal readonly FlowLayoutPanel strip = new FlowLayoutPanel { Margin = Padding.Empty };
        internal readonly SubItemsCollection items;
        internal Label title;
        internal bool vertical;
        PageItem sel; int selIndex;

        public TabHost()
        {
            items = new SubItemsCollection(this, Rebuild, i => { if (i.page != null && i.page.Parent == this) Controls.Remove(i.page); });
            Controls.Add(strip);
        }
        internal PageItem[] Pages { get { return items.OfType<PageItem>().ToArray(); } }
        internal PageItem Selected { get { return sel; } }
        internal int Index
        {
            get { return sel == null ? -1 : items.IndexOf(sel); }
            set { if (value >= 0 && value < items.Count) Select(items[value] as PageItem); else selIndex = value; }
        }
        internal void Rebuild()
        {
            BaseItem.Fill(strip, items);
            if (title != null) strip.Controls.Add(title);
            PageItem[] ps = Pages;
            foreach (PageItem p in ps) if (p.page != null && p.page.Parent != this) Controls.Add(p.page);
            if (sel != null && items.Contains(sel)) Select(sel);
            else Select(ps.FirstOrDefault(p => p.check) ?? (ps.Length == 0 ? null : ps[Math.Max(0, Math.Min(selIndex, ps.Length - 1))]));
        }
        internal void PageChanged(Control old)
        {
            if (old != null && old.Parent == this) Controls.Remove(old);
            Rebuild();
        }
        internal void Select(PageItem it)
        {
            PageItem[] ps = Pages;
            sel = it;
            if (it != null) selIndex = Array.IndexOf(ps, it);
            foreach (PageItem p in ps) { p.check = p == it; p.Sync(); }
            foreach (Control c in Controls)
                if (c != strip) c.Visible = c == it?.page || !ps.Any(p => p.page == c);
            PerformLayout();
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            Rectangle r = DisplayRectangle;
            strip.FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            if (Controls.Count == 1) { strip.Bounds = r; return; }
            Size s = strip.GetPreferredSize(vertical ? new Size(0, r.Height) : new Size(r.Width, 0));
            if (vertical) { strip.Bounds = new Rectangle(r.X, r.Y, s.Width, r.Height); r.X += s.Width; r.Width -= s.Width; }
            else { int h = Math.Max(s.Height, 26); strip.Bounds = new Rectangle(r.X, r.Y, r.Width, h); r.Y += h; r.Height -= h; }
            foreach (Control c in Controls) if (c != strip) c.Bounds = r;
        }
    }

    public class RibbonControl : TabHost
    {
        public SubItemsCollection Items { get { return items; } }
        public RibbonTabItem SelectedRibbonTabItem { get { return Selected as RibbonTabItem; } set { Select(value); } }
        public string TitleText
        {
            get { return title?.Text; }
            set
            {
                if (title == null) { title = new Label { AutoSize = true, Margin = new Padding(24, 6, 0, 0), Font = new Font(Font, FontStyle.Bold) }; Rebuild(); }
                title.Text = value;
            }
        }
    }

    public class RibbonPanel : Panel { }

    /// <summary>A group of the ribbon: its items side by side, its Text as caption below; as wide as its items.</summary>
    public class RibbonBar : FlowLayoutPanel
    {
        public RibbonBar() { Items = new SubItemsCollection(this, () => BaseItem.Fill(this, Items)); WrapContents = false; Padding = new Padding(2, 2, 2, 18); }
        public SubItemsCollection Items { get; }
        protected override void OnLayout(LayoutEventArgs e)
        {
            int w = Padding.Horizontal;
            foreach (Control c in Controls) w += (c.AutoSize ? c.GetPreferredSize(Size.Empty).Width : c.Width) + c.Margin.Horizontal;
            w = Math.Max(w, TextRenderer.MeasureText(Text, Font).Width + 8);
            if (Width != w) Width = w;
            base.OnLayout(e);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); PerformLayout(); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - 17, Width, 16), SystemColors.GrayText, TextFormatFlags.HorizontalCenter);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 2, Width - 1, Height - 3);
        }
    }

    /// <summary>A document bar of closable DockContainerItem tabs, or a strip of items (a status bar).</summary>
    public class Bar : TabHost
    {
        bool closeSingle;
        internal bool shown = true;
        public SubItemsCollection Items { get { return items; } }
        public int SelectedDockTab { get { return Index; } set { Index = value; } }
        public DockContainerItem SelectedDockContainerItem { get { return Selected as DockContainerItem; } set { Select(value); } }
        public bool CloseSingleTab { get { return closeSingle; } set { closeSingle = value; foreach (BaseItem i in items) i.Sync(); } }
        public event EventHandler<DockTabClosingEventArgs> DockTabClosing;
        public event EventHandler<BarClosingEventArgs> Closing;

        /// <summary>Selects the tab and asks DockTabClosing; the tab goes unless cancelled, and the bar hides after its last tab unless Closing cancels.</summary>
        internal void CloseTab(DockContainerItem it)
        {
            Select(it);
            DockTabClosingEventArgs e = new DockTabClosingEventArgs(it);
            DockTabClosing?.Invoke(this, e);
            if (e.Cancel) return;
            items.Remove(it);
            if (items.Count > 0) return;
            BarClosingEventArgs c = new BarClosingEventArgs();
            Closing?.Invoke(this, c);
            if (!c.Cancel) Hide();
        }
        protected override void SetVisibleCore(bool value)
        {
            shown = value;
            base.SetVisibleCore(value);
            (Parent as DockSite)?.PerformLayout();
        }
    }

    public class DockTabClosingEventArgs : CancelEventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item) { DockContainerItem = item; }
        public DockContainerItem DockContainerItem { get; }
    }

    public class BarClosingEventArgs : CancelEventArgs { }

    /// <summary>Holds bars at an edge, as wide (Left/Right) or high (Top/Bottom) as its shown bars; nothing when none.</summary>
    public class DockSite : Panel
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            bool across = Dock == DockStyle.Left || Dock == DockStyle.Right;
            if (across || Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                int n = Controls.OfType<Bar>().Where(b => b.shown).Sum(b => across ? b.Width : b.Height);
                if (across) Width = n; else Height = n;
            }
            base.OnLayout(e);
        }
    }

    public class DotNetBarManager : Component
    {
        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// ParentForm is only stored in this stub, and the manager never touches the form.
        /// DotNetBar's manager attaches itself to the form it is given, and that form then hosts
        /// its bars and dock sites.
        /// </summary>
        public Form ParentForm { get; set; }
    }

    public class PanelDockContainer : Panel { }

    public class TabControl : TabHost
    {
        public SubItemsCollection Tabs { get { return items; } }
        public TabItem SelectedTab { get { return Selected as TabItem; } set { Select(value); } }
        public int SelectedTabIndex { get { return Index; } set { Index = value; } }
    }

    public class TabControlPanel : Panel { public TabItem TabItem { get; set; } }

    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    public class SuperTabStripTabItemOpenEventArgs : EventArgs { }

    public class SuperTabControl : TabHost, ISupportInitialize
    {
        eTabStripAlignment alignment;
        public SubItemsCollection Tabs { get { return items; } }
        public int SelectedTabIndex { get { return Index; } set { Index = value; } }
        /// <summary>
        /// ControlBox is shown nowhere in this stub, so its CloseBox and MenuBox are plain items
        /// that never appear on screen. TabItemOpen below is never raised either. DotNetBar's
        /// SuperTabControl draws a close box and a menu box at the end of its tab strip.
        /// </summary>
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public eTabStripAlignment TabAlignment
        {
            get { return alignment; }
            set { alignment = value; vertical = value == eTabStripAlignment.Left; PerformLayout(); }
        }
        /// <summary>
        /// This property and the four after it are only stored in this stub, so tabs cannot be
        /// dragged into a new order and neither font is applied. DotNetBar's SuperTabControl uses
        /// each of these settings to lay out and draw its tab strip.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public bool TabStripTabStop { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public eSuperTabLayoutType TabLayoutType { get; set; }
        public event EventHandler<SuperTabStripTabItemOpenEventArgs> TabItemOpen;
        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(); }
    }

    public class SuperTabControlPanel : Panel { public SuperTabItem TabItem { get; set; } }

    /// <summary>Its ItemContainers as rows (Vertical) or columns; raises ItemClick with a clicked item as sender.</summary>
    public class ItemPanel : FlowLayoutPanel
    {
        eOrientation orientation;
        public ItemPanel() { Items = new SubItemsCollection(this, () => BaseItem.Fill(this, Items)); WrapContents = false; }
        public SubItemsCollection Items { get; }
        public eOrientation LayoutOrientation
        {
            get { return orientation; }
            set { orientation = value; FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }
        /// <summary>
        /// BackgroundStyle is a new ElementStyle whose settings are never applied here, and
        /// ContainerControlProcessDialogKey is ignored. In DotNetBar, the panel's BackgroundStyle
        /// paints its background and border.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public event EventHandler ItemClick;
        internal void OnItemClick(BaseItem item) { ItemClick?.Invoke(item, EventArgs.Empty); }
    }
}
