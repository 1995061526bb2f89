/*
 * Builds an RSS 2.0 feed of the newest articles as a single XML string and writes it with the
 * application/xml content type. When the RSS setting is zero or below, it writes a plain notice
 * and ends the response instead. readdata queries the Article table newest first, limited to the
 * channel-count setting. It then emits a channel header with the site title, URL and logo,
 * followed by one item per row with title, link, author, cleaned description, category and
 * AddTime.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Evratia.Common;
using System.Text.RegularExpressions;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using System.Web.UI.HtmlControls;
using System.Web.Caching;

namespace SELVEVAN.WebUI
{
    public partial class Rss : BasePage
    {
        public Rss()
        {
        }
        SELVEVAN.BLL.ArticleBLL articleBLL = new ArticleBLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (xml_RSS_TF > 0)
                {
                    readdata();
                }
                else
                {
                    Response.Write("RSS没有启用");
                    Response.End();
                }
            }
        }

        //读取数据
        void readdata()
        {
            //设置读取记录数
            int rc = xml_RSS_DescriptNum;
            string rss;
            
                string Title = xml_WebSite_WebTitle;
                string Url = xml_WebSite_WebUrl;
                // The row limit is placed into the SQL text as a number, so a setting of 20 gives
                // "select top 20 * from Article Order By AddTime Desc".
                string sql = "select top " + xml_RSS_ChannelNum + " * from Article Order By AddTime Desc";
                DataTable dt = articleBLL.Article(sql).Tables[0];
                // The encoding named in the XML declaration comes from the RSS code setting.
                rss = "<?xml version=\"1.0\" encoding=\"" + xml_RSS_Code + "\"?>";
                rss += "<rss xmlns:atom=\"http://www.w3.org/atom\" xmlns:media=\"http://search.yahoo.com/mrss/\" version=\"2.0\"><channel><title><![CDATA[" + Title + "]]></title><link>" + Url + "</link>";
                rss += "<image><title><![CDATA[" + Title + "]]></title><url>" + xml_WebSite_WebLogo + "</url>";
                rss += "<description><![CDATA[" + Title + "]]></description><link>" + Url + "</link></image>";
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (j > xml_RSS_ChannelNum)
                    {
                        break;
                    }
                    // Each item link is the stored FilePath with the configured page extension
                    // appended, for example "news/12" plus ".html" gives "news/12.html".
                    string url = dt.Rows[j]["FilePath"].ToString() + xml_Folder_FileExt;
                    string msg = dt.Rows[j]["Intro"].ToString();

                    string pattern = "[;,/?@#)(_]";//去掉干扰特殊字符 
                    // The character class strips every ; , / ? @ # ) ( and _ from the intro, so
                    // "a;b(c)" becomes "abc".
                    msg = new Regex(pattern).Replace(msg, "");

                    // Full-width colon, comma and semicolon are removed before HTML encoding, so
                    // the encoded text is what goes inside the description's CDATA.
                    msg = Server.HtmlEncode(msg.Replace("：", "").Replace("，", "").Replace("；", ""));
                    // Only a positive description-length setting shortens the text through
                    // StrHelper.Left; zero or below keeps the whole cleaned intro.
                    if (rc > 0)
                    {
                        msg = StrHelper.Left(msg, xml_RSS_DescriptNum, true);
                    }

                    //连接字符串 
                    rss += "<item>"
                        + "<title><![CDATA[" + dt.Rows[j]["Title"].ToString() + "]]></title>"
                        + "<link><![CDATA[" + url + "]]></link>"
                        + "<author><![CDATA[" + dt.Rows[j]["Author"].ToString() + "]]></author>"
                        + "<description><![CDATA[" + msg + "]]></description>"
                        + "<category><![CDATA[" + dt.Rows[j]["ClassName"].ToString() + "]]></category>"
                        + "<pubDate>" + dt.Rows[j]["AddTime"].ToString() + "</pubDate>"
                        + "</item>";
                }
                rss += "</channel></rss>";
            
            //发送数据 
            Response.ContentType = "application/xml";
            Response.Write(rss);
        }
    }
}
