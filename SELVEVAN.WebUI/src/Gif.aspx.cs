/*
 * Serves a four-digit numeric verification image on the first request to the page.
 * GenerateCheckCode draws the digits, stores an encrypted copy in a CheckCode cookie and returns
 * the plain code. CreateCheckCodeImage then renders that string and replaces the page output with
 * GIF bytes. The order matters because the cookie must be added before the image is written and
 * the image only shows the string it is handed.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Evratia.Common;

namespace SELVEVAN.WebUI
{
    /// <summary>
    /// 验证码生成
    /// </summary>
    public partial class Gif : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CreateCheckCodeImage(GenerateCheckCode());
            }
        }


        private string GenerateCheckCode()
        {
            int number;
            char code;
            string checkCode = String.Empty;

            System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
            byte[] buffer = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                // Each digit uses four fresh bytes from the cryptographic generator, read as an
                // Int32.
                random.GetBytes(buffer);
                // Masking with int.MaxValue clears the sign bit, so the value is non-negative and
                // the modulo below gives 0 to 9. For example, bytes reading as -7 become
                // 2147483641, and 2147483641 % 10 = 1 gives the digit '1'.
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

                code = (char)('0' + number % 10);

                checkCode += code.ToString();
            }
            // The cookie holds the EncryptHelper output, not the plain digits, and it is added
            // before the image is written to the same response.
            Response.Cookies.Add(new HttpCookie("CheckCode", EncryptHelper.Encrypt(checkCode)));
            return checkCode;
        }

        private void CreateCheckCodeImage(string checkCode)
        {
            // An empty or whitespace-only code draws nothing and leaves the response as it is.
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return;

            // Width is 10.5 pixels per character, rounded up. Four digits give Ceiling(42.0) = 42,
            // so the bitmap is 42 by 20 pixels.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling(checkCode.Length * 10.5), 20);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);

            try
            {
                //生成随机生成器
                Random random = new Random();

                //清空图片背景色
                g.Clear(System.Drawing.Color.White);

                //画图片的干扰线
                for (int i = 0; i < 25; i++)
                {
                    // Each of the 25 silver noise lines gets random endpoints inside the bitmap
                    // and is drawn before the text, so the digits sit on top of them.
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);

                    g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Silver), x1, y1, x2, y2);
                }

                System.Drawing.Font font = new System.Drawing.Font("Arial", 11, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));

                // The gradient covers the whole bitmap, running from blue to dark red at a
                // 1.2-degree angle, so the digits shade from one colour toward the other.
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, image.Width, image.Height),
                 System.Drawing.Color.Blue, System.Drawing.Color.DarkRed, 1.2f, true);
                g.DrawString(checkCode, font, brush, 2, 2);

                //画图片的边框线
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                // ClearContent discards any page markup already buffered, so the response carries
                // only the GIF bytes under the image content type.
                Response.ClearContent();

                Response.ContentType = "image/Gif";

                Response.BinaryWrite(ms.ToArray());
            }
            finally
            {
                // The finally block releases the graphics object and bitmap even when drawing or
                // saving throws.
                g.Dispose();

                image.Dispose();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
    }

}
