// Stand-in for the third-party AspNetPager control (Wuqi.Webdiyer.AspNetPager), written for this project: a plain postback pager with only the members the project uses.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>
    /// 分页控件：输出首页、上页、页码、下页、末页链接(回发)，其后是CustomInfoHTML
    /// </summary>
    public class AspNetPager : WebControl, INamingContainer, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public AspNetPager()
            : base(HtmlTextWriterTag.Div)
        {
        }

        #region 回发时保存在ViewState中的属性

        private T State<T>(string key, T defaultValue)
        {
            object o = ViewState[key];
            return o == null ? defaultValue : (T)o;
        }

        /// <summary>
        /// 当前页，从1开始
        /// </summary>
        public int CurrentPageIndex
        {
            get { return State("CurrentPageIndex", 1); }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int RecordCount
        {
            get { return State("RecordCount", 0); }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageSize
        {
            get { return State("PageSize", 10); }
            set { ViewState["PageSize"] = value; }
        }

        /// <summary>
        /// 总页数，至少为1
        /// </summary>
        public int PageCount
        {
            get
            {
                if (RecordCount <= 0 || PageSize <= 0)
                {
                    return 1;
                }
                return (RecordCount + PageSize - 1) / PageSize;
            }
        }

        /// <summary>
        /// 只有一页时是否仍然显示
        /// </summary>
        public bool AlwaysShow
        {
            get { return State("AlwaysShow", false); }
            set { ViewState["AlwaysShow"] = value; }
        }

        public string CustomInfoHTML
        {
            get { return State("CustomInfoHTML", ""); }
            set { ViewState["CustomInfoHTML"] = value; }
        }

        public string FirstPageText
        {
            get { return State("FirstPageText", "&lt;&lt;"); }
            set { ViewState["FirstPageText"] = value; }
        }

        public string PrevPageText
        {
            get { return State("PrevPageText", "&lt;"); }
            set { ViewState["PrevPageText"] = value; }
        }

        public string NextPageText
        {
            get { return State("NextPageText", "&gt;"); }
            set { ViewState["NextPageText"] = value; }
        }

        public string LastPageText
        {
            get { return State("LastPageText", "&gt;&gt;"); }
            set { ViewState["LastPageText"] = value; }
        }

        /// <summary>
        /// 一次显示的页码个数
        /// </summary>
        public int NumericButtonCount
        {
            get { return State("NumericButtonCount", 10); }
            set { ViewState["NumericButtonCount"] = value; }
        }

        /// <summary>
        /// 页码的格式，如"{0}"或"[{0}]"
        /// </summary>
        public string NumericButtonTextFormatString
        {
            get { return State("NumericButtonTextFormatString", ""); }
            set { ViewState["NumericButtonTextFormatString"] = value; }
        }

        /// <summary>
        /// 各链接之间的间距
        /// </summary>
        public Unit PagingButtonSpacing
        {
            get { return State("PagingButtonSpacing", Unit.Empty); }
            set { ViewState["PagingButtonSpacing"] = value; }
        }

        #endregion

        #region 只保存、不用于输出的属性

        /// <summary>
        /// This stub stores these five but never reads them, so setting them changes nothing in its
        /// output. In the real AspNetPager they drive the page-number input box with its submit
        /// button and URL-based paging.
        /// </summary>
        public string SubmitButtonText { get; set; }

        public string SubmitButtonClass { get; set; }

        public string InputBoxClass { get; set; }

        public int ShowBoxThreshold { get; set; }

        public string UrlPageIndexName { get; set; }

        #endregion

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // 让页面输出__doPostBack脚本
            Page.ClientScript.GetPostBackEventReference(this, "");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (PageCount <= 1 && !AlwaysShow)
            {
                return;
            }
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pageCount = PageCount;
            int current = CurrentPageIndex;
            if (current > pageCount)
            {
                current = pageCount;
            }
            if (current < 1)
            {
                current = 1;
            }

            RenderButton(writer, FirstPageText, 1, current > 1);
            RenderButton(writer, PrevPageText, current - 1, current > 1);

            int count = NumericButtonCount > 0 ? NumericButtonCount : 10;
            int start = (current - 1) / count * count + 1;
            int end = Math.Min(start + count - 1, pageCount);
            string format = NumericButtonTextFormatString == "" ? "{0}" : NumericButtonTextFormatString;
            for (int i = start; i <= end; i++)
            {
                RenderButton(writer, string.Format(format, i), i, i != current);
            }

            RenderButton(writer, NextPageText, current + 1, current < pageCount);
            RenderButton(writer, LastPageText, pageCount, current < pageCount);

            writer.Write(CustomInfoHTML);
        }

        /// <summary>
        /// 输出一个链接；不可点击时(当前页、已是首页/末页)只输出文字
        /// </summary>
        private void RenderButton(HtmlTextWriter writer, string text, int pageIndex, bool enabled)
        {
            if (!PagingButtonSpacing.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, PagingButtonSpacing.ToString());
            }
            if (enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, pageIndex.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.Write(text);
            writer.RenderEndTag();
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int pageIndex;
            if (!int.TryParse(eventArgument, out pageIndex))
            {
                return;
            }
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            CurrentPageIndex = pageIndex;
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }
    }
}
