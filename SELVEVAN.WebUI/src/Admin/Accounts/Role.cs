/*
 * Admin page that lists active roles in a DataGrid. From it a user can add and edit roles,
 * soft-delete them, or jump to a role's function settings. Every change goes through the BLL Role
 * object and is followed by BindData, which reloads the grid from GetList. The grid events are
 * wired in InitializeComponent, which OnInit calls before the base class's OnInit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;


namespace SELVEVAN.WebUI.Admin.Accounts
{
    public class Role : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlForm frm_Role;
        protected System.Web.UI.WebControls.TextBox tbx_RoleName;
        protected System.Web.UI.WebControls.TextBox tbx_Description;
        protected System.Web.UI.WebControls.Button btn_RoleAdd;
        protected System.Web.UI.WebControls.DataGrid dg_Role;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfv_RoleName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfv_Description;
        protected System.Web.UI.WebControls.ValidationSummary vs_RoleAdd;

        /// <summary>
        /// One BLL instance per page object, so a new one is created for each request.
        /// </summary>
        private SELVEVAN.BLL.Accounts.Role roleBll = new SELVEVAN.BLL.Accounts.Role();
        protected void Page_Load(object sender, EventArgs e)
        {
            // PageBegin from BaseAdmin runs on every request, postbacks included, before anything
            // else.
            PageBegin();
            if (!this.Page.IsPostBack)
            {
                // On postbacks, the handlers below call BindData themselves after each change.
                BindData();
            }
        }
        protected void btn_RoleAdd_Click(object sender, EventArgs e)
        {
            // StrHelper.BadChar processes both trimmed inputs before any check.
            string FRoleName = StrHelper.BadChar(tbx_RoleName.Text.Trim());
            string FDescription = StrHelper.BadChar(tbx_Description.Text.Trim());
            if (ValidateHelper.IsBlank(FRoleName))
            {
                JsHelper.Alert("请填写角色名称");
                return;
            }
            // A false result from Add is reported to the user as the name already existing.
            if (!roleBll.Add(FRoleName, FDescription))
            {
                JsHelper.Alert("角色" + FRoleName + "已经存在");
                return;
            }
            BindData();
            // The text boxes are cleared only after a successful add.
            tbx_RoleName.Text = "";
            tbx_Description.Text = "";
        }
        private void BindData()
        {
            CtrlHelper.BindCtrl(roleBll.GetList(), dg_Role);
        }
        private void dg_Role_ItemCommand(object sender, DataGridCommandEventArgs e)
        {
            // DataKeys holds each row's RoleID by item index, and the cast needs that key to be a
            // boxed int.
            int FRoleID = (int)dg_Role.DataKeys[e.Item.ItemIndex];
            if (e.CommandName == "EditPurview")
            {
                // Response.Redirect with true ends the request here, so the return after it is
                // never reached.
                Response.Redirect("Role_Func.aspx?RoleID=" + FRoleID, true);
                return;
            } 
            // Only Del goes on from here. The grid's Edit, Update and Cancel commands also raise
            // ItemCommand, but they leave here and are handled by their own events.
            if (e.CommandName != "Del")
            {
                return;
            }
            SELVEVAN.Model.Accounts.Role FRole = roleBll.GetModel(FRoleID);
            // Deleting rereads the role and writes it back with DelFlag 1, which hides it from
            // GetList but keeps the row.
            roleBll.Update(FRoleID, FRole.RoleName, FRole.Description, 1);
            BindData();
            return;

        }
        private void dg_Role_EditCommand(object source, DataGridCommandEventArgs e)
        {
            int editIndex = e.Item.ItemIndex;
            // Setting EditItemIndex puts that row into edit mode, and the rebind renders its text
            // boxes.
            dg_Role.EditItemIndex = editIndex;
            BindData();
        }
        private void dg_Role_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // An EditItemIndex of -1 takes every row out of edit mode.
            dg_Role.EditItemIndex = -1;
            BindData();

        }
        private void dg_Role_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            int editIndex = e.Item.ItemIndex;
            int FRoleID = Convert.ToInt32(dg_Role.DataKeys[editIndex].ToString());
            // Cells 1 and 2 hold the edit TextBoxes as their first control, and cell 3 holds the
            // checkbox as its second control, so changing the grid's columns or templates breaks
            // these casts.
            string FRoleName = ((TextBox)e.Item.Cells[1].Controls[0]).Text.ToString();
            string FDescription = ((TextBox)e.Item.Cells[2].Controls[0]).Text.ToString();
            // CtrlHelper.TF turns the checkbox state into the integer DelFlag.
            int FDelFlag = CtrlHelper.TF((CheckBox)e.Item.Cells[3].Controls[1]);

            // A false result is shown as a name clash, and the row stays in edit mode so the input
            // can be corrected.
            if (!roleBll.Update(FRoleID, FRoleName, FDescription,FDelFlag))
            {
                JsHelper.Alert(FRoleName + "已存在");
                return;
            }
            dg_Role.EditItemIndex = -1;
            BindData();
        }

        private void dg_Role_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                // Item falls through to AlternatingItem, so both row kinds get the hover colour
                // and the delete confirmation.
                case ListItemType.Item:

                case ListItemType.AlternatingItem:
                    // onmouseover saves the old colour in the page-wide script variable
                    // currentcolor, which onmouseout restores.
                    e.Item.Attributes["onmouseover"] = "currentcolor=this.style.backgroundColor;this.style.background ='#FFD1A3';";
                    //当鼠标离开时回复原来的背景色 
                    e.Item.Attributes["onmouseout"] = "this.style.backgroundColor=currentcolor;";
                    ImageButton ImageButton1;
                    ImageButton1 = (ImageButton)e.Item.FindControl("btn_Del");
                    // Returning the result of confirm from onclick cancels the postback when the
                    // user declines.
                    ImageButton1.Attributes.Add("onclick", "javascript:return confirm('您确认删除此条目？')");
                    break;
                case ListItemType.EditItem:
                    Label label1;
                    CheckBox cb1;
                    cb1 = (CheckBox)e.Item.FindControl("cb_FZoreClassID");
                    label1 = (Label)e.Item.FindControl("FZoreClassID");
                    // A label text of 1 ticks the checkbox; Convert.ToInt32 throws on text that is
                    // not a number.
                    if (Convert.ToInt32(label1.Text) == 1)
                    {
                        cb1.Checked = true;
                    }
                    ((TextBox)e.Item.Cells[1].Controls[0]).CssClass = "input";
                    ((TextBox)e.Item.Cells[2].Controls[0]).CssClass = "input";
                    break;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            // The grid handlers are attached before base.OnInit runs.
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            dg_Role.CancelCommand += new DataGridCommandEventHandler(dg_Role_CancelCommand);
            dg_Role.EditCommand += new DataGridCommandEventHandler(dg_Role_EditCommand);
            dg_Role.UpdateCommand += new DataGridCommandEventHandler(dg_Role_UpdateCommand);
            dg_Role.ItemCommand += new DataGridCommandEventHandler(dg_Role_ItemCommand);
            dg_Role.ItemDataBound += new DataGridItemEventHandler(dg_Role_ItemDataBound);
        }
    }
}
