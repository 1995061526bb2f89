/*
 * Reads and writes rows of the Article table through one shared Database object, turning each
 * result row into a Model.ArticleModel with Popuplate. Insert and Update register named parameters
 * on that object and then run one parameterised statement. Most other lookups, deletes and flag
 * changes build their SQL by joining integers or caller-supplied text into the command. GetList
 * pairs a count query with a paged query and returns both the page and the total, so callers can
 * render page links. Action and Del remove an article together with its comments, and Action also
 * removes its file records first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using Evratia.Common;
using Evratia.Data;
namespace SELVEVAN.Access
{
        /// <summary>
        /// Data access for articles; every member goes through the db field, so all calls on one
        /// instance share the same Database object.
        /// </summary>
        public class ArticleDA
        {
                /// <summary>
                /// Created once per ArticleDA from the "SELVEVAN" entry. The AddPara calls in
                /// Insert and Update attach to this object, so they must come before the statement
                /// that uses them.
                /// </summary>
                private Database db = DataManager.CreateDB("SELVEVAN");

                public bool IsExist(string Title)
                {
                        // A null title becomes an empty string, and each single quote is doubled
                        // so a title such as O'Neil stays inside the quoted SQL literal.
                        string safeTitle = Title == null ? "" : Title.Replace("'", "''");
                        int totalCount = db.GetInt("SELECT Count(ID) as total from Article where Title='" + safeTitle + "'");
                        // Any count above zero means at least one article already has this exact
                        // title.
                        if (totalCount <= 0)
                        {
                                return false;
                        }
                        else
                        {
                                return true;
                        }
                }

                public int Insert(Model.ArticleModel model)
                {
                        // Each parameter name here must match an @placeholder below; the values go
                        // to the database as parameters rather than being spliced into the SQL
                        // text.
                        db.AddPara("ClassID", model.ClassID);
                        db.AddPara("Title", model.Title);
                        db.AddPara("TitleColor", model.TitleColor);
                        db.AddPara("SubTitle", model.SubTitle);
                        db.AddPara("Author", model.Author);
                        db.AddPara("Source", model.Source);
                        db.AddPara("Editor", model.Editor);
                        db.AddPara("KeyWords", model.KeyWords);
                        db.AddPara("Intro", model.Intro);
                        db.AddPara("Content", model.Content);
                        db.AddPara("PicUrl", model.PicUrl);
                        db.AddPara("Hits", model.Hits);
                        db.AddPara("IsPic", model.IsPic);
                        db.AddPara("IsTop", model.IsTop);
                        db.AddPara("IsElite", model.IsElite);
                        db.AddPara("IsPass", model.IsPass);
                        db.AddPara("IsSlide", model.IsSlide);
                        db.AddPara("IsTitleNews", model.IsTitleNews);
                        db.AddPara("TitleUrl", model.TitleUrl);
                        db.AddPara("AddTime", model.AddTime);
                        db.AddPara("DatePath", model.DatePath);
                        db.AddPara("FilePath", model.FilePath);
                        db.AddPara("UserName", model.UserName);

                        string strsql = "insert into Article(ClassID,Title,TitleColor,SubTitle,Author,Source,Editor,KeyWords,Intro,Content";
                        strsql +=",PicUrl,Hits,IsPic,IsTop,IsElite,IsPass,IsSlide,IsTitleNews,TitleUrl,AddTime,DatePath,FilePath,UserName)";
                        strsql += "values(@ClassID,@Title,@TitleColor,@SubTitle,@Author,@Source,@Editor,@KeyWords,@Intro,@Content,@PicUrl,@Hits,@IsPic";
                        strsql += ",@IsTop,@IsElite,@IsPass,@IsSlide,@IsTitleNews,@TitleUrl,@AddTime,@DatePath,@FilePath,@UserName)";
                        // The trailing SELECT @@IDENTITY makes the batch yield the identity value
                        // generated by this insert, which GetInt returns as the new article ID.
                        strsql += "; SELECT @@IDENTITY";

                        return db.GetInt(strsql);
                }

                public int GetMaxID()
                {
                        // Returns the highest ID currently in Article, read through GetInt.
                        return db.GetInt("SELECT Max(ID) as total from Article");
                }

                public Model.ArticleModel GetModel(int ID)
                {
                        // Returns null when no article has this ID; otherwise the single row is
                        // mapped by Popuplate.
                        DataRow dr = db.DataRow("SELECT TOP 1 *  FROM Article WHERE	ID=" + ID);
                        if (dr == null)
                        {
                                return null;
                        }
                        return Popuplate(dr);
                }

                public Model.ArticleModel GetModel(string cmdText)
                {
                        // Runs the caller's full SQL text as given. The first row it yields must
                        // contain every column that Popuplate reads.
                        DataRow dr = db.DataRow(cmdText);
                        if (dr == null)
                        {
                                return null;
                        }
                        return Popuplate(dr);

                }

                public void Update(Model.ArticleModel model)
                {
                        // Same parameter set as Insert, but without DatePath and FilePath, so an
                        // update leaves those two columns unchanged; ID is added last to feed the
                        // WHERE clause.
                        db.AddPara("ClassID", model.ClassID);
                        db.AddPara("Title", model.Title);
                        db.AddPara("TitleColor", model.TitleColor);
                        db.AddPara("SubTitle", model.SubTitle);
                        db.AddPara("Author", model.Author);
                        db.AddPara("Source", model.Source);
                        db.AddPara("Editor", model.Editor);
                        db.AddPara("KeyWords", model.KeyWords);
                        db.AddPara("Intro", model.Intro);
                        db.AddPara("Content", model.Content);
                        db.AddPara("PicUrl", model.PicUrl);
                        db.AddPara("Hits", model.Hits);
                        db.AddPara("IsPic", model.IsPic);
                        db.AddPara("IsTop", model.IsTop);
                        db.AddPara("IsElite", model.IsElite);
                        db.AddPara("IsPass", model.IsPass);
                        db.AddPara("IsSlide", model.IsSlide);
                        db.AddPara("IsTitleNews", model.IsTitleNews);
                        db.AddPara("TitleUrl", model.TitleUrl);
                        db.AddPara("AddTime", model.AddTime);
                        db.AddPara("UserName", model.UserName);
                        db.AddPara("ID", model.ID);

                        string strsql = "update Article Set ClassID=@ClassID,Title=@Title,TitleColor=@TitleColor,SubTitle=@SubTitle,Author=@Author,Source=@Source";
                        strsql +=",Editor=@Editor,KeyWords=@KeyWords,Intro=@Intro,Content=@Content,PicUrl=@PicUrl,Hits=@Hits,IsPic=@IsPic";
                        strsql += ",IsTop=@IsTop,IsElite=@IsElite,IsPass=@IsPass,IsSlide=@IsSlide,IsTitleNews=@IsTitleNews,TitleUrl=@TitleUrl";
                        strsql += ",AddTime=@AddTime,UserName=@UserName WHERE ID=@ID";

                        // Runs as a non-query, so the caller gets no count of affected rows.
                        db.ExecuteNonQuery(strsql);
                }

                public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
                {
                        // The total is counted with the same filter that the page query uses, so
                        // the page count matches the filtered set.
                        string strsql = "SELECT count(*) FROM Article";
                        int count;

                        // When the filter is blank by ValidateHelper's test, the count covers the
                        // whole table and no WHERE is added.
                        if (!ValidateHelper.IsBlank(sWhere))
                        {
                                strsql = strsql + " WHERE " + sWhere;
                        }
                        count = db.GetInt(strsql);
                        // PageHelper builds the page query from the page size, the page index, the
                        // total just counted, the table, the column list, the ID and AddTime
                        // columns, a false flag and the raw filter.
                        strsql = PageHelper.Paging(PageSize, CurrentPageIndex, count, "Article", "*", "ID", "AddTime", false, sWhere);
                        ArrayList m = new ArrayList();
                        DataTable dt = db.DataTable(strsql);

                        foreach (DataRow dr in dt.Rows)
                        {
                                m.Add(this.Popuplate(dr));
                        }

                        // The result is a two-slot array: slot 0 holds the ArticleModel[] for this
                        // page and slot 1 holds the boxed int total. Callers cast each slot back,
                        // for example (int)all[1].
                        Object[] all = new Object[2];
                        all[0] = (Model.ArticleModel[])m.ToArray(typeof(Model.ArticleModel));
                        all[1] = count;
                        return all;
                }

                public Model.ArticleModel[] GetList(string cmdText)
                {
                        ArrayList m = new ArrayList();
                        // Maps every row of the caller's query, so that query must return all the
                        // columns Popuplate reads. An empty result gives an empty array, not null.
                        DataTable dt = db.DataTable(cmdText);

                        foreach (DataRow dr in dt.Rows)
                        {
                                m.Add(Popuplate(dr));
                        }
                        return (Model.ArticleModel[])m.ToArray(typeof(Model.ArticleModel));
                }

                public void Del(int ID)
                {
                        // The article row is deleted first, then its comments, which are the
                        // ay_Comment rows with InfoID equal to the article ID and CommentType 1.
                        db.ExecuteNonQuery("DELETE Article WHERE	ID=" + ID);
                        db.ExecuteNonQuery("DELETE ay_Comment WHERE	InfoID=" + ID + " AND CommentType=1");
                }

                public void Action(string Action, string ID, int ClassID)
                {
                        string sqlstr = "";
                        // A null action or an ID that does not parse as an int ends the call
                        // before any SQL runs.
                        if (Action == null) return;

                        int articleID;
                        if (!int.TryParse(ID, out articleID))
                        {
                                return;
                        }
                        // The ID string has already passed int.TryParse, so only numeric text
                        // reaches these statements. An action that matches no case runs nothing.
                        switch (Action)
                        {
                                case "del": //删除  
                                        // Removes file records matched by both ClassID and
                                        // ArticleID, then the article, then its type-1 comments,
                                        // as three separate statements.
                                        sqlstr = "DELETE ArticleFiles WHERE	ClassID=" + ClassID + " AND ArticleID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        sqlstr = "DELETE Article WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        sqlstr = "DELETE ay_Comment WHERE	InfoID=" + ID + " AND CommentType=1";
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "pass":	//通过
                                        // Each flag case writes '1' or '0' into a single column of
                                        // the one article, touching nothing else.
                                        sqlstr = "UPDATE Article SET IsPass='1' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "unpass":	//未通过
                                        sqlstr = "UPDATE Article SET IsPass='0' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "elite":	//精华
                                        sqlstr = "UPDATE Article SET IsElite='1' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "unelite":	//取消精华
                                        sqlstr = "UPDATE Article SET IsElite='0' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "top":	//置顶
                                        sqlstr = "UPDATE Article SET IsTop='1' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "untop":	//取消置顶
                                        sqlstr = "UPDATE Article SET IsTop='0' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "slide":	//滚动
                                        sqlstr = "UPDATE Article SET IsSlide='1' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                                case "unslide":	//取消滚动
                                        sqlstr = "UPDATE Article SET IsSlide='0' WHERE	ID=" + ID;
                                        db.ExecuteNonQuery(sqlstr);
                                        break;
                        }
                }

                public DataSet Article(string cmdText)
                {
                        // Passes the caller's SQL straight through and returns the whole DataSet.
                        return db.ExecuteDataSet(cmdText);
                }

                public DataSet MinMax(DateTime d1, DateTime d2)
                {
                        // The two DateTime values are written into the SQL as quoted text using
                        // their default ToString form. Unit is the day difference from d1 to
                        // AddTime, and ItemCounter is the day difference from AddTime to d2. For
                        // example, a row added 3 days after d1 and 5 days before d2 gets Unit 3
                        // and ItemCounter 5.
                        string sql = "select ID ,DatePath,'Unit'=(datediff(day,'" + d1 + "',addtime)),'ItemCounter'=(datediff(day,addtime,'" + d2 + "'))from Article ";
                        return db.ExecuteDataSet(sql);
                }

                public DataSet mdate_init()
                {
                        // Selects ID, DatePath and Hits for every article, with no filter.
                        string cmdText = "select ID ,DatePath,Hits from Article";
                        return db.ExecuteDataSet(cmdText);

                }

        public void Article_Hit(int ID)
        {
            // The increment happens inside the database in a single UPDATE, so no value is read
            // back into the code first.
            db.ExecuteNonQuery("UPDATE Article SET Hits=Hits+1 WHERE ID=" + ID.ToString());
        }

        #region Popuplate方法
        /// <summary>
        /// 根据数据行构建文章模型
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>文章模型</returns>
        protected Model.ArticleModel Popuplate(DataRow dr)
                {
                        // Builds a model from one row; the row must carry every column named
                        // below, including class columns such as ClassName, ClassDir and
                        // ClassTemplate. DataRow's indexer throws when a named column is absent.
                        Model.ArticleModel model = new Model.ArticleModel();
                        model.ID = ConvertHelper.ToInt(dr["ID"]);
                        model.ClassID = ConvertHelper.ToInt(dr["ClassID"]);
                        model.Title = ConvertHelper.ToString(dr["Title"]);
                        // The second argument is the fallback string handed to ConvertHelper for
                        // this column; TitleColor uses the value given here, while Intro and
                        // TitleUrl use an empty string.
                        model.TitleColor = ConvertHelper.ToString(dr["TitleColor"], "blak");
                        model.SubTitle = ConvertHelper.ToString(dr["SubTitle"]);
                        model.Author = ConvertHelper.ToString(dr["Author"]);
                        model.Source = ConvertHelper.ToString(dr["Source"]);
                        model.Editor = ConvertHelper.ToString(dr["Editor"]);
                        model.KeyWords = ConvertHelper.ToString(dr["KeyWords"]);

                        model.PicUrl = ConvertHelper.ToString(dr["PicUrl"]);
                        model.DatePath = ConvertHelper.ToString(dr["DatePath"]);
                        model.FilePath = ConvertHelper.ToString(dr["FilePath"]);
                        model.Intro = ConvertHelper.ToString(dr["Intro"], "");
                        model.Content = ConvertHelper.ToString(dr["Content"]);
                        // DownUrls is read here, but Insert and Update never write it.
                        model.DownUrls = ConvertHelper.ToString(dr["DownUrls"]);
                        // Hits and all the Is* flags are read as ints, matching the '0' and '1'
                        // values that Action writes.
                        model.Hits = ConvertHelper.ToInt(dr["Hits"]);
                        model.IsPic = ConvertHelper.ToInt(dr["IsPic"]);
                        model.IsTop = ConvertHelper.ToInt(dr["IsTop"]);
                        model.IsElite = ConvertHelper.ToInt(dr["IsElite"]);
                        model.IsPass = ConvertHelper.ToInt(dr["IsPass"]);
                        model.IsSlide = ConvertHelper.ToInt(dr["IsSlide"]);
                        model.IsTitleNews = ConvertHelper.ToInt(dr["IsTitleNews"]);
                        model.TitleUrl = ConvertHelper.ToString(dr["TitleUrl"], "");
                        // AddTime goes through ConvertHelper.ToDateTime, the only date conversion
                        // in this mapping.
                        model.AddTime = ConvertHelper.ToDateTime(dr["AddTime"]);
                        model.UserName = ConvertHelper.ToString(dr["UserName"]);
                        model.ClassName = ConvertHelper.ToString(dr["ClassName"]);
                        model.ClassDir = ConvertHelper.ToString(dr["ClassDir"]);
                        model.ClassTitle = ConvertHelper.ToString(dr["ClassTitle"]);
                        model.MetaKeyWord = ConvertHelper.ToString(dr["MetaKeyWord"]);
                        model.MetaDescript = ConvertHelper.ToString(dr["MetaDescript"]);
                        model.ClassNav = ConvertHelper.ToString(dr["ClassNav"]);
                        model.ClassTemplate = ConvertHelper.ToString(dr["ClassTemplate"]);
                        model.FileTemplate = ConvertHelper.ToString(dr["FileTemplate"]);
                        // The model is fully populated only from the row; no defaults beyond the
                        // fallbacks above are applied.
                        return model;
                }
                #endregion


        }
}
