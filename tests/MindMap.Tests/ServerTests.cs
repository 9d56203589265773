/*
 * Exercises the client's conversations with the platform server over NetMQ request/reply sockets:
 * the start-up report the main window sends on its background thread, login, and upload. Tests
 * either run a Platform responder on a random loopback port, which records every request and
 * answers through a callback, or point the ServerAddress setting at a port with nothing listening.
 * Told invokes a form's private click handler while a timer closes the message boxes it raises and
 * collects their texts. The constructor and Dispose delete the name card and xz.t files, and
 * Dispose restores ServerAddress, so no test sees another's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NetMQ;
using NetMQ.Sockets;
using Xunit;
using 心智图1._0.Properties;

namespace 心智图1._0.Tests
{
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Semicolon-separated name card that the server hands back on login and that the upload
        /// test writes directly. GetNameCard is expected to return it unchanged.
        /// </summary>
        const string Card = "zhangsan;127.0.0.1;用户";

        /// <summary>A platform server on a free loopback port that the setting points at while it runs.</summary>
        sealed class Platform : IDisposable
        {
            /// <summary>
            /// Request frames in arrival order; the worker thread adds to the list under a lock on
            /// the list itself.
            /// </summary>
            public readonly List<string> Requests = new List<string>();
            readonly ResponseSocket rep = new ResponseSocket();
            readonly Thread thread;
            /// <summary>
            /// volatile so the worker loop sees the write made in Dispose. The receive timeout
            /// means the flag is rechecked at least every 100 ms.
            /// </summary>
            volatile bool stop;

            public Platform(Func<string, string> answer)
            {
                // BindRandomPort returns the port it chose, so the setting names the live port
                // before any window or dialog in the test reads it.
                Settings.Default["ServerAddress"] = "tcp://127.0.0.1:" + rep.BindRandomPort("tcp://127.0.0.1");
                thread = new Thread(() =>
                {
                    string r;
                    // Receives with a timeout rather than blocking so the stop flag is rechecked.
                    // Frames are decoded and encoded as UTF-16 through Encoding.Unicode.
                    while (!stop)
                        if (rep.TryReceiveFrameString(TimeSpan.FromMilliseconds(100), Encoding.Unicode, out r))
                        {
                            lock (Requests) Requests.Add(r);
                            // A response socket must reply before it can receive again, so every
                            // request gets whatever the callback returns for it.
                            rep.SendFrame(Encoding.Unicode.GetBytes(answer(r)));
                        }
                });
                thread.Start();
            }

            /// <summary>
            /// The order matters: the flag ends the loop, Join waits until the worker no longer
            /// touches the socket, and only then is the socket disposed.
            /// </summary>
            public void Dispose() { stop = true; thread.Join(); rep.Dispose(); }
        }

        /// <summary>
        /// The field initializer runs before the constructor body on the per-test instance. Dispose
        /// can then put back the address that a Platform or an unbound port overwrote.
        /// </summary>
        readonly string saved = Settings.Default.ServerAddress;

        public ServerTests() { Forget(); }

        public void Dispose() { Settings.Default["ServerAddress"] = saved; Forget(); }

        /// <summary>
        /// File.Delete does nothing when a file is absent, so this can run both before and after
        /// every test.
        /// </summary>
        static void Forget()
        {
            foreach (string f in new[] { MindMap_Stream.NameCardFile, "xz.t" })
                File.Delete(MindMap_Stream.GetMindMapPath() + "/" + f);
        }

        /// <summary>Runs a handler and answers each message box it shows, returning their texts.</summary>
        static List<string> Told(Form form, string handler)
        {
            List<string> told = new List<string>();
            // The WinForms timer ticks through this thread's message loop, which keeps running
            // while a modal message box is shown. Each tick reads the boxes' private msgbox_text
            // and closes them, letting the handler continue.
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot, because closing a form removes it from
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        told.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.Close();
                    }
                };
                t.Start();
                // The handler gets a null sender. The timer is disposed once the handler returns,
                // so boxes shown afterwards are not answered.
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            return told;
        }

        /// <summary>
        /// Polls up to 50 times at 100 ms, about five seconds, until the log exists with at least n
        /// lines. It then returns all lines, so a short result fails the caller's assertion.
        /// </summary>
        static string[] LogLines(string log, int n)
        {
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < n); i++)
                Thread.Sleep(100);
            return File.ReadAllLines(log);
        }

        /// <summary>
        /// CallerFilePath supplies this source file's compile-time path, so stubs/bin is resolved
        /// two levels above the test folder whatever the working directory is.
        /// </summary>
        static string StubBin([CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "../../stubs/bin"));
        }

        /// <summary>
        /// The reply is a [zjh]-separated list of key=value pairs. It is expected to be cached in
        /// xz.t, after which pop-up timer ticks apply it.
        /// </summary>
        [Fact]
        public void StartUpAnswerSetsLinkWelcomeAndTitleThenPopsUpAndOffersTheUpdate()
        {
            string log = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted to let LogLines wait until the
            // first launched program creates it.
            File.Delete(log);
            Environment.SetEnvironmentVariable("MINDMAP_STUB_LOG", log);
            // Puts stubs/bin ahead of the existing PATH so the launched msgwnd.exe and update.exe
            // are found there and record their arguments in the log.
            Environment.SetEnvironmentVariable("PATH", StubBin() + ":" + Environment.GetEnvironmentVariable("PATH"));
            const string config = "homeurl=http://home.example[zjh]welcomtext=欢迎光临[zjh]title=平台标题[zjh]popurl=http://pop.example[zjh]updateurl=http://up.example[zjh]filelist=a.dll;b.dll";
            using (Platform p = new Platform(r => config))
            using (Window w = new Window())
            {
                // Joining the start-up thread ensures the single report was sent and the reply
                // stored before anything is checked.
                w.Get<Thread>("connectToSrvThread").Join();
                Assert.Equal(new[] { "platform=7547[zjh]version=1.01[zjh]runcnt=1" }, p.Requests);
                Assert.Equal(config, MindMap_Stream.ReadFromFile("xz.t"));
                // The first tick applies the cached answer to the labels and ribbon title and
                // launches the pop-up. A second tick launches the updater with the version and
                // file list.
                w.Click("timerPopMsgWnd_Tick");
                Assert.Equal("http://home.example", w.Get<LabelItem>("labelPosition").Text);
                Assert.Equal("欢迎光临", w.Get<LabelItem>("labelItem2").Text);
                Assert.Equal("平台标题", w.Get<RibbonControl>("ribbonControl1").TitleText);
                Assert.Equal(new[] { "msgwnd.exe http://pop.example,平台标题" }, LogLines(log, 1));
                w.Click("timerPopMsgWnd_Tick");
                Assert.Equal("update.exe http://up.example,version=1.01,a.dll;b.dll", LogLines(log, 2)[1]);
            }
        }

        [Fact]
        public void WithoutServerStartUpAndLoginGiveUpInsteadOfHanging()
        {
            // Binding port 0 reserves a free port, and stopping the listener at once leaves
            // nothing to answer connections to it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Settings.Default["ServerAddress"] = "tcp://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (Window w = new Window())
            {
                // The 5-second limit fails the test instead of hanging. Without an answer the
                // window is expected to fall back to a built-in homeurl and set
                // iUploadClientInfoSuccess to 1.
                Assert.True(w.Get<Thread>("connectToSrvThread").Join(5000));
                Assert.Equal(1, w.Main.iUploadClientInfoSuccess);
                Assert.Equal("http://www.thinkboard.example", w.Get<System.Collections.Hashtable>("nameValueListSrv")["homeurl"]);
            }
            MindMap_Login login = new MindMap_Login();
            login.Controls["textName"].Text = "zhangsan";
            login.Controls["textPassword"].Text = "123456";
            // A login against the refused port must end in one message box and leave the name card
            // empty.
            Assert.Equal(new[] { "无法连接服务器，请稍后再试！" }, Told(login, "buttonX1_Click"));
            Assert.Equal("", MindMap_Stream.GetNameCard());
        }

        [Fact]
        public void LoginTellsEmptyFieldsAndRefusalAndKeepsTheNameCard()
        {
            // Only the 123456 password is accepted; any other request gets an error message that
            // the dialog is expected to show after its failure prefix.
            using (Platform p = new Platform(r => r.Contains("[zjh]password=123456[zjh]") ? "status=ok[zjh]namecard=" + Card : "status=error[zjh]message=用户名或密码错误"))
            {
                MindMap_Login login = new MindMap_Login();
                login.Show();
                login.Controls["textName"].Text = "zhangsan";
                Assert.Equal(new[] { "请输入用户名和密码！" }, Told(login, "buttonX1_Click"));
                // An empty password is refused locally without contacting the server.
                Assert.Empty(p.Requests);
                login.Controls["textPassword"].Text = "654321";
                Assert.Equal(new[] { "登录失败：用户名或密码错误" }, Told(login, "buttonX1_Click"));
                Assert.Equal("", MindMap_Stream.GetNameCard());
                // A refused login keeps the dialog open for another try; only success disposes it.
                Assert.False(login.IsDisposed);
                login.Controls["textPassword"].Text = "123456";
                Assert.Equal(new[] { "登录成功！" }, Told(login, "buttonX1_Click"));
                // Requests[1] is the successful attempt: the empty-field click sent nothing and
                // the wrong password was Requests[0].
                Assert.StartsWith("login=zhangsan[zjh]password=123456[zjh]ip=", p.Requests[1]);
                Assert.Equal(Card, MindMap_Stream.GetNameCard());
                Assert.True(login.IsDisposed);
            }
        }

        [Fact]
        public void UploadSendsTheChosenMapAsTheSignedInUserAndTellsTheAnswer()
        {
            // Byte values outside ASCII make the Base64 round trip show that the file's exact
            // bytes are sent.
            byte[] data = { 0, 1, 2, 250, 255 };
            string map = Path.Combine(Path.GetTempPath(), "上传测试.ixzt");
            File.WriteAllBytes(map, data);
            // Writing the card directly lets the upload run as a signed-in user without a login
            // request.
            MindMap_Stream.WriteToFile(Card, MindMap_Stream.NameCardFile);
            using (Platform p = new Platform(r => r.Contains("[zjh]user=zhangsan[zjh]") ? "status=ok" : "status=error[zjh]message=用户不存在"))
            {
                MindMap_Upload upload = new MindMap_Upload();
                upload.Show();
                Assert.Equal(new[] { "请选择要上传的心智图文件！" }, Told(upload, "buttonX2_Click"));
                upload.Controls["textFile"].Text = map;
                Assert.Equal(new[] { "上传成功！" }, Told(upload, "buttonX2_Click"));
                // Single also checks that the empty-path click sent nothing. The message splits on
                // [zjh] into upload name, user and data fields.
                string[] sent = p.Requests.Single().Split(new[] { "[zjh]" }, StringSplitOptions.None);
                Assert.Equal(new[] { "upload=上传测试.ixzt", "user=zhangsan" }, sent.Take(2));
                Assert.Equal(data, Convert.FromBase64String(sent[2].Substring("data=".Length)));
                // Changing the card's user makes the responder refuse, so the dialog must read the
                // card again on each click.
                MindMap_Stream.WriteToFile("lisi;127.0.0.1;用户", MindMap_Stream.NameCardFile);
                Assert.Equal(new[] { "上传失败：用户不存在" }, Told(upload, "buttonX2_Click"));
                upload.Close();
            }
            File.Delete(map);
        }
    }
}
