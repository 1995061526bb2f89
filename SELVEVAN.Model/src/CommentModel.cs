/*
 * Plain data holder for one comment; the admin comment page searches comments by content, ID or
 * InfoID, and IsUser and IsPass are plain ints.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 评论实体类
    /// </summary>
    public class CommentModel
    {
        public int ID { get; set; }
        public int InfoID { get; set; }
        public string Name { get; set; }
        public int Face { get; set; }
        public string Content { get; set; }
        public string IP { get; set; }
        public DateTime AddTime { get; set; }
        public int IsUser { get; set; }
        public string UserName { get; set; }
        public string Title { get; set; }
        public int IsPass { get; set; }
    }
}
