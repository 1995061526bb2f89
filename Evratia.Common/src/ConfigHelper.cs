/*
 * Reads and writes appSettings entries of the web application's configuration. Save edits the
 * Web.config XML file on disk directly, while GetNum and GetStr read through ConfigurationManager.
 * GetNum falls back to 0 for any value that ValidateHelper.IsNumeric rejects.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Web;
namespace Evratia.Common
{
    /// <summary>
    /// 配置文件控制类
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// Requires a current HttpContext and a configuration/appSettings section. Only add
        /// elements whose key attribute equals KeyName exactly are changed, and the file is written
        /// once per match, so an unknown key leaves the file untouched.
        /// </summary>
        public static void Save(string KeyName, string KeyValue)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.Load(HttpContext.Current.Server.MapPath("~/Web.config"));
            XmlNodeList nodes = Doc.SelectSingleNode("configuration/appSettings").ChildNodes;
            try
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.Name == "add")
                    {
                        XmlElement ele = (XmlElement)node;
                        if (ele.Attributes["key"].InnerText == KeyName)
                        {
                            ele.Attributes["value"].InnerText = KeyValue;
                            Doc.Save(HttpContext.Current.Server.MapPath("~/Web.config"));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 获取指定键对应的数字值
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <returns></returns>
        public static int GetNum(string strKeyName)
        {
            string strKeyVal = ConfigurationManager.AppSettings[strKeyName];
            // A missing or non-numeric value returns 0, so callers cannot tell it apart from a
            // stored 0.
            if (ValidateHelper.IsNumeric(strKeyVal))
            {
                return Convert.ToInt32(strKeyVal);
            }
            return 0;
        }
        /// <summary>
        /// 获取指定键对应的字符串值
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <returns></returns>
        public static string GetStr(string strKeyName)
        {
            return ConfigurationManager.AppSettings[strKeyName];
        }
    }
}
