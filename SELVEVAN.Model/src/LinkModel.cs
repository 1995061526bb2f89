/*
 * Plain data holder for one friendly link; LinkType and IsPass are ints with no enum, so their
 * allowed values are not constrained here.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 友情链接实体类
    /// </summary>
    public class LinkModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Logo { get; set; }
        public int LinkType { get; set; }
        public DateTime AddTime { get; set; }
        public int IsPass { get; set; }
    }
}
