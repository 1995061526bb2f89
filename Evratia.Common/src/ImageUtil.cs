/*
 * Loads an image as bytes. JPEG and BMP data are returned as the original bytes, while any other
 * format that System.Drawing can decode is re-encoded as JPEG.
 */
using System;
using System.Web;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;


namespace Evratia.Common
{
    public class ImageUtil
    {
        public static byte[] ReadImage(string path)
        {
            FileStream fs = null;
            try
            {
                // path is a virtual path resolved against the application root. The finally block
                // closes the file even if decoding throws.
                fs = System.IO.File.OpenRead(HttpContext.Current.Server.MapPath(path));
                return ReadImage(fs);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

        }
        /// <summary>
        /// 读取Stream里的图片
        /// </summary>
        /// <param name="stream"></param>
        public static byte[] ReadImage(Stream stream)
        {
            Image image = Image.FromStream(stream);
            byte[] buffer = null;
            //判断是否是jpg或bmp图片
            if (image.RawFormat.Guid == ImageFormat.Jpeg.Guid || image.RawFormat.Guid == ImageFormat.Bmp.Guid)
            {
                // Rewinding is needed because Image.FromStream has already read the stream, so the
                // stream must be seekable.
                stream.Position = 0;
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
            }
            else
            {
                //因为image文件为只读，所以创建一个新的内存流，画相似图片
                MemoryStream mStream = new MemoryStream();
                image.Save(mStream, ImageFormat.Jpeg);
                buffer = mStream.GetBuffer();
                mStream.Close();
            }
            return buffer;
        }
    }
}
