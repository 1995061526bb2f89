/*
 * Plain data holder for one poll; VoteOption and VoteCount are both strings, so tallies are stored
 * as text and callers must parse them into numbers.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 投票实体类
    /// </summary>
    public class VoteModel
    {
        public int ID { get; set; }
        public string VoteTitle { get; set; }
        public int VoteType { get; set; }
        public string VoteOption { get; set; }
        public string VoteCount { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime ExpiresDate { get; set; }
        public int IsExpires { get; set; }
        public int TimeSpan { get; set; }
        public DateTime AddTime { get; set; }
    }
}
