/*
 * Opens a CenterList over the given folder with a fixed caption, prompt and 80x80 size, and
 * exposes the inherited filename read-only.
 */
using System.Drawing;

namespace 心智图1._0
{
	/// <summary>
	/// 图片库：folder 中的图片，点一张即选定并关闭。
	/// </summary>
	public class MindMap_Gallery : CenterList
	{
		/// <summary>
		/// 选中图片的完整路径，未选时为 ""。
		/// </summary>
		public string Filename
		{
			get
			{
				// The inherited field is returned; nothing in this class sets it.
				return this.filename;
			}
		}

		/// <summary>
		/// Only the folder comes from the caller.
		/// </summary>
		public MindMap_Gallery(string folder) : base(folder, "图片库", "请选择要插入的图片：", new Size(80, 80))
		{
		}
	}
}
