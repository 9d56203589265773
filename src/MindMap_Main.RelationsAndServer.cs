/*
 * Handles the main form's menu and ribbon actions for relation lines between mind-map nodes and
 * for the login, name-card, upload, password and help windows, and loads name–value settings from
 * a server in the background. InitSrvAccess fills nameValueListSrv with built-in defaults and any
 * cached reply, then starts a thread that sends one request over a ZeroMQ REQ socket and merges
 * the reply into the same table and cache file. The timer handler reads that table to set the
 * labels and title, and waits for the thread to set iUploadClientInfoSuccess before launching the
 * message window and then the updater.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.ColorPickers;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ZeroMQ;

namespace 心智图1._0
{
	public partial class MindMap_Main : Office2007Form
	{
        private void 删除联系ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Runs only when the selected node has at least one relation. The node is parked in
			// _mindMap_Temp, the selection is cleared and both flags are set, so the state needed
			// to pick the end node lives in these fields until the next node selection.
			if (this._mindMap_SelectedNode != null && this._mindMap_SelectedNode.Relation.Count != 0) {
				MessageBox.Show("请选择要删除的联系的终点主题！~~~");
				this._mindMap_ToRelation = true;
				this._mindMap_RemoveRelation = true;
				this._mindMap_Temp = this._mindMap_SelectedNode;
				this._mindMap_SelectedNode = null;
			}
		}
		void comboFont_ExpandChange(object sender, EventArgs e)
		{
			// Both font combos clear _mindMap_PaintTakesFocus on expand changes, the same flag the
			// handlers below clear before opening a window.
			this._mindMap_PaintTakesFocus = false;
		}
		void comboFontSize_ExpandChange(object sender, EventArgs e)
		{
			this._mindMap_PaintTakesFocus = false;
		}
		void mindMap_help_Click(object sender, EventArgs e)										// 帮助
		{
			// 获取到当前程序运行路径
			string helpPath = _mindMap_FilePath + "/help.chm";

			// The path is wrapped in quotes so a folder name with spaces reaches explorer as one
			// argument.
			System.Diagnostics.Process.Start("explorer", "\"" + helpPath + "\"");
		}
		void tbr_TextChanged(object sender, EventArgs e)
		{
			TextBox txt = sender as TextBox;
			Font font = new Font("宋体", 13);
			// The width of "ab" is a floor for an empty box: empty text measures 0 wide, so the
			// box takes the two-letter size instead of collapsing.
			Size mindmap_size0 =  _mindMap_Measure.MeasureString("ab",  font).ToSize();
			Size mindmap_size = _mindMap_Measure.MeasureString(txt.Text,  font).ToSize();
			font.Dispose();
			if (mindmap_size.Width == 0) {
				txt.Size = mindmap_size0;
			} else {
				txt.Size = mindmap_size;
			}
			// On each keystroke the box is moved 35 pixels left of the relation's M2 point, the
			// label text is copied into the relation and the current tab's canvas is repainted.
			txt.Location = new Point(this._mindMap_selectRelation.M2.X - 35, this._mindMap_selectRelation.M2.Y);
			this._mindMap_selectRelation.Message = txt.Text;
			this._mindMap_Canvas[this.DrawWork.SelectedDockTab].Refresh();
		}
		void tbr_KeyDown(object sender, KeyEventArgs e)
		{
			TextBox txt = sender as TextBox;
			// Enter ends editing: the box is hidden and disposed, tbr is cleared and the focus
			// flag is set back to true.
			if (e.KeyCode == Keys.Enter) {
				txt.Visible = false;
				txt.Dispose();
				this._mindMap_selectRelation.Message = txt.Text;
				this.tbr = null;
				this._mindMap_PaintTakesFocus = true;
			}

		}
		void 颜色ToolStripMenuItem_Click(object sender, EventArgs e)									// 关系线颜色
		{
			// Every relation style handler needs both _mindMap_selectR and a non-null relation;
			// they only set properties and do not repaint the canvas themselves.
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				ColorDialog colorDialog = new ColorDialog();
				if (colorDialog.ShowDialog() == DialogResult.OK) {
					this._mindMap_selectRelation.RelationColor = colorDialog.Color;
				}
			}
		}
		void toolStripMenuItem2_Click_1(object sender, EventArgs e) 									// 直线
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineType = DashStyle.Solid;
			}
		}
		void 虚线ToolStripMenuItem_Click(object sender, EventArgs e)									// 虚线
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineType = DashStyle.Dash;
			}
		}

		//细线 粗线
		void 极细ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				// The five width items map to 1, 2, 4, 6 and 8.
				this._mindMap_selectRelation.LineWidth = 1f;
			}
		}
		void 默认ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineWidth = 2f;
			}
		}
		void 倍粗ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineWidth = 4f;
			}
		}
		void 倍粗ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineWidth = 6f;
			}
		}
		void 极粗ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				this._mindMap_selectRelation.LineWidth = 8f;
			}
		}
		void 删除节点ToolStripMenuItem_Click(object sender, EventArgs e)				// 删除联系
		{
			if (this._mindMap_selectR && this._mindMap_selectRelation != null) {
				// Removal unlinks the end node from the start node and also drops the relation
				// from the current tab's list; doing only one would leave the node links and the
				// drawn relations out of step.
				this._mindMap_selectRelation.Start.RemoveRelation(this._mindMap_selectRelation.End);
				this._mindMap_Relation[this.DrawWork.SelectedDockTab].Remove(this._mindMap_selectRelation);
				this._mindMap_selectRelation = null;
				this._mindMap_Canvas[this.DrawWork.SelectedDockTab].Refresh();
			}
		}



// 节点背景
void customColorBlender1_SelectedColorChanged_1(object sender, EventArgs e)
{
	if (this._mindMap_SelectedNode != null && this._mindMap_SelectedNode.Border != null) {
		CustomColorBlender customColor = sender as CustomColorBlender;
		// Repaints the node's border bitmap in place over its full size with the chosen color,
		// using the node's border type; the canvas itself is not refreshed here.
		Graphics g = Graphics.FromImage(this._mindMap_SelectedNode.Border);
		SolidBrush brush = new SolidBrush(customColor.SelectedColor);
		this.mmb.DrawBorder(this._mindMap_SelectedNode.BorderType, g, 0, 0, this._mindMap_SelectedNode.Border.Width, this._mindMap_SelectedNode.Border.Height, brush);
		g.Dispose();
		brush.Dispose();
	}
}

void my_name_Click(object sender, EventArgs e)									// 我的名片
{
	// An empty name card means nobody is logged in. Both branches need a network connection,
	// opening the login window or the name card window.
	if (MindMap_Stream.GetNameCard().Equals("")) {						// 名片没有登录
		if (MindMap_Stream.InterOpen()) {										// 有网络连接
			this._mindMap_PaintTakesFocus = false;
			MindMap_Login login = new MindMap_Login();
			login.Show();
		} else {																	// 没有网络连接
			MessageBox.Show("网络不无连接，请检查网络！");
		}
	} else {															// 已登录		
		if (MindMap_Stream.InterOpen()) {										// 有网络连接
			this._mindMap_PaintTakesFocus = false;
			MindMap_nameCard nameCard = new MindMap_nameCard();
			nameCard.Show();
		} else {
			MessageBox.Show("网络不无连接，请检查网络！");
		}
	}

}
void buttonItem61_Click(object sender, EventArgs e)
{
	string user = MindMap_Stream.GetNameCard();
	// The upload window opens only for a logged-in user; otherwise the click does nothing.
	if (user != null && !user.Equals("")) {
		this._mindMap_PaintTakesFocus = false;
		MindMap_Upload upload = new MindMap_Upload();
		upload.Show();
	}
}
void MindMap_encryption_Click(object sender, EventArgs e)
{
	MindMap_Password pwd = new MindMap_Password();
	if (pwd.ShowDialog() == DialogResult.OK)
	{
		// The password is kept only when the dialog returns OK.
		this.password = pwd.Passwords;
	}
}
void buttonItem66_Click_1(object sender, EventArgs e)
{

	if (MindMap_Stream.InterOpen()) {										// 有网络连接
		this._mindMap_PaintTakesFocus = false;
		MindMap_Login login = new MindMap_Login();
		login.Show();
	} else {
		MessageBox.Show("网络不无连接，请检查网络！");
	}
}
void buttonItem63_Click(object sender, EventArgs e)								    // 开发团队
{
    try
    {
        // Any failure while launching the browser is ignored.
        OpenHomeUrl();
    }
    catch (System.Exception err)
    { }
}
void buttonItem64_Click(object sender, EventArgs e)									// 版本更新
{
    MessageBox.Show("目前版本暂无更新，更新情况请留意网站信息！");
}


void labelItem2_Click(object sender, EventArgs e)
{
    try
    {
        OpenHomeUrl();
    }
    catch (System.Exception err)
    { }
}
void labelItem2_MouseLeave(object sender, EventArgs e)
{
    this.labelItem2.ForeColor = System.Drawing.Color.Blue;
}
void labelItem2_MouseHover(object sender, EventArgs e)
{
    this.labelItem2.ForeColor = System.Drawing.Color.Red;
}



void labelPosition_Click(object sender, EventArgs e)
{
    try
    {
        OpenHomeUrl();
    }
    catch (System.Exception err)
    { }
}
private void OpenHomeUrl()
{
    Uri uri;
    // homeurl can come from the server reply or the cache, so only absolute http or https
    // addresses are started; any other value is ignored. A missing key throws, which the callers
    // swallow.
    string url = nameValueListSrv["homeurl"].ToString();
    if (Uri.TryCreate(url, UriKind.Absolute, out uri)
        && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
    {
        System.Diagnostics.Process.Start(uri.AbsoluteUri);
    }
}
private void InitSrvAccess()
{
    // Defaults and the cache are loaded on the UI thread before the worker starts, so the timer
    // has values to show even if the server never answers.
    InitSrvNameValue();
    connectToSrvThread = new Thread(new ThreadStart(ConnectToServer));
    connectToSrvThread.Start();
}
void labelPosition_MouseLeave(object sender, EventArgs e)
{
    this.labelPosition.ForeColor = System.Drawing.Color.Blue;
}
void labelPosition_MouseHover(object sender, EventArgs e)
{
    this.labelPosition.ForeColor = System.Drawing.Color.Red;
}



void timerPopMsgWnd_Tick(object sender, EventArgs e)
{
    try
    {
        labelPosition.Text = nameValueListSrv["homeurl"].ToString();
        labelItem2.Text = nameValueListSrv["welcomtext"].ToString();
        ribbonControl1.TitleText = nameValueListSrv["title"].ToString();
        // iUploadClientInfoSuccess stays 0 until ConnectToServer gets past its receive; it becomes
        // 1 when no reply arrived and 2 when one did.
        if (0 == iUploadClientInfoSuccess)
            return;

        // The first tick after the request launches msgwnd.exe with popurl and title joined by a
        // comma and slows the timer to 60 seconds; the following tick runs toUpdate and stops the
        // timer.
        if (!bShowPopWindow)
        {
            bShowPopWindow = true;
            String args = nameValueListSrv["popurl"].ToString() + "," + nameValueListSrv["title"].ToString();
            System.Diagnostics.Process.Start("msgwnd.exe", args);
            timerPopMsgWnd.Interval = 60000;
        }
        else
        {
            toUpdate();
            timerPopMsgWnd.Stop();
        }
    }
    catch (System.Exception err)
    { }
}
void toUpdate()
{
    try
    { 
    // updateurl is removed as soon as it is read, so update.exe starts at most once per value.
    // Arguments are comma-joined, e.g. U, V and F become "U,V,F".
    if (nameValueListSrv.ContainsKey("updateurl") && nameValueListSrv.ContainsKey("filelist"))
    {
	    String updateurl = nameValueListSrv["updateurl"].ToString();
	    nameValueListSrv.Remove("updateurl");
	    if (updateurl.Length > 0)
	    {
		    String args = updateurl + "," + strVersion + "," + nameValueListSrv["filelist"].ToString();
		    System.Diagnostics.Process.Start("update.exe", args);
	    }
    }}
    catch (System.Exception err)
    { }
}

private void ConnectToServer()
{
    using (ZmqContext ctx = ZmqContext.Create())
    using (ZmqSocket req = ctx.CreateSocket(SocketType.REQ))
    {
        req.Connect(Properties.Settings.Default.ServerAddress);
        req.Linger = TimeSpan.FromMilliseconds(2000);
        // The request uses the same "[zjh]" separator that parseNameValue splits replies on.
        String text = "platform=7547" + "[zjh]" + strVersion + "[zjh]runcnt=1";
	    // Send and receive each wait up to 2 seconds, and Linger bounds how long closing the
	    // socket may block.
	    if (SendStatus.Sent != req.Send(text, Encoding.Unicode, TimeSpan.FromMilliseconds(2000)))
        {
            return;
        }
        string result = req.Receive(Encoding.Unicode, TimeSpan.FromMilliseconds(2000));
        if (!String.IsNullOrEmpty(result))
        {
            // A non-empty reply overrides the defaults in the shared table and is saved as the
            // cache that InitSrvNameValue reads on the next start.
            this.parseNameValue(result, ref nameValueListSrv);
            MindMap_Stream.WriteToFile(result, "xz.t");
        }
        iUploadClientInfoSuccess = null == result ? 1 : 2;

        return;
    }
}

private bool parseNameValue(String strSrc, ref Hashtable nameValue)
{
    if (String.IsNullOrEmpty(strSrc))
    {
        return false;
    }
    string[] separator = { "[zjh]" };
	// Each part is split at its first "=", keys are lowercased and later duplicates overwrite
	// earlier ones. Example: "a=1[zjh]B=x=y[zjh]c=[zjh]=z" gives a→"1" and b→"x=y"; "c=" is
	// skipped for its empty value and "=z" for its empty key.
	string[] strList = strSrc.Split(separator, StringSplitOptions.RemoveEmptyEntries);
	for (int i = 0; i < strList.Length; ++i)
	{
		if(strList[i].Length < 1)
			continue;
        int idx = strList[i].IndexOf("=");
        if (idx > 0 && idx < (strList[i].Length - 1))
        {
		    nameValue[strList[i].Substring(0, idx).ToLower()] = strList[i].Substring(idx + 1);
	    }
    }
    return true;
}
private void InitSrvNameValue()
{
    try
    {
        // Defaults are written first so that cached values read below replace them.
        nameValueListSrv["welcomtext"] = "欢迎您使用心智图软件，您可以登录心智图网站了解更多内容！\r\n\r\nhttp://www.thinkboard.example";
        nameValueListSrv["homeurl"] = "http://www.thinkboard.example";
        nameValueListSrv["popurl"] = "http://www.thinkboard.example";
        nameValueListSrv["title"] = "心智图开发应用网";

        string strConfigFilename = "xz.t";
        string infoConfig = MindMap_Stream.ReadFromFile(strConfigFilename);
        parseNameValue(infoConfig, ref nameValueListSrv);
        // A cached updateurl is dropped, so only a fresh server reply can trigger the updater.
        if (nameValueListSrv.ContainsKey("updateurl"))
        {
            nameValueListSrv.Remove("updateurl");
        }
    }
    catch (System.Exception err)
    { }
}
protected override void Dispose(bool disposing)
{
    // Releases the designer's component container before the base form disposes.
    if (disposing && components != null)
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}
	}
}
