// Stand-in for the product's platform / sign-in server: answers the editor's start-up request, login and upload
// in the editor's name=value[zjh]… Unicode frames, from config.txt and users.txt beside it; uploads go to upload/<user>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NetMQ;
using NetMQ.Sockets;

namespace PlatformServer
{
    static class Program
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "tcp://127.0.0.1:30008";
            using (ResponseSocket rep = new ResponseSocket())
            {
                rep.Bind(address);
                Console.WriteLine("PlatformServer listening on " + address);
                while (true)
                {
                    string request = rep.ReceiveFrameString(Encoding.Unicode);
                    string answer = Answer(request);
                    Console.WriteLine(DateTime.Now + " " + request.Split('[')[0] + " -> " + answer.Split('[')[0]);
                    rep.SendFrame(Encoding.Unicode.GetBytes(answer));
                }
            }
        }

        static string Answer(string request)
        {
            Dictionary<string, string> r = new Dictionary<string, string>();
            foreach (string pair in request.Split(new[] { "[zjh]" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                if (i > 0)
                    r[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
            string v;
            if (r.ContainsKey("platform"))
                return string.Join("[zjh]", Lines("config.txt").Where(l => l.Contains("=")));
            if (r.TryGetValue("login", out v))
            {
                string[] user = Users().FirstOrDefault(u => u[0] == v && u[1] == Value(r, "password"));
                return user == null ? "status=error[zjh]message=用户名或密码错误" : "status=ok[zjh]namecard=" + user[0] + ";" + Value(r, "ip") + ";" + user[2];
            }
            if (r.TryGetValue("upload", out v))
            {
                string name = Value(r, "user");
                if (!Users().Any(u => u[0] == name))
                    return "status=error[zjh]message=用户不存在";
                string folder = Path.Combine(Dir, "upload", name);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(v)), Convert.FromBase64String(Value(r, "data")));
                return "status=ok";
            }
            return "status=error[zjh]message=无法识别的请求";
        }

        static string Value(Dictionary<string, string> r, string name)
        {
            string v;
            return r.TryGetValue(name, out v) ? v : "";
        }

        static IEnumerable<string> Lines(string file)
        {
            return File.ReadAllLines(Path.Combine(Dir, file), Encoding.UTF8).Select(l => l.Trim()).Where(l => l.Length > 0);
        }

        static IEnumerable<string[]> Users()
        {
            return Lines("users.txt").Select(l => l.Split(';')).Where(u => u.Length == 3);
        }
    }
}
