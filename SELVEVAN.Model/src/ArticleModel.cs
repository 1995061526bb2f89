/*
 * Plain data holder for one article with no behavior. Besides the article's own fields it carries
 * ClassName, ClassDir, ClassTitle, MetaKeyWord, MetaDescript, ClassNav, ClassTemplate and
 * FileTemplate, which share names with ClassModel's properties. One instance can therefore hold
 * both the article and its column's settings. The Is* flags are ints rather than bools, so what
 * each value means is fixed only by the code that reads them.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 文章实体类
    /// </summary>
    public class ArticleModel
    {
        public int ID { get; set; }
        public int ClassID { get; set; }
        public string Title { get; set; }
        public string TitleColor { get; set; }
        public string SubTitle { get; set; }
        public string Author { get; set; }
        public string Source { get; set; }
        public string Editor { get; set; }
        public string KeyWords { get; set; }
        public string PicUrl { get; set; }
        public string DatePath { get; set; }
        public string FilePath { get; set; }
        public string Intro { get; set; }
        public string Content { get; set; }
        public string DownUrls { get; set; }
        public int Hits { get; set; }
        public int IsPic { get; set; }
        public int IsTop { get; set; }
        public int IsElite { get; set; }
        public int IsPass { get; set; }
        public int IsSlide { get; set; }
        public int IsTitleNews { get; set; }
        public string TitleUrl { get; set; }
        public DateTime AddTime { get; set; }
        public string UserName { get; set; }
        public string ClassName { get; set; }
        public string ClassDir { get; set; }
        public string ClassTitle { get; set; }
        public string MetaKeyWord { get; set; }
        public string MetaDescript { get; set; }
        public string ClassNav { get; set; }
        public string ClassTemplate { get; set; }
        public string FileTemplate { get; set; }
    }
}
