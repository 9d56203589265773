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
    public class Office2007Form : Form { }

    public class PanelEx : Panel
    {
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
    /// <summary>Colours by hue (across) and lightness (down), the last column grey; in cells, or blended; a click picks one.</summary>
    public class ColorGrid : Control
    {
        const int Cols = 10, Rows = 7;
        readonly bool blend;
        Bitmap picture;
        Color selected = Color.Black;
        internal ColorGrid(bool blend) { this.blend = blend; DoubleBuffered = true; Size = new Size(200, 150); }
        public Color SelectedColor { get { return selected; } set { selected = value; Invalidate(); } }
        public event EventHandler SelectedColorChanged;

        int Band { get { return Height - 14; } }
        Color At(float fx, float fy)
        {
            fx = Math.Max(0, Math.Min(0.999f, fx)); fy = Math.Max(0, Math.Min(0.999f, fy));
            if (!blend) { fx = ((int)(fx * Cols) + 0.5f) / Cols; fy = ((int)(fy * Rows) + 0.5f) / Rows; }
            bool grey = fx >= (Cols - 1f) / Cols;
            float h = grey ? 0 : fx * 360 * Cols / (Cols - 1), l = 1 - fy, c = grey ? 0 : 1 - Math.Abs(2 * l - 1);
            float x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = l - c / 2;
            float[] rgb = new float[3];
            int k = (int)(h / 60) % 6, a = new[] { 0, 1, 1, 2, 2, 0 }[k], b = new[] { 1, 0, 2, 1, 0, 2 }[k];
            rgb[a] = c; rgb[b] = x;
            return Color.FromArgb((int)((rgb[0] + m) * 255), (int)((rgb[1] + m) * 255), (int)((rgb[2] + m) * 255));
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (picture == null || picture.Size != new Size(Width, Band))
            {
                picture = new Bitmap(Math.Max(1, Width), Math.Max(1, Band));
                for (int y = 0; y < picture.Height; y++)
                    for (int x = 0; x < picture.Width; x++)
                        picture.SetPixel(x, y, At(x / (float)Width, y / (float)Band));
                if (!blend)
                    using (Graphics g = Graphics.FromImage(picture))
                        for (int i = 1; i < Math.Max(Cols, Rows); i++)
                        {
                            g.DrawLine(Pens.White, i * Width / Cols, 0, i * Width / Cols, Band);
                            g.DrawLine(Pens.White, 0, i * Band / Rows, Width, i * Band / Rows);
                        }
            }
            e.Graphics.DrawImage(picture, 0, 0);
            using (SolidBrush b = new SolidBrush(selected)) e.Graphics.FillRectangle(b, 0, Band + 2, Width, 12);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y >= Band) return;
            SelectedColor = At(e.X / (float)Width, e.Y / (float)Band);
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ColorCombControl : ColorGrid { public ColorCombControl() : base(false) { } }

    public class CustomColorBlender : ColorGrid { public CustomColorBlender() : base(true) { } }
}

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }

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
