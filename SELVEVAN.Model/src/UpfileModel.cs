/*
 * Plain data holder for one uploaded file; unlike the other models its key property is FID, and it
 * has no IsPass flag.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 上传文件实体类
    /// </summary>
    public class UpfileModel
    {
        public int FID { get; set; }
        public string Title { get; set; }
        public string SmallPic { get; set; }
        public string Filename { get; set; }
        public string FileType { get; set; }
        public int FileSize { get; set; }
        public DateTime AddTime { get; set; }
        public int DownNum { get; set; }
        public int InfoID { get; set; }
    }
}
