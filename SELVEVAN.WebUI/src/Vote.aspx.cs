/*
 * Records one vote on each request, first load included, for the vote whose id comes from the
 * query string. A request whose VOTE cookie already lists that id is turned back; otherwise the
 * cookie gets the id before any count changes. The stored counts are a |-separated list kept in
 * step with the |-separated options. The list with its counts raised is written back through
 * VoteBLL, and then the browser is sent to Vote_View.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI
{
    /// <summary>
    ///投票系统页面类
    ///@文件名：Vote.aspx.cs
    /// </summary>
    public partial class Vote : BasePage
    {
        private VoteBLL bll=new VoteBLL();
        private VoteModel model=new VoteModel();
        protected void Page_Load(object sender, EventArgs e)
        {
            int id = StrHelper.GetNum(this, "id");
            model = bll.GetDetail(id);
            if (model == null) return;

            if (Request.Browser.Cookies == false)
            {
                JsHelper.AlertUrl("对不起,为了防止刷新票数,请先开启浏览器的Cookies功能!", "javascript:history.back();");
                return;
            }

            // The new cookie has no Expires, so the browser keeps it only for the session.
            HttpCookie ck = new HttpCookie("VOTE");
            if (Request.Cookies["VOTE"] != null)
            {
                string readCookie = Request.Cookies["VOTE"].Values["VoteIDs"].ToString();
                // Wrapping both sides in commas matches whole ids only. With the cookie 3,12, id
                // 12 finds ,12, in ,3,12, but id 1 finds nothing.
                if (("," + readCookie + ",").IndexOf("," + id.ToString() + ",") != -1)
                {
                    JsHelper.AlertUrl("对不起,您已投过该次的答案!", "javascript:history.back();");
                    return;
                }
                else
                {
                    ck.Values.Add("VoteIDs", Request.Cookies["VOTE"].Values["VoteIDs"] + "," + id.ToString());
                }
            }
            else
            {
                ck.Values.Add("VoteIDs", id.ToString());
            }
            Response.AppendCookie(ck);


            string[] options = model.VoteOption.Split('|');
            string[] counts = model.VoteCount.Split('|');
            string VCount = "";
            int VoteType = model.VoteType;
            if (VoteType == 0)
            {
                int VoteOption = StrHelper.ToNum(Request.Form["voteOpt"]);
                // counts needs at least as many entries as options. For example, counts 4|7|2 with
                // voteOpt 1 give 4|8|2| before StrHelper.TrimEnd is applied.
                for (int s_num = 0; s_num < options.Length; s_num++)
                {
                    
                    if (s_num == VoteOption)
                    {
                        int votes = StrHelper.ToNum(counts[s_num]);
                        
                        votes = votes+1;
                        VCount = VCount + votes.ToString() + "|";
                    }
                    else
                    {
                        VCount = VCount + counts[s_num] + "|";
                    }
                }
                bll.Update(id, StrHelper.TrimEnd(VCount));
                JsHelper.AlertUrl("投票成功!谢谢您的支持.", "Vote_View.aspx?id=" + id.ToString());
            }
            else
            {
                string checkedOptions = Request.Form["CheckboxGroup"] ?? "";
                // The browser posts the checked CheckboxGroup values joined by commas. Each option
                // index is compared as exact text, and isChecked is a flag, so a repeated index
                // still adds only one vote. With nothing checked, the single empty entry matches
                // no option and the counts are written back unchanged.
                string[] checkedIndexes = checkedOptions.Split(',');
                for (int s_num = 0; s_num < options.Length; s_num++)
                {
                    bool isChecked = false;
                    for (int c_num = 0; c_num < checkedIndexes.Length; c_num++)
                    {
                        if (checkedIndexes[c_num].Equals(s_num.ToString()))
                            isChecked = true;
                    }
                    if (isChecked)
                    {
                        int votes = StrHelper.ToNum(counts[s_num]);
                        votes = votes + 1;
                        VCount = VCount + votes.ToString() + "|";
                    }
                    else
                    {
                        VCount = VCount + counts[s_num] + "|";
                    }
                }
                bll.Update(id, StrHelper.TrimEnd(VCount));
                JsHelper.AlertUrl("投票成功!谢谢您的支持.", "Vote_View.aspx?id=" + id.ToString());
            }
        }
    }
}
