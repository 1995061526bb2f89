/*
 * Moves values between ASP.NET Web Forms controls and plain data: it collects typed text and
 * picked options from input controls, binds IList data to list and grid controls, sets up an
 * AspNetPager and fills in its page summary, and pre-selects list items from stored values. The
 * SetCtrl overloads and GetCtrlSelValue share one format, a comma-joined string of item values
 * such as "3,7", so a value read from a control can be stored and later passed back to reselect
 * the same items. Each helper tests the runtime control type in a fixed order and silently does
 * nothing for types it does not list, except the checkbox helpers, which cast. All state lives in
 * the controls passed in; the class keeps none.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.Security;

using Wuqi.Webdiyer;
 

namespace Evratia.Common
{
    /// <summary>
    /// WebControl操作
    /// 统一网页界面风格
    /// </summary>
    public class CtrlHelper
    {

        /// <summary>
        /// 在独立的页面中获取有值的控件ID和值
        /// </summary>
        public static Hashtable GetHtByCtrl(System.Web.UI.Control[] ctrl)
        {
            // Walks the array in order and stores one entry per control, keyed by the control's
            // ID. Hashtable.Add throws if two controls share an ID.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < ctrl.Length; i++)
            {
                // Only TextBox and DropDownList are read; any other control in the array is
                // skipped.
                if (ctrl[i] is TextBox)
                {
                    // Empty text is skipped and single quotes are removed from the stored text, so
                    // O'Neil is stored as ONeil. A DropDownList whose selected value is empty, or
                    // is exactly the placeholder =请选择=, is skipped; otherwise its value is stored
                    // unchanged.
                    if (((TextBox)ctrl[i]).Text != "")
                        ht.Add(((TextBox)ctrl[i]).ID.ToString(), ((TextBox)ctrl[i]).Text.Replace("'", ""));
                }
                else if (ctrl[i] is DropDownList)

                    if (((DropDownList)ctrl[i]).SelectedItem.Value.Replace("=请选择=", "") != "")
                        ht.Add(((DropDownList)ctrl[i]).ID.ToString(), ((DropDownList)ctrl[i]).SelectedItem.Value);
            }
            // When nothing was collected the method returns null rather than an empty table, so
            // callers must check for null before reading entries.
            if (ht.Count == 0)
                return null;
            return ht;
        }
        /// <summary>
        /// 设置控件模式
        /// </summary>
        /// <param name="Type">onclick,onblur,onfocus</param>
        public static void SetCtrlMode(System.Web.UI.Control ctrls, string Type, string Value)
        {

            // The same Attributes.Add call is made for each of seven control types; a control of
            // any other type gets no attribute and raises no error. Type is the attribute name,
            // such as onclick, and Value is its text.
            if (ctrls is TextBox)
            {
                ((TextBox)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is HtmlInputText)
            {
                ((HtmlInputText)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is HtmlInputFile)
            {
                ((HtmlInputFile)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is Button)
            {
                ((Button)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is HtmlInputSubmit)
            {
                ((HtmlInputSubmit)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is Image)
            {
                ((Image)ctrls).Attributes.Add(Type, Value);
            }
            else if (ctrls is HyperLink)
            {
                ((HyperLink)ctrls).Attributes.Add(Type, Value);
            }
        }

        /// <param name="RecordCount">数据条目数</param>
        /// <param name="lst">列表数据</param>
        /// <param name="ctl_Listctl">绑定数据的控件ID</param>
        /// <param name="AspNetPager1">分页控件ID</param>
        public static void BindCtrl(int RecordCount, IList lst, System.Web.UI.Control ctl_Listctl, AspNetPager AspNetPager1)
        {
            // RecordCount is set before binding and before the summary below is built, because
            // that summary reads the pager's PageCount, which the pager works out from its own
            // record count.
            AspNetPager1.RecordCount = RecordCount;
            if (ctl_Listctl is Repeater)
            {
                ((Repeater)ctl_Listctl).DataSource = lst;
                ((Repeater)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is DataGrid)
            {
                ((DataGrid)ctl_Listctl).DataSource = lst;
                ((DataGrid)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is DataList)
            {
                ((DataList)ctl_Listctl).DataSource = lst;
                ((DataList)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is GridView)
            {
                ((GridView)ctl_Listctl).DataSource = lst;
                ((GridView)ctl_Listctl).DataBind();
            }
            // The summary is built in three appends from the pager's current state; with
            // RecordCount 45, PageCount 5 and CurrentPageIndex 2 it reads "45条记录分5页当前为第2页". A
            // control of an unlisted type is left unbound, but the pager count and summary are
            // still set.
            AspNetPager1.CustomInfoHTML = AspNetPager1.RecordCount + "条记录分";
            AspNetPager1.CustomInfoHTML += AspNetPager1.PageCount + "页当前为第";
            AspNetPager1.CustomInfoHTML += AspNetPager1.CurrentPageIndex + "页";
        }


        /// <summary>
        /// Only PageSize and NumericButtonCount come from the caller; every other setting is fixed
        /// here so that all pagers share one look. Call it before the pager is used to bind data,
        /// so the page size is in place when records are counted.
        /// </summary>
        public static void Pager(int PageSize, int NumericButtonCount, AspNetPager Pager1)
        {

            Pager1.SubmitButtonText = "确定";
            Pager1.PageSize = PageSize;

            Pager1.AlwaysShow = true;
            // The page index travels in the URL under the name pages, and the numeric buttons show
            // the bare page number through the format "{0}".
            Pager1.UrlPageIndexName = "pages";
            Pager1.NumericButtonTextFormatString = "{0}";
            Pager1.PagingButtonSpacing = Unit.Pixel(3);

            // 标签设置
            Pager1.NextPageText = @"<img src="" ../../images/next1.gif"" width=""28"" height=""20"" align=""absmiddle"" title=""点击查看下一页""/>";
            // The previous, next, first and last buttons show images addressed two folders up from
            // the page, so these paths only resolve for pages at that depth.
            Pager1.PrevPageText = @"<img src="" ../../images/prev1.gif"" width=""28"" height=""20"" align=""absmiddle"" title=""点击查看上一页""/>";
            Pager1.LastPageText = @"<img src="" ../../images/last.gif"" width=""15"" height=""20"" align=""absmiddle"" title=""点击查看末页"">";
            Pager1.FirstPageText = @"<img src="" ../../images/first.gif"" width=""15"" height=""20"" align=""absmiddle"" title=""点击查看首页"">";

            Pager1.NumericButtonCount = NumericButtonCount;
            Pager1.CssClass = "NumHome11";
            // The page-jump input box and its 确定 button use the CSS classes set here, and the box
            // threshold is fixed at 5.
            Pager1.ShowBoxThreshold = 5;
            Pager1.InputBoxClass = "text_1";
            Pager1.SubmitButtonClass = "but_m";
        }

        /// <param name="lst">列表数据</param>
        /// <param name="ctl_Listctl">绑定数据的控件ID</param>
        public static void BindCtrl(IList lst, System.Web.UI.Control ctl_Listctl)
        {
            // Same binding as the pager overload without touching any pager; the data source is
            // replaced and bound in one step for Repeater, DataGrid, DataList or GridView.
            if (ctl_Listctl is Repeater)
            {
                ((Repeater)ctl_Listctl).DataSource = lst;
                ((Repeater)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is DataGrid)
            {
                ((DataGrid)ctl_Listctl).DataSource = lst;
                ((DataGrid)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is DataList)
            {
                ((DataList)ctl_Listctl).DataSource = lst;
                ((DataList)ctl_Listctl).DataBind();
            }
            else if (ctl_Listctl is GridView)
            {
                ((GridView)ctl_Listctl).DataSource = lst;
                ((GridView)ctl_Listctl).DataBind();
            }
        }

        /// <param name="id">选项的值：字段值</param>
        /// <param name="name">选项的名字：显示值</param>
        /// <param name="lst">列表数据</param>
        /// <param name="listctrl">绑定数据的控件ID</param>
        public static void BindCtrl(string id, string name, IList lst, System.Web.UI.Control listctrl)
        {
            // The value and text field names are set before DataSource and DataBind, because
            // DataBind reads them to build each ListItem; id names the property that becomes the
            // item value and name the one shown.
            if (listctrl is DropDownList)
            {
                ((DropDownList)listctrl).DataValueField = id;
                ((DropDownList)listctrl).DataTextField = name;
                ((DropDownList)listctrl).DataSource = lst;
                ((DropDownList)listctrl).DataBind();
            }
            else if (listctrl is ListBox)
            {
                ((ListBox)listctrl).DataValueField = id;
                ((ListBox)listctrl).DataTextField = name;
                ((ListBox)listctrl).DataSource = lst;
                ((ListBox)listctrl).DataBind();
            }
            else if (listctrl is CheckBoxList)
            {
                ((CheckBoxList)listctrl).DataValueField = id;
                ((CheckBoxList)listctrl).DataTextField = name;
                ((CheckBoxList)listctrl).DataSource = lst;
                ((CheckBoxList)listctrl).DataBind();
            }
            else if (listctrl is RadioButtonList)
            {
                ((RadioButtonList)listctrl).DataValueField = id;
                ((RadioButtonList)listctrl).DataTextField = name;
                ((RadioButtonList)listctrl).DataSource = lst;
                ((RadioButtonList)listctrl).DataBind();
            }
        }

        /// <summary>
        /// 设置ListBox、RadioButtonList、CheckBoxList的选项
        /// 绑定后直接设置选中的项
        /// </summary>
        /// <param name="strValueField">绑定的字段名称</param>
        /// <param name="id">选项的值：字段值</param>
        /// <param name="name">选项的名字：显示值</param>
        /// <param name="lst">列表数据</param>
        /// <param name="listctrl">绑定数据的控件ID</param>
        public static void SetCtrl(string strValueField, string id, string name, IList lst, System.Web.UI.Control listctrl)
        {
            // The list is rebuilt from lst first, so the selection below works on the freshly
            // bound items.
            BindCtrl(id, name, lst, listctrl);  //绑定值及显示值

            //多选模式-篮框模式不需要首项标题
            if (listctrl is ListBox)
            {
                // Several values can be selected at once. Both sides are wrapped in commas so only
                // whole values match: stored "2,15" becomes ",2,15,", which contains ",15," but
                // not ",5,", so item 5 stays unselected. Existing selections are not cleared.
                for (int i = 0; i < ((ListBox)listctrl).Items.Count; i++)
                    if (("," + strValueField + ",").IndexOf("," + ((ListBox)listctrl).Items[i].Value + ",") != -1)
                        ((ListBox)listctrl).Items[i].Selected = true;
            }
            else if (listctrl is RadioButtonList)
            {
                // Single-choice lists compare the whole stored value exactly, so a comma list such
                // as "1,2" matches no item.
                if (((RadioButtonList)listctrl).Items.Count > 0) ((RadioButtonList)listctrl).Items[0].Selected = false; //首项空项选择为false
                for (int i = 0; i < ((RadioButtonList)listctrl).Items.Count; i++)
                    if (strValueField == ((RadioButtonList)listctrl).Items[i].Value)
                    {
                        ((RadioButtonList)listctrl).Items[i].Selected = true;
                        // The loop stops at the first match, so at most one item is marked.
                        break;
                    }
            }
            else if (listctrl is CheckBoxList)
            {
                for (int i = 0; i < ((CheckBoxList)listctrl).Items.Count; i++)
                    if (("," + strValueField + ",").IndexOf("," + ((CheckBoxList)listctrl).Items[i].Value + ",") != -1)
                        ((CheckBoxList)listctrl).Items[i].Selected = true;
            }
            else if (listctrl is DropDownList)
            {
                // Same exact, first-match rule as the RadioButtonList branch; if nothing matches,
                // no item is marked selected by this code.
                if (((DropDownList)listctrl).Items.Count > 0) ((DropDownList)listctrl).Items[0].Selected = false; //首项空项选择为false
                for (int i = 0; i < ((DropDownList)listctrl).Items.Count; i++)
                    if (strValueField == ((DropDownList)listctrl).Items[i].Value)
                    {
                        ((DropDownList)listctrl).Items[i].Selected = true;
                        break;
                    }
            }

        }

        /// <summary>
        /// 获取控件选择的值
        /// </summary>
        public static string GetCtrlSelValue(System.Web.UI.Control listctrl)
        {
            // Returns the empty string when nothing is selected or the control is of another type,
            // including DropDownList.
            string strVal = "";
            if (listctrl is ListBox)
            {
                // Selected values are joined in item order with a trailing comma, then the last
                // comma is cut; picking items 3 and 7 gives "3,7," and then "3,7", the format
                // SetCtrl reads back.
                for (int i = 0; i < ((ListBox)listctrl).Items.Count; i++)
                    if (((ListBox)listctrl).Items[i].Selected == true)
                        strVal = strVal + ((ListBox)listctrl).Items[i].Value + ",";

                // The guard keeps Substring from running on an empty string when nothing was
                // selected.
                if (strVal != "")
                    strVal = strVal.Substring(0, strVal.Length - 1);

            }
            else if (listctrl is RadioButtonList)
            {
                // There is no break, so if more than one item is marked selected, the last one in
                // item order wins.
                for (int i = 0; i < ((RadioButtonList)listctrl).Items.Count; i++)
                    if (((RadioButtonList)listctrl).Items[i].Selected == true)
                        strVal = ((RadioButtonList)listctrl).Items[i].Value;
            }
            else if (listctrl is CheckBoxList)
            {
                for (int i = 0; i < ((CheckBoxList)listctrl).Items.Count; i++)
                    if (((CheckBoxList)listctrl).Items[i].Selected == true)
                        strVal = strVal + ((CheckBoxList)listctrl).Items[i].Value + ",";

                if (strVal != "")
                    strVal = strVal.Substring(0, strVal.Length - 1);
            }
            // The CheckBoxList result has the same comma format as the ListBox one.
            return strVal;
        }

        /// <param name="DefaultValue">首项值</param>
        /// <param name="DefaultText">首项名字</param>
        /// <param name="id">选项的值：字段值</param>
        /// <param name="name">选项的名字：显示值</param>
        /// <param name="lst">列表数据</param>
        /// <param name="listctrl">绑定数据的控件ID</param>
        public static void BindCtrl(string DefaultValue, string DefaultText, string id, string name, IList lst, System.Web.UI.Control listctrl)
        {
            // Only DropDownList is handled; any other control is left untouched.
            if (listctrl is DropDownList)
            {
                ((DropDownList)listctrl).DataValueField = id;
                ((DropDownList)listctrl).DataTextField = name;
                ((DropDownList)listctrl).DataSource = lst;
                ((DropDownList)listctrl).DataBind();
                // The default item is inserted after DataBind, because with the default
                // AppendDataBoundItems setting DataBind clears the items and rebuilds them from
                // lst. It goes in at index 0 and is marked selected, so the list opens on it.
                ListItem li = new ListItem(DefaultText, DefaultValue);
                li.Selected = true;
                ((DropDownList)listctrl).Items.Insert(0, li);
            }
        }

        /// <param name="strValueField">字段值</param>
        /// <param name="DefaultValue">首项值</param>
        /// <param name="DefaultText">首项名字</param>
        /// <param name="id">选项的值：字段值</param>
        /// <param name="name">选项的名字：显示值</param>
        /// <param name="lst">列表数据</param>
        /// <param name="listctrl">绑定数据的控件ID</param>
        public static void SetCtrl(string strValueField, string DefaultValue, string DefaultText, string id, string name, IList lst, System.Web.UI.Control listctrl)
        {
            // Like the DropDownList overload above, but the default item is not pre-selected; the
            // stored value chooses the item instead.
            if (listctrl is DropDownList)
            {
                ((DropDownList)listctrl).DataValueField = id;
                ((DropDownList)listctrl).DataTextField = name;
                ((DropDownList)listctrl).DataSource = lst;
                ((DropDownList)listctrl).DataBind();
                // The default item is inserted before the search below, so a stored value equal to
                // DefaultValue selects the default item.
                ListItem li = new ListItem(DefaultText, DefaultValue);
                ((DropDownList)listctrl).Items.Insert(0, li);

                // Every item is checked with no break, and earlier selections are not cleared
                // first.
                for (int i = 0; i < ((DropDownList)listctrl).Items.Count; i++)
                {
                    if (strValueField == ((DropDownList)listctrl).Items[i].Value.ToString())
                    {
                        ((DropDownList)listctrl).Items[i].Selected = true;
                    }
                }

            }
        }

        /// <summary>
        /// 为CheckBoxList或RadioButtonList添加列表项
        /// </summary>
        /// <param name="val">选项的值，使用','分隔多个项的值</param>
        /// <param name="txt">选项的名称，使用','分隔多个项的名称</param>
        /// <param name="listctrl">要显示的控件</param>
        public static void BindCtrl(string val, string txt, System.Web.UI.Control listctrl)
        {
            // Values and texts are paired by position; a value without a text shows its value.
            // An empty val still yields one item with an empty value.
            string[] vals = val.Split(new char[] { ',' });
            // Extra texts beyond the number of values are ignored. Array.Resize pads the missing
            // texts with null, so val "1,2,3" with txt "A,B" gives the items A/1, B/2 and 3/3.
            string[] txts = txt.Split(new char[] { ',' });
            if (txts.Length < vals.Length) Array.Resize(ref txts, vals.Length);
            if (listctrl is ListBox)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    // Items are appended to whatever the control already holds; nothing is cleared
                    // first, so calling twice doubles the list.
                    ListItem li = new ListItem(txts[i], vals[i]);
                    ((ListBox)listctrl).Items.Add(li);

                }

            }
            else if (listctrl is DropDownList)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    ListItem li = new ListItem(txts[i], vals[i]);
                    ((DropDownList)listctrl).Items.Add(li);
                }

            }
            else if (listctrl is CheckBoxList)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    ListItem li = new ListItem(txts[i], vals[i]);
                    ((CheckBoxList)listctrl).Items.Add(li);
                }

            }
            else if (listctrl is RadioButtonList)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    ListItem li = new ListItem(txts[i], vals[i]);
                    ((RadioButtonList)listctrl).Items.Add(li);
                }

            }
        }

        /// <summary>
        ///  为CheckBoxList或RadioButtonList添加列表项
        /// </summary>
        /// <param name="strValueField">控件绑定的字段值</param>
        /// <param name="val">键值 如果绑定多选，使用','分隔多个项的值</param>
        /// <param name="txt">选项名称 如果绑定多选,使用','分隔多个项的值</param>
        /// <param name="listctrl">要显示的控件</param>
        public static void SetCtrl(string strValueField, string val, string txt, System.Web.UI.Control listctrl)
        {
            #region 返回可绑定值，只绑静态值
            // No padding is done here, so txt must have at least as many comma-separated entries
            // as val or txts[i] throws IndexOutOfRangeException.
            string[] vals = val.Split(new char[] { ',' });
            string[] txts = txt.Split(new char[] { ',' });
            #endregion
            #region 部分选择器，有单选列表与多选列表
            if (listctrl is DropDownList)
            {
                // Items are built straight from the split strings with no data source. The match
                // for a DropDownList is moved to the front rather than marked selected: val
                // "1,2,3" with a stored "2" gives the order 2, 1, 3.
                for (int i = 0; i < vals.Length; i++)
                {
                    if (strValueField == vals[i])
                    {
                        // Insert(0) also puts the match ahead of any items the control already
                        // held, and a dropdown with no item marked selected shows its first item.
                        ListItem lis = new ListItem(txts[i], vals[i]);
                        ((DropDownList)listctrl).Items.Insert(0, lis);
                    }
                    else
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        ((DropDownList)listctrl).Items.Add(li);
                    }
                }
            }
            else if (listctrl is RadioButtonList)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    // This uses an exact comparison with the whole stored value; the CheckBoxList
                    // and ListBox branches below select each value of a comma list such as "1,2".
                    if (strValueField == vals[i])
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        li.Selected = true;
                        ((RadioButtonList)listctrl).Items.Add(li);
                    }
                    else
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        ((RadioButtonList)listctrl).Items.Add(li);
                    }
                }
            }
            else if (listctrl is CheckBoxList)
            {

                for (int i = 0; i < vals.Length; i++)
                {
                    // Same comma-wrapped whole-value match as in the data-bound SetCtrl, so a
                    // stored "1,12" selects 1 and 12 but not 2.
                    if (("," + strValueField + ",").IndexOf("," + vals[i] + ",") != -1)
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        li.Selected = true;
                        ((CheckBoxList)listctrl).Items.Add(li);
                    }
                    else
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        ((CheckBoxList)listctrl).Items.Add(li);
                    }
                }
            }
            else if (listctrl is ListBox)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    if (("," + strValueField + ",").IndexOf("," + vals[i] + ",") != -1)
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        li.Selected = true;
                        ((ListBox)listctrl).Items.Add(li);
                    }
                    else
                    {
                        ListItem li = new ListItem(txts[i], vals[i]);
                        ((ListBox)listctrl).Items.Add(li);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 绑定多选列表时选中状态
        /// </summary>
        public static void SetCtrl(string strValueField, System.Web.UI.Control listctrl)
        {
            // The stored value is split on commas and each part is compared exactly, with no
            // trimming, so "1, 2" yields " 2", which does not match an item valued "2".
            string[] vals = strValueField.Split(new char[] { ',' });

            if (listctrl is CheckBoxList)
            {
                for (int i = 0; i < ((CheckBoxList)listctrl).Items.Count; i++)
                {
                    for (int j = 0; j < vals.Length; j++)
                    {

                        // Each item is tested against every part, and matches are only added;
                        // items already selected stay selected. Only CheckBoxList is handled.
                        if (vals[j].Equals(((CheckBoxList)listctrl).Items[i].Value.ToString()))
                        {
                            ((CheckBoxList)listctrl).Items[i].Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将checkbox的选中状态转换为int
        /// </summary>
        public static int CheckedAsInt(System.Web.UI.Control ctl)
        {
            // Anything that is not an HtmlInputCheckBox is cast to CheckBox, so a RadioButton,
            // which derives from CheckBox, works, while any other control or null throws instead
            // of returning 0.
            if (ctl is HtmlInputCheckBox)
            {
                if (((HtmlInputCheckBox)ctl).Checked)
                    return 1;
            }
            else if (((CheckBox)ctl).Checked)
                return 1;

            return 0;
        }

        /// <summary>
        /// 将int转换为bool
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsTrueString(string str)
        {
            // Only the exact string "1" counts as true; "true", " 1", "2" and null all give false.
            // This matches the 1 and 0 produced by CheckedAsInt.
            if (str == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 同CheckedAsInt
        /// </summary>
        public static int TF(System.Web.UI.Control ctl)
        {
            // Short alias that gives the same 1 or 0 result.
            return CheckedAsInt(ctl);
        }

        /// <summary>
        /// 同IsTrueString
        /// </summary>
        public static bool TF(string str)
        {
            return IsTrueString(str);
        }

        /// <summary>
        /// Same type dispatch and cast rules as CheckedAsInt, returning a bool instead of 1 or 0.
        /// </summary>
        public static bool IsChecked(System.Web.UI.Control ctl)
        {
            if (ctl is HtmlInputCheckBox)
            {
                if (((HtmlInputCheckBox)ctl).Checked)
                    return true;
            }
            else if (((CheckBox)ctl).Checked)
                return true;

            return false;
        }

    }
}
