// Stands in for DevComponents DotNetBar (a commercial suite): the form, panels, labels, buttons, balloon tip, colour pickers and tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// This stub is a plain Form, while DotNetBar's Office2007Form paints its own Office 2007
    /// styled frame and caption.
    /// </summary>
    public class Office2007Form : Form { }

    public class PanelEx : Panel
    {
        /// <summary>
        /// CanvasColor and ColorSchemeStyle are only stored and never drawn in this stub, unlike
        /// DotNetBar's PanelEx, which paints from them.
        /// </summary>
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
    }

    /// <summary>A label that draws its text unwrapped, so a line taller than the box still shows.</summary>
    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.NoClipping);
        }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// ColorTable and Style are stored but ignored when painting in this stub, while
        /// DotNetBar's ButtonX draws itself with them.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>Shows a caption and text as a tip at a control.</summary>
    public class BalloonTip : Component
    {
        readonly ToolTip tip = new ToolTip { IsBalloon = true };
        readonly Dictionary<Control, string> captions = new Dictionary<Control, string>();
        public void SetBalloonCaption(Control control, string caption) { captions[control] = caption; }
        public void SetBalloonText(Control control, string text)
        {
            string caption;
            tip.ToolTipTitle = captions.TryGetValue(control, out caption) ? caption : "";
            tip.Show(text, control, control.Width, control.Height, 5000);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Shows its text without the markup tags; &lt;b&gt; makes it bold, size="+n" larger.</summary>
    public class ReflectionLabel : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public override string Text
        {
            get { return base.Text; }
            set
            {
                value = value ?? "";
                Match m = Regex.Match(value, "size=\"\\+(\\d+)\"");
                Font = new Font(Font.FontFamily, Font.Size + (m.Success ? int.Parse(m.Groups[1].Value) : 0), value.Contains("<b>") ? FontStyle.Bold : FontStyle.Regular);
                base.Text = Regex.Replace(value, "<[^>]*>", "");
            }
        }
    }
}

namespace DevComponents.DotNetBar.ColorPickers
{
    /// <summary>A fixed palette in cells, the selected colour in a band below; a click picks one.</summary>
    public class ColorGrid : Control
    {
        const int Cols = 6, Rows = 4;
        static readonly Color[] palette = { Color.Black, Color.DimGray, Color.Gray, Color.Silver, Color.Gainsboro, Color.White,
            Color.DarkRed, Color.Red, Color.OrangeRed, Color.Orange, Color.Gold, Color.Yellow,
            Color.DarkGreen, Color.Green, Color.LimeGreen, Color.Teal, Color.DeepSkyBlue, Color.Cyan,
            Color.Navy, Color.Blue, Color.RoyalBlue, Color.Purple, Color.Magenta, Color.Pink };
        Color selected = Color.Black;
        public ColorGrid() { DoubleBuffered = true; Size = new Size(200, 150); }
        public Color SelectedColor { get { return selected; } set { selected = value; Invalidate(); } }
        public event EventHandler SelectedColorChanged;

        int Band { get { return Height - 14; } }
        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < palette.Length; i++)
                using (SolidBrush b = new SolidBrush(palette[i]))
                    e.Graphics.FillRectangle(b, i % Cols * Width / Cols, i / Cols * Band / Rows, Width / Cols - 1, Band / Rows - 1);
            using (SolidBrush b = new SolidBrush(selected)) e.Graphics.FillRectangle(b, 0, Band + 2, Width, 12);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y >= Band) return;
            SelectedColor = palette[e.X * Cols / Width + e.Y * Rows / Band * Cols];
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ColorCombControl : ColorGrid { }

    public class CustomColorBlender : ColorGrid { }
}

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }

    /// <summary>
    /// LineColor is stored but nothing draws connectors in this stub, while DotNetBar's AdvTree
    /// draws its node connector lines in that colour.
    /// </summary>
    public class NodeConnector : Component { public Color LineColor { get; set; } }

    public class Node : TreeNode
    {
        public Node() { }
        public Node(string text) : base(text) { }
        public Image Image { get; set; }
    }

    /// <summary>A tree of Nodes showing their images; raises NodeClick.</summary>
    public class AdvTree : TreeView
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public NodeConnector NodesConnector { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public event TreeNodeMouseEventHandler NodeClick;
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(e.Node as Node));
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ImageList l = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            Images(Nodes, l);
            if (l.Images.Count > 0) ImageList = l;
        }
        static void Images(TreeNodeCollection nodes, ImageList l)
        {
            foreach (TreeNode t in nodes)
            {
                Node n = t as Node;
                if (n?.Image != null) { l.Images.Add(n.Image); n.ImageIndex = n.SelectedImageIndex = l.Images.Count - 1; }
                Images(t.Nodes, l);
            }
        }
    }
}
