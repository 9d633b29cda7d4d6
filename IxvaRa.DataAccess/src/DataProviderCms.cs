/*
 * Builds SQL for tables whose names start with a configured prefix and runs it through the shared
 * DbHelperCms instance, covering remark classes, favorites, news classes, tag keys and a free-form
 * search. Single-row insert, update, delete and lookup use positional OLE DB parameters, while
 * list methods paste caller-supplied where and order-by text straight into the query. Results come
 * back as a DataSet, as an open IDataReader, or as entities filled field by field from a reader
 * row. The search path turns a list of column conditions into a where clause with literal values,
 * counts the matches, then asks SplitPages for one page of rows. Insert methods report the new id
 * by reading the table's current maximum id after the statement runs.
 */
using System;
using System.Data;
using System.Text;
using System.Globalization;
using System.Data.OleDb;
using IxvaRa.Entity;
using IxvaRa.Data.Interface;
using IxvaRa.Data.Profile;
using System.Collections.Generic;

namespace IxvaRa.Data.Access
{
    /// <summary>
    /// 数据层
    /// </summary>
    public partial class DataProviderCms : IDataProviderCms
    {
        /// <summary>
        /// 数据表前缀
        /// </summary>
        private static string sPre
        {
            // Evaluated on every access, so each query uses whatever prefix the configuration
            // instance holds at that moment.
            get { return IxvaRa.Configs.BaseCinfigs.ConfigsControl.Instance.TablePrefix; }
        }

