/*
 * Maps site virtual paths to physical paths through the current request's Server.MapPath, then
 * performs the file or folder operation with System.IO, so every method needs an active
 * HttpContext. The delete methods check existence first, so a missing target is simply ignored.
 * RenameFile and SortFile let System.IO exceptions surface to the caller.
 */
using System;
using System.IO;
using System.Web;

namespace Evratia.Common
{
    /// <summary>
    /// 文件及文件夹操作，路径为网站虚拟路径
    /// </summary>
    public class FsoHelper
    {
        /// <summary>
        /// 创建文件夹(已存在则不处理)
        /// </summary>
        public static void CreateFolder(string path)
        {
            Directory.CreateDirectory(MapPath(path));
        }

        /// <summary>
        /// 删除文件夹及其下所有文件和子文件夹
        /// </summary>
        public static void DeleteChildFolder(string path)
        {
            string dir = MapPath(path);
            if (Directory.Exists(dir))
            {
                // Recursive delete removes all files and subfolders beneath the folder as well.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public static void DeleteFile(string path)
        {
            string file = MapPath(path);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// 重命名(移动)文件
        /// </summary>
        public static void RenameFile(string oldPath, string newPath)
        {
            // File.Move throws if the source is missing or the destination already exists.
            File.Move(MapPath(oldPath), MapPath(newPath));
        }

        /// <summary>
        /// 取得文件夹下的文件，按文件名排序
        /// </summary>
        /// <param name="path">文件夹</param>
        /// <param name="kind">列出的种类，"files"为文件</param>
        public static FileInfo[] SortFile(string path, string kind)
        {
            DirectoryInfo dir = new DirectoryInfo(MapPath(path));
            FileInfo[] files = dir.GetFiles();
            // Ordinal, case-insensitive comparison, so "a.txt" sorts before "B.txt" whatever the
            // culture.
            Array.Sort(files, delegate(FileInfo a, FileInfo b) { return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase); });
            return files;
        }

        private static string MapPath(string path)
        {
            return HttpContext.Current.Server.MapPath(path);
        }
    }
}
