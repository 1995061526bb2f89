/*
 * Stores a category tree in the AY_Class table and reads it back. Each row keeps its ParentID, a
 * comma-separated ParentPath of ancestor IDs, a Depth, a RootID shared by one top-level category
 * and all rows below it, a Child count, PrevID/NextID sibling links and an Order number within its
 * root. Add, Del and Class_Order rewrite those link, count and order columns by hand so the tree
 * stays consistent. GetList returns rows sorted by RootID and Order, which is tree order.
 * ddlBindTable, dgBind and ClassBrowse walk that order with a per-depth flag array to build
 * indented labels through the two ChangClass overloads.
 */
using System;
using System.Data;
using System.Text;
using Evratia.Data;
using System.Configuration;


namespace SELVEVAN.Access
{
	public class ClassDA
	{
        /// <summary>
        /// Every method works through this one Database object. Add and Update register their @
        /// parameters on it with AddPara before ExecuteNonQuery runs the statement that names them.
        /// </summary>
        private Database dbMS = DataManager.CreateDB("SELVEVAN");

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example it's becomes it''s. A null value becomes an empty string, so a null name
        /// compares equal to rows whose column is ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断同级栏目名称是否存在
        /// </summary>
        public int IsExist(int ClassID, string ClassName,string FolderPath)
        {
            // Returns a code, not a count. It is 3 when another row has both this name and this
            // folder, 2 when only the folder is taken, 1 when only the name is taken, and 0 when
            // neither is. The checks run in that order, so a folder clash outranks a name clash.
            // All three queries search the whole table, with no ParentID condition.
            int existNum = 0;
            int intClassID;
            int intFolderPath;
            // ClassID <= 0 means a row that is about to be added. For an existing row, ClassID<>
            // leaves the row itself out, so keeping its own name or folder is not reported as a
            // clash.
            if (ClassID <= 0)//添加
            {
                intClassID = dbMS.GetInt("select ClassID from AY_Class where ClassName='" + SqlText(ClassName) + "'");
                intFolderPath = dbMS.GetInt("select ClassID from AY_Class where FolderPath='" + SqlText(FolderPath) + "'");
                existNum = dbMS.GetInt("select ClassID from AY_Class where ClassName='" + SqlText(ClassName) + "' and FolderPath='" + SqlText(FolderPath) + "'");
            }
            else //修改
            {
                intClassID = dbMS.GetInt("select ClassID from AY_Class where ClassID<>" + ClassID + " and ClassName='" + SqlText(ClassName) + "'");
                intFolderPath = dbMS.GetInt("select ClassID from AY_Class where ClassID<>" + ClassID + " and FolderPath='" + SqlText(FolderPath) + "'");
                existNum = dbMS.GetInt("select ClassID from AY_Class where ClassID<>" + ClassID + " and ClassName='" + SqlText(ClassName) + "' and FolderPath='" + SqlText(FolderPath) + "'");
            }

            // Example: saving name News with folder n2 while another row has News with folder n1.
            // existNum is 0 and intFolderPath is 0, but intClassID is positive, so the result is
            // 1.
            if (existNum > 0)
            {
                return 3;
            }
            if (intFolderPath > 0)
            {
                return 2;
            }
            if (intClassID > 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Inserts one category and then repairs the neighbouring rows. The new ClassID and the new
        /// top-level RootID are the stored highest values plus one. A child joins its parent's
        /// RootID and is placed in Order right after the parent's last descendant. The previous
        /// sibling's NextID is then pointed at the new row.
        /// </summary>
        public void Add(SELVEVAN.Model.ClassModel model)
        {
            int ParentID = model.ParentID;
            string ClassName = model.ClassName;
            string FolderPath = model.FolderPath;

            int MaxClassID, MaxRootID, ClassID, Depth, PrevID, Child, Ord, RootID, MaxOrder, NextOrder;
            string ParentPath;
            DataRow dr;           
            // These two stored strings are parsed as the current highest ClassID and highest
            // RootID. An empty string counts as 0, so the first category gets ClassID 1 and RootID
            // 1. A non-numeric value makes Convert.ToInt32 throw before anything is written.
            string str_AutoOrder = dbMS.GetStr("AY_AutoOrder");
            string str_AutoSaveFolder = dbMS.GetStr("AY_AutoSaveFolder");
            if (str_AutoOrder == "")
            {
                MaxClassID = 0;
            }
            else
            {
                MaxClassID = Convert.ToInt32(str_AutoOrder);
            }
            if (str_AutoSaveFolder == "")
            {
                MaxRootID = 0;
            }
            else
            {
                MaxRootID = Convert.ToInt32(str_AutoSaveFolder);
            }
            ClassID = MaxClassID + 1;
            RootID = MaxRootID + 1;

            // A top-level row starts a new root group at Order 0, with ParentPath "0" and Depth 0.
            // Its previous sibling is the depth-0 row of the current highest root. When no root
            // exists yet, there is no previous sibling.
            if (ParentID <= 0)
            {
                if (MaxRootID > 0)
                {
                    PrevID = dbMS.GetInt("select ClassID from AY_Class where RootID=" + MaxRootID + " and Depth=0");
                }
                else
                {
                    PrevID = 0;
                }
                Ord = 0;
                ParentPath = "0";
                Depth = 0;
            }
            else
            {
                // A child takes the parent's RootID, which replaces the max+1 value, and extends
                // the parent's path by the parent's ID. Example: parent 5 with ParentPath "0,2"
                // and Depth 1 gives ParentPath "0,2,5" and Depth 2.
                dr = dbMS.DataRow("select * from AY_Class where ClassID=" + ParentID.ToString());
                RootID = Convert.ToInt32(dr["RootID"]);
                Depth = Convert.ToInt32(dr["Depth"]);
                ParentPath = Convert.ToString(dr["ParentPath"]);
                Child = Convert.ToInt32(dr["Child"]);
                Ord = Convert.ToInt32(dr["Order"]);
                ParentPath = ParentPath + "," + ParentID.ToString();
                Depth = Depth + 1;

                // When the parent already has children, the new row follows the child with the
                // highest Order, which becomes its PrevID. Ord is then raised to the highest Order
                // among deeper descendants, the rows whose ParentPath begins with "path,". This
                // puts the new row after the whole last subtree. Example: parent at Order 3,
                // children at Orders 4 and 6, and a grandchild under 6 at Order 7 give Ord 7.
                if (Child > 0)
                {
                    Ord = dbMS.GetInt("select max([Order]) from AY_Class where ParentID=" + ParentID.ToString());
                    PrevID = dbMS.GetInt("select ClassID from AY_Class where ParentID=" + ParentID + " and [Order]=" + Ord);
                    MaxOrder = dbMS.GetInt("select max([Order]) from AY_Class where ParentPath like '" + ParentPath + ",%'");
                    if (MaxOrder > Ord)
                    {
                        Ord = MaxOrder;
                    }
                }
                else
                {
                    // The parent's first child has no previous sibling, and Ord stays at the
                    // parent's own Order, so the child will land directly after the parent.
                    PrevID = 0;
                }
            }

            // The row is inserted with Child 0 and NextID 0, because it starts as a leaf and as
            // the last sibling. For a child, the Order written here is corrected by the updates
            // below.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("insert into AY_Class ( ");
            sbSql.Append("ClassID,ClassName,ParentID,ParentPath,Depth,RootID,Child,PrevID,NextID,[Order],FolderPath,ClassDir,ClassTitle,");
            sbSql.Append("MetaKeyWord,MetaDescript,ClassNav,ClassTemplate,FileTemplate) values ( ");
            sbSql.Append("@ClassID,@ClassName,@ParentID,@ParentPath,@Depth,@RootID,@Child,@PrevID,@NextID,@Order,@FolderPath,");
            sbSql.Append("@ClassDir,@ClassTitle,@MetaKeyWord,@MetaDescript,@ClassNav,@ClassTemplate,@FileTemplate)");

            dbMS.AddPara("@ClassID", ClassID);
            dbMS.AddPara("@ClassName", model.ClassName);
            dbMS.AddPara("@ParentID", model.ParentID);
            dbMS.AddPara("@ParentPath", ParentPath);
            dbMS.AddPara("@Depth", Depth);
            dbMS.AddPara("@RootID", RootID);
            dbMS.AddPara("@Child", 0);
            dbMS.AddPara("@PrevID", PrevID);
            dbMS.AddPara("@NextID", 0);
            dbMS.AddPara("@Order", Ord);
            dbMS.AddPara("@FolderPath", FolderPath);
            dbMS.AddPara("@ClassDir", model.ClassDir);
            dbMS.AddPara("@ClassTitle", model.ClassTitle);
            dbMS.AddPara("@MetaKeyWord", model.MetaKeyWord);
            dbMS.AddPara("@MetaDescript", model.MetaDescript);
            dbMS.AddPara("@ClassNav", model.ClassNav);
            dbMS.AddPara("@ClassTemplate", model.ClassTemplate);
            dbMS.AddPara("@FileTemplate", model.FileTemplate);

            string cmd = sbSql.ToString();

            dbMS.ExecuteNonQuery(cmd);

            // Links the previous sibling forward to the new row. The new row's PrevID already
            // points back, so the chain is complete in both directions.
            if (PrevID > 0)
            {
                dbMS.ExecuteNonQuery("update AY_Class set NextID=" + ClassID + " where ClassID=" + PrevID);
            }
            // For a child, the parent's Child count goes up by one. Every row in the same root
            // with Order above Ord then shifts up by one to open a gap, and the new row takes
            // Ord+1. The shift has to run before the final set: the new row still holds Ord, so
            // the shift skips it. Example: Ord 7 turns Orders 8 and 9 into 9 and 10, and the new
            // row gets 8. A top-level row keeps Order 0.
            if (ParentID > 0)
            {
                NextOrder = Ord + 1;
                dbMS.ExecuteNonQuery("update AY_Class set Child=Child+1 where ClassID=" + ParentID);
                dbMS.ExecuteNonQuery("update AY_Class set [Order]=[Order]+1 where RootID=" + RootID + " and [Order]>" + Ord);
                dbMS.ExecuteNonQuery("update AY_Class set [Order]=" + NextOrder + " where ClassID=" + ClassID);
            }
        }

        /// <summary>
        /// Returns null when no AY_Class row has this ID; otherwise returns the row mapped by
        /// Popuplate.
        /// </summary>
        public SELVEVAN.Model.ClassModel Detail(int ClassID)
        {
            SELVEVAN.Model.ClassModel item = null;
            string cmdText = "Select * from AY_Class where ClassID=" + ClassID;
            DataRow dr = dbMS.DataRow(cmdText);
            if (dr != null)
            {
                item = this.Popuplate(dr);
            }
            return item;
        }

        /// <summary>
        /// Reads the ID from the "ClassID" entry of the hashtable. It lowers the parent's Child
        /// count for a non-root row, deletes the row, joins the row's previous and next siblings to
        /// each other, and deletes the Article rows that carry this ClassID. Rows below the deleted
        /// row and the Order values of other rows are not changed here.
        /// </summary>
        public void Del(System.Collections.Hashtable ht)
        {
            int ClassID = Convert.ToInt32(ht["ClassID"]);

            // The row is read before the delete so that its links are still known when the
            // neighbours are repaired.
            DataRow dr = dbMS.DataRow("select * from AY_Class where ClassID=" + ClassID.ToString());
            int PrevID = Convert.ToInt32(dr["PrevID"]);
            int NextID = Convert.ToInt32(dr["NextID"]);
            int Depth = Convert.ToInt32(dr["Depth"]);
            int ParentID = Convert.ToInt32(dr["ParentID"]);

            if (Depth > 0)
            {
                dbMS.ExecuteNonQuery("update AY_Class set Child=Child-1 where ClassID=" + ParentID.ToString());
            }
            dbMS.ExecuteNonQuery("delete from AY_Class where ClassID=" + ClassID.ToString());
            // A value of 0 means there is no neighbour. Example: in the chain 3 ⇄ 7 ⇄ 9, deleting
            // 7 sets 3.NextID to 9 and 9.PrevID to 3. Deleting the last sibling 9 sets 7.NextID to
            // 0.
            if (PrevID > 0)
            {
                dbMS.ExecuteNonQuery("update AY_Class set NextID=" + NextID + " where ClassID=" + PrevID);
            }
            if (NextID > 0)
            {
                dbMS.ExecuteNonQuery("update AY_Class set PrevID=" + PrevID + " where ClassID=" + NextID);
            }
            dbMS.ExecuteNonQuery("delete from Article where ClassID=" + ClassID.ToString());
        }

        public DataView ddlBind(int TypeID)
        {
            // ddlBindTable runs twice here, once for the null check and once for the result, so
            // the query and the label building happen twice. The result is null when there are no
            // rows.
            if (ddlBindTable(TypeID) == null) return null;
            return ddlBindTable(TypeID).DefaultView;
        }

        /// <summary>
        /// TypeID selects the source table through GetList. The result holds ClassID and a
        /// plain-text indented ClassName for each row, and is null when there are no rows.
        /// </summary>
        public DataTable ddlBindTable(int TypeID)
        {
            DataSet ds = GetList(TypeID);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // arrShowLine is indexed by Depth. For each depth it holds whether the last row
                // seen at that depth has a next sibling. A deeper row then knows whether a
                // vertical bar should continue down through that ancestor's column. The array is
                // sized by the row count.
                bool[] arrShowLine = new bool[ds.Tables[0].Rows.Count];
                for (int i = 0; i < arrShowLine.Length; i++)
                {
                    arrShowLine[i] = false;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("ClassID", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("ClassName", System.Type.GetType("System.String")));

                DataRow newRow;

                // Rows arrive in tree order, so when a row at depth d is handled, each flag below
                // d still belongs to that row's own ancestor.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["NextID"].ToString()) <= 0)
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"].ToString())] = false;
                    }
                    else
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"].ToString())] = true;
                    }

                    newRow = dt.NewRow();
                    newRow["ClassID"] = dr["ClassID"];
                    newRow["ClassName"] = ChangClass(Convert.ToInt32(dr["Depth"].ToString()), Convert.ToInt32(dr["NextID"].ToString()), arrShowLine, dr["ClassName"].ToString());
                    dt.Rows.Add(newRow);
                }
                // Clears the source DataSet once its rows have been copied into the new table.
                ds.Clear();
                return dt;
            }
            else
            {
                return null;
            }
        }

