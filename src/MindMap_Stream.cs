/*
 * Static file helpers used across the program. Whole maps are written and read with
 * BinaryFormatter, and an encrypted map carries its password inside the map itself; that password
 * is checked against the password dialog only after the file has been deserialized. A plain text
 * list tracks recently opened files, and small text files such as the name card live beside the
 * executable. The class also loads a folder's images as bitmaps and builds a folder tree for
 * browsing them.
 */
namespace 心智图1._0
{
    using DevComponents.AdvTree;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;

    /// <summary>
    /// 文件读写：心智图文件（.ixzt）、最近打开列表、程序目录下的文本文件（名片、配置）和图片库。
    /// </summary>
    internal static class MindMap_Stream
    {
        /// <summary>
        /// 登录后保存的名片“用户名;IP;角色”，登录窗口用 WriteToFile 写入。
        /// </summary>
        public const string NameCardFile = "namecard.t";

        /// <summary>
        /// MindMap.exe 所在的目录。
        /// </summary>
        public static string GetMindMapPath()
        {
            // CodeBase is a file URI, so Uri.LocalPath turns it into a file-system path before the
            // executable's name is dropped.
            return Path.GetDirectoryName(new Uri(typeof(MindMap_Stream).Assembly.CodeBase).LocalPath);
        }

        public static void saveMap(MindMap_Map map, string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, map);
            }
        }

        /// <summary>
        /// 加密保存：密码存入中心主题。
        /// </summary>
        public static void saveMap(MindMap_Map map, string file, string password)
        {
            // The password is set on the live map, so it stays set after saving.
            map.Tree.Password = password;
            saveMap(map, file);
        }

        /// <summary>
        /// 读取心智图；文件无法读取、密码错误或取消输入时返回 null。
        /// </summary>
        public static MindMap_Map openMap(string file)
        {
            MindMap_Map map;
            try
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    // A failed cast from another serialized type also lands in the catch, since
                    // the cast runs inside the try.
                    map = (MindMap_Map)new BinaryFormatter().Deserialize(fs);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("无法打开“" + file + "”，它不是心智图文件或已损坏！", "打开文件");
                return null;
            }
            // An empty password marks an unencrypted map, which is returned without a prompt.
            if (map.Tree.Password.Equals(""))
            {
                return map;
            }
            MindMap_Password pwd = new MindMap_Password();
            // Cancelling or closing the dialog returns null without a message.
            if (pwd.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            // Exact, case-sensitive string comparison.
            if (pwd.Passwords.Equals(map.Tree.Password))
            {
                return map;
            }
            MessageBox.Show("密码错误，无法打开该文件！", "打开文件");
            return null;
        }

        /// <summary>
        /// 把文件记入最近打开列表，最近的在最前，不重复。
        /// </summary>
        public static void saveList(string file, string logfile)
        {
            List<string> list = File.Exists(logfile) ? new List<string>(File.ReadAllLines(logfile)) : new List<string>();
            list.Remove(file);
            // Example: list a,b,c and file b become b,a,c; Remove drops only the first copy of the
            // file.
            list.Insert(0, file);
            File.WriteAllLines(logfile, list);
        }

        public static bool InterOpen()
        {
            // True when any non-loopback interface is up, which does not show that a server can be
            // reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// 名片，未登录时为 ""。
        /// </summary>
        public static string GetNameCard()
        {
            return ReadFromFile(NameCardFile);
        }

        public static void WriteToFile(string text, string name)
        {
            File.WriteAllText(GetMindMapPath() + "/" + name, text);
        }

        public static string ReadFromFile(string name)
        {
            string file = GetMindMapPath() + "/" + name;
            // A missing file yields an empty string rather than an exception.
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        /// <summary>
        /// 文件夹里的图片，Tag 为文件的完整路径。
        /// </summary>
        public static List<Bitmap> GetImage(string folder)
        {
            List<Bitmap> images = new List<Bitmap>();
            foreach (FileInfo f in new DirectoryInfo(folder).GetFiles())
            {
                if (Array.IndexOf(new string[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif" }, f.Extension.ToLower()) >= 0)
                {
                    // GDI+ keeps the file locked while the Bitmap lives; the caller owns each
                    // bitmap and must dispose it.
                    Bitmap image = new Bitmap(f.FullName);
                    image.Tag = f.FullName;
                    images.Add(image);
                }
            }
            return images;
        }

        /// <summary>
        /// 文件夹的树节点（Name 为完整路径，Text 为文件夹名），每个子文件夹一个子节点。
        /// </summary>
        public static Node GetFolderNode(DirectoryInfo folder, Bitmap image)
        {
            Node node = new Node();
            node.Name = folder.FullName;
            node.Text = folder.Name;
            node.Image = image;
            foreach (DirectoryInfo sub in folder.GetDirectories())
            {
                // Recursion depth follows the folder nesting, and every node shares the same image
                // instance.
                node.Nodes.Add(GetFolderNode(sub, image));
            }
            return node;
        }
    }
}
