/*
 * Nests the BBS enum inside AEnum, so callers write AEnum.BBS.BBS_Face; the members are implicitly
 * 0 and 1.
 */
namespace SELVEVAN.WebUI
{
    /// <summary>
    /// 留言本的表情、头像文件夹(网站根目录下同名文件夹)
    /// </summary>
    public class AEnum
    {
        public enum BBS { BBS_Face, BBS_Pic }
    }
}