        //树型目录显示
        public string ChangClass(int Depth, int NextID, bool[] arrShowLine, string ClassName)
        {
            // Depth 0 returns the name unchanged. For each level above the row's own, the code
            // adds a bar "&nbsp;|&nbsp;" when that ancestor's flag is set, or blank padding when
            // it is not. The row's own level gets a "|-" connector, led by one nbsp when NextID >
            // 0 and two otherwise. Example: Depth 2, arrShowLine[1] true, NextID 0 gives
            // "&nbsp;|&nbsp;&nbsp;&nbsp;|-" plus the name.
            string strPrefix = "";
            for (int i = 1; i <= Depth; i++)
            {
                if (i == Depth)
                {
                    if (NextID > 0)
                    {
                        strPrefix += "&nbsp;|-";
                    }
                    else
                    {
                        strPrefix += "&nbsp;&nbsp;|-";
                    }
                }
                else
                {
                    if (arrShowLine[i])
                    {
                        strPrefix += "&nbsp;|&nbsp;";
                    }
                    else
                    {
                        strPrefix += "&nbsp;&nbsp;";
                    }
                }
            }
            return strPrefix + ClassName;
        }

        /// <summary>
        /// Rewrites only the descriptive columns. ParentID, ParentPath, Depth, RootID, Order and
        /// the sibling links stay as they are, so this method cannot move a category within the
        /// tree.
        /// </summary>
        public void Update(SELVEVAN.Model.ClassModel model)
        {
            //---更新信息
            dbMS.AddPara("@ClassName", model.ClassName);
            dbMS.AddPara("@FolderPath", model.FolderPath);
            dbMS.AddPara("@ClassDir", model.ClassDir);
            dbMS.AddPara("@ClassTitle", model.ClassTitle);
            dbMS.AddPara("@MetaKeyWord", model.MetaKeyWord);
            dbMS.AddPara("@MetaDescript", model.MetaDescript);
            dbMS.AddPara("@ClassNav", model.ClassNav);
            dbMS.AddPara("@ClassTemplate", model.ClassTemplate);
            dbMS.AddPara("@FileTemplate", model.FileTemplate);
            // The key parameter uses its own name, @param_ClassID, so it cannot be confused with a
            // column being set.
            dbMS.AddPara("@param_ClassID", model.ClassID);
            string sql = "update AY_Class set ClassName=@ClassName, FolderPath=@FolderPath,ClassDir=@ClassDir,ClassTitle=@ClassTitle,MetaKeyWord=@MetaKeyWord,MetaDescript=@MetaDescript,ClassNav=@ClassNav,ClassTemplate=@ClassTemplate,FileTemplate=@FileTemplate where ClassID=@param_ClassID";
            dbMS.ExecuteNonQuery(sql);        
        }

