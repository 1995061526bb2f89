/*
 * Plain data holder for one guestbook message and its reply; the admin guestbook page searches
 * messages by IP, nickname or title. ReplyTime is a non-nullable DateTime, so a message without a
 * reply still carries DateTime.MinValue unless the loader sets it.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 留言实体类
    /// </summary>
    public class BBSModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string NickName { get; set; }
        public string Email { get; set; }
        public string Homepage { get; set; }
        public string QQ { get; set; }
        public string Msg { get; set; }
        public int Face { get; set; }
        public int Pic { get; set; }
        public string IP { get; set; }
        public DateTime AddTime { get; set; }
        public int IsReply { get; set; }
        public string Reply { get; set; }
        public DateTime ReplyTime { get; set; }
        public int IsHidden { get; set; }
        public int IsPass { get; set; }
    }
}
