/*
 * Describes one node of a mind map: its position and size, its text and font, its images, link,
 * notes and border pictures, and its place in the tree through a parent reference and a child
 * list. The class only stores values, and every property reads or writes its field with no checks,
 * events or copying. It is serializable and each node points both up and down, so saving any node
 * with the runtime formatters carries the whole connected tree with it, along with its bitmaps and
 * relation lines.
 */
namespace 心智图1._0
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    [Serializable]
    internal class MindMap_Message
    {
        /// <summary>
        /// X and Y are plain integers with no clamping, so negative values are kept as given.
        /// </summary>
        private int _x;
        private int _y;
        /// <summary>
        /// Height and Width stay 0 until set; no constructor measures the text or the image.
        /// </summary>
        private int _height;
        private int _width;
        /// <summary>
        /// Word, Notes and Password start as empty strings, while Link and Data start null, so code
        /// that reads them has to handle both cases.
        /// </summary>
        private string _word = "";
        /// <summary>
        /// Null until assigned; no constructor chooses a font.
        /// </summary>
        private Font _font;
        /// <summary>
        /// A new node defaults to black text, centre alignment, the Child type, the URL link kind
        /// and a white background.
        /// </summary>
        private Color _fontColor = Color.Black;
        private Align _align = Align.Center;
        private Bitmap _equation;
        private MindMap_Type _type = MindMap_Type.Child;
        private Bitmap _image;
        private Bitmap _backGroundImage;
        private Bitmap _Icon;
        private string _link;
        private LinkType _linkType = LinkType.URL;
        private string _data;
        private string _notes = "";
        private bool _isMini;
        /// <summary>
        /// The two border bitmaps are separate fields. BorderX and BorderY are plain integers that
        /// default to 0, and nothing in this class links them to either bitmap.
        /// </summary>
        private Bitmap _border;
        private Bitmap _nodeBorder;
        private int _borderX;
        private int _borderY;
        private Color _backColor = Color.White;
        /// <summary>
        /// Null for a node that has no parent.
        /// </summary>
        private MindMap_Message _parents;
        /// <summary>
        /// Parents and Children are independent fields. Setting one never updates the other, so
        /// linking a node means setting both sides.
        /// </summary>
        private List<MindMap_Message> _children = new List<MindMap_Message>();
        private bool _locked;
        /// <summary>
        /// These three bitmaps sit beside Icon, BackGroundImage and Image; no code in this class
        /// copies from one set to the other.
        /// </summary>
        private Bitmap _originalIcon;
        private Bitmap _originalBackGroundImage;
        private Bitmap _originalImage;
        /// <summary>
        /// new Color() is the empty colour, whose IsEmpty is true, so it compares unequal to every
        /// colour built from ARGB values, black included.
        /// </summary>
        private Color _lineColor = new Color();
        /// <summary>
        /// Each node owns its own list, which is separate from the page-wide list in MindMap_Map.
        /// </summary>
        private List<MindMap_Relation> _relation = new List<MindMap_Relation>();
        private string _password = "";

        public MindMap_Message()
        {
        }

        /// <summary>
        /// Sets the position and text only; all other fields keep their defaults.
        /// </summary>
        public MindMap_Message(string message, int x, int y)
        {
            this.X = x;
            this.Y = y;
            this.Word = message;
        }

        /// <summary>
        /// Puts the bitmap in Image and leaves Word as the empty string.
        /// </summary>
        public MindMap_Message(Bitmap image, int x, int y)
        {
            this.Image = image;
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Unlike the image-only constructor, this one stores the bitmap as BackGroundImage and
        /// leaves Image null.
        /// </summary>
        public MindMap_Message(string message, Bitmap image, int x, int y)
        {
            this.Word = message;
            this.BackGroundImage = image;
            this.X = x;
            this.Y = y;
        }

        public int X
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        public int Y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        public int Height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
        }

        public int Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        public string Word
        {
            get
            {
                return this._word;
            }
            set
            {
                this._word = value;
            }
        }

        public Font Font
        {
            get
            {
                return this._font;
            }
            set
            {
                this._font = value;
            }
        }

        public Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                this._fontColor = value;
            }
        }

        internal Align Align
        {
            get
            {
                return this._align;
            }
            set
            {
                this._align = value;
            }
        }

        public Bitmap Equation
        {
            get
            {
                return this._equation;
            }
            set
            {
                this._equation = value;
            }
        }

        public MindMap_Type Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public Bitmap Image
        {
            get
            {
                return this._image;
            }
            set
            {
                // The setter stores the reference as given; the old bitmap is not disposed and the
                // new one is not copied.
                this._image = value;
            }
        }

        public Bitmap BackGroundImage
        {
            get
            {
                return this._backGroundImage;
            }
            set
            {
                this._backGroundImage = value;
            }
        }

        public Bitmap Icon
        {
            get
            {
                return this._Icon;
            }
            set
            {
                this._Icon = value;
            }
        }

        public string Link
        {
            get
            {
                return this._link;
            }
            set
            {
                this._link = value;
            }
        }

        internal LinkType LinkType
        {
            get
            {
                return this._linkType;
            }
            set
            {
                this._linkType = value;
            }
        }

        public string Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }

        public string Notes
        {
            get
            {
                return this._notes;
            }
            set
            {
                this._notes = value;
            }
        }

        public bool IsMini
        {
            get
            {
                // A plain flag; nothing here keeps it in step with whether the node sits in a
                // page's Mini list.
                return this._isMini;
            }
            set
            {
                this._isMini = value;
            }
        }

        public Bitmap Border
        {
            get
            {
                return this._border;
            }
            set
            {
                this._border = value;
            }
        }

        public Bitmap NodeBorder
        {
            get
            {
                return this._nodeBorder;
            }
            set
            {
                this._nodeBorder = value;
            }
        }

        public int BorderX
        {
            get
            {
                return this._borderX;
            }
            set
            {
                this._borderX = value;
            }
        }

        public int BorderY
        {
            get
            {
                return this._borderY;
            }
            set
            {
                this._borderY = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
            }
        }

        internal MindMap_Message Parents
        {
            get
            {
                return this._parents;
            }
            set
            {
                this._parents = value;
            }
        }

        internal List<MindMap_Message> Children
        {
            get
            {
                // Returns the live list, so adding or removing through it changes this node
                // directly.
                return this._children;
            }
            set
            {
                // Replacing the list drops the old children without clearing their Parents.
                this._children = value;
            }
        }

        public bool Locked
        {
            get
            {
                // Only a stored flag; no setter in this class checks it before changing a field.
                return this._locked;
            }
            set
            {
                this._locked = value;
            }
        }

        public Bitmap OriginalIcon
        {
            get
            {
                return this._originalIcon;
            }
            set
            {
                this._originalIcon = value;
            }
        }

        public Bitmap OriginalBackGroundImage
        {
            get
            {
                return this._originalBackGroundImage;
            }
            set
            {
                this._originalBackGroundImage = value;
            }
        }

        public Bitmap OriginalImage
        {
            get
            {
                return this._originalImage;
            }
            set
            {
                this._originalImage = value;
            }
        }

        public Color LineColor
        {
            get
            {
                return this._lineColor;
            }
            set
            {
                this._lineColor = value;
            }
        }

        internal List<MindMap_Relation> Relation
        {
            get
            {
                // Returns the live list, so callers that add relations here change this node
                // directly.
                return this._relation;
            }
            set
            {
                this._relation = value;
            }
        }

        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                // Stored exactly as assigned; the class does no comparison or transformation of
                // it.
                this._password = value;
            }
        }
    }
}