        /// <summary>
        /// TypeID 0 reads AY_Class; any other value reads AY_SpecialClass. Add places every
        /// subtree's Order values right after its parent, so sorting by RootID and then Order
        /// yields parent-before-children tree order. The builders' arrShowLine logic depends on
        /// that order.
        /// </summary>
        public DataSet GetList(int TypeID)
        {
            string cmdText = "select ClassID,ClassName,ParentID,ParentPath,Depth,RootID,"
                    + "Child,PrevID,NextID,[Order],FolderPath,ClassDir,ClassTitle,MetaKeyWord,"
                    + "MetaDescript,ClassNav,ClassTemplate,FileTemplate ";
            if (TypeID == 0)
            {
                cmdText += "from AY_Class ";
            }
            else
            {
                cmdText += "from AY_SpecialClass ";
            }
            cmdText += "order by RootID,[Order],NextID";
            return dbMS.ExecuteDataSet(cmdText);
        }

        public DataView dgBind()
        {
            // Always reads AY_Class. It builds HTML labels through the image-based ChangClass
            // overload and carries Depth, Child and NextID along for the grid.
            DataSet ds = this.GetList(0);

            if (ds.Tables[0].Rows.Count > 0)
            {
                bool[] arrShowLine = new bool[ds.Tables[0].Rows.Count];
                // j is the 0-based position of the current row and is passed to ChangClass to pick
                // the folder icon. intCount is the total number of rows.
                int j = 0;
                int intCount = ds.Tables[0].Rows.Count;

                for (int i = 0; i < arrShowLine.Length; i++)
                    arrShowLine[i] = false;


                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("ClassID", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("ClassName", System.Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("Depth", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("Child", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("NextID", System.Type.GetType("System.Int32")));

                DataRow newRow;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["NextID"]) <= 0)
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"])] = false;
                    }
                    else
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"])] = true;
                    }
                    newRow = dt.NewRow();
                    newRow["ClassID"] = dr["ClassID"];
                    newRow["ClassName"] = ChangClass(Convert.ToInt32(dr["ClassID"]), Convert.ToInt32(dr["Depth"]), Convert.ToInt32(dr["Child"]), Convert.ToInt32(dr["NextID"]), dr["ClassName"].ToString(), j, intCount, arrShowLine);
                    newRow["Depth"] = dr["Depth"];
                    newRow["Child"] = dr["Child"];
                    newRow["NextID"] = dr["NextID"];
                    dt.Rows.Add(newRow);
                    j++;
                }