        #region RemarkClass

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int RemarkClass_GetMaxId()
        {
            // RemarkClass_Add uses this to report the id of the row it just inserted; the value is
            // simply the largest id at the time of the call.
            return DbHelperCms.Instance.GetMaxID("id", "RemarkClass");
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool RemarkClass_Exists(int id)
        {
            // The query counts rows with this id, and the helper turns that count into the boolean
            // result.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(1) from  {0}RemarkClass", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            return DbHelperCms.Instance.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int RemarkClass_Add(IxvaRa.Entity.RemarkClass model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into  {0}RemarkClass(", sPre);
            strSql.Append("ClassName,IsSystem)");
            strSql.Append(" values (");
            strSql.Append("@ClassName,@IsSystem)");
            // OLE DB binds parameters by position, not by name, so the array order must match the
            // order of the @ placeholders in the SQL text.
            OleDbParameter[] parameters = {
					new OleDbParameter("@ClassName", OleDbType.VarChar,100),
					new OleDbParameter("@IsSystem", OleDbType.SmallInt,1)};
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.IsSystem;

            // ExecuteScalar only runs the insert here; its return value is dropped and the id
            // comes from the next line.
            DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // Returns the highest id in the table, which is the inserted row's id only if no other
            // insert lands between the two calls.
            return RemarkClass_GetMaxId();
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void RemarkClass_Update(IxvaRa.Entity.RemarkClass model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update {0}RemarkClass set ", sPre);
            strSql.Append("ClassName=@ClassName,");
            strSql.Append("IsSystem=@IsSystem");
            strSql.Append(" where id=@id ");
            // @id comes last to match its place in the where clause after the set list; moving it
            // would bind values to the wrong columns.
            OleDbParameter[] parameters = {
					new OleDbParameter("@ClassName", OleDbType.VarChar,100),
					new OleDbParameter("@IsSystem", OleDbType.SmallInt,1),
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.IsSystem;
            parameters[2].Value = model.id;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void RemarkClass_Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from  {0}RemarkClass ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public IxvaRa.Entity.RemarkClass RemarkClass_GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            // top 1 together with the id filter limits the result to at most one row.
            strSql.AppendFormat("select  top 1 id,ClassName,IsSystem from  {0}RemarkClass ", sPre);
            strSql.Append(" where id=@id ");

            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            IxvaRa.Entity.RemarkClass model = new IxvaRa.Entity.RemarkClass();
            DataSet ds = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters);
            // An empty result makes the method return null instead of a blank entity, so callers
            // must check for null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull converts to an empty string, so these checks keep the entity's default
                // value for null columns instead of letting int.Parse throw.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.ClassName = ds.Tables[0].Rows[0]["ClassName"].ToString();
                if (ds.Tables[0].Rows[0]["IsSystem"].ToString() != "")
                {
                    // Convert.ToBoolean accepts the numeric or boolean value the provider returns,
                    // so 1 becomes true and 0 becomes false.
                    model.IsSystem = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsSystem"]);
                }
            }
            else
            {
                return null;
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet RemarkClass_GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ClassName,IsSystem ");
            strSql.AppendFormat(" from  {0}RemarkClass ", sPre);
            // strWhere is pasted into the SQL as written, so it must be a complete condition with
            // its own quoting; it must not be null because Trim is called on it, and blank text
            // returns the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperCms.Instance.ExecuteDataset(CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet RemarkClass_GetList(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of zero or less leaves out the TOP clause and returns every matching row; Top 5
            // yields select  top 5 id,ClassName,IsSystem followed by the from clause.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" id,ClassName,IsSystem ");
            strSql.AppendFormat(" from  {0}RemarkClass ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Unlike the where clause, the order by is always appended, so fieldOrder must hold a
            // non-empty column list.
            strSql.Append(" order by " + fieldOrder);
            return DbHelperCms.Instance.ExecuteDataset(CommandType.Text, strSql.ToString());
        }

        #endregion

        #region  Favorite

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Favorite_Add(IxvaRa.Entity.Favorite model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}Favorite(", sPre);
            strSql.Append("ContentID,ClassID,FavType,AddDateTime,UserName,UserID,UserNiName)");
            strSql.Append(" values (");
            strSql.Append("@ContentID,@ClassID,@FavType,@AddDateTime,@UserName,@UserID,@UserNiName)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ContentID", OleDbType.Integer,4),
					new OleDbParameter("@ClassID", OleDbType.Integer,4),
					new OleDbParameter("@FavType", OleDbType.Integer,4),
					new OleDbParameter("@AddDateTime", OleDbType.Date),
					new OleDbParameter("@UserName", OleDbType.VarChar,50),
					new OleDbParameter("@UserID", OleDbType.Integer,4),
					new OleDbParameter("@UserNiName", OleDbType.VarChar,50)};
            parameters[0].Value = model.ContentID;
            parameters[1].Value = model.ClassID;
            parameters[2].Value = model.FavType;
            // AddDateTime is bound as an OLE DB Date, so the model's DateTime is passed without
            // any string formatting.
            parameters[3].Value = model.AddDateTime;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.UserID;
            parameters[6].Value = model.UserNiName;

            DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // Returns the largest ID in the Favorite table after the insert, the same approach
            // RemarkClass_Add takes through its GetMaxId wrapper.
            return DbHelperCms.Instance.GetMaxID("ID", "Favorite");
        }
        /// <summary>
        /// Removes the given user's favorites for the content with this id; the FavType 0 filter
        /// leaves favorites of type 1 with the same number in place.
        /// </summary>
        public void Favorite_DeleteOFContent(int ContentID,string UserName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}Favorite ", sPre);
            strSql.Append(" where ContentID=@ID AND UserName=@UserName and FavType=0 ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
                     new OleDbParameter("@UserName", OleDbType.VarChar,100)};
            parameters[0].Value = ContentID;
            parameters[1].Value = UserName;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes the given user's favorites whose ContentID column equals the given number and
        /// whose FavType is 1, leaving type 0 favorites with that number untouched.
        /// </summary>
        public void Favorite_DeleteOFClass(int ContentID, string UserName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}Favorite ", sPre);
            strSql.Append(" where ContentID=@ID AND UserName=@UserName and FavType=1 ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
                     new OleDbParameter("@UserName", OleDbType.VarChar,100)};
            parameters[0].Value = ContentID;
            parameters[1].Value = UserName;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<IxvaRa.Entity.Favorite> Favorite_GetListArr(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,ContentID,ClassID,FavType,AddDateTime,UserName,UserID,UserNiName ");
            strSql.AppendFormat(" FROM  {0}Favorite ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // fieldOrder is always appended and must not be empty, and strWhere is inserted raw
            // and must not be null.
            strSql.Append(" order by " + fieldOrder);

            List<IxvaRa.Entity.Favorite> arrList = new List<IxvaRa.Entity.Favorite>();

            // The using block closes the reader before the list is returned, even if binding a row
            // throws.
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    arrList.Add(Favorite_ReaderBind(dataReader));
                }
            }
            return arrList;
        }

        /// <summary>
        /// Fills one Favorite from the reader's current row, so the reader must already be
        /// positioned on a row and expose every column named below.
        /// </summary>
        public IxvaRa.Entity.Favorite Favorite_ReaderBind(IDataReader dataReader)
        {
            IxvaRa.Entity.Favorite model = new IxvaRa.Entity.Favorite();
            // Numeric and date columns are converted through their string form; the empty string
            // that DBNull gives skips the field and leaves its default.
            if (dataReader["ID"].ToString() != "")
            {
                model.ID = int.Parse(dataReader["ID"].ToString());
            }
            if (dataReader["ContentID"].ToString() != "")
            {
                model.ContentID = int.Parse(dataReader["ContentID"].ToString());
            }
            if (dataReader["ClassID"].ToString() != "")
            {
                model.ClassID = int.Parse(dataReader["ClassID"].ToString());
            }
            if (dataReader["FavType"].ToString() != "")
            {
                model.FavType = int.Parse(dataReader["FavType"].ToString());
            }
            if (dataReader["AddDateTime"].ToString() != "")
            {
                // DateTime.Parse reads text produced by ToString under the current culture, so the
                // round trip relies on both steps using the same culture.
                model.AddDateTime = DateTime.Parse(dataReader["AddDateTime"].ToString());
            }
            // String columns are copied through ToString, so a null column becomes an empty string
            // rather than null.
            model.UserName = dataReader["UserName"].ToString();
            if (dataReader["UserID"].ToString() != "")
            {
                model.UserID = int.Parse(dataReader["UserID"].ToString());
            }
            model.UserNiName = dataReader["UserNiName"].ToString();
            return model;
        }

        #endregion

        #region SearchCustom
        /// <summary>
        /// 获得记录数
        /// </summary>
        private int SearchCustom_GetCount(string strWhere, string TableNames)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) ");
            // TableNames goes in as given, with no prefix added, so the caller supplies the full
            // table name text.
            strSql.AppendFormat(" from  {0} ", TableNames);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // -1 is kept as the result only when the reader returns no row; if several rows came
            // back, the last one read would win.
            int resultCount = -1;
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    resultCount = int.Parse(dataReader[0].ToString());
                }
            }
            return resultCount;
        }

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IDataReader SearchCustom_GetListPages(int PageIndex, int PageSize, IxvaRa.Entity.SearchCustom.SearchModel sm, ref int ResultCount)
        {
            // Order is fixed to the highest id first, whatever the search model holds.
            string OrderSql = "id desc"; //获取排序语句
            string WhereSql = GetWhere(sm); //获取查询条件语句
            // The count runs before the page query with the same where text, so ResultCount covers
            // all matching rows rather than this page only.
            ResultCount = SearchCustom_GetCount(WhereSql, sm.TableNames);
            // An empty string goes in the position where FriendLik.WebSiteInfo_GetListPages passes
            // its table prefix.
            string SetSql = SplitPages.GetSplitPagesSql(sm.TableNames, PageSize, PageIndex, sm.SelectColumns, "id", OrderSql, WhereSql, ""); //获取查询记录集语句
            // The reader is returned open; the caller owns it and must dispose it.
            return DbHelperCms.Instance.ExecuteReader(CommandType.Text, SetSql);
        }
        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Doubling each single quote keeps the value inside its quoted literal, so O'Brien
            // becomes O''Brien; null converts to an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// 将值转换为数字常量
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            // Boolean values become the literals True and False rather than being parsed as
            // numbers.
            if (value is bool)
            {
                return (bool)value ? "True" : "False";
            }
            // Strings and null go through decimal.Parse with the invariant culture, so "12.50"
            // gives 12.50, while null turns into an empty string and, like non-numeric text,
            // throws FormatException; other values use Convert.ToDecimal.
            decimal number = (value == null || value is string)
                ? decimal.Parse(Convert.ToString(value), NumberStyles.Float, CultureInfo.InvariantCulture)
                : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            // The invariant culture always writes a dot as the decimal separator, whatever the
            // server culture is.
            return number.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// 获取查询条件子句
        /// </summary>
        /// <param name="sm"></param>
        /// <returns></returns>
        private string GetWhere(IxvaRa.Entity.SearchCustom.SearchModel sm)
        {
            List<IxvaRa.Entity.SearchCustom.ColumnModel> WhereColumns = sm.WhereColumns;
            StringBuilder strSql = new StringBuilder();
            // Each column adds one condition followed by its connector, and that connector joins
            // it to the next column, so the last column's connector is cut off below.
            foreach (IxvaRa.Entity.SearchCustom.ColumnModel cm in WhereColumns)
            {
            
                // Like wraps the escaped value in percent signs to match it anywhere in the
                // column, so value ab gives Name like '%ab%'.
                if (cm.sWhere == BLL.SearchCustom.ESearhWhere.Like)
                {
                    strSql.AppendFormat(" {0} like '%{1}%' ", cm.SearchColumn, EscapeSqlText(cm.ColumnValue));
                }
                else if (cm.sWhere == BLL.SearchCustom.ESearhWhere.GT)
                {
                    // GT, LT and non-string Eq place the value unquoted, so it must convert to a
                    // number through ToSqlNumber.
                    strSql.AppendFormat(" {0} > {1} ", cm.SearchColumn, ToSqlNumber(cm.ColumnValue));
                }
                else if (cm.sWhere == BLL.SearchCustom.ESearhWhere.Eq)
                {
                    // Only String columns get a quoted literal for equality; every other data type
                    // is compared as a number.
                    if (cm.DataType == BLL.SearchCustom.EColumnDataType.String)
                    {
                        strSql.AppendFormat(" {0} = '{1}' ", cm.SearchColumn, EscapeSqlText(cm.ColumnValue));
                    }
                    else
                    {
                        strSql.AppendFormat(" {0} = {1} ", cm.SearchColumn, ToSqlNumber(cm.ColumnValue));
                    }
                }
                else if (cm.sWhere == BLL.SearchCustom.ESearhWhere.LT)
                {
                    strSql.AppendFormat(" {0} < {1} ", cm.SearchColumn, ToSqlNumber(cm.ColumnValue));
                }
                // With a single column no connector is added, so nothing needs trimming
                // afterwards.
                if (WhereColumns.Count > 1)
                {
                    // AndOr equal to 1 means or and any other value means and; both connector
                    // strings are five characters long, which the trim below relies on.
                    if (cm.AndOr == 1) strSql.Append(" or  ");
                    else strSql.Append(" and ");
                }
            }
            if (WhereColumns.Count > 1)
            {
                // Drops the last connector: Name Like ab with AndOr 0, then Age GT 30, builds
                // Name like '%ab%'  and  Age > 30  and , and cutting five characters leaves  Name
                // like '%ab%'  and  Age > 30 .
                strSql.Remove(strSql.Length - 5, 5);
            }
            // An empty WhereColumns list gives an empty string, which SearchCustom_GetCount treats
            // as no filter.
            return strSql.ToString();
        }
        #endregion
        #region NewsClass
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int NewsClass_GetMaxId()
        {
            // Supplies the id that NewsClass_Add returns after its insert.
            return DbHelperCms.Instance.GetMaxID("ID", "NewsClass");
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool NewsClass_Exists(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(1) from  {0}NewsClass", sPre);
            strSql.Append(" where ID=@ID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
            parameters[0].Value = ID;

            return DbHelperCms.Instance.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int NewsClass_Add(IxvaRa.Entity.NewsClass model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}NewsClass(", sPre);
            strSql.Append("ClassName,OrderID,ParentID,HtmlName,Info,TitleStyle,ContentHtmlName,ClassHtmlNameRule,SeoTitle,dayHits,weekHits,monthhits,lasthitstime,hits,SeoKeyWord,SeoDescription,OutLike,IsCanAddContent,ContentModelID,ContentTemID,ClassTemID,ClassModelID,Annex1,Annex2,Annex3,Annex4,Annex5,Annex6,Annex7,Annex8,SubClassAddName,SubClassTemID,SubClassModelID,SubDefaultContentModelID,SubDefaultContentTemID,SubIsCanAddSub,SubIsCanAddContent,IsCanAddSub,ListTemID,CommentNum,FavorableNum,UserID,UserName,UserNiName)");
            strSql.Append(" values (");
            strSql.Append("@ClassName,@OrderID,@ParentID,@HtmlName,@Info,@TitleStyle,@ContentHtmlName,@ClassHtmlNameRule,@SeoTitle,@dayHits,@weekHits,@monthhits,@lasthitstime,@hits,@SeoKeyWord,@SeoDescription,@OutLike,@IsCanAddContent,@ContentModelID,@ContentTemID,@ClassTemID,@ClassModelID,@Annex1,@Annex2,@Annex3,@Annex4,@Annex5,@Annex6,@Annex7,@Annex8,@SubClassAddName,@SubClassTemID,@SubClassModelID,@SubDefaultContentModelID,@SubDefaultContentTemID,@SubIsCanAddSub,@SubIsCanAddContent,@IsCanAddSub,@ListTemID,@CommentNum,@FavorableNum,@UserID,@UserName,@UserNiName)");
            // The 44 parameters bind by position, so the column list, the @ placeholder list and
            // the Value assignments below must stay in the same order; adding a column means
            // changing all three.
            OleDbParameter[] parameters = {
						new OleDbParameter("@ClassName", OleDbType.VarChar,50),
						new OleDbParameter("@OrderID", OleDbType.Integer,4),
						new OleDbParameter("@ParentID", OleDbType.Integer,4),
						new OleDbParameter("@HtmlName", OleDbType.VarChar,300),
						new OleDbParameter("@Info", OleDbType.LongVarChar),
                        new OleDbParameter("@TitleStyle", OleDbType.VarChar,200),
                        new OleDbParameter("@ContentHtmlName", OleDbType.VarChar,300),    
                        new OleDbParameter("@ClassHtmlNameRule", OleDbType.VarChar,300),    
					    new OleDbParameter("@SeoTitle", OleDbType.VarChar,300),       
						new OleDbParameter("@dayHits", OleDbType.Integer,4),       
						new OleDbParameter("@weekHits", OleDbType.Integer,4),                 
						new OleDbParameter("@monthhits", OleDbType.Integer,4),      
						new OleDbParameter("@lasthitstime", OleDbType.Date),      
						new OleDbParameter("@hits", OleDbType.Integer,4),     
						new OleDbParameter("@SeoKeyWord", OleDbType.VarChar,500),      
						new OleDbParameter("@SeoDescription", OleDbType.VarChar,500),
						new OleDbParameter("@OutLike", OleDbType.VarChar,300),
						new OleDbParameter("@IsCanAddContent", OleDbType.SmallInt,1),     
						new OleDbParameter("@ContentModelID", OleDbType.Guid,16),  
						new OleDbParameter("@ContentTemID", OleDbType.Guid,16),
						new OleDbParameter("@ClassTemID", OleDbType.Guid,16),
						new OleDbParameter("@ClassModelID", OleDbType.Guid,16),						
						new OleDbParameter("@Annex1", OleDbType.VarChar,100),
						new OleDbParameter("@Annex2", OleDbType.VarChar,200),
						new OleDbParameter("@Annex3", OleDbType.VarChar,300),
						new OleDbParameter("@Annex4", OleDbType.VarChar,400),
						new OleDbParameter("@Annex5", OleDbType.VarChar,500),
						new OleDbParameter("@Annex6", OleDbType.VarChar,600),
						new OleDbParameter("@Annex7", OleDbType.VarChar,700),
						new OleDbParameter("@Annex8", OleDbType.VarChar,800),
						new OleDbParameter("@SubClassAddName", OleDbType.VarChar,50),
						new OleDbParameter("@SubClassTemID", OleDbType.Guid,16),
						new OleDbParameter("@SubClassModelID", OleDbType.Guid,16),
						new OleDbParameter("@SubDefaultContentModelID", OleDbType.Guid,16),
						new OleDbParameter("@SubDefaultContentTemID", OleDbType.Guid,16),
						new OleDbParameter("@SubIsCanAddSub", OleDbType.SmallInt,1),
						new OleDbParameter("@SubIsCanAddContent", OleDbType.SmallInt,1),
						new OleDbParameter("@IsCanAddSub", OleDbType.SmallInt,1),
						new OleDbParameter("@ListTemID", OleDbType.Guid,16),
                        new OleDbParameter("@CommentNum", OleDbType.Integer,4),
                        new OleDbParameter("@FavorableNum", OleDbType.Integer,4),				
						new OleDbParameter("@UserID", OleDbType.Integer,4),
						new OleDbParameter("@UserName", OleDbType.VarChar,50),
						new OleDbParameter("@UserNiName", OleDbType.VarChar,50)};
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.OrderID;
            parameters[2].Value = model.ParentID;
            parameters[3].Value = model.HtmlName;
            parameters[4].Value = model.Info;
            parameters[5].Value = model.TitleStyle;
            parameters[6].Value = model.ContentHtmlName;
            parameters[7].Value = model.ClassHtmlNameRule;
            parameters[8].Value = model.SeoTitle;
            parameters[9].Value = model.dayHits;
            parameters[10].Value = model.weekHits;
            parameters[11].Value = model.monthhits;
            parameters[12].Value = model.lasthitstime;
            parameters[13].Value = model.hits;
            parameters[14].Value = model.SeoKeyWord;
            parameters[15].Value = model.SeoDescription;
            parameters[16].Value = model.OutLike;
            parameters[17].Value = model.IsCanAddContent;
            parameters[18].Value = model.ContentModelID;
            parameters[19].Value = model.ContentTemID;
            parameters[20].Value = model.ClassTemID;
            parameters[21].Value = model.ClassModelID;
            parameters[22].Value = model.Annex1;
            parameters[23].Value = model.Annex2;
            parameters[24].Value = model.Annex3;
            parameters[25].Value = model.Annex4;
            parameters[26].Value = model.Annex5;
            parameters[27].Value = model.Annex6;
            parameters[28].Value = model.Annex7;
            parameters[29].Value = model.Annex8;
            parameters[30].Value = model.SubClassAddName;
            parameters[31].Value = model.SubClassTemID;
            parameters[32].Value = model.SubClassModelID;
            parameters[33].Value = model.SubDefaultContentModelID;
            parameters[34].Value = model.SubDefaultContentTemID;
            parameters[35].Value = model.SubIsCanAddSub;
            parameters[36].Value = model.SubIsCanAddContent;
            parameters[37].Value = model.IsCanAddSub;
            parameters[38].Value = model.ListTemID;
            parameters[39].Value = model.CommentNum;
            parameters[40].Value = model.FavorableNum;
            parameters[41].Value = model.UserID;
            parameters[42].Value = model.UserName;
            parameters[43].Value = model.UserNiName;

            // This insert runs through ExecuteNonQuery, and the id still comes from the table
            // maximum on the next line.
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            return NewsClass_GetMaxId();
        }
        #endregion
        #region TagKey
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void TagKey_Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from  {0}TagKey ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion
    }
}
