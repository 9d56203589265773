/*
 * Handles keys on the map panel while a topic is selected. Space or F12 opens an in-place
 * multiline TextBox over the topic, sized to its measured text and wired to the tb_ handlers, and
 * sets _mindMap_EditMessage. Arrow keys then move the selection through the tree, with Left and
 * Right swapped on the left side of the map. Enter takes an undo snapshot and adds a sibling below
 * through AddDownNode. The selected tab's canvas is repainted after every key while a topic is
 * selected.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using 心智图1._0.Properties;

namespace 心智图1._0
{
    public partial class MindMap_Main : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 任务图片块的个数
        /// </summary>
        private int count;

        /// <summary>
        /// 判断输入类型 
        /// </summary>
        private char kongzhi;

        /// <summary>
        /// 键盘响应事件
        /// </summary>
        private void _panel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Topics without a font do not open the editor, since the box is sized and drawn with
            // that font; arrow keys below still work for them.
            if (_mindMap_SelectedNode != null && _mindMap_SelectedNode.Font!=null)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F12)
                {
                    _mindMap_PaintTakesFocus = false;
                    tb = new TextBox();

                    // Sizes the edit box to the current text as drawn in the topic's font. The
                    // 1x1 bitmap of _mindMap_Measure only supplies a Graphics to measure with.
                    Size textSize = _mindMap_Measure.MeasureString(_mindMap_SelectedNode.Mmm.Word, _mindMap_SelectedNode.Font).ToSize();
                    // When the measured size is zero in both directions, a fixed 20 by 20 box is
                    // used instead so the editor does not vanish.
                    if (textSize.Height != 0 || textSize.Width != 0)
                    {
                        tb.Size = textSize;
                    }
                    else
                    {
                        tb.Size = new Size(20, 20);
                    }
                    tb.Multiline = true;
                    // Setting SelectedText on the new, empty box inserts the word and leaves the
                    // caret after it, ready to type on.
                    tb.SelectedText = _mindMap_SelectedNode.Mmm.Word;
                    tb.BorderStyle = BorderStyle.FixedSingle;
                    // Centres the box on the topic: a topic at X 100 and 80 wide with a 40 wide
                    // box gives 100 + 40 - 20 = 120.
                    tb.Location = new Point(_mindMap_SelectedNode.X + _mindMap_SelectedNode.Width / 2 - tb.Width / 2, _mindMap_SelectedNode.Y + _mindMap_SelectedNode.Height / 2 - tb.Height / 2);
                    tb.Visible = true;
                    tb.Font = _mindMap_SelectedNode.Font;
                    tb.KeyDown += new KeyEventHandler(tb_KeyDown);
                    tb.PreviewKeyDown += new PreviewKeyDownEventHandler(tb_PreviewKeyDown);
                    tb.TextChanged += new EventHandler(tb_TextChanged);        //添加输入法
                    tb.ImeMode = ImeMode.KatakanaHalf;
                    _mindMap_Canvas[DrawWork.SelectedDockTab].Controls.Add(tb);
                    tb.Show();
                    tb.Focus();
                    _mindMap_EditMessage = true;    //添加文本判断
                }
            }

            if (_mindMap_SelectedNode != null)
            {
                Keys key = e.KeyCode;
                // Left of the centre topic returned by getCenter, Left and Right are swapped, so
                // on both sides Right leads to children and Left to the parent.
                if (_mindMap_SelectedNode.X < _mindMap_SelectedNode.getCenter(_mindMap_SelectedNode).X)
                {
                    if (e.KeyCode == Keys.Left)
                    {
                        key = Keys.Right;
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        key = Keys.Left;
                    }
                }

                // A topic with no parent takes no arrow or Enter action; only the repaint below
                // runs.
                if (_mindMap_SelectedNode.Parents != null)
                {
                    switch (key)
                    {
                        case Keys.Up:
                            // Up and Down step through siblings in the parent's Children order and
                            // stop at the first or last one instead of wrapping.
                            int upindex = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                            if (upindex != 0)
                            {
                                _mindMap_SelectedNode.Selected = false;
                                _mindMap_SelectedNode = _mindMap_SelectedNode.Parents.Children[upindex - 1];
                                _mindMap_SelectedNode.Selected = true;
                            }
                            break;
                        case Keys.Down:
                            int downindex = _mindMap_SelectedNode.Parents.Children.IndexOf(_mindMap_SelectedNode);
                            if (downindex != _mindMap_SelectedNode.Parents.Children.Count - 1)
                            {
                                _mindMap_SelectedNode.Selected = false;
                                _mindMap_SelectedNode = _mindMap_SelectedNode.Parents.Children[downindex + 1];
                                _mindMap_SelectedNode.Selected = true;
                            }
                            break;
                        case Keys.Left:
                            // Goes up only when the parent is a Child or Father topic, so the
                            // selection never moves onto a parent of any other type.
                            if ((_mindMap_SelectedNode.HasParents() && _mindMap_SelectedNode.Parents.Type == MindMap_Type.Child) || (_mindMap_SelectedNode.Parents.Type == MindMap_Type.Father))
                            {
                                _mindMap_SelectedNode.Selected = false;
                                _mindMap_SelectedNode = _mindMap_SelectedNode.Parents;
                                _mindMap_SelectedNode.Selected = true;
                            }
                            break;
                        case Keys.Right:
                            if ((_mindMap_SelectedNode.Type == MindMap_Type.Father || _mindMap_SelectedNode.Type == MindMap_Type.Child) && _mindMap_SelectedNode.HasChildren())
                            {
                                _mindMap_SelectedNode.Selected = false;
                                _mindMap_SelectedNode = _mindMap_SelectedNode.Children[0];
                                _mindMap_SelectedNode.Selected = true;
                            }
                            break;
                        case Keys.Enter:
                            // Icons, images and lines get no sibling. InHistory runs first so the
                            // undo snapshot holds the map without the new topic.
                            if (_mindMap_SelectedNode.Type != MindMap_Type.Icon && _mindMap_SelectedNode.Type != MindMap_Type.Image && _mindMap_SelectedNode.Type != MindMap_Type.Line)
                            {
                                InHistory();
                                AddDownNode();
                                // AddDownNode selects the topic it adds, so this border call acts
                                // on the new topic; when it adds none, for a locked or Mini topic,
                                // it acts on the one still selected.
                                if (_mindMap_SelectedNode.NodeBorder != null)
                                {
                                    _mindMap_SelectedNode.AddNodeBorder();
                                }
                                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
                            }
                            break;
                        default:
                            break;
                    }
                }
                _mindMap_Canvas[DrawWork.SelectedDockTab].Refresh();
            }
        }

        private void tb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
    }
}
