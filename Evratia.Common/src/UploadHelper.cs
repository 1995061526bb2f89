/*
 * Saves posted or remote images under a month folder, optionally stamps a text or image watermark
 * onto JPEG files and writes thumbnails, using GDI+ through System.Drawing. Posted files go
 * through the six-slot UploadFile first, and the watermark-and-thumbnail overload reads that
 * result array by position. The remote paths download with WebClient and then run the same
 * watermark-then-thumbnail sequence. A watermark is written to a side file, the original is
 * deleted and the side file renamed back, so the final path stays the one first saved. Every path
 * is site-relative and is resolved through HttpContext.Current.Server.MapPath, so these methods
 * need a live request.
 */
using System;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Evratia.Common
{
    /// <summary>
    /// 文件上传助手类
    /// </summary>
    public class UploadHelper
	{
        #region 上传 不生成缩图
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="FU1">FileUpLoad控件</param>
        /// <param name="_SavePath">保存路径</param>
        /// <param name="_MaxSize">文件上传大小</param>
        /// <param name="_FileType">文件上传类型</param>
        /// <param name="_bMonth">是否使用月份目录</param>
        /// <param name="_bReName">是否重命名</param>
        /// <returns></returns>
        public static string[] UploadFile(FileUpload FU1, string _SavePath, int _MaxSize, string _FileType, bool _bMonth, bool _bReName)
        {
            // fn holds the physical path mapped from the site-relative save path; it is only set
            // once the type and size checks pass.
            string fn = "";
            // Result slots: [0] "Success" or "Error", [1] the error message or, on success, the
            // relative folder plus file name, [2] extension, [3] size in KB, [4] relative folder,
            // [5] file name; every early return leaves [0] as "Error".
            string[] ss = { "Error", "", "", "", "", "" };
            
            // With no file posted, no work is done and only the prompt message is set in slot 1.
            if (FU1.HasFile)
            {
                //文件类型
                string _ContentType = FU1.PostedFile.ContentType;
                //上传路径
                string _SavePath1 = _SavePath;
                //文件名
                string _NetFileName = Path.GetFileName(FU1.PostedFile.FileName); 
                //文件大小
                int _FileSize = FU1.PostedFile.ContentLength / 1024;

                //文件完整路径
                string _OrgFile = FU1.PostedFile.FileName;
                // The posted name may carry a client-side path; FileInfo.Name keeps only the last
                // segment, and that becomes the stored name unless renaming replaces it.
                FileInfo _OrgFileInfo = new FileInfo(_OrgFile);		   // 以字符串创建FileInfo
                string _OrgFileName = _OrgFileInfo.Name;		       // 获取文件名，不包括路径

                //文件后缀，以"."分隔
                string _FileLastName = StrHelper.GetLastStr(Path.GetFileName(_NetFileName), ".");

                // The month folder is created before the type, size and clash checks run, so a
                // rejected upload can still leave the folder behind.
                if (_bMonth == true)
                {
                    //使用月份目录
                    string ym = DateHelper.YearMonth(System.DateTime.Now);
                    // The folder is appended straight onto _SavePath, so the caller's path is
                    // expected to end with "/".
                    _SavePath1 = _SavePath + ym + "/";
                    FsoHelper.CreateFolder(_SavePath + ym);
                }

                if (_bReName == true)
                {
                    // The stored name becomes the generated string, then "_up.", then the
                    // extension from the client's name; slot 5 returns this new name rather than
                    // the client's.
                    _OrgFileName = StrHelper.DateTimeRandom("yyyyMMddhhmmss", 6) + "_up." + _FileLastName;
                }

                // The decision rests on the extension taken from the client's file name, not on
                // the file's content.
                if (StrHelper.CheckExtName(_FileType, _FileLastName) == false)
                {
                    //文件类型非法
                    ss[1] = "文件类型不在许可上传(" + _FileType;
                    return ss;
                }

                // _FileSize is ContentLength divided by 1024 with integer division, so it rounds
                // down: with _MaxSize 100, a 103,423-byte file gives 100 and passes, while 103,424
                // bytes gives 101 and is refused.
                if (_FileSize > _MaxSize)
                {
                    //文件大小是否在范围
                    ss[1] = "文件大小超过(" + _MaxSize + "KB)限制！";
                    return ss;
                }

                // An existing file is never overwritten; the upload is refused with a message
                // instead.
                fn = System.Web.HttpContext.Current.Server.MapPath(_SavePath1 + _OrgFileName);
                if (File.Exists(fn))
                {
                    //文件已经存在
                    ss[1] = "文件已经存在";
                    return ss;
                }

                // Only a failure from SaveAs is caught here; its message goes into slot 1 and slot
                // 0 stays "Error".
                try
                {
                    //保存上传文件
                    FU1.SaveAs(fn);

                    ss[0] = "Success";
                    // Slot 1 holds the same path that slots 4 and 5 hold split apart; the overload
                    // below opens the file through slot 1 and builds thumbnail and watermark names
                    // from slots 4 and 5.
                    ss[1] = _SavePath1 + _OrgFileName;
                    ss[2] = _FileLastName;
                    ss[3] = _FileSize.ToString();
                    ss[4] = _SavePath1;
                    ss[5] = _OrgFileName;	//返回文件名
                }
                catch (Exception ex)
                {
                    ss[1] = "文件上传失败：" + ex.Message;
                }
            }
            else
            {
                ss[1] = "请选择上传文件";
            }

            return ss;
        }
        #endregion

        #region 上传 生成缩图 添加水印
        /// <summary>
        /// 上传 可选择是否生成缩图 是否添加水印,返回图片大小,赞不处理第9个字符串返回值
        /// </summary>
        /// <param name="FU1">FileUpLoad控件</param>
        /// <param name="_MaxSize">文件上传大小</param>
        /// <param name="_FileType">文件上传类型</param>
        /// <param name="_SmallW">缩图宽度</param>
        /// <param name="_SmallH">缩图高度</param>
        /// <param name="IsMakeThumbnail">是否生成缩略图</param>
        /// <param name="_SmallType">缩图方式HW\H\W</param>
        /// <param name="_WaterType">水印类型0:无1:文字2:图片</param>
        /// <param name="_WaterText">水印文字</param>
        /// <param name="_WaterPhoto">水印图片</param>
        /// <param name="SavePath">大图保存路径</param>
        /// <returns></returns>
        public static string[] UploadFile(FileUpload FU1, string SavePath, int _MaxSize, string _FileType, bool IsMakeThumbnail, int _SmallW, int _SmallH, string _SmallType, int _WaterType, string _WaterText, string _WaterPhoto)
        {
            // Nine slots: [0] status, [1] message or saved path, [2] extension, [3] size in KB,
            // [4] pixel size as "WxH", [5] thumbnail path, [6] the side file name used by the
            // watermark step.
            string[] ss = { "Error", "", "", "", "", "", "", "", "" };

            // This call always uses a month folder and a generated name, so the client's file name
            // is never kept on this path.
            string[] s1 = UploadFile(FU1, SavePath, _MaxSize, _FileType, true, true);

            //s1[0]=success或者Error
            //s1[1]=_SavePath1 + _OrgFileName//保存路径+文件名
            //s1[2]=_FileLastName//后缀类型
            //s1[3]=_FileSize1, _FileSize.ToString() 文件大小
            //s1[4]=_SavePath1 用于生成缩图文件夹
            //s1[5]=_OrgFileName, //返回文件名

            //上传失败
            if (s1[0] == "Error")
            {
                // On failure only the message is copied across; the other slots stay empty.
                ss[1] = s1[1];
            }

            //上传成功时，启用组件处理水印和缩略图
            if (s1[0] == "Success")
            {
                ss[0] = "Success";
                string file = s1[1];
                // Names are built by prefixing the file name inside the same folder: with s1[4]
                // "/up/x/" and s1[5] "a_up.jpg", the thumbnail is "/up/x/sa_up.jpg", the text side
                // file "/up/x/s_a_up.jpg" and the image side file "/up/x/water_a_up.jpg".
                string filename = s1[4] + "s" + s1[5];
                string waterTextFile = s1[4] + "s_" + s1[5];
                string waterPhotoFile = s1[4] + "water_" + s1[5];

                // A _WaterType of 0, or any value other than 1 or 2, leaves the saved image
                // untouched.
                switch (_WaterType)
                {
                    case 1:
                        // Any exception in this step is caught and ignored, so the result still
                        // reports success whether or not the watermark was applied.
                        try
                        {
                            //文字方式
                            if (s1[2].ToLower() == "jpg" || s1[2].ToLower() == "jpeg")
                            {
                                // The watermark goes to a side file because the source image stays
                                // open while it is drawn on; deleting the original and renaming
                                // the side file to its name keeps slot 1 pointing at the final
                                // image.
                                MakeWaterText(file, waterTextFile, _WaterText);
                                FsoHelper.DeleteFile(file);
                                FsoHelper.RenameFile(waterTextFile, file);
                                ss[6] = waterTextFile;//返回文字水印路径
                            }
                        }
                        catch
                        { }
                        break;

                    case 2:
                        try
                        {
                            //图片方式
                            if (s1[2].ToLower() == "jpg" || s1[2].ToLower() == "jpeg")
                            {
                                MakeWaterPhoto(file, waterPhotoFile, _WaterPhoto);
                                FsoHelper.DeleteFile(file);
                                FsoHelper.RenameFile(waterPhotoFile, file);
                                ss[6] = waterPhotoFile;//返回图片水印路径
                            }
                        }
                        catch
                        { }
                        break;

                }

                // The thumbnail is made after watermarking, so it carries the watermark; it is
                // attempted for any allowed extension, MakeThumbnail only writes png, jpg, jpeg,
                // gif and bmp, and an exception from it is not caught here.
                if (IsMakeThumbnail == true)
                {
                    //生成Thumbnail文件
                    MakeThumbnail(file, filename, _SmallW, _SmallH, _SmallType, 0, "", "");
                    ss[5] = filename;//返回小图路径
                }

                // 读取图片尺寸
                System.Drawing.Image image = System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath(file));
                ss[1] = file;
                ss[2] = s1[2];
                ss[3] = s1[3];
                // The dimensions come from the final file loaded just above, after any watermark;
                // Image.FromFile throws if that file is not a readable image, and the exception
                // reaches the caller.
                ss[4] = image.Width + "x" + image.Height;
                // Disposing releases the hold that Image.FromFile keeps on the file.
                image.Dispose();
            }
            return ss;
        }
        #endregion

        #region DownloadFile
        /// <summary>
        /// 保存网络图片
        /// </summary>
        /// <param name="url">图片远程网址</param>
        /// <param name="SavePath">保存目录</param>
        /// <param name="_MaxSize">图片大小</param>
        /// <param name="_FileType">图片类型</param>
        /// <param name="IsMakeThumbnail">是否生成缩略图</param>
        /// <param name="_SmallW">缩略图大小宽度</param>
        /// <param name="_SmallH">缩略图大小高度</param>
        /// <param name="_SmallType">缩略图方式 (HW,H,W)</param>
        /// <param name="_WaterType">水印类型 0,1,2</param>
        /// <param name="_WaterText">文字水印内容</param>
        /// <param name="_WaterPhoto">图片水印内容</param>
        /// <returns></returns>
        public static string[] SaveRemoteImg(string url, string SavePath, int _MaxSize, string _FileType, bool IsMakeThumbnail, int _SmallW, int _SmallH, string _SmallType, int _WaterType, string _WaterText, string _WaterPhoto)
        {

            // Same nine-slot layout as the upload overload, but only slots 0, 1, 5 and 6 are set
            // here, and on success slot 1 holds the relative path of the downloaded file.
            string[] ss = { "Error", "", "", "", "", "", "", "", "" };

            // An empty SavePath returns the default array with an empty message and downloads
            // nothing.
            if (SavePath.Length >= 1)
            {
                //使用月份目录
                string ym = DateHelper.YearMonth(System.DateTime.Now);
                // The month folder is created before the URL is checked, so it exists even when
                // the URL is refused.
                FsoHelper.CreateFolder(SavePath + ym);
                SavePath = SavePath + ym + "/";
                try
                {                        
                    WebClient wc = new WebClient();

                    string host = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                    if (url.IndexOf("http://") == -1)
                    {
                        wc.Dispose();
                        return ss;
                    }
                    // Searching for the request's HTTP_HOST from index 1 onward treats a URL that
                    // names this site as already local, so it is not fetched again.
                    if (url.IndexOf(host, 1) != -1)
                    {
                        wc.Dispose();
                        return ss;
                    }

                    //图片后缀，以"."分隔
                    string _FileLastName = StrHelper.GetLastStr(url, ".");
                    // The local name is the generated string, then "a.", then the extension taken
                    // from the URL; the thumbnail and side files prefix that name inside the month
                    // folder.
                    string strFileName = StrHelper.DateTimeRandom("yyyyMMddhhmmssffff", 6) + "a." + _FileLastName;
                    string thumbFile = SavePath + "s" + strFileName;
                    string waterTextFile = SavePath + "water_s" + strFileName;
                    string waterPhotoFile = SavePath + "water" + strFileName;
                    strFileName = SavePath + strFileName;

                    // The type check uses the URL's extension before any download, so nothing is
                    // fetched for a refused type.
                    if (StrHelper.CheckExtName(_FileType, _FileLastName) == false)
                    {
                        ss[1] = "文件类型不在许可上传(" + _FileType;
                        wc.Dispose();
                        return ss;
                    }

                    // The whole file is downloaded before its size is known; an oversize file is
                    // then deleted through FsoHelper with its relative path.
                    wc.DownloadFile(url, System.Web.HttpContext.Current.Server.MapPath(strFileName));
                    FileInfo downloadFile = new FileInfo(System.Web.HttpContext.Current.Server.MapPath(strFileName));
                    // Size is rounded down to whole KB as on the upload path: 2,047 bytes counts
                    // as 1 KB.
                    int FileSize = Convert.ToInt32(downloadFile.Length / 1024);
                    if (FileSize > _MaxSize)
                    {
                        ss[1] = "文件大小超过(" + _MaxSize + "KB)限制！";
                        FsoHelper.DeleteFile(strFileName);
                        wc.Dispose();
                        return ss;
                    }

                    // Watermark and thumbnail apply only to jpg or jpeg downloads; other allowed
                    // types are saved as fetched and slot 5 stays empty.
                    if (_FileLastName.ToLower() == "jpg" || _FileLastName.ToLower() == "jpeg")
                    {
                        switch (_WaterType)
                        {
                            case 1:
                                // As in the upload overload, a failure in the watermark step is
                                // ignored and the result still reports success.
                                try
                                {
                                    MakeWaterText(strFileName, waterTextFile, _WaterText);
                                    FsoHelper.DeleteFile(strFileName);
                                    FsoHelper.RenameFile(waterTextFile, strFileName);
                                    ss[6] = waterTextFile;
                                }
                                catch
                                { }
                                break;
                            case 2:
                                try
                                {
                                    MakeWaterPhoto(strFileName, waterPhotoFile, _WaterPhoto);
                                    FsoHelper.DeleteFile(strFileName);
                                    FsoHelper.RenameFile(waterPhotoFile, strFileName);
                                    ss[6] = waterPhotoFile;
                                }
                                catch
                                { }
                                break;
                        }

                        if (IsMakeThumbnail == true)
                        {
                            MakeThumbnail(strFileName, thumbFile, _SmallW, _SmallH, _SmallType, 0, "", "");
                            ss[5] = thumbFile;
                        }
                    }

                    ss[0] = "Success";
                    ss[1] = strFileName;
                    wc.Dispose();
                }
                catch (System.Exception)
                {
                    // Every exception in the block, including a failed download, lands here and
                    // reports the file-type message.
                    ss[1] = "文件上传失败，文件类型非法(" + _FileType;
                }
            }

            return ss;
        }

        /// <summary>
        /// 保存网络图片
        /// </summary>
        /// <param name="Content">The content.</param>
        /// <param name="SavePath">The save path.</param>
        /// <param name="_WaterType">Type of the _ water.</param>
        /// <param name="_WaterText">The _ water text.</param>
        /// <param name="_WaterPhoto">The _ water photo.</param>
        /// <returns>System.String.</returns>
        public static string SaveRemoteImg(string Content, string SavePath, int _WaterType, string _WaterText, string _WaterPhoto)
        {
            // Rewrites HTML: each img tag whose src is an external http address with an image
            // extension is downloaded into the month folder and replaced by a bare img tag
            // pointing at the local copy. An empty SavePath returns Content unchanged.
            if (SavePath.Length >= 1)
            {
                //使用月份目录
                string ym = DateHelper.YearMonth(System.DateTime.Now);
                FsoHelper.CreateFolder(SavePath + ym);
                SavePath = SavePath + ym + "/";

                try
                {
                    WebClient wc = new WebClient();
                    string host = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                    //遍历链接
                    Regex reTitle = new Regex(@"<img.[^>]*src=[""']?(?<src>[^""'\s>]*)[""']?[^>]*>",
                                                     RegexOptions.IgnoreCase | RegexOptions.Compiled);


                    // The pattern captures src with or without quotes, stopping at a quote,
                    // whitespace or ">". Matching runs over the original string, so NextMatch
                    // keeps walking it even after Content is reassigned below.
                    Match m = reTitle.Match(Content);
                    for (; m.Success; m = m.NextMatch())
                    {
                        string url = m.Groups["src"].ToString().Trim();
                        if (url.IndexOf("http://") == -1)
                        {
                            continue;
                        }
                        if (url.IndexOf(host, 1) != -1)
                        {
                            continue;
                        }
                        string _FileLastName = StrHelper.GetLastStr(url, ".");
                        // Only these five extensions are downloaded; any other tag is left exactly
                        // as written.
                        if (StrHelper.CheckExtName("jpg,jpeg,gif,png,bmp", _FileLastName) == false)
                        {
                            continue;
                        }

                        // Each copy gets its own generated name, with "_baoliu." before the
                        // extension.
                        string strFileName = SavePath + StrHelper.DateTimeRandom("yyyyMMddhhmmssffff", 6) + "_baoliu." + _FileLastName;
                        string waterTextFile = SavePath + "s" + Path.GetFileName(strFileName);
                        string waterPhotoFile = SavePath + "water_s" + Path.GetFileName(strFileName);
                        // A failed download throws out of the loop into the catch below, so no
                        // later image is attempted.
                        wc.DownloadFile(url, System.Web.HttpContext.Current.Server.MapPath(strFileName));
                        // String.Replace swaps every identical copy of the matched tag, and the
                        // new tag keeps only src, so alt, width, style and other attributes are
                        // dropped.
                        Content = Content.Replace(m.Value, "<img src=\"" + strFileName + "\" />");

                        // Non-JPEG images are downloaded and relinked but never watermarked.
                        if (_FileLastName.ToLower() != "jpg" && _FileLastName.ToLower() != "jpeg")
                        {
                            continue;
                        }
                        // Watermarking goes through a side file renamed back, as in the other
                        // overloads; an error here is ignored and the loop moves on.
                        switch (_WaterType)
                        {
                            case 1:
                                //文字方式
                                try
                                {
                                    MakeWaterText(strFileName, waterTextFile, _WaterText);
                                    FsoHelper.DeleteFile(strFileName);
                                    FsoHelper.RenameFile(waterTextFile, strFileName);
                                }
                                catch
                                { }
                                break;
                            case 2:
                                //图片方式
                                try
                                {
                                    MakeWaterPhoto(strFileName, waterPhotoFile, _WaterPhoto);
                                    FsoHelper.DeleteFile(strFileName);
                                    FsoHelper.RenameFile(waterPhotoFile, strFileName);
                                }
                                catch
                                { }
                                break;
                            default:
                                break;
                        }
                    }
                    wc.Dispose();
                }
                catch (System.Exception)
                {
                    // Content already holds the tags rewritten before the failure; FormatRemoteImg
                    // then reduces the remaining external tags to src-only tags without
                    // downloading them.
                    Content = FormatRemoteImg(Content);
                }
            }
            return Content;
        }

        /// <summary>
        /// 格式化远程图片.
        /// </summary>
        /// <param name="Content">The content.</param>
        /// <returns>System.String.</returns>
        public static string FormatRemoteImg(string Content)
        {
            try
            {
                WebClient wc = new WebClient();
                string host = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                //遍历链接
                Regex reTitle = new Regex(@"<img.[^>]*src=[""']?(?<src>[^""'\s>]*)[""']?[^>]*>",
                                                RegexOptions.IgnoreCase | RegexOptions.Compiled);


                Match m = reTitle.Match(Content);
                for (; m.Success; m = m.NextMatch())
                {
                    string url = m.Groups["src"].ToString().Trim();
                    if (url.IndexOf("http://") == -1)
                    {
                        continue;
                    }
                    if (url.IndexOf(host, 1) != -1)
                    {
                        continue;
                    }
                    // Replace changes every identical copy of the tag at once, so a later match of
                    // the same text finds nothing left to replace.
                    Content = Content.Replace(m.Value, "<img src=\"" + url + "\" />");
                }
                wc.Dispose();
            }
            catch (System.Exception)
            {
                // On an exception the content rewritten up to that point is returned.
                return Content;
            }
            return Content;
        }
        #endregion

        #region MakeThumbnail 生成缩略图(___MakeThumbnail)
        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="SourcePath">原图路径（相对路径）</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="mode">生成缩略图的方式(HW,W,H)</param>
        public static string MakeThumbnail(string SourcePath, int width, int height, string mode)
        {
            // A path containing "://" is treated as remote and gives an empty string without
            // creating anything.
            if (SourcePath.IndexOf("://") != -1)
            {
                return "";
            }
            // FileInfo only supplies the file name; the thumbnail path is the source path with
            // that name prefixed by "s", so "/up/a.jpg" becomes "/up/sa.jpg". String.Replace acts
            // on every occurrence of the name in the path.
            FileInfo downloadFile = new FileInfo(System.Web.HttpContext.Current.Server.MapPath(SourcePath));
            string _FileName = downloadFile.Name;
            // Thumbnails made here get no watermark, because type 0 is passed.
            MakeThumbnail(SourcePath, SourcePath.Replace(_FileName, "s" + _FileName), width, height, mode, 0, "", "");
            return SourcePath.Replace(_FileName, "s" + _FileName);
        }
        #endregion

        #region MakeThumbnail Graphics Image        
        /// <summary>
        /// 生成缩略图,带水印
        /// </summary>
        /// <param name="SourcePath">原图路径（相对路径）</param>
        /// <param name="DestPath">缩略图路径（相对路径）</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="mode">生成缩略图的方式HW,W,H</param>
        /// <param name="_WaterType">水印的方式0,1,2</param>
        /// <param name="_WaterText">文字水印文字内容</param>
        /// <param name="_WaterPhoto">图片水印图片内容</param>
        public static void MakeThumbnail(string SourcePath, string DestPath, int width, int height, string mode, int _WaterType, string _WaterText, string _WaterPhoto)
        {
            // Both paths arrive site-relative and are mapped to physical paths; the source stays
            // open from Image.FromFile until the finally block disposes it.
            SourcePath = System.Web.HttpContext.Current.Server.MapPath(SourcePath);
            DestPath = System.Web.HttpContext.Current.Server.MapPath(DestPath);
            System.Drawing.Image iSource = System.Drawing.Image.FromFile(SourcePath);

            //缩略图宽、高计算
            int tarW = width;
            // tarW and tarH are the output size, while tarX, tarY, srcW and srcH describe the
            // rectangle taken from the source, so tarX and tarY are offsets into the source image.
            int tarH = height;
            int tarX = 0, tarY = 0;
            //原图截取区域宽、高
            int srcW = iSource.Width;
            int srcH = iSource.Height;

            // "W" keeps height and derives the width: 800x600 with height 100 gives 800*100/600 =
            // 133 wide. "H" keeps width and derives the height: 800x600 with width 100 gives 75
            // high. Any other mode stretches the whole source to width by height. Integer division
            // rounds down.
            if (mode == "HW")
            {
                //从图片中间截取
                //原始图片宽高都大于缩略图，按缩略图的比例截取原始图片中间部分进行缩略
                //原始图片宽度大于缩略图，高度小于缩略图，截取原始图片中间部分缩略
                //原始图片宽度小于缩略图，高度大于缩略图，截取原始图片中间部分缩略
                if ((double)iSource.Width / (double)iSource.Height
                    > (double)tarW / (double)tarH)
                {
                    // The source is wider than the target ratio, so the full height is kept and
                    // the sides are cut: 800x600 into 100x100 gives srcW = 600 and tarX =
                    // (800-600)/2 = 100, using columns 100 to 699.
                    srcH = iSource.Height;
                    srcW = iSource.Height * tarW / tarH;
                    tarY = 0;
                    tarX = (iSource.Width - srcW) / 2;
                }
                else
                {
                    // The source is taller than or equal to the target ratio, so the full width is
                    // kept and top and bottom are cut: 600x800 into 100x100 gives srcH = 600 and
                    // tarY = 100.
                    srcW = iSource.Width;
                    srcH = iSource.Width * tarH / tarW;
                    tarX = 0;
                    tarY = (iSource.Height - srcH) / 2;
                }
            }
            else if (mode == "W")
            {
                //等比拉伸图片宽度
                tarW = iSource.Width * height / iSource.Height;
            }
            else if (mode == "H")
            {
                //等比拉伸图片高度
                tarH = iSource.Height * width / iSource.Width;
            }

            //创建位图
            System.Drawing.Image oBitmap = new System.Drawing.Bitmap(tarW, tarH);
            //从位图创建Graphics
            Graphics oGraphic = System.Drawing.Graphics.FromImage(oBitmap);
            //高质量
            oGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            oGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            oGraphic.Clear(System.Drawing.Color.Transparent);
            // The chosen source rectangle is scaled into the whole output bitmap; the transparent
            // clear above shows through only where the source itself has transparent pixels.
            oGraphic.DrawImage(iSource, new Rectangle(0, 0, tarW, tarH), new Rectangle(tarX, tarY, srcW, srcH), GraphicsUnit.Pixel);

            //水印判断类型
            switch (_WaterType)
            {
                // Type 1 draws the text in white 12-point Verdana at (10,10) from the top-left
                // corner.
                case 1:
                    oGraphic.DrawString(_WaterText, new Font("Verdana", 12), new SolidBrush(System.Drawing.Color.White), 10, 10);
                    break;
                case 2:
                    System.Drawing.Image wp2 = System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath(_WaterPhoto));
                    // Type 2 draws the watermark image at its own size, 5 pixels in from the
                    // bottom-right corner; one larger than the thumbnail gets a negative position
                    // and is cut off at the top and left.
                    oGraphic.DrawImage(wp2, new Rectangle(tarW - wp2.Width - 5, tarH - wp2.Height - 5, wp2.Width, wp2.Height), 0, 0, wp2.Width, wp2.Height, GraphicsUnit.Pixel);
                    break;
            }

            try
            {
                //根据图片扩展名来确定输出的图片类型
                string _DestFileType = StrHelper.GetLastStr(SourcePath, ".");

                //判断扩展名类型并保存
                if (_DestFileType != null)
                {
                    // The output format follows the source file's extension, not DestPath's; an
                    // extension outside these five means nothing is saved and no error is raised.
                    switch (_DestFileType.ToLower())
                    {
                        case "png":
                            {
                                oBitmap.Save(DestPath, ImageFormat.Png);
                                break;
                            }
                        case "jpeg":
                            {
                                oBitmap.Save(DestPath, ImageFormat.Jpeg);
                                break;
                            }
                        case "jpg":
                            {
                                oBitmap.Save(DestPath, ImageFormat.Jpeg);
                                break;
                            }
                        case "gif":
                            {
                                oBitmap.Save(DestPath, ImageFormat.Gif);
                                break;
                            }
                        case "bmp":
                            {
                                oBitmap.Save(DestPath, ImageFormat.Bmp);
                                break;
                            }
                    }
                }
            }
            catch (System.Exception e)
            {
                // A save error is passed on to the caller after the finally block has disposed the
                // images.
                throw e;
            }
            finally
            {
                // The finally block covers only the save; an exception while loading or drawing
                // happens before the try and skips this disposal.
                iSource.Dispose();
                oBitmap.Dispose();
                oGraphic.Dispose();
            }
        }
        #endregion

        #region 生成水印(文字和图片)的方法

        #region 生成文字水印
        /// <summary>
        /// 生成文字水印
        /// </summary>
        /// <param name="SourcePath">原图路径（相对路径）</param>
        /// <param name="DestPath">目标路径（相对路径）</param>
        /// <param name="_WaterText">文字水印文本内容</param>
        protected static void MakeWaterText(string SourcePath, string DestPath, string _WaterText)
        {
            // Draws white 12-point Verdana text at (10,10) directly onto the loaded image and
            // saves the result to DestPath; the source file stays held until img.Dispose, which is
            // why callers save to a side file and rename afterwards.
            SourcePath = System.Web.HttpContext.Current.Server.MapPath(SourcePath);
            DestPath = System.Web.HttpContext.Current.Server.MapPath(DestPath);
            System.Drawing.Image img = System.Drawing.Image.FromFile(SourcePath);
            Graphics g = Graphics.FromImage(img);
            g.DrawImage(img, 0, 0, img.Width, img.Height);
            g.DrawString(_WaterText, new Font("Verdana", 12), new SolidBrush(System.Drawing.Color.White), 10, 10);
            g.Dispose();
            img.Save(DestPath);
            img.Dispose();
        }
        #endregion

        #region 生成图片水印
        /// <summary>
        /// 生成图片水印
        /// </summary>
        /// <param name="SourcePath">原图路径（相对路径）</param>
        /// <param name="DestPath">目标路径（相对路径）</param>
        /// <param name="_WaterPhoto">水印图片路径（相对路径）</param>
        protected static void MakeWaterPhoto(string SourcePath, string DestPath, string _WaterPhoto)
        {
            // Draws the watermark image at its own size, 5 pixels in from the source's
            // bottom-right corner, then saves to DestPath. Image.FromFile throws if either file is
            // missing or not an image, and the callers here catch and ignore that.
            SourcePath = System.Web.HttpContext.Current.Server.MapPath(SourcePath);

            DestPath = System.Web.HttpContext.Current.Server.MapPath(DestPath);
            System.Drawing.Image img = System.Drawing.Image.FromFile(SourcePath);
            System.Drawing.Image wp = System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath(_WaterPhoto));
            Graphics g = Graphics.FromImage(img);
            g.DrawImage(wp, new Rectangle(img.Width - wp.Width - 5, img.Height - wp.Height - 5, wp.Width, wp.Height), 0, 0, wp.Width, wp.Height, GraphicsUnit.Pixel);
            g.Dispose();
            img.Save(DestPath);
            img.Dispose();
        }
        #endregion

        #region 根据扩展名获取枚举ImageFormat类型
        /// <summary>
        /// 根据扩展名获取枚举ImageFormat类型
        /// </summary>
        /// <param name="strContentType">扩展名</param>
        /// <returns>ImageFormat类型</returns>
        private static ImageFormat GetImageType(object strContentType)
        {
            // Maps a format name, compared in lower case, to an ImageFormat: "JPEG" gives Jpeg,
            // but "jpg" matches no branch and falls through to MemoryBmp. A null argument throws
            // at ToString.
            if (strContentType.ToString().ToLower() == "jpeg")
                return ImageFormat.Jpeg;
            else if (strContentType.ToString().ToLower() == "gif")
                return ImageFormat.Gif;
            else if (strContentType.ToString().ToLower() == "bmp")
                return ImageFormat.Bmp;
            else if (strContentType.ToString().ToLower() == "tiff")
                return ImageFormat.Tiff;
            else if (strContentType.ToString().ToLower() == "icon")
                return ImageFormat.Icon;
            else if (strContentType.ToString().ToLower() == "png")
                return ImageFormat.Png;
            else if (strContentType.ToString().ToLower() == "emf")
                return ImageFormat.Emf;
            else if (strContentType.ToString().ToLower() == "exif")
                return ImageFormat.Exif;
            else if (strContentType.ToString().ToLower() == "wmf")
                return ImageFormat.Wmf;

            // Any name not listed above returns MemoryBmp.
            return ImageFormat.MemoryBmp;
        }
        #endregion
        #endregion
    }
}
