/*
 * Handles an admin form that creates or edits one vote record through VoteBLL. A first request
 * loads either defaults or the record named by the id query value. A postback saves through insert
 * or edits, chosen by the edit_id hidden field. Both save paths turn the line-per-entry textareas
 * into pipe-joined option and count strings, and edit turns them back into lines.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using SELVEVAN.BLL;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public partial class Vote_Add : BaseAdmin
    {
        /// <summary>
        /// Business-layer object used for the load, insert and update calls on this page.
        /// </summary>
        VoteBLL bll = new VoteBLL();
        /// <summary>
        /// Replaced by edit with the loaded record; insert and edits build their own local model
        /// instead.
        /// </summary>
        SELVEVAN.Model.VoteModel model = new SELVEVAN.Model.VoteModel();

        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin("model");

            // A first request only fills the form; the return stops it from reaching the save code
            // below.
            if (!this.Page.IsPostBack)
            {
                if (StrHelper.GetNum(this.Page, "id") == 0)
                {
                    // The radio list is bound before an item is selected, so FindByValue has items
                    // to search.
                    CtrlHelper.BindCtrl("model_type_config", "model_type", this.rblVotetype);
                    rblVotetype.SelectedIndex = rblVotetype.Items.IndexOf(rblVotetype.Items.FindByValue("1"));
                    tbxStartDate.Text = DateTime.Now.Date.ToString();
                    tbxExpiresDate.Text = DateTime.Now.AddDays(14).Date.ToString();
                }
                else
                {
                    IsEdit();
                    // Binding comes before edit so the stored VoteType can be matched against the
                    // bound items.
                    CtrlHelper.BindCtrl("model_type_config", "model_type", this.rblVotetype);
                    rblVotetype.SelectedIndex = rblVotetype.Items.IndexOf(rblVotetype.Items.FindByValue("1"));
                    edit(StrHelper.GetNum(this.Page, "id"));
                    btn_add.Value = "保存";
                }
                return;
            }

            // The hidden edit_id is set only by edit, so its value on postback decides between
            // insert and update.
            if (StrHelper.ToNum(edit_id.Value) == 0)
            {
                IsAdd();
                insert();
            }
            else
            {
                IsEdit();
                edits(StrHelper.ToNum(edit_id.Value));
            }
        }
        private void edit(int ID)
        {
            model = bll.GetDetail(ID);
            // When no record is found, edit_id stays unset, so the next postback follows the
            // insert path.
            if (model == null) { return; }
            edit_id.Value = ID.ToString();
            tbxVoteTitle.Value = model.VoteTitle;
            // If no item has the stored value, IndexOf gives -1 and the list is left with nothing
            // selected.
            rblVotetype.SelectedIndex = rblVotetype.Items.IndexOf(rblVotetype.Items.FindByValue(model.VoteType.ToString()));
            tbxStartDate.Text = model.StartDate.ToString();
            tbxExpiresDate.Text = model.ExpiresDate.ToString();
            chkIsExpires.Checked = Convert.ToBoolean(model.IsExpires);
            tbxTimeSpan.Text = model.TimeSpan.ToString();
            // Stored values are pipe-joined, so each one is shown on its own textarea line.
            tbxVoteOption.Value = model.VoteOption.Replace("|", "\r\n");
            tbxVoteCount.Value = model.VoteCount.Replace("|", "\r\n");  
        }

        private void insert()
        {
            SELVEVAN.Model.VoteModel model = new SELVEVAN.Model.VoteModel();

            model.VoteTitle = tbxVoteTitle.Value.ToString();
            model.VoteType = StrHelper.ToNum(rblVotetype.SelectedItem.Value);
            model.StartDate = ConvertHelper.ToDateTime(tbxStartDate.Text);
            model.ExpiresDate = ConvertHelper.ToDateTime(tbxExpiresDate.Text);
            model.TimeSpan = StrHelper.ToNum(tbxTimeSpan.Text);
            model.IsExpires = CtrlHelper.TF(chkIsExpires);
            model.AddTime = DateTime.Now;

            string voteoption = StrHelper.BadChar(tbxVoteOption.Value.ToString().Trim());
            string votecount = StrHelper.BadChar(tbxVoteCount.Value.ToString().Trim());

            // A CRLF break splits into an empty entry between \r and \n. Lines are paired by
            // index, so counts line up only when both textareas use the same breaks.
            string[] optionLines = voteoption.Split('\r', '\n');
            string[] countLines = votecount.Split('\r', '\n');
            string options = "";
            string counts = "";
            // Example: options "Yes\r\nNo" and counts "5" give ["Yes","","No"] and ["5"]. Index 0
            // adds "Yes|" and "5|", index 1 is blank and skipped, and index 2 adds "No|" with "0|"
            // because there is no count line, giving "Yes|No|" and "5|0|".
            for (int i = 0; i < optionLines.Length; i++)
            {
				if(optionLines[i].Trim().Length > 0){
                    options = options + optionLines[i] + "|";
                    // Each kept option gets exactly one count, and a missing or blank count
                    // becomes 0, so both lists stay the same length.
                    if (i < countLines.Length)
                    {
                        if (countLines[i].Trim().Length > 0)
                        {
							counts = counts + countLines[i] + "|";
                        }
                        else
                        {
                            counts = counts + "0|";
                        }
                    }
                    else
                    {
                        counts = counts + "0|";
                    }
				}
            }

            model.VoteOption = StrHelper.TrimEnd(options);
            model.VoteCount = StrHelper.TrimEnd(counts);

            if (bll.Insert(model))
            {
                JsHelper.AlertUrl("添加成功", "Vote.aspx");
                return;
            }
            else
            {
                JsHelper.Alert("添加失败！问题可能如下：数据库连接失败");
                return;
            }
        }
        private void edits(int ID) {

            // Builds a fresh model with the posted ID rather than the loaded field, so every
            // column is taken from the form.
            SELVEVAN.Model.VoteModel model = new SELVEVAN.Model.VoteModel();

            model.ID = ID;

            model.VoteTitle = tbxVoteTitle.Value.ToString();
            model.VoteType = StrHelper.ToNum(rblVotetype.SelectedItem.Value);
            model.StartDate = ConvertHelper.ToDateTime(tbxStartDate.Text);
            model.ExpiresDate = ConvertHelper.ToDateTime(tbxExpiresDate.Text);
            model.TimeSpan = StrHelper.ToNum(tbxTimeSpan.Text);
            model.IsExpires = CtrlHelper.TF(chkIsExpires);
            model.AddTime = DateTime.Now;

            string voteoption = StrHelper.BadChar(tbxVoteOption.Value.ToString().Trim());
            string votecount = StrHelper.BadChar(tbxVoteCount.Value.ToString().Trim());

            string[] optionLines = voteoption.Split('\r','\n');
            string[] countLines = votecount.Split('\r','\n');
            string options = "";
            string counts = "";
            // Uses the same pairing rule as insert, so a record saved by either path has the same
            // option and count layout.
            for (int i = 0; i < optionLines.Length; i++)
            {
                if (optionLines[i].Trim().Length > 0)
                {
                    options = options + optionLines[i] + "|";
                    if (i < countLines.Length)
                    {
                        if (countLines[i].Trim().Length > 0)
                        {
                            counts = counts + countLines[i] + "|";
                        }
                        else
                        {
							counts = counts + "0|";
                        }
                    }
                    else
                    {
                        counts = counts + "0|";
                    }
                }
            }

            model.VoteOption = StrHelper.TrimEnd(options);
            model.VoteCount = StrHelper.TrimEnd(counts);

            bll.Update(model);
            Response.Write("ssdasdas");  
        }
    }
}
