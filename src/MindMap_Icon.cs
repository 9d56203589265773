/*
 * Reuses the CenterList picker on the IconImage folder, with 32 by 32 buttons.
 */
using System.Drawing;

namespace 心智图1._0
{
	/// <summary>
	/// 图标：Image/IconImage 的图标，点一个即选定并关闭；ImageFileName 为其文件名，未选时为 ""。
	/// </summary>
	public class MindMap_Icon : CenterList
	{
		public MindMap_Icon(string path) : base(path + "/Image/IconImage", "图标", "请选择要插入的图标：", new Size(32, 32))
		{
		}
	}
}
