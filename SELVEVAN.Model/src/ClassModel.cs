/*
 * Plain data holder for one column node. ParentID, ParentPath, Depth, RootID, Child, PrevID,
 * NextID and OrderID together place it in a tree. Nothing here keeps them consistent, so code that
 * fills or edits the object must update them together.
 */
using System;

namespace SELVEVAN.Model
{
    /// <summary>
    /// 栏目实体类
    /// </summary>
    public class ClassModel
    {
        public int ClassID { get; set; }
        public string ClassName { get; set; }
        public int ParentID { get; set; }
        public string ParentPath { get; set; }
        public int Depth { get; set; }
        public int RootID { get; set; }
        public int Child { get; set; }
        public int PrevID { get; set; }
        public int NextID { get; set; }
        public int OrderID { get; set; }
        public string FolderPath { get; set; }
        public string ClassDir { get; set; }
        public string ClassTitle { get; set; }
        public string MetaKeyWord { get; set; }
        public string MetaDescript { get; set; }
        public string ClassNav { get; set; }
        public string ClassTemplate { get; set; }
        public string FileTemplate { get; set; }
    }
}