                ds.Clear();

				return dt.DefaultView;
            }
            else
            {
                return null;
            }
        }

        //树型栏目显示
        public string ChangClass(int ClassID, int Depth, int Child, int NextID, string ClassName, int j, int intCount, bool[] arrShowLine)
        {
            // For each level up to Depth, the code adds strSpace padding and then an image. At the
            // row's own level it uses line1 when a next sibling exists and line2 when it does not.
            // At an ancestor level it uses line3 when that ancestor continues, and adds nothing
            // more when it does not. A folder icon follows: dir2 when the row has children, dir3
            // for the row at position 0 or at position intCount, and dir1 otherwise. A child count
            // in parentheses is appended when Child > 0.
            string strPrefix = "";
            string strClassName;

            for (int i = 1; i <= Depth; i++)
            {
                if (i == Depth)
                {
                    if (NextID > 0)
                    {
                        strPrefix = strPrefix + strSpace(Child, i) + "<img src=/admincp/images/line1.gif align='absmiddle' />";
                    }
                    else
                    {
                        strPrefix = strPrefix + strSpace(Child, i) + "<img src=/admincp/images/line2.gif align='absmiddle' />";
                    }
                }
                else
                {
                    if (arrShowLine[i])
                    {
                        strPrefix = strPrefix + strSpace(Child, i) + "<img src=/admincp/images/line3.gif align='absmiddle' />";
                    }
                    else
                    {
                        strPrefix = strPrefix + strSpace(Child, i) + "";
                    }
                }
            }

            // Example: Depth 1, Child 2, NextID 5. strSpace(2,1) gives a single "&nbsp;", then
            // come line1, dir2, the name and " (2)".
            if (Child > 0)
            {
                strPrefix += "<img src=/admincp/images/dir2.gif align='absmiddle' />";
            }
            else if (j == 0)
            {
                strPrefix += "<img src=/admincp/images/dir3.gif align='absmiddle' />";
            }
            else if (j == intCount)
            {
                strPrefix += "<img src=/admincp/images/dir3.gif align='absmiddle' />";
            }
            else
            {
                strPrefix += "<img src=/admincp/images/dir1.gif align='absmiddle' />";
            }

            strClassName = strPrefix + ClassName;

            if (Child > 0)
            {
                strClassName = strClassName + " (" + Child + ")";
            }

            return strClassName;
        }

        /// <summary>
        /// Returns the padding before one level's image. When the row has children, one nbsp is
        /// used and the level count drops by one. Each remaining level then adds two nbsp. Example:
        /// Child 0 with count 3 gives 6 nbsp; Child 1 with count 3 gives 1 + 4 = 5.
        /// </summary>
        public string strSpace(int Child, int intCount)
        {
            string strSpace = "";

            if (Child > 0)
            {
                strSpace = "&nbsp;";
                intCount--;
            }
            if (intCount < 1)
            {
                return strSpace;
            }
            for (int i = 1; i <= intCount; i++)
            {
                strSpace = strSpace + "&nbsp;&nbsp;";
            }
            return strSpace;
        }

        /// <summary>
        /// "top" uses a two-nbsp step and any other value a one-nbsp step. Depth+1 steps are
        /// returned; for example, Depth 2 with "top" gives 6 nbsp.
        /// </summary>
        public string strMoveType(int Depth, string strType)
        {
            string strIndent = "";
            string strStep = "";
            if (strType == "top")
            {
                strStep = "&nbsp;&nbsp;";
            }
            else
            {
                strStep = "&nbsp;";
            }
            strIndent = strStep;
            for (int j = 1; j <= Depth; j++)
            {
                strIndent = strIndent + strStep;
            }
            return strIndent;
        }

        protected SELVEVAN.Model.ClassModel Popuplate(DataRow dr)
        {
            // Copies every AY_Class column onto the model, with the Order column going to OrderID.
            // Any row passed in must contain all of these columns.
            SELVEVAN.Model.ClassModel item = new SELVEVAN.Model.ClassModel();
            item.ClassID = Evratia.Common.ConvertHelper.ToInt(dr["ClassID"]);
            item.ClassName = Evratia.Common.ConvertHelper.ToString(dr["ClassName"]);
            item.ParentID = Evratia.Common.ConvertHelper.ToInt(dr["ParentID"]);
            item.ParentPath = Evratia.Common.ConvertHelper.ToString(dr["ParentPath"]);
            item.Depth = Evratia.Common.ConvertHelper.ToInt(dr["Depth"]);
            item.RootID = Evratia.Common.ConvertHelper.ToInt(dr["RootID"]);
            item.Child = Evratia.Common.ConvertHelper.ToInt(dr["Child"]);
            item.PrevID = Evratia.Common.ConvertHelper.ToInt(dr["PrevID"]);
            item.NextID = Evratia.Common.ConvertHelper.ToInt(dr["NextID"]);
            item.OrderID = Evratia.Common.ConvertHelper.ToInt(dr["Order"]);
            item.FolderPath = Evratia.Common.ConvertHelper.ToString(dr["FolderPath"]);
            item.ClassDir = Evratia.Common.ConvertHelper.ToString(dr["ClassDir"]);
            item.ClassTitle = Evratia.Common.ConvertHelper.ToString(dr["ClassTitle"]);
            item.MetaKeyWord = Evratia.Common.ConvertHelper.ToString(dr["MetaKeyWord"]);
            item.MetaDescript = Evratia.Common.ConvertHelper.ToString(dr["MetaDescript"]);
            item.ClassNav = Evratia.Common.ConvertHelper.ToString(dr["ClassNav"]);
            item.ClassTemplate = Evratia.Common.ConvertHelper.ToString(dr["ClassTemplate"]);
            item.FileTemplate = Evratia.Common.ConvertHelper.ToString(dr["FileTemplate"]);
            return item;
        }

        public int ClassCount(string ClassID)
        {
            // A null argument counts every Article row. Otherwise the text is parsed, and a
            // non-numeric value becomes 0 through TryParse, so the count is then taken for ClassID
            // 0.
            string sql = "select count(*) from Article";

            if (ClassID != null)
            {
                int intClassID;
                int.TryParse(ClassID, out intClassID);
                sql = sql + " where ClassID=" + intClassID + "";
            }
            return dbMS.GetInt(sql);
        }

        public DataSet ClassPath(int ClassID)
        {
            // Selects rows whose ParentPath extends this row's ParentPath by at least one more ID,
            // plus the row itself, leaving out depth-0 rows. Results are sorted by ParentPath and
            // then Order. Example: row 5 with ParentPath "0,2" matches rows under "0,2,5", rows
            // under its siblings such as "0,2,8", and row 5.
            string strWP = dbMS.GetStr("select ParentPath from AY_Class where ClassID=" + ClassID.ToString());

            string cmdText = "select ClassID, ClassName, ClassDir from AY_Class where (ParentPath like '" + strWP + ",%' or ClassID=" + ClassID + ") and Depth>0 order by ParentPath, [Order]";

            return dbMS.ExecuteDataSet(cmdText);
        }

        public DataTable ClassBrowse()
        {
            // Builds the same labels as dgBind. It also adds a 1-based id column and stores Depth
            // under the column name Tops.
            DataSet ds = GetList(0);

            if (ds.Tables[0].Rows.Count > 0)
            {
                bool[] arrShowLine = new bool[ds.Tables[0].Rows.Count];

                for (int i = 0; i < arrShowLine.Length; i++)
                    arrShowLine[i] = false;

                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("id", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("ClassID", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("ClassName", System.Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("Tops", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("NextID", System.Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("Child", System.Type.GetType("System.Int32")));

                int j = 0;
                int intCount = ds.Tables[0].Rows.Count;

                DataRow newRow;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["NextID"]) <= 0)
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"])] = false;
                    }
                    else
                    {
                        arrShowLine[Convert.ToInt32(dr["Depth"])] = true;
                    }

                    newRow = dt.NewRow();
                    newRow["id"] = j + 1;
                    newRow["ClassName"] = ChangClass(Convert.ToInt32(dr["ClassID"]), Convert.ToInt32(dr["Depth"]), Convert.ToInt32(dr["Child"]), Convert.ToInt32(dr["NextID"]), dr["ClassName"].ToString(), j, intCount, arrShowLine);
                    newRow["ClassID"] = dr["ClassID"];
                    newRow["Tops"] = dr["Depth"];
                    newRow["Child"] = dr["Child"];
                    newRow["NextID"] = dr["NextID"];
                    dt.Rows.Add(newRow);
                    j++;
                }
                ds.Clear();
                return dt;
            }
            else
            {
                return null;
            }
        }
        ///<summary>
        ///读取栏目列表
        ///</summary>
        public SELVEVAN.Model.ClassModel[] GetList(string cmdText)
        {
            // Runs the caller's SQL as given and maps each row through Popuplate. The query must
            // therefore return every column that Popuplate reads. An empty result gives an empty
            // array.
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            DataTable dt = dbMS.DataTable(cmdText);
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(this.Popuplate(dr));
            }
            return (SELVEVAN.Model.ClassModel[])list.ToArray(typeof(SELVEVAN.Model.ClassModel));
        }        

        public void MoveOrder(System.Collections.Hashtable ht, int intParentID)
        {
        }

        /// <summary>
        /// Moves a top-level category one place up or down by swapping its RootID with the
        /// neighbouring root group. The hashtable supplies ParentID, ClassID and Move. The min and
        /// max RootID under the given ParentID mark the ends, and a row at the matching end is not
        /// moved. Only rows whose own ParentID is 0 are handled.
        /// </summary>
        public void Class_Order(System.Collections.Hashtable ht, int intParentID)
        {
            int iListParentID;
            int iClassID;
            string strMove;
            int iParentID;
            int iRootID;
            int iPrevID;
            int iNextID;
            int iMinRootID;
            int iMaxRootID;
            int iBotRootID = 0;
            int iBotID;
            DataTable dt;

            iListParentID = Convert.ToInt32(ht["ParentID"]);
            iClassID = Convert.ToInt32(ht["ClassID"]);
            strMove = Convert.ToString(ht["Move"]);

            DataRow dr = dbMS.DataRow("select * from AY_Class where ClassID=" + iClassID);
            iParentID = Convert.ToInt32(dr["ParentID"]);
            iRootID = Convert.ToInt32(dr["RootID"]);
            iPrevID = Convert.ToInt32(dr["PrevID"]);
            iNextID = Convert.ToInt32(dr["NextID"]);
            iMinRootID = dbMS.GetInt("select min(RootID) from AY_Class where ParentID=" + iListParentID);
            iMaxRootID = dbMS.GetInt("select max(RootID) from AY_Class where ParentID=" + iListParentID);

            // Moving up: the row is first taken out of its sibling chain. Its whole group is
            // parked at max+1, a free RootID. The preceding root group moves up by one into the
            // vacated number, and the parked group then takes the preceding root's old number.
            // Example with roots 1, 2, 3, moving 3: group 3 becomes 4, group 2 becomes 3, group 4
            // becomes 2.
            if (strMove == "up" && iParentID == 0 && iMinRootID != iRootID)
            {
                if (iPrevID > 0)
                {
                    dbMS.ExecuteNonQuery("update AY_Class set NextID=" + iNextID + " where ClassID=" + iPrevID);
                }
                if (iNextID > 0)
                {
                    dbMS.ExecuteNonQuery("update AY_Class set PrevID=" + iPrevID + " where ClassID=" + iNextID);
                }
                iMaxRootID++;
                dbMS.ExecuteNonQuery("update AY_Class set RootID=" + iMaxRootID + " where RootID=" + iRootID);
                // "top 1" returns at most the single nearest lower root, so the loop body runs no
                // more than once. It leaves iBotRootID holding that root's original number for the
                // final renumber.
                dt = dbMS.DataTable("select top 1 * from AY_Class where ParentID=0 and RootID<" + iRootID + " order by RootID desc");

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow drDataRow in dt.Rows)
                    {
                        iBotRootID = Convert.ToInt32(drDataRow["RootID"]);
                        iBotID = Convert.ToInt32(drDataRow["ClassID"]);
                        dbMS.ExecuteNonQuery("update AY_Class set RootID=RootID+1 where RootID=" + iBotRootID);
                        dbMS.ExecuteNonQuery("update AY_Class set PrevID=" + iClassID + " where ClassID=" + iBotID);
                        dbMS.ExecuteNonQuery("update AY_Class set NextID=" + iBotID + " where ClassID=" + iClassID);
                    }
                    // The moved row now heads the sibling chain, so its PrevID is cleared after it
                    // has been linked to the row it now precedes.
                    dbMS.ExecuteNonQuery("update AY_Class set PrevID=0 where ClassID=" + iClassID);
                    dbMS.ExecuteNonQuery("update AY_Class set RootID=" + iBotRootID + " where RootID=" + iMaxRootID);
                }
            }

            // Moving down mirrors moving up. The group is parked at max+1, the following root
            // group moves down by one, the moved row is linked after that group's top row with
            // NextID cleared, and the parked group takes the following root's old number. Example
            // with roots 1, 2, 3, moving 1: group 1 becomes 4, group 2 becomes 1, group 4 becomes
            // 2.
            if (strMove == "down" && iParentID == 0 && iMaxRootID != iRootID)
            {
                if (iPrevID > 0)
                {
                    dbMS.ExecuteNonQuery("update AY_Class set NextID=" + iNextID + " where ClassID=" + iPrevID);
                }
                if (iNextID > 0)
                {
                    dbMS.ExecuteNonQuery("update AY_Class set PrevID=" + iPrevID + " where ClassID=" + iNextID);
                }
                iMaxRootID++;
                dbMS.ExecuteNonQuery("update AY_Class set RootID=" + iMaxRootID + " where RootID=" + iRootID);
                dt = dbMS.DataTable("select top 1 * from AY_Class where ParentID=0 and RootID>" + iRootID + " order by RootID");

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow drDataRow in dt.Rows)
                    {
                        iBotRootID = Convert.ToInt32(drDataRow["RootID"]);
                        iBotID = Convert.ToInt32(drDataRow["ClassID"]);
                        dbMS.ExecuteNonQuery("update AY_Class set RootID=RootID-1 where RootID=" + iBotRootID);
                        dbMS.ExecuteNonQuery("update AY_Class set NextID=" + iClassID + " where ClassID=" + iBotID);
                        dbMS.ExecuteNonQuery("update AY_Class set PrevID=" + iBotID + " where ClassID=" + iClassID);
                    }
                    dbMS.ExecuteNonQuery("update AY_Class set NextID=0 where ClassID=" + iClassID);
                    dbMS.ExecuteNonQuery("update AY_Class set RootID=" + iBotRootID + " where RootID=" + iMaxRootID);
                }
            }
        }

        public bool HaveChild(int ClassID)
        {
            // Reads the stored Child counter instead of counting rows, so the result is only as
            // accurate as the counts kept by Add and Del.
            string strChild = "select Child from AY_Class where ClassID=" + ClassID.ToString();
            return dbMS.GetInt(strChild) > 0;
        }

        public string ClassPath(int ClassID, string PagePath)
        {
            string retValue;
            string strWP = dbMS.GetStr("select ParentPath from AY_Class where ClassID=" + ClassID.ToString());
            // Uses the same row set as the DataSet overload. Each row is rendered as
            // "&nbsp;>&nbsp;" followed by a link to PagePath with the ClassID appended; for
            // example, PagePath "list.aspx?id=" gives href=list.aspx?id=5. A null table yields an
            // empty string.
            string cmdText = "select ClassID, ClassName from AY_Class where (ParentPath like '" + strWP + ",%' or ClassID=" + ClassID + ") and Depth>0  order by ParentPath, [Order]";

            DataTable dt = dbMS.DataTable(cmdText);
            if (dt != null)
            {
                string strPath = "";
                foreach (DataRow dr in dt.Rows)
                {
                    strPath = strPath + "&nbsp;>&nbsp;" + "<a href=" + PagePath + dr[0].ToString() + ">" + dr[1].ToString() + "</a>";
                }
                dt.Clear();
                retValue = strPath;
            }
            else
            {
                string strPath = "";
                retValue = strPath;
            }
            return retValue;
        }

        public int ClassIDByName(string ClassName)
        {
            // The quoted name is compared exactly, and the ClassID that GetInt returns for those
            // rows is passed back.
            return dbMS.GetInt("select ClassID from AY_Class where ClassName='" + SqlText(ClassName) + "'");
        }

        public string ClassName(int ClassID)
        {
            return dbMS.GetStr("select ClassName from AY_Class where ClassID=" + ClassID + "");
        }

        // 生成自己和自己的子栏目
        public string ClassIDByParentID(int ClassID)
        {
            // Returns an empty string for 0 and the bare ID, such as "12", for a leaf. For a row
            // with children it returns a comma-wrapped list of the row and all its descendants.
            // Example: 12 with children 14 and 16, where 15 is under 14, gives ",12,15,14,16,".
            // CreateNode adds each child after its own descendants, and the trailing comma is
            // trimmed before the outer commas are added.
            string strClassID = "";
            if (ClassID != 0)
            {
                if (HaveChild(ClassID))
                {                      
                    DataTable dt1 = GetList(0).Tables[0];
                    strClassID = ClassID + ",";
                    CreateNode(ref strClassID, ClassID, dt1);
                    strClassID = strClassID.Substring(0, strClassID.Length - 1);
                    strClassID = "," + strClassID + ",";
                    dt1.Clear();
                }
                else
                {
                    strClassID = "" + ClassID;
                }
            }
            else
            {
                strClassID = "";
            }
            return strClassID;
        }

        // 生成栏目ID号字符串
        public string ClassOR(string strClassID)
        {
            // Splits on commas and skips empty parts, so both wrapped and bare forms from
            // ClassIDByParentID work. Each ID becomes a NodeName='id' term joined with " or ", and
            // Substring(4) removes the leading " or ". Example: ",12,15," gives "NodeName='12' or
            // NodeName='15'". An input with no IDs leaves an empty string, and Substring(4) then
            // throws.
            string strSQL = "";
            string[] arrayClassID = strClassID.Split(',');
            for (int i = 0; i < arrayClassID.Length; i++)
            {
                if (arrayClassID[i] == "")
                {
                    continue;
                }
                strSQL = strSQL + " or NodeName='" + arrayClassID[i] + "'";
            }
            strSQL = strSQL.Substring(4);
            return strSQL;
        }

        // 生成树状栏目ID
        public void CreateNode(ref string strClassID, int ClassID, DataTable dt)
        {
            // Searches the in-memory table for direct children but calls HaveChild for each one,
            // which runs one database query per child. The method recurses before appending the
            // child, so descendants always come before their parent in the string.
            DataRow[] dr = dt.Select("ParentID=" + ClassID);

            for (int i = 0; i < dr.Length; i++)
            {
                DataRow r = dr[i];
                if (HaveChild(Convert.ToInt32(r["ClassID"].ToString())))
                {
                    CreateNode(ref strClassID, Convert.ToInt32(r["ClassID"].ToString()), dt);
                }
                strClassID += r["ClassID"].ToString() + ",";
            }
        }

        #region "栏目导航"
        public string DoClass(string strLinkURL, string strClassID, string strChild)
        {
            string strTemp;
            // Returns an opening anchor without its closing bracket; the caller appends ">", the
            // name and "</a>". A row with children gets a SortPath query carrying its ID. strChild
            // must be numeric, or Convert.ToInt32 throws.
            if (Convert.ToInt32(strChild) > 0)
            {
                strTemp = "<a href='" + strLinkURL + "/Class.aspx?SortPath=" + strClassID + "'";
            }
            else
            {
                strTemp = "<a href='" + strLinkURL + "/Class.aspx'";
            }
            return strTemp;
        }

        public string[] Class_Menu()
        {
            int n;
            string strMenu, strSortID;
            // Element 0 receives the menu HTML and element 1 the link trail.
            string[] ArrResult = new string[2];
            ArrResult[0] = "";
            ArrResult[1] = "";
            DataTable dt = GetList(0).Tables[0];
            DataRow[] dr = dt.Select("ParentID=0");

            strMenu = "";
            strSortID = "首页";
            // With no rows at all, the menu is empty and the trail is just its starting text.
            if (dt.Rows.Count <= 0)//没有栏目时的菜单
            {
                ArrResult[0] = strMenu;
                ArrResult[1] = strSortID;
                return ArrResult;
            }

            n = 0;
            strMenu += "<ul>";
            DataRow[] ds;
            DataRow drSub, drTitle;
            // Every top-level row adds a link to the trail. Only top-level rows with children add
            // menu items: a menutitle item, then one item per direct child with id
            // "menu{parentID}_{n}", where n restarts at 0 for each parent. Top-level rows without
            // children get no menu entry.
            foreach (DataRow r in dr)
            {
                drTitle = r;
                strSortID = strSortID + DoClass(drTitle["ClassDir"].ToString(), drTitle["ClassID"].ToString(), drTitle["Child"].ToString()) + ">" + drTitle["ClassName"] + "</a>";
                if (Convert.ToInt32(drTitle["Child"].ToString()) > 0)
                {
                    strMenu = strMenu + "<li class='menutitle'>" + drTitle["ClassName"].ToString() + "</li>";
                    ds = dt.Select("ParentID=" + drTitle["ClassID"]);
                    for (int j = 0; j < ds.Length; j++)
                    {
                        drSub = ds[j];
                        strMenu = strMenu + "<li id='menu" + drTitle["ClassID"].ToString() + "_" + n + "'><a href='" + drSub["ClassDir"].ToString() + "'>" + drSub["ClassName"].ToString() + "</a></li>";
                        n++;
                    }
                    n = 0;
                }
            }
            strMenu += "</ul>";
            ArrResult[0] = strMenu;
            ArrResult[1] = strSortID;
            return ArrResult;
        }
        #endregion

        public DataSet GetChild(int ParentID)
        {
            // Returns direct children sorted by Order. Passing 0 returns top-level rows, which Add
            // always creates at Order 0, so Order does not rank them.
            string cmdText = "select * from AY_Class where ParentID=" + ParentID + " order by [Order]";
            return dbMS.ExecuteDataSet(cmdText);
        }
    }
}
