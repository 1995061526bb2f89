/*
 * Plain data holder for one announcement with no behavior; AddTime is non-nullable, so an unset
 * time reads as DateTime.MinValue.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 公告实体类
    /// </summary>
    public class AnnounceModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Author { get; set; }
        public int IsPass { get; set; }
        public int Hits { get; set; }
        public DateTime AddTime { get; set; }
        public string FilePath { get; set; }
    }
}
