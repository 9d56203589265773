/*
 * Models one node of a mind-map tree and renders it with System.Drawing. Each node wraps a
 * MindMap_Message that holds its content, position, size, style and child messages. The node
 * itself keeps view-only state: a cached composed bitmap, hit rectangles and selection flags.
 * Every content mutator updates the message and then calls DrawNodeImage, which recomposes the
 * cached bitmap and writes its size back to Width and Height. DrawNode paints that cached bitmap
 * together with the connector to the parent, the border, the lock, the selection and the
 * group-border marks. The tree is held twice, as node Children/Parents and as message
 * Children/Parents, and the add, remove, insert and clear methods change both lists in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace 心智图1._0
{
    /// <summary>
    /// Most public properties forward straight to _message, so writing X, Font, Link and so on
    /// changes the message that Copy and the message constructor later rebuild nodes from. The
    /// fields declared in this class are view state that lives only on the node.
    /// </summary>
    [Serializable]
    class MindMap_Node
    {
        /// <summary>
        /// Holds the child nodes in the same order as _message.Children, so an index in one list
        /// refers to the same child in the other. CreateParentsAndChild, AddChildren,
        /// RemoveChildren, InsertChildren and ClearChildren all keep that pairing.
        /// </summary>
        private List<MindMap_Node> _children = new List<MindMap_Node>();

        private MindMap_Message _message;
        /// <summary>
        /// Null for the root node. DrawNode checks Parents.Parents == null to tell first-level
        /// children, which get the filled ribbon connector, from deeper nodes, which get a stroked
        /// curve.
        /// </summary>
        private MindMap_Node _parents = null;

        /// <summary>
        /// These icons are static, so every node shares them, and they load when the type is first
        /// used. A missing image file makes the Bitmap constructor throw during type
        /// initialization. DrawLink and DrawNotes later replace some of these fields with 18x18
        /// copies, and that smaller size then applies to all nodes.
        /// </summary>
        private static Bitmap _linkicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/link.png");
        private static Bitmap _fileicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/file.png");
        private static Bitmap _noteicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/note.png");
        private static Bitmap _lockicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/lock.png");
        private static Bitmap _seeUpicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/seeUp.png");
        private static Bitmap _seeDownicon = new Bitmap(MindMap_Stream.GetMindMapPath() + "/Image/SeeDown.png");
        /// <summary>
        /// The composed picture of the node, built by DrawNodeImage. While it is null, DrawNode
        /// paints nothing for this node.
        /// </summary>
        private Bitmap _nodeImage = null;
        private bool _visible = true;
        private bool _selected = false;
        bool _show = true;
        /// <summary>
        /// Of these selection sub-flags, only _isSelectedImage affects painting here: it adds a
        /// dashed outline around _imageRectangle when the node is selected.
        /// </summary>
        bool _isSelectedImage;
        bool _isSelectedNote;
        bool _isSelectedData;
        bool _isSelectedLink;
        bool _isSelectedWord;
        bool _isSelectedIcon;
        bool _showChildren = true;
        SizeF _zoomSzie = new SizeF(1, 1);
        /// <summary>
        /// The hit rectangles start as 1x1 placeholders and are sized during composition. They use
        /// different origins: _noteRectangle is relative to the node image, while isEnterImage
        /// rewrites _imageRectangle in canvas coordinates.
        /// </summary>
        Rectangle _imageRectangle = new Rectangle(1, 1, 1, 1);
        Rectangle _noteRectangle = new Rectangle(1, 1, 1, 1);
        Rectangle _dataRectangle = new Rectangle(1, 1, 1, 1);
        Rectangle _linkRectangle = new Rectangle(1, 1, 1, 1);
        Rectangle _wordRectangle = new Rectangle(1, 1, 1, 1);
        Rectangle _iconRectangle = new Rectangle(1, 1, 1, 1);
        /// <summary>
        /// Recomputed by RefreshCenter from the current X, Y, Width and Height before each paint
        /// and after each move.
        /// </summary>
        Point _nodeCenter = new Point();
        private static string _borderPath = MindMap_Stream.GetMindMapPath();
        /// <summary>
        /// The shared default border that ChangeBorder falls back to when a Center node is given a
        /// null border.
        /// </summary>
        private static Bitmap centerborder=new Bitmap(_borderPath+"/Image/border.png");
        /// <summary>
        /// When set, DrawNode paints a 10x10 arrow icon just above the node (SeeUp) or just below
        /// it (SeeDown).
        /// </summary>
        private bool _seeUp = false;
        private bool _seeDown = false;
        private int _borderType = 0;
        /// <summary>
        /// Scratch results of Scope: the leaf with the smallest Y, the leaf with the largest Y, and
        /// the leftmost and rightmost nodes. Scope resets all four to null before scanning, so
        /// results from an earlier call never carry over.
        /// </summary>
        private MindMap_Node tempHeight;
        private MindMap_Node tempLow;
        private MindMap_Node tempLeft;
        private MindMap_Node tempRight;

        #region 属性
        public System.Drawing.Bitmap FileIcon
        {
            get { return _fileicon; }
            set { _fileicon = value; }
        }
        public MindMap_Message Mmm
        {
            get { return _message; }
            set { _message = value; }
        }
        internal MindMap_Node Parents
        {
            get { return _parents; }
            // The message parent is linked only when the new value is non-null. Assigning null
            // leaves _message.Parents untouched, which is why RemoveParents clears the message
            // link itself.
            set { _parents = value; if (_parents != null) { _message.Parents = _parents._message; } }
        }
        internal List<MindMap_Node> Children
        {
            get { return _children; }
            set { _children = value; }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        /// <summary>
        /// This is the line colour. DrawNode uses it for the connector, the underline and the
        /// collapse marker, and ChangeColor passes it down the whole subtree.
        /// </summary>
        public Color Color
        {
            get { return _message.LineColor; }
            set { _message.LineColor = value; }
        }
        public List<MindMap_Relation> Relation
        {
            get { return _message.Relation; }
            set { _message.Relation = value; }
        }
        public string PassWord
        {
            get { return _message.Password; }
            set { _message.Password = value; }
        }
        public bool Show
        {
            get { return _show; }
            set { _show = value; }
        }
        public bool ShowChildren
        {
            get { return _showChildren; }
            set { _showChildren = value; }
        }
        public Font Font
        {
            get { return _message.Font; }
            set { _message.Font = value; }
        }
        public Color FontColor
        {
            get { return _message.FontColor; }
            set { _message.FontColor = value; }
        }
        public SizeF ZoomSize
        {
            get { return _zoomSzie; }
            set { _zoomSzie = value; }
        }
        /// <summary>
        /// Position and size live in the message. DrawNodeImage overwrites Width and Height with
        /// the size of the composed bitmap, so a value written here only lasts as a minimum passed
        /// into the next composition.
        /// </summary>
        public int X
        {
            get { return _message.X; }
            set {_message.X=value; }
        }
        public int Y
        {
            get { return _message.Y; }
            set { _message.Y = value; } 
        }
        public int Width
        {
            get { return _message.Width; }
            set { _message.Width = value; }
        }
        public int Height
        {
            get { return  _message.Height;}
            set { _message.Height = value; }
        }
        
       
       
        public Bitmap Border
        {
            get { return _message.Border; }
            set { _message.Border = value; }
        }
        public Bitmap Image
        {
            get { return _message.Image; }
            set { _message.Image = value; }
        }

        public string Link
        {
            get { return _message.Link; }
            set { _message.Link = value; }
        }
        public LinkType LinkType
        {
            get { return _message.LinkType;}
            set {_message.LinkType=value; }
        }
        public string Notes
        {
            get { return _message.Notes; }
            set { _message.Notes = value; }
        }
        public string Data
        {
            get { return _message.Data; }
            set { _message.Data = value; }
        }
        public Bitmap Icon
        {
            get { return _message.Icon; }
            set { _message.Icon = value; }
        }
        public bool Locked
        {
            get { return _message.Locked; }
            set { _message.Locked = value; }
        }
        public MindMap_Type Type
        {
            get { return _message.Type; }
            set { _message.Type = value; }
        }
        public Align Align
        {
            get { return _message.Align; }
            set { _message.Align = value; }
        }
        public Bitmap Equation
        {
            get { return _message.Equation; }
            set { _message.Equation = value; }
        }
        /// <summary>
        /// The dashed group-border bitmap built by AddNodeBorder. It is drawn at BorderX/BorderY
        /// relative to the node, so it moves with the node.
        /// </summary>
        public Bitmap NodeBorder
        {
            get { return _message.NodeBorder; }
            set { _message.NodeBorder = value; }
        }
        public int BorderX
        {
            get { return _message.BorderX; }
            set { _message.BorderX = value; }
        }
        public int BorderY
        {
            get { return _message.BorderY; }
            set { _message.BorderY = value; }
        }
        public bool IsSelectedImage
        {
            get { return _isSelectedImage; }
            set { _isSelectedImage = value; }
        }
        public bool IsSelectedNote
        {
            get { return _isSelectedNote; }
            set { _isSelectedNote = value; }
        }
        public bool IsSelectedData
        {
            get { return _isSelectedData; }
            set { _isSelectedData = value; }
        }
        public bool IsSelectedLink
        {
            get { return _isSelectedLink; }
            set { _isSelectedLink = value; }
        }
        public bool IsSelectedWord
        {
            get { return _isSelectedWord; }
            set { _isSelectedWord = value; }
        }
        public bool IsSelectedIcon
        {
            get { return _isSelectedIcon; }
            set { _isSelectedIcon = value; }
        }
        private void RefreshCenter()
        {
            // Integer division rounds down. For example, X=10 and Width=25 give a centre X of 22.
            _nodeCenter.X=X+Width/2;
            _nodeCenter.Y = Y + Height / 2;
        }
        public bool SeeUp
        {
            get { return _seeUp; }
            set { _seeUp = value; }
        }
        public bool SeeDown
        {
            get { return _seeDown; }
            set { _seeDown = value; }
        }
        public int BorderType
        {
            get { return _borderType; }
            set { _borderType = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数供 C#系统初始化使用
        /// </summary>
        public MindMap_Node()
        {
            // Leaves _nodeImage null, so the node is not painted until some mutator composes it.
            _message = new MindMap_Message();
        }
        /// <summary>
        /// 含文本的节点构造函数
        /// </summary>
        /// <param name="word">节点文本内容</param>
        /// <param name="x">坐标x</param>
        /// <param name="y">坐标y</param>
        /// <param name="type">中心节点还是子节点</param>
        public MindMap_Node(string word, int x, int y,MindMap_Type type)
        {
            _message = new MindMap_Message(word, x, y);
            // New text nodes default to an 18 pt regular font.
            _message.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular);
            if (type == MindMap_Type.Mini)
            {
                // Each Mini node gets its own Border bitmap, because DrawNode replaces Border with
                // a resized copy on every paint.
                Border = new Bitmap(_borderPath + "/Image/border.png");
            }
            this.Type = type;  
            // A zero minimum lets the content alone decide the node's size.
            DrawNodeImage(0, 0);
        }
        /// <summary>
        /// 图片节点构造函数
        /// </summary>
        /// <param name="image">图片</param>
        /// <param name="x">坐标X</param>
        /// <param name="y">坐标Y</param>
        public MindMap_Node(Bitmap image, int x, int y)
        {
            // The message receives a copy of the picture, and OriginalImage keeps the caller's
            // full-size bitmap. Resize and resetImageOrIcon rescale from that original, so
            // repeated resizing does not compound quality loss.
            _message = new MindMap_Message(new Bitmap(image), x, y);
            _message.OriginalImage = image;
            Image = image;

            // Pictures are fitted to a fixed thumbnail by orientation without keeping the exact
            // aspect ratio. For example, 400x100 becomes 100x75, 100x400 becomes 75x100, and
            // 300x300 becomes 75x75.
            if (image.Width > image.Height)
            {
                Image = new Bitmap(image, new Size(100, 75));
               
            }
            else if (image.Width < image.Height)
            {
                Image = new Bitmap(image, new Size(75, 100));
            }
            else if (image.Width == image.Height)
            {
                Image = new Bitmap(image, 75, 75);
            }
            _message.Type = MindMap_Type.Image;
            _message.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            // Passes the thumbnail size as the minimum, so the node is at least as large as the
            // picture.
            DrawNodeImage(Image.Width, Image.Height);        
        }
        public MindMap_Node(Bitmap equation, int x, int y, string key)
        {
            // Unlike the picture constructor, the equation bitmap is used at its own size with no
            // thumbnail scaling.
            _message = new MindMap_Message(new Bitmap(equation), x, y);
            Image = equation;
            _message.Type = MindMap_Type.Image;
            _message.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            DrawNodeImage(Image.Width, Image.Height); 
        }
        /// <summary>
        /// 中心节点构造函数
        /// </summary>
        /// <param name="word">文本内容</param>
        /// <param name="backgroundImage">背景图</param>
        /// <param name="x">坐标X</param>
        /// <param name="y">坐标Y</param>
        public MindMap_Node(string word, Bitmap backgroundImage,int x,int y)
        {
            // A centre node: its background image is kept full size in OriginalBackGroundImage for
            // Resize. It uses a 26 pt bold font, the standard border and a minimum size of 110x88.
            _message = new MindMap_Message(word, backgroundImage, x, y);
            _message.OriginalBackGroundImage = backgroundImage;
            _message.Font = new System.Drawing.Font("宋体", 26F, System.Drawing.FontStyle.Bold);
            Border = new Bitmap(_borderPath + "/Image/border.png");
            Type = MindMap_Type.Center;
            DrawNodeImage(110,88);
        }
        /// <summary>
        /// 根据属性创建节点
        /// </summary>
        /// <param name="message">节点属性</param>
        public MindMap_Node(MindMap_Message message)
        {
            // Rebuilds a node, and through CreateParentsAndChild its whole subtree, from a message
            // tree. The stored Width and Height act as the minimum size, so a reloaded node keeps
            // at least its saved size.
            this._message = message;
            DrawNodeImage(message.Width,message.Height);
            CreateParentsAndChild(this);
        }
        #endregion
        #region 绘制节点
        /// <summary>
        /// 创建文本图片
        /// </summary>
        /// <returns>文本图片</returns>
        private Bitmap DrawString()
        {
            Bitmap im;
            Graphics g;
            // Word must not be null here, because Equals is called on it. An empty word falls back
            // to the Equation bitmap, or to a blank 20x10 placeholder so the later steps always
            // receive a bitmap.
            if (!_message.Word.Equals(""))
            {
                // Text is measured on a throwaway 1x1 bitmap so the text bitmap can be sized
                // before anything is drawn. The measured size is also recorded as the word hit
                // rectangle's size.
                SizeF size =  Graphics.FromImage(new Bitmap(1, 1)).MeasureString(_message.Word, Font);
                Size wordSize = size.ToSize();
                im = new Bitmap(wordSize.Width, wordSize.Height);
                g = Graphics.FromImage(im);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawString(_message.Word, Font, new SolidBrush(FontColor), 0, 0);
                this._wordRectangle.Size=wordSize;
                return im;
            }
            else if (Equation != null)
            {
                return Equation;
            }
            else
            {
                return new Bitmap(20,10);
            }
        }
        /// <summary>
        /// 创建链接图片
        /// </summary>
        /// <param name="wordimage">文本</param>
        /// <returns>链接图片</returns>
        private Bitmap DrawLink(Bitmap wordimage)
        {
            // Widens the text bitmap by 28 px and draws an 18x18 icon at the top right after the
            // text. The link icon is used for LinkType.URL, and the file icon for every other link
            // type.
            if (wordimage != null)
            {
                Bitmap linkimage = new Bitmap(wordimage.Width + 28, wordimage.Height);
                Graphics g = Graphics.FromImage(linkimage);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawImage(wordimage, 0, linkimage.Height / 2 - wordimage.Height / 2);
                if (LinkType == 心智图1._0.LinkType.URL)
                {
                    // This replaces the static icon field with an 18x18 copy, which all nodes then
                    // share.
                    _linkicon = new Bitmap(_linkicon, 18, 18);
                    g.DrawImage(_linkicon, wordimage.Width, 0);
                }
                else
                {
                    _fileicon = new Bitmap(_fileicon, 18, 18);
                    g.DrawImage(_fileicon, wordimage.Width, 0);
                }
                return linkimage;
            }
            else
            {
                Bitmap linkimage = new Bitmap(28, 28);
                Graphics g = Graphics.FromImage(linkimage);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawImage(_linkicon, wordimage.Width, 0);
                _linkRectangle.Size = new Size(28, 28);
                return linkimage;
            }
        }
         /// <summary>
         /// 创建备注图片
         /// </summary>
         /// <param name="nodeImage">节点图片</param>
         /// <returns>带备注图标的节点图片</returns>
        private Bitmap DrawNotes(Bitmap nodeImage)
        {
            // Adds an 18 px band above the node image and places the note icon at its right end.
            // For example, a 120x40 image becomes 120x58, with the icon and _noteRectangle at
            // (102,0,18,18). The width comes from _nodeImage, which is the same bitmap
            // DrawNodeImage passes in.
            Bitmap tempimage = nodeImage;
            nodeImage = new Bitmap(tempimage.Width,tempimage.Height + 18);
            Graphics g = Graphics.FromImage(nodeImage);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            _noteicon = new Bitmap(_noteicon, 18, 18);
            g.DrawImage(_noteicon, _nodeImage.Width-18, 0);
            _noteRectangle = new Rectangle(_nodeImage.Width - 18, 0, 18, 18);
            g.DrawImage(tempimage, 0, 18);
            return nodeImage;
        }
        /// <summary>
        /// 创建数据图片
        /// </summary>
        /// <param name="nodeImage">带备注图标的节点图片</param>
        /// <returns>带数据的节点图片</returns>
        private Bitmap DrawData(Bitmap nodeImage)
        {
            Bitmap tempimage = nodeImage;
           // The data text is set in 8 pt italic, matching the measurement DrawNodeImage subtracts
           // at its start, so both sides agree on the band height.
           SizeF size =  Graphics.FromImage(new Bitmap(1, 1)).MeasureString(Data, new Font("宋体", 8, FontStyle.Italic));
           Size datasize = size.ToSize();
           // The result is as wide as the wider of the image and the data text, and the old image
           // is centred in it. For example, a 60x58 image with 90x12 data becomes 90x70, with the
           // image drawn at x=15.
           if (datasize.Width <= tempimage.Width)
           {
               nodeImage = new Bitmap(tempimage.Width, tempimage.Height + datasize.Height);
           }
           else
           {
               nodeImage = new Bitmap(datasize.Width,tempimage.Height + datasize.Height);
           }
           Graphics g = Graphics.FromImage(nodeImage);
           g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
           _dataRectangle.Size = datasize;
           g.DrawImage(tempimage, nodeImage.Width / 2 - tempimage.Width / 2, 0);
           // The note icon moves with the centred image. This only works because DrawNotes has
           // already run, so the note band exists before the image is shifted.
           _noteRectangle.X += nodeImage.Width / 2 - tempimage.Width / 2;
           g.DrawString(Data, new Font("宋体", 8, FontStyle.Italic),new SolidBrush(Color.Black), nodeImage.Width / 2 - datasize.Width / 2, nodeImage.Height-datasize.Height);
            return nodeImage;
        }
        /// <summary>
        /// 创建图标
        /// </summary>
        /// <param name="wordImage">文本图片</param>
        /// <returns>带图标的图片</returns>
        private Bitmap DrawIcon(Bitmap wordImage)
        {
            // Puts a square icon, twice the text height, to the left of the text and centres the
            // text vertically. For example, 80x20 text gives a 120x40 bitmap, with the icon at
            // (0,0) and the text at (40,10). Icon-type nodes show the icon alone at its current
            // size.
            if (wordImage != null && Type != MindMap_Type.Icon)
            {
                Bitmap tempImage = wordImage;
                wordImage = new Bitmap(tempImage.Height * 2 + tempImage.Width, tempImage.Height * 2);
                Graphics g = Graphics.FromImage(wordImage);
                // Icon is overwritten with the scaled copy. The unscaled source stays in
                // OriginalIcon, which Resize and resetImageOrIcon scale from.
                Icon = new Bitmap(Icon,tempImage.Height*2,tempImage.Height*2);
                g.DrawImage(Icon,0,0);
                g.DrawImage(tempImage,Icon.Width,tempImage.Height/2);
            }
            else
            {
                wordImage = new Bitmap(Icon.Width,Icon.Height);
                Graphics g=Graphics.FromImage(wordImage);
                g.DrawImage(Icon,0,0);
            }
            _iconRectangle.Height = Icon.Height;
            _iconRectangle.Width = Icon.Width;
            return wordImage;
        }
        /// <summary>
        /// 创建节点图片
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        private void DrawNodeImage(int width, int height)
        {
            // Composes in a fixed order. First text, link and icon are joined side by side. Then
            // the canvas grows to fit the minimum, the background, that strip and any image.
            // Background, image and strip are drawn next, and finally the note band goes on top
            // and the data band at the bottom. Callers pass (1,1) to shrink to the content, or the
            // current Width and Height to keep the node at least that size.
            System.Drawing.Bitmap wordImage = DrawString();
            int imagewidth = width;
            int imageheight = height;
            // A node's own size given as the minimum already holds the note and data bands added
            // at the end, so they come off it first and are not added twice.
            if (Notes != null && !Notes.Equals(""))
            {
                imageheight -= 18;
            }
            if (Data != null && !Data.Equals(""))
            {
                imageheight -= Graphics.FromImage(new Bitmap(1, 1)).MeasureString(Data, new Font("宋体", 8, FontStyle.Italic)).ToSize().Height;
            }

            if (Link != null && !Link.Equals(""))
            {
                wordImage = DrawLink(wordImage);
            }
            if (Icon != null)
            {
                wordImage = DrawIcon(wordImage);
            }
            // A background image only ever enlarges the canvas; it is never cropped.
            if (_message.BackGroundImage != null)
            {
                if (_message.BackGroundImage.Width > imagewidth)
                    imagewidth = _message.BackGroundImage.Width;
                if (_message.BackGroundImage.Height > imageheight)
                    imageheight = _message.BackGroundImage.Height;
            }
            if (wordImage != null)
            {
                if (wordImage.Width > imagewidth)
                {
                    imagewidth = wordImage.Width;
                }
                if (wordImage.Height > imageheight)
                {
                    imageheight = wordImage.Height;
                }
            }
            // If the node has no word, its height becomes exactly the picture height, which
            // overrides the minimum and the other heights. Otherwise the picture and the text
            // strip are stacked, so their combined height is required.
            if (_message.Image != null)
            {
                if (_message.Image.Width > imagewidth)
                    imagewidth = _message.Image.Width;
                if (_message.Word.Equals(""))
                {
                    imageheight = _message.Image.Height;
                }
                else if (wordImage != null && _message.Image.Height + wordImage.Height > imageheight)
                {
                    imageheight = _message.Image.Height + wordImage.Height;
                }
            }
            this._nodeImage = new Bitmap(imagewidth,imageheight);
            Graphics nodeImageg = Graphics.FromImage(_nodeImage);
            nodeImageg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The background is centred only on nodes without a picture. Nodes with both get a
            // plain AliceBlue fill instead.
            if (_message.BackGroundImage != null)
            {
                if (_message.Image == null)
                {
                    Bitmap backgroundImage=this._message.BackGroundImage;
                    nodeImageg.DrawImage(backgroundImage, imagewidth / 2 - backgroundImage.Width / 2, imageheight / 2 - backgroundImage.Height / 2);
                }
                else
                {
                    nodeImageg.Clear(System.Drawing.Color.AliceBlue);
                }
            }
            if (_message.Image != null)
            {
                // The picture sits at the top, centred horizontally. The rectangle recorded here
                // is relative to the node image, and isEnterImage later rebuilds it in canvas
                // coordinates.
                nodeImageg.DrawImage(_message.Image, imagewidth / 2 - _message.Image.Width / 2, 0);
                _imageRectangle = new Rectangle(new Point(imagewidth / 2 - _message.Image.Width / 2,0), new Size(_message.Image.Width, _message.Image.Height));
            }
            if (wordImage != null)
            {
                int x = 0;
                // For example, a 200 px canvas with an 80 px strip gives x=0 for Left, 120 for
                // Right and 60 for Center. Any other Align value leaves x at 0.
                switch (this.Align)
                {
                    case Align.Left:
                        x = 0;
                        break;
                    case Align.Right:
                        x = imagewidth-wordImage.Width;
                        break;
                    case Align.Center:
                        x = imagewidth / 2 - wordImage.Width / 2;
                        break;
                }
                // When there is a picture, the strip goes to the bottom under it; without one, the
                // strip is centred vertically.
                if (_message.Image != null)
                {
                    nodeImageg.DrawImage(wordImage, x, imageheight - wordImage.Height);
                }
                else
                {
                    nodeImageg.DrawImage(wordImage, x, imageheight / 2 - wordImage.Height / 2);
                }
            }
            // Notes must be added before data, because DrawData shifts _noteRectangle by its own
            // centring offset.
            if (_message.Notes != null && !_message.Notes.Equals(""))
            {
                _nodeImage = DrawNotes(_nodeImage);
            }
            if (_message.Data != null && !_message.Data.Equals(""))
            {
                _nodeImage = DrawData(_nodeImage);
            }
            // Writing the composed size back means Width and Height always match the cached bitmap
            // that DrawNode paints and hit-tests.
            Width = _nodeImage.Width;
            Height = _nodeImage.Height;
        }
        /// <summary>
        /// 创建中心子一级节点到中心节点关系线
        /// </summary>
        /// <returns></returns>
        private GraphicsPath DrawLineToCenter()
        {
            // Builds a closed, tapered ribbon from the root's centre to the inner bottom corner of
            // this first-level child. A child to the left of the root ends 5 px in from its
            // bottom-right corner, and a child to the right ends 5 px in from its bottom-left
            // corner.
            int pX = Parents.X + Parents.Width / 2;
            int pY = Parents.Y + Parents.Height / 2;
            int x = 0;
            int y = 0;
            if (X < Parents.X)
            {
                x = X + Width-5;
                y = Y + Height;
            }
            else if (X > Parents.X)
            {
                x = X+5;
                y = Y + Height;
            }
            int[] xs=new int[4],ys=new int[4];
            // The offsets 3, 15, 5 and 2 thicken the ribbon in the middle. For a mostly horizontal
            // run they are added to Y (xs); otherwise they are added to X (ys), so the ribbon
            // stays visible on steep runs.
            if (Math.Abs(x - pX) > Math.Abs(y - pY))
            {
                xs = new int[]{3,15,5,2} ;
            }
            else
            {
                ys = new int[]{3,15,5,2};
            }
            // The run is split into thirds for the control points. Example: parent centre
            // (100,100) and end (400,160) give thirdX=100 and thirdY=20, so the points are (100,100),
            // (200,120), (300,160), (400,160), and the second curve is shifted down by 3, 15, 5,
            // 2.
            int thirdX = (x - pX) / 3;
            int thirdY = (y - pY) / 3;
            Point EP1 = new Point(pX, pY);
            Point EP11 = new Point(pX + ys[0], pY + xs[0]);
            Point EP2 = new Point(pX + thirdX, EP1.Y + thirdY);
            Point EP22 = new Point(pX + thirdX + ys[1], EP2.Y + xs[1]);
            Point EP3 = new Point(pX + thirdX * 2, EP2.Y + thirdY * 2);
            Point EP33 = new Point(pX + thirdX * 2 + ys[2], EP3.Y + xs[2]);
            Point EP4 = new Point( x,  y);
            Point EP44 = new Point(x+ys[3],y+xs[3]);
            Point[] points = new Point[] { EP1, EP2, EP3, EP4 };
            Point[] points1 = new Point[] { EP11, EP22, EP33, EP44 };
            // The two Bezier curves are joined by a line at each end, so FillPath paints the area
            // between them as a single ribbon.
            GraphicsPath Rgp = new GraphicsPath();
            Rgp.AddLine(EP11, EP1);
            Rgp.AddBeziers(points);
            Rgp.AddBeziers(points1);
            Rgp.AddLine(EP44,EP4);
            return Rgp;
        }
        /// <summary>
        /// 非子一级节点关系线
        /// </summary>
        /// <returns></returns>
        private GraphicsPath DrawLineToNode()
        {
            // Draws an S-shaped stroke from one end of the parent's underline to the near end of
            // this node's underline. It reads Parents.Parents, so it must only be used for nodes
            // at least two levels deep, which is how DrawNode calls it.
            int pX = Parents.X + Parents.Width;
            int pY = Parents.Y + Parents.Height+2;
            int x = 0;
            int y = 0;
            if (X <= Parents.X)
            {
                x = X + Width;
                y = Y + Height;
            }
            else if (X > Parents.X)
            {
                x = X;
                y = Y + Height;
            }
           GraphicsPath Rgp = new GraphicsPath();
           Point point=new Point();
           MindMap_Node pnode = Parents.Parents;
           // The curve leaves from the parent's left end when the parent lies left of the
           // grandparent's centre, and from its right end when it lies to the right, so the curve
           // grows outward from the centre.
           if (Parents.X<pnode.X+pnode.Width/2)
           {
               point=new Point(Parents.X, pY);
               pX=point.X;
           }
           else if(Parents.X>pnode.X+pnode.Width/2)
           {
               point=new Point(pX,pY);
               pX=point.X;
           }
           
           int thirdY = (y - pY) / 3;
           int thirdX = (x - pX) / 3;
           Point EP2 = new Point(pX + thirdX, point.Y);
           // The second control point uses thirdY*3, which lands at the child's height, so the curve
           // leaves the parent flat and arrives flat, forming an S.
           Point EP22 = new Point(pX + thirdX*2, EP2.Y + thirdY*3);
            Point EP3 = new Point(x,y+1);
           Point EP33 = new Point(x, y + 1);
            Rgp.AddBezier(point, EP2, EP22, EP3);
            Rgp.AddLine(EP3,EP33);
            return Rgp;
        }
        /// <summary>
        /// 确定文本或图像到图片左边界的距离
        /// </summary>
        /// <param name="x">点击坐标X</param>
        /// <param name="y">点击坐标Y</param>
        /// <param name="wordImage">文本图像</param>
        private void SetRectangleTo_wordImage(int x,int y,Bitmap wordImage)
        {
            // Places the icon, word and link hit rectangles from a given origin. The word
            // rectangle is moved left by the icon width when an icon is present.
            if (Icon != null)
            {
                _iconRectangle.X = x;
                _iconRectangle.Y = y;
            }
            if (_message.Word != null && !_message.Word.Equals(""))
            {
                if (Icon != null)
                {
                    _wordRectangle.X = x - Icon.Width;
                    _wordRectangle.Y = y;
                }
                else
                {
                    _wordRectangle.X = x;
                    _wordRectangle.Y = y;
                }
            }
            if (Link != null && !Link.Equals(""))
            {
                if (Icon != null && _message.Word != null && _message.Word.Equals(""))
                {
                    _linkRectangle.X = x + wordImage.Width - _linkRectangle.Width;
                    _linkRectangle.Y = y;
                }
                else
                {
                    _linkRectangle.X = x;
                    _linkRectangle.Y = y;
                }
            }
        }
        #endregion
        #region 解析属性，转换成节点
        /// <summary>
        /// 将属性转换成完整的节点
        /// </summary>
        /// <param name="node">节点</param>
        private void CreateParentsAndChild(MindMap_Node node)
        {
            // Each child node is built with the message constructor, which recurses into its own
            // children, so the whole subtree is rebuilt. The child goes only into _children,
            // because its message is already in _message.Children; AddChildren would add it there
            // a second time.
            if (node._message.Children.Count != 0)
            {
                for (int i = 0; i < node._message.Children.Count; i++)
                {
                    MindMap_Node childnode = new MindMap_Node(node._message.Children[i]);
                    node._children.Add(childnode);
                    childnode.Parents = node;
                }
            }
        }
        #endregion
        #region 布局
        /// <summary>
        /// 获取字节点的最高节点
        /// </summary>
        /// <param name="mmn">根节点</param>
        private void GetHeightNode(MindMap_Node mmn)
        {
            // Only leaves compete, and Y grows downward, so this finds the leaf nearest the top.
            // Ties keep the leaf found first. A node with no children is a leaf, so it ends up as
            // its own result.
            if (mmn.HasChildren())
            {
                foreach (MindMap_Node item in mmn.Children)
                {
                    GetHeightNode(item);
                }
            }
            else
            {
                if (tempHeight == null)
                {
                    tempHeight = mmn;
                }
                else
                {
                    if (tempHeight.Y > mmn.Y)
                    {
                        tempHeight = mmn;
                    }
                }
            }
        }
        /// <summary>
        /// 获取子节点最低节点
        /// </summary>
        /// <param name="mmn">根节点</param>
        private void GetLowNode(MindMap_Node mmn)
        {
            // The mirror of GetHeightNode: it finds the leaf whose Y is largest, meaning the
            // lowest on screen, and keeps the first found on ties.
            if (mmn.HasChildren())
            {
                foreach (MindMap_Node item in mmn.Children)
                {
                    GetLowNode(item);
                }
            }
            else
            {
                if (tempLow == null)
                {
                    tempLow = mmn;
                }
                else
                {
                    if (tempLow.Y < mmn.Y)
                    {
                        tempLow = mmn;
                    }
                }
            }
        }
        /// <summary>
        /// 获取子节点最左边节点
        /// </summary>
        /// <param name="mmn">根节点</param>
        private void GetLeftNode(MindMap_Node mmn)
        {
            
                if (mmn.HasChildren())
                {
                    foreach (MindMap_Node item in mmn.Children)
                    {
                        GetLeftNode(item);
                    }
                    // After scanning the leaves, the starting node also competes when it lies
                    // further left. Other inner nodes never do. GetHeightNode and GetLowNode do
                    // not add this check.
                    if (mmn == this && tempLeft.X > mmn.X)
                    {
                        tempLeft = mmn;
                    }
                }
                else
                {
                    if (tempLeft == null)
                    {
                        tempLeft = mmn;
                    }
                    else
                    {
                        if (tempLeft.X > mmn.X)
                        {
                            tempLeft = mmn;
                        }
                    }
                }
           
        }
        /// <summary>
        /// 获取子节点最右边节点
        /// </summary>
        /// <param name="mmn">根节点</param>
        private void GetRightNode(MindMap_Node mmn)
        {
            
                if (mmn.HasChildren())
                {
                    {
                        foreach (MindMap_Node item in mmn.Children)
                        {
                            GetRightNode(item);
                        }
                        // As in GetLeftNode, the starting node also competes for the rightmost
                        // position after its leaves have been scanned.
                        if (mmn == this && tempRight.X < mmn.X)
                        {
                            tempRight = mmn;
                        }
                    }
                }
                else
                {
                    if (tempRight == null)
                    {
                        tempRight = mmn;
                    }
                    else
                    {
                        if (tempRight.X < mmn.X)
                        {
                            tempRight = mmn;
                        }
                    }
                }
        }
        /// <summary>
        /// 获取节点边界的高度
        /// </summary>
        /// <param name="selectednode"></param>
        /// <param name="h"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        private int GetNodeBorderHeight(MindMap_Node selectednode, MindMap_Node h, MindMap_Node l)
        {
            // Picks a top node and a bottom node among h, the selected node and l, and returns the
            // span from the top's Y to the bottom's lower edge. For example, h.Y=50, selected
            // Y=100, l.Y=300 and l.Height=30 give top=h and bottom=l, so 300+30-50=280.
            MindMap_Node top=null;
            if (h.Y < selectednode.Y)
            {
                top = h;
            }
            else if (selectednode.Y > l.Y)
            {
                top = l;
            }
            else
            {
                top = selectednode;
            }
            MindMap_Node tdown=null;
            if (h.Y > selectednode.Y)
            {
                tdown = l;
            }
            else if (selectednode.Y < l.Y)
            {
                tdown = l;
            }
            else
            {
                tdown = selectednode;
            }
            return tdown.Y + tdown.Height - top.Y;
        }
        /// <summary>
        /// 获取节点边界的宽度
        /// </summary>
        /// <param name="selectednode"></param>
        /// <param name="h"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        private int GetNodeBorderWidth(MindMap_Node selectednode, MindMap_Node h, MindMap_Node l)
        {
            // Chooses a left node and a right node from the three by comparing X values, and
            // returns the distance from the left node's X to the right node's right edge.
            MindMap_Node tleft = null;
            if (h.X < selectednode.X)
            {
                tleft = h;
            }
            else if (selectednode.X > l.X)
            {
                tleft = l;
            }
            else
            {
                tleft = selectednode;
            }
            MindMap_Node tright = null;
            if (h.X > selectednode.X)
            {
                tright = h;
            }
            else if (selectednode.X > l.X)
            {
                tright = l;
            }
            else
            {
                tright = selectednode;
            }
            return tright.X + tright.Width - tleft.X;
        }
        /// <summary>
        /// 获取边界的X点
        /// </summary>
        /// <param name="selectednode"></param>
        /// <param name="h"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        private int GetNodeBorderX(MindMap_Node selectednode, MindMap_Node h, MindMap_Node l)
        {
            // Uses the same left-node choice as GetNodeBorderWidth. For example, h.X=40 with
            // selected X=100 returns 40, and AddNodeBorder subtracts X to get the offset -60.
            MindMap_Node tleft = null;
            if (h.X < selectednode.X)
            {
                tleft = h;
            }
            else if (selectednode.X > l.X)
            {
                tleft = l;
            }
            else
            {
                tleft = selectednode;
            }
            return tleft.X;
        }
        /// <summary>
        /// 获取边界的Y点
        /// </summary>
        /// <param name="selectednode"></param>
        /// <param name="h"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        private int GetNodeBorderY(MindMap_Node selectednode, MindMap_Node h, MindMap_Node l)
        {
            // Uses the same top-node choice as GetNodeBorderHeight and returns that node's Y.
            MindMap_Node top = null;
            if (h.Y < selectednode.Y)
            {
                top = h;
            }
            else if (selectednode.Y > l.Y)
            {
                top = l;
            }
            else
            {
                top = selectednode;
            }
            return top.Y;
        }
        #endregion
        #region 绘制节点
        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="g">绘图面板参数</param>
        public void DrawNode(Graphics g)
        {
            // Painting order sets the stacking. The connector, underline and collapse marker go
            // first, then the border and node image over them, then the lock, selection, arrow and
            // group-border marks on top.
            RefreshCenter();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            if (this._nodeImage != null)
            {
                if (Parents != null)
                {
                    // A child of the root gets the filled ribbon; deeper nodes get a 2 px stroked
                    // curve.
                    if (this.Parents.Parents == null)
                    {                       
                        g.FillPath(new SolidBrush(Color), DrawLineToCenter());                       
                       
                    }
                    else
                    {
                        g.DrawPath(new Pen(new SolidBrush(Color),2f), DrawLineToNode());
                    }
                    // The 2 px underline sits one pixel below the node, and the connector curves
                    // end on it.
                    g.DrawLine(new Pen(new SolidBrush(Color), 2f), new Point(X, Y + Height+1), new Point(X + Width, Y + Height+1));
                    // The collapse marker is a 10 px circle on the underline, at the end away from
                    // the parent's centre. It is an outline while the children are shown and
                    // filled while they are hidden.
                    if (HasChildren() && ShowChildren)
                    {
                        MindMap_Node pnode = Parents;
                       
                        if (X > pnode.X + pnode.Width / 2)
                        {
                            g.DrawEllipse(new Pen(Color ), X + Width , Y + Height  + 1- 5, 10, 10);
                        }
                        else
                        {
                            g.DrawEllipse(new Pen( Color), X , Y + Height + 1- 5, 10, 10);
                        }
                    }
                    else if (HasChildren()&&!ShowChildren)
                    {
                        MindMap_Node pnode = Parents;
                        if (X > pnode.X + pnode.Width / 2)
                        {
                            g.FillEllipse(new SolidBrush(Color), X + Width, Y + Height + 1 - 5, 10, 10);
                        }
                        else
                        {
                            g.FillEllipse(new SolidBrush(Color), X, Y + Height + 1 - 5, 10, 10);
                        }
                    }
                }
                // Nodes with a background image, and Mini nodes with text, are painted only when
                // Border is set: the border first, then the image if Visible. Mini nodes without
                // text, and all other nodes, draw the image only when Visible, and other nodes add
                // the border if there is one.
                if (Mmm.BackGroundImage != null)
                {
                    if (Border != null)
                    {
                        // Border is replaced on every paint by a copy 4 px larger than the node
                        // image. Drawing it 2 px up and left frames the image evenly.
                        Border = new Bitmap(Border, _nodeImage.Width + 4, _nodeImage.Height + 4);
                        g.DrawImage(Border, X - 2, Y - 2);
                        if (Visible)
                        {
                            g.DrawImage(this._nodeImage, X, Y);
                        }
                    }
                    
                }
                else if (Type == MindMap_Type.Mini)
                {
                    if (Mmm.Word != null && !Mmm.Word.Equals(""))
                    {
                        if (Border != null)
                        {
                            Border = new Bitmap(Border, _nodeImage.Width + 4, _nodeImage.Height + 4);
                            g.DrawImage(Border, X - 2, Y - 2);
                            if (Visible)
                            {
                                g.DrawImage(this._nodeImage, X, Y);
                            }
                        }
                    }
                    else if (Visible)
                    {
                        g.DrawImage(this._nodeImage, X, Y);
                    }
                }
                else if(Visible)
                {
                    if (Border != null)
                    {
                        Border = new Bitmap(Border, _nodeImage.Width + 4, _nodeImage.Height + 4);
                        g.DrawImage(Border, X - 2, Y - 2);
                    }
                    g.DrawImage(this._nodeImage, X, Y);
                }
                if (this.Locked)
                {
                    // Centre and Mini nodes show the lock whenever they are locked. Other nodes
                    // show it only when their parent is unlocked, so a locked branch shows one
                    // icon at its top.
                    if (this.Type == MindMap_Type.Center || Type == MindMap_Type.Mini)
                    {
                        // The shared lock icon is drawn at 14x14 just left of the node's top-left
                        // corner.
                        g.DrawImage(_lockicon, X - 14, Y, 14, 14);
                    }
                    else if (this.HasParents())
                    {
                        if (!this.Parents.Locked)
                        {
                            g.DrawImage(_lockicon, X - 14, Y, 14, 14);
                        }
                    }
                }
                if (Selected)
                {
                    // The selection frame is drawn 4 px outside the node on every side.
                    g.DrawRectangle(new Pen(Color.BlueViolet, 2f), this.X - 4, this.Y - 4, this.Width + 8, this.Height + 8);
                    if (_isSelectedImage)
                    {
                        Pen p = new Pen(Color.BlueViolet, 1f);
                        p.DashStyle = DashStyle.Dash;
                         g.DrawRectangle(p, _imageRectangle);
                    }
                }
                if (SeeUp)
                {
                        // The arrow icon is scaled to 10x10 on every paint, with its left edge at
                        // the node's horizontal centre.
                        g.DrawImage(new Bitmap(_seeUpicon,10,10), X + Width/2, Y - 10);
                }               
                if (SeeDown)
                {
                    g.DrawImage(new Bitmap(_seeDownicon,10,10), X + Width/2, Y + Height);
                }
                if(NodeBorder!=null)
                {
                    // BorderX and BorderY are offsets from the node, as AddNodeBorder computed
                    // them, so the group border follows the node when it moves.
                    g.DrawImage(NodeBorder, BorderX+X, BorderY+Y);
                }
            }
        }
        #endregion
        #region 节点操作

        /// <summary>
        /// 给节点添加一级子节点
        /// </summary>
        /// <param name="child">子节点</param>
        public void AddChildren(MindMap_Node child)
        {
            // Updates the node list and the message list together. It does not set child.Parents;
            // AddParents does that.
            this.Children.Add(child);
            _message.Children.Add(child._message);
        }
        /// <summary>
        /// 删除一级子节点
        /// </summary>
        /// <param name="child">子节点</param>
        public void RemoveChildren(MindMap_Node child)
        {
            // Removes the child from both lists but leaves the child's own Parents link as it is.
            this._message.Children.Remove(child._message);
            this.Children.Remove(child);
        }
        /// <summary>
        /// 是否包含一级子节点
        /// </summary>
        /// <returns>是或否</returns>
        public bool HasChildren()
        {
            if (this.Children.Count != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 给节点添加上一级节点
        /// </summary>
        /// <param name="parent">上一级节点</param>
        public void AddParents(MindMap_Node parent)
        {
            // The Parents setter already links the message parent when parent is non-null, so
            // parent must not be null here, because parent._message is read.
            this.Parents = parent;
            _message.Parents = parent._message;
        }
        /// <summary>
        /// 删除上一级节点
        /// </summary>
        public void RemoveParents()
        {
            // The message link must be cleared explicitly, because the Parents setter ignores
            // null.
            _message.Parents = null;
            Parents = null;
        }
        /// <summary>
        /// 是否包含上一级节点
        /// </summary>
        /// <returns>是或否</returns>
        public bool HasParents()
        {
            if (Parents != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 移动节点
        /// </summary>
        /// <param name="x">坐标X</param>
        /// <param name="y">坐标Y</param>
        public void MoveNode(int x, int y)
        {
            // The picture rectangle is shifted by the same delta as the node. For example, moving
            // from (100,50) to (130,40) adds 30 to its X and -10 to its Y. Child nodes are not
            // moved.
            this._imageRectangle.X = x - X + _imageRectangle.X;
            this._imageRectangle.Y = _imageRectangle.Y + y - Y;
            X = x;
            Y = y;
            RefreshCenter();
        }
        /// <summary>
        /// 鼠标坐标转换为本地坐标，判断是否进入节点的点击范围
        /// </summary>
        /// <param name="x">坐标x</param>
        /// <param name="y">坐标y</param>
        /// <returns>是或否</returns>
        public bool isEnterNode(int x, int y)
        {
            // Rectangle.Contains excludes the right and bottom edges, so a point at X+Width is
            // outside.
            Rectangle rect = new Rectangle(X, Y, Width, Height);
            return rect.Contains(x, y);
        }
        public bool isEnterNote(int x, int y)
        {
            // The note rectangle is kept relative to the node image, where DrawNotes put the icon.
            return _noteRectangle.Contains(x - X, y - Y);
        }
        public bool isEnterLink(int x, int y)
        {
            return _linkRectangle.Contains(x, y);
        }
        public bool isEnterData(int x, int y)
        {
            return _dataRectangle.Contains(x, y);
        }
        /// <summary>
        /// 判断图片是否被点击
        /// </summary>
        /// <param name="x">坐标x</param>
        /// <param name="y">坐标y</param>
        /// <returns>是或否</returns>
        public bool isEnterImage(int x, int y)
        {
            // Rebuilds the picture rectangle in canvas coordinates using the same top-centred
            // placement as composition. For example, a node at X=200 with a 150 px image and a 100
            // px picture gives X=225. Points outside the node return false before any rebuild.
            if (isEnterNode(x, y))
            {
                if (this._message.Image != null)
                {
                    this._imageRectangle.X = X + _nodeImage.Width / 2 - this._message.Image.Width / 2;
                    this._imageRectangle.Y = Y;
                    _imageRectangle.Size = _message.Image.Size;
                    return _imageRectangle.Contains(x, y);
                }
            }
            return false;
        }
        public bool isEnterWord(int x, int y)
        {
            // The word rectangle is tested only for points inside the node's bounds.
            if (isEnterNode(x, y) )
            {
                return _wordRectangle.Contains(x, y);
            }
            return false ;
        }
        /// <summary>
        /// 给节点添加图片
        /// </summary>
        /// <param name="image">添加的图片</param>
        public void AddImage(Bitmap image)
        {
            Image = image;
            _message.OriginalImage = image;
            // Pictures are fitted to 100x75 when landscape or square, and to 75x100 otherwise. A
            // square becomes 100x75 here, while the picture constructor makes it 75x75.
            if (image.Width >= image.Height)
            {
                Image = new Bitmap(image, new Size(100, 75));
            }
            else
            {
                Image = new Bitmap(image, new Size(75, 100));
            }
            // Ordinary nodes move up by the picture height, so the bottom edge and underline stay
            // where they were while the picture stacks above the text. RemoveImage undoes this
            // shift.
            if(Type!=MindMap_Type.Center && Type != MindMap_Type.Mini)
            {
                Y -= Image.Height;
            }
            DrawNodeImage(0, 0);
        }
        /// <summary>
        /// 添加图标
        /// </summary>
        /// <param name="icon">图标</param>
        public void AddIcon(Bitmap icon)
        {
            Icon = icon;
            _message.OriginalIcon = icon;
            // A (1,1) minimum makes the node shrink or grow to fit its new content.
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="link">链接内容</param>
        /// <param name="lt">类型</param>
        public void AddLink(string link, LinkType lt)
        {
            Link = link;
            this.LinkType = lt;
            DrawNodeImage(1, 1);

        }
        /// <summary>
        /// 添加备注
        /// </summary>
        /// <param name="note">内容</param>
        public void AddNote(string note)
        {
            Notes = note;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="data">内容</param>
        public void AddData(string data)
        {
            Data = data;
            // The current size is kept as a minimum. DrawNodeImage first subtracts the data band
            // from it, so the band is not counted twice.
            DrawNodeImage(Width, Height);
        }
        /// <summary>
        /// 改变节点内容
        /// </summary>
        /// <param name="message">改变内容</param>
        public void ChangeMessage(string message)
        {
            _message.Word = message;
            // The equation is cleared so DrawString renders the new text instead of falling back
            // to the equation bitmap.
            this.Equation = null;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 判断两个节点是否相交
        /// </summary>
        /// <param name="node">相交节点</param>
        /// <param name="hasborder">是否有边框</param>
        /// <returns>是或否</returns>
        public bool ContainsTo(MindMap_Node node, bool hasborder)
        {
            bool crash = false;
            if (hasborder)
            {
                // With a border, each rectangle extends 15 px above its node to cover the border
                // area before the overlap test.
                Rectangle rect = new Rectangle(X, Y - 15, Width, Height + 15);
                Rectangle rect1 = new Rectangle(node.X, node.Y - 15, node.Width, node.Height + 15);
                crash = rect.IntersectsWith(rect1);
            }
            else
            {
                Rectangle rect = new Rectangle(X, Y , Width, Height);
                Rectangle rect1 = new Rectangle(node.X, node.Y, node.Width, node.Height);
                crash = rect.IntersectsWith(rect1);

            }
            return crash;
        }
        /// <summary>
        /// 改变字体
        /// </summary>
        /// <param name="f">字体</param>
        public void ChangeFont(Font f)
        {
            Font = f;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 改变颜色
        /// </summary>
        /// <param name="c">颜色</param>
        public void ChangeColor(Color c)
        {
            // The colour is applied to the whole subtree depth-first, with each node keeping its
            // current size as the minimum.
            this.Color = c;
            DrawNodeImage(this.Width, this.Height);
            if (this.HasChildren())
            {
                foreach (MindMap_Node item in Children)
                {
                    item.ChangeColor(this.Color);
                }
            }
        }
        /// <summary>
        /// 改变字体颜色
        /// </summary>
        /// <param name="color">字体颜色</param>
        public void ChangeFontColor(Color color)
        {
            this.FontColor = color;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 改变节点结构
        /// </summary>
        /// <param name="align">结构</param>
        public void ChangeAlign(Align align)
        {
            this.Align = align;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 删除注释
        /// </summary>
        public void RemoveNotes()
        {
            // Notes are cleared with "" and the link with null. DrawNodeImage treats both null and
            // empty as absent.
            Notes = "";
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public void RemoveData()
        {
            Data = "";
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 删除链接
        /// </summary>
        public void RemoveLink()
        {
            Link = null;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        ///  删除图片
        /// </summary>
        public void RemoveImage()
        {
            // Image must be non-null for ordinary nodes, because its height is read to move the
            // node back down by what AddImage moved it up.
            if (Type != MindMap_Type.Center && Type !=MindMap_Type.Mini)
            {
                Y += Image.Height;
            }
            Image = null;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 删除图标
        /// </summary>
        public void RemoveIcon()
        {
            Icon = null;
            DrawNodeImage(1, 1);
        }
        /// <summary>
        /// 在某位置插孔一级子节点
        /// </summary>
        /// <param name="index">位置</param>
        /// <param name="child">子节点</param>
        public void InsertChildren(int index, MindMap_Node child)
        {
            // Inserts at the same index in both lists, which relies on the two lists already being
            // aligned.
            Children.Insert(index, child);
            Mmm.Children.Insert(index, child.Mmm);
        }
        /// <summary>
        /// 清除一级子节点
        /// </summary>
        public void ClearChildren()
        {
            Children.Clear();
            Mmm.Children.Clear();
        }
        /// <summary>
        /// 判断两节点是否相交
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="d">关系</param>
        /// <returns>是或否</returns>
        public bool CollisionNode(MindMap_Node node, char d)
        {
            Rectangle rect1 = new Rectangle();
            // The default case tests plain overlap using this node's unchanged rectangle.
            Rectangle rect = new Rectangle(this.X, this.Y, this.Width, this.Height);
            switch (d)
            {
                // Each direction moves this node's rectangle 15 px toward the other node and
                // extends the other's 15 px toward this one, so a gap under 30 px counts as a hit.
                // For example, for 'u' with this Y=100 and the other's bottom at 75 (a 25 px gap),
                // the rectangles meet at 85 to 90.
                case 'u':
                    rect1 = new Rectangle(node.X, node.Y, node.Width, node.Height + 15);
                    rect = new Rectangle(X, Y-15, Width, Height);
                    break;
                case 'd':
                    rect1 = new Rectangle(node.X, node.Y-15, node.Width, node.Height);
                    rect = new Rectangle(X, Y, Width, Height + 15);
                    break;
                case 'l':
                    rect1 = new Rectangle(node.X, node.Y, node.Width + 15, node.Height);
                    rect = new Rectangle(X - 15, Y, Width, Height);
                    break;
                case 'r':
                    rect1 = new Rectangle(node.X - 15, node.Y, node.Width, node.Height);
                    rect = new Rectangle(X, Y, Width + 15, Height);
                    break;
                default:
                      rect1 = new Rectangle(node.X, node.Y , node.Width , node.Height );
                     break;
            }
            return rect.IntersectsWith(rect1);
        }
        /// <summary>
        /// 复制节点
        /// </summary>
        /// <returns>新节点</returns>
        public MindMap_Node Copy()
        {
            // Copies the message tree and rebuilds fresh nodes from it. View state such as
            // selection and hit rectangles starts from defaults on the copy.
            return new MindMap_Node(CopyMessage(this.Mmm));
        }
        /// <summary>
        /// 复制节点属性
        /// </summary>
        /// <param name="m">属性</param>
        /// <returns>新属性</returns>
        private MindMap_Message CopyMessage(MindMap_Message m)
        {
            MindMap_Message message=new MindMap_Message();
            // Reads every public property of m by reflection and writes it to the same-named
            // property of the new message, then appends a recursive copy of each child message.
            PropertyInfo[] ps = message.GetType().GetProperties();
            for (int i = 0; i < ps.Length; i++)
            {
                object value=ps[i].GetValue(m, null);
                message.GetType().GetProperty(ps[i].Name).SetValue(message,value, null);
            }
            foreach(MindMap_Message child in m.Children)
            {
                message.Children.Add(CopyMessage(child));
            }
            return message;
        }
        /// <summary>
        /// 获取根节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public MindMap_Node getCenter(MindMap_Node node)
        {
            // Walks up the Parents links until it reaches a node with no parent, which is the
            // root.
            if (node.Parents == null)
            {
                return node;
            }
            return getCenter(node.Parents);
        }
        /// <summary>
        /// 改变节点轮廓
        /// </summary>
        /// <param name="border">轮廓</param>
        public void ChangeBorder(Bitmap border)
        {
            // A Center node given null falls back to the shared default border. Any other node
            // stores the value as given, so null removes its border. The border is applied at the
            // next paint.
            if (Type == MindMap_Type.Center && border==null)
            {
                Border = centerborder;
            }
            else
            {
                Border = border;
            }
        }
        /// <summary>
        /// 添加公式（暂时存储在节点图片上）
        /// </summary>
        /// <param name="equation">公式</param>
        public void AddEquation(Bitmap equation)
        {
            // The equation is stored as the node picture, and the word is cleared. With an empty
            // word, DrawNodeImage sets the node height to exactly the picture height.
            Image = new Bitmap(equation);
            _message.OriginalImage = equation;
            _message.Word = "";
            DrawNodeImage(equation.Width, equation.Height);
        }
        /// <summary>
        /// 改变节点大小
        /// </summary>
        /// <param name="times">修改变量</param>
        /// <param name="previousTimes">被修改对象</param>
        /// <param name="font">字体</param>
        public void Resize(int times,int previousTimes,Font font)
        {
            // Integer scaling truncates toward zero. For example, Width 120 with times=3 and
            // previousTimes=2 gives 180, while 75 with times=2 and previousTimes=3 gives 50.
            // previousTimes must not be zero.
            Width = Width * times / previousTimes;
            Height = Height * times / previousTimes;
            if (_message.Image != null)
            {
                // Pictures and icons are rescaled from their stored originals, not from the
                // current copies, so repeated resizing does not compound quality loss.
                _message.Image = new Bitmap(_message.OriginalImage, new Size(Image.Width * times / previousTimes, Image.Height * times / previousTimes));
            }
            if (_message.Icon != null)
            {
                _message.Icon = new Bitmap(_message.OriginalIcon, new Size(Icon.Width * times / previousTimes, Icon.Height * times / previousTimes));
            }
            if (Equation != null)
            {
                _message.Equation = new Bitmap(_message.OriginalImage, new Size(Equation.Width * times / previousTimes,
                    Equation.Height * times / previousTimes));
            }
            if (Type == MindMap_Type.Center)
            {
                // The centre background is rebuilt at the new Width and Height, and the border
                // file is reloaded at full size for DrawNode to rescale.
                _message.BackGroundImage = new Bitmap(_message.OriginalBackGroundImage,new Size(Width,Height)) ;
                Border = new Bitmap(_borderPath + "/Image/border.png");
            }
            if (_message.Font != null)
            {
               // The font size is scaled in floating point. For example, 18 pt with times=3 and
               // previousTimes=2 becomes 27 pt.
               _message.Font = new Font("宋体",Font.Size/previousTimes*times,Font.Style);
            }
            DrawNodeImage(Width, Height);
        }
        /// <summary>
        /// 添加节点边界
        /// </summary>
        public void AddNodeBorder()
        {
            // Scope must run first, because the four temp nodes it sets are read immediately
            // afterwards.
            Scope();
            BorderX = GetNodeBorderX(this, tempLeft, tempRight) - X;
            BorderY = GetNodeBorderY(this, tempHeight, tempLow) - Y;
            // The border spans from the leftmost node's X to the rightmost node's right edge, and
            // the bitmap is 4 px larger in each dimension.
            int width = Math.Abs(tempRight.X + tempRight.Width - tempLeft.X);
            int height = GetNodeBorderHeight(this, tempHeight, tempLow);
            Bitmap border = new Bitmap(width + 4, height + 4);
                Graphics g = Graphics.FromImage(border);
                Pen p = new Pen(Color.Black, 2);
                p.DashStyle = DashStyle.Dash;
                g.DrawRectangle(p, 0, 0, border.Width, border.Height);
                NodeBorder = border;
        }

        private void Scope()
        {
            // All four results are reset so each scan starts empty. The scans are independent of
            // each other, so their order does not matter.
            tempHeight = null; tempLeft = null; tempLow = null; tempRight = null;
            GetHeightNode(this);
            GetLowNode(this); 
            GetLeftNode(this); 
            GetRightNode(this);
        }

        public Rectangle calculateScope()
        {
            Scope(); 
            // Starts from the node's own rectangle padded by 10 px on each side, then stretches
            // each side only when the extreme node found there is a different node, which is
            // judged by X.
            Rectangle rect=new Rectangle(X-10,Y-10,Width+20,Height+20);
            Console.WriteLine(tempLeft.Mmm.Word+"-"+tempRight.Mmm.Word+"-"+tempHeight.Mmm.Word+"-"+tempLow.Mmm.Word);
            // For example, this node at X=300 with Width=100 and a leftmost node at X=150 gives
            // rect.X=140 and Width=300+100-140+20=280.
            if (tempLeft.X != X)
            {
                rect.X = tempLeft.X - 10;
                rect.Width = X+Width - rect.X+20;
            }
            if (tempRight.X != X)
            {
                if (tempRight.X < X + Width+20)
                {
                    rect.Width = X + Width-rect.X+20;
                }
                else
                {
                    rect.Width = tempRight.X + tempRight.Width - rect.X + 20;
                }
            }
            if (tempHeight.X != X)
            {
                rect.Y = tempHeight.Y - 10;
                if (rect.Y > Y)
                {
                    rect.Y = Y - 10;
                }
                else
                {
                    rect.Height = tempHeight.Y+tempHeight.Height-rect.Y+20;
                }
            }
            if (tempLow.X != X)
            {
                if (tempLow.Y < Y + Height+20)
                {
                    rect.Height = Y + Height - rect.Y + 20;
                }
                else
                {
                    rect.Height = tempLow.Y + tempLow.Height - rect.Y + 20;
                }
            }
            return rect;
        }


        /// <summary>
        /// 改变图片或图标大小
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public void resetImageOrIcon(int width,int height)
        {
            // Sizes below 10 px are raised to 10 so the picture or icon never shrinks to nothing.
            if (width < 10)
            {
                width = 10;
            }
            if (height < 10)
            {
                height = 10;
            }
            // Picture nodes rescale their picture and icon nodes their icon, while other nodes
            // rescale any picture they hold. Each is rebuilt from its stored original at the exact
            // size requested.
            if (Type == MindMap_Type.Image && Image != null)
            {
                Image = new Bitmap(_message.OriginalImage, new Size(width,height));
                DrawNodeImage(1, 1);
            }
            else if (Type == MindMap_Type.Icon && Icon != null)
            {

                Icon = new Bitmap(_message.OriginalIcon, new Size(width,height));
                DrawNodeImage(1, 1);
            }
            else if(Image!=null)
            {
                Image = new Bitmap(_message.OriginalImage, new Size(width, height));
                DrawNodeImage(1, 1);
            }
        }
        /// <summary>
        /// 添加关系线
        /// </summary>
        /// <param name="mmr">关系线</param>
        public void AddRelation(MindMap_Relation mmr)
        {
            this.Relation.Add(mmr);
        }
        /// <summary>
        /// 删除关系线
        /// </summary>
        /// <param name="end">关系线终点节点</param>
        public MindMap_Relation RemoveRelation(MindMap_Node end)
        {
            // Removes the first relation whose End's message matches end's message and returns it.
            // Returning right after Remove means the loop never continues over the modified list.
            // Returns null when nothing matches.
            foreach (MindMap_Relation mmr in Relation)
            {
                if (mmr.End.Mmm == end.Mmm)
                {
                    Relation.Remove(mmr);
                    return mmr;
                }
            }
            return null;
        }
        #endregion
    }
}
