/*
 * Lets an admin attach functions to the role named by the RoleID request value, remove them, and
 * set a right level for each attached function. The list box holds all functions and the grid
 * holds the role's attached ones. Each grid row shows its level as a run of checked boxes starting
 * at the first box. On every postback Page_Load reads the boxes back, trims each row to its
 * unbroken leading run and writes that index into the row's hiValue label. The save handlers send
 * those hiValue values to the user BLL, while the add and remove handlers call AddFuncRole with
 * flag 0 or 1 and then rebind.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using SELVEVAN.BLL.Accounts;
using SELVEVAN.Model.Accounts;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin.Accounts
{
    public class Role_Func : BaseAdmin
    {
        private BLL.Accounts.Role roleBll = new BLL.Accounts.Role();
        BLL.Accounts.Func funcbll = new BLL.Accounts.Func();

        protected Label lbl_RoleName;
        protected ListBox RoleFuncDrop;
        protected Button AddFunc;
        protected Button AddAllFunc;
        protected Button BtnFuncDel;
        protected Button DelAllFuncBtn;
        protected DataGrid dgd_RoleFunc;
        protected Button FuncRightOK;
        /// <summary>
        /// Filled again in Page_Load on every request, because page fields are not kept across
        /// postbacks.
        /// </summary>
        public int RoleID;
        private BLL.Accounts.User userBll = new BLL.Accounts.User();
        /// <summary>
        /// Loaded only on the first request; on postbacks it stays the empty instance from this
        /// initializer.
        /// </summary>
        private Model.Accounts.Role model = new Model.Accounts.Role();
        
        #region 初始化控件
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Attaches only the grid's command and data-bound events.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgd_RoleFunc.ItemCommand += new DataGridCommandEventHandler(this.dgd_RoleFunc_ItemCommand);
            this.dgd_RoleFunc.ItemDataBound += new DataGridItemEventHandler(this.dgd_RoleFunc_ItemDataBound);
        }
        #endregion
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            RoleID = StrHelper.GetNum(this, "RoleID");
            // This branch must run before any click handler, and it does because ASP.NET raises
            // control events after Page_Load; the save handlers depend on the hiValue labels it
            // fills.
            if (Page.IsPostBack)
            {
                ReSetCheckListInfo();
            }
            else
            {
                model = roleBll.GetModel(RoleID);
            }
            if (!IsPostBack)
            {
                // The client confirm returns false when the user declines, which cancels the
                // postback.
                DelAllFuncBtn.Attributes.Add("onclick", "return confirm('确实要全部删除?');");
                BtnFuncDel.Attributes.Add("onclick", "return confirm('确实要删除这些记录吗?');");

                if (model != null)
                {
                    lbl_RoleName.Text = model.RoleName;
                }
                BindFuncData();
                DelAllFuncBtn.Attributes.Add("onclick", "return confirm('确实要全部删除?');");
                DelAllFuncBtn.Attributes.Add("onclick", "return confirm('确实要全部删除?');");
            }
        }

        /// <summary>
        /// Rebinding replaces the grid rows and their DataKeys and resets the boxes from hiIndex,
        /// so unsaved checks are lost and callers must read row data first.
        /// </summary>
        private void BindFuncData()
        {
            CtrlHelper.BindCtrl("FuncID", "FuncName", funcbll.GetList(), RoleFuncDrop);

            CtrlHelper.BindCtrl(roleBll.Accounts_Get(RoleID, "Role"), dgd_RoleFunc);

            SetCheckListInfo();
        }
        #region checklist 90度调换
        /// <summary>
        /// Maps each row's stored level to boxes. With hiIndex 2 and five boxes, boxes 0 to 2 are
        /// checked and 3 to 4 are cleared; -1 or -2 clears the whole row.
        /// </summary>
        public void SetCheckListInfo()
        {
            int i, j;
            for (i = 0; i < dgd_RoleFunc.Items.Count; i++)
            {
                int rightFlag = int.Parse(((Label)dgd_RoleFunc.Items[i].FindControl("hiIndex")).Text);
                for (j = 0; j < ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items.Count; j++)
                {
                    if (j > rightFlag)
                    {
                        ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = false;
                    }
                    else
                    {
                        ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// 判断带子选择项(子vs父(判断当前子是否有选择 判断当前父是否为选择 应该 父>子)父为选择 则 父优先 , ---->已选择 必须选择项)
        /// </summary>
        public void ReSetCheckListInfo()
        {
            int i, j;
            for (i = 0; i < dgd_RoleFunc.Items.Count; i++)
            {
                int rightFlag = int.Parse(((Label)dgd_RoleFunc.Items[i].FindControl("hiIndex")).Text);
                // realIndex is what will be saved for this row.
                int realIndex = GetCheckListInfo(i, rightFlag);
                ((Label)dgd_RoleFunc.Items[i].FindControl("hiValue")).Text = realIndex.ToString();


                // Rewriting the boxes from realIndex drops any check that follows a gap, so the
                // page shows exactly the level that will be stored.
                for (j = 0; j < ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items.Count; j++)
                {
                    if (j > realIndex)
                    {
                        ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = false;
                    }
                    else
                    {
                        ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// The assignment after the if-else sets RealIndex to i on every pass that isn't broken
        /// off, so the result is the index of the last checked box in the run starting at box 0.
        /// Checks on boxes 0, 1 and 3 of four stop the loop at box 2 and return 1; an unchecked box
        /// 0 returns -2.
        /// </summary>
        public int GetCheckListInfo(int index, int LastSelectIndex)
        {
            int i;
            int RealIndex = -2;
            for (i = 0; i < ((CheckBoxList)dgd_RoleFunc.Items[index].FindControl("CheckGrp")).Items.Count; i++)
            {
                if (((CheckBoxList)dgd_RoleFunc.Items[index].FindControl("CheckGrp")).Items[i].Selected == true)
                {
                    if (i > LastSelectIndex && LastSelectIndex != -2)
                        RealIndex = i - 1;
                }
                else
                    break;

                RealIndex = i;
            }
            return RealIndex;
        }
        #endregion
        /// <summary>
        /// Each row's DataKey is its function ID. hiValue holds the level computed in this
        /// request's Page_Load and is -2 when the row's first box was unchecked.
        /// </summary>
        public void SaveTheRoleFuncRightInfo()
        {
            for (int i = 0; i < dgd_RoleFunc.Items.Count; i++)
            {
                int funcId = (int)dgd_RoleFunc.DataKeys[i];
                int rightFlag;
                rightFlag = int.Parse(((Label)dgd_RoleFunc.Items[i].FindControl("hiValue")).Text);

                userBll.UpdateFuncRoleRight(funcId, RoleID, rightFlag);
            }
        }
        #endregion
        #region 数据操作
        /// <summary>
        /// Adds every selected function with flag 0, then rebinds so the grid shows the new rows.
        /// </summary>
        protected void AddFunc_Click(object sender, System.EventArgs e)
        {
            if (RoleFuncDrop.SelectedIndex >= 0)
            {
                for (int i = 0; i < RoleFuncDrop.Items.Count; i++)
                {
                    if (RoleFuncDrop.Items[i].Selected == true)
                    {
                        funcbll.AddFuncRole(int.Parse(RoleFuncDrop.Items[i].Value), RoleID, 0);
                    }
                }
                BindFuncData();
            }
            else
            {
                JsHelper.Alert("您忘记选择功能名称了！");
            }
        }

        /// <summary>
        /// Adds every function in the list box, selected or not.
        /// </summary>
        protected void AddAllFuncBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < RoleFuncDrop.Items.Count; i++)
            {
                funcbll.AddFuncRole(int.Parse(RoleFuncDrop.Items[i].Value), RoleID, 0);
            }
            BindFuncData();
        }


        /// <summary>
        /// Walks the list box, not the grid, so flag 1 is sent for every known function, including
        /// ones not attached to the role.
        /// </summary>
        protected void DelAllFuncBtn_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < RoleFuncDrop.Items.Count; i++)
            {
                funcbll.AddFuncRole(int.Parse(RoleFuncDrop.Items[i].Value), RoleID, 1);
            }
            BindFuncData();
        }

        private void dgd_RoleFunc_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // The key is read before any rebind, while ItemIndex still matches the rows that
            // raised the command.
            int id = (int)dgd_RoleFunc.DataKeys[e.Item.ItemIndex];
            if (e.CommandName == "actDel")
            {
                funcbll.AddFuncRole(id, RoleID, 1);
                JsHelper.Alert("删除权限关联成功");
                BindFuncData();
            }
            if (e.CommandName == "actEdit")
            {
                // Passing false lets the request finish instead of aborting the thread.
                Response.Redirect("Role_Func.aspx?RoleID=" + RoleID, false);
            }
        }

        protected void FuncRightOK_Click(object sender, System.EventArgs e)
        {
            SaveTheRoleFuncRightInfo();
            JsHelper.Alert("保存成功!");
        }

        protected void BtnFuncDel_Click(object sender, System.EventArgs e)
        {
            // The alert path runs only when no row's Check box is ticked.
            if (dgd_RoleFunc.Items.Cast<DataGridItem>().Any(item => ((CheckBox)item.FindControl("Check")).Checked))
            {
                for (int i = 0; i < dgd_RoleFunc.Items.Count; i++)
                {
                    if (((CheckBox)dgd_RoleFunc.Items[i].FindControl("Check")).Checked == true)
                    {
                        int funcId = (int)dgd_RoleFunc.DataKeys[i];
                        funcbll.AddFuncRole(funcId, RoleID, 1);
                    }
                }
                // The rebind comes after the loop because it replaces the rows and the DataKeys
                // being read.
                BindFuncData();
                JsHelper.Alert("删除成功!");
            }
            else
            {
                JsHelper.Alert("提示：请选择要删除的项");
            }
        }

        private void dgd_RoleFunc_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header and footer rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ImageButton CBox = (ImageButton)e.Item.FindControl("EditBtn");
                // If the client function onGoEdit returns false, the click and its postback are
                // cancelled.
                CBox.Attributes.Add("onclick", "if(onGoEdit() == false){return false;}");
            }
        }
        #endregion

        protected void linkCanncel_Click(object sender, EventArgs e)
        {
            // Leaves without saving; unsaved checkbox changes are discarded.
            Response.Redirect("Role.aspx", false);
        }

        protected void LinkOK_Click(object sender, EventArgs e)
        {
            // Saves the levels computed in this request's Page_Load before leaving.
            SaveTheRoleFuncRightInfo();
            Response.Redirect("Role.aspx", false);
        }
    }
}
