/*
 * Builds paging SQL from top and not in clauses, and runs a count query plus the page query
 * against the system database.
 */
using System.Data;
using IxvaRa.Base;

namespace IxvaRa.Data.Profile
{
    /// <summary>
    /// 分页：Access 与 SqlServer 都能执行的 top / not in 语句，第1页为首页
    /// </summary>
    public class SplitPages
    {
        /// <summary>
        /// 分页语句，表前缀为系统表前缀
        /// </summary>
        public static string GetSplitPagesSql(string TableName, int PageSize, int PageIndex, string Fields, string Key, string OrderBy, string Where)
        {
            return GetSplitPagesSql(TableName, PageSize, PageIndex, Fields, Key, OrderBy, Where, Host.Instance.GetSysTablePrefix);
        }

        /// <summary>
        /// 分页语句；字段为空时取全部，排序为空时按主键倒序
        /// </summary>
        public static string GetSplitPagesSql(string TableName, int PageSize, int PageIndex, string Fields, string Key, string OrderBy, string Where, string Prefix)
        {
            string table = Prefix + TableName;
            string fields = string.IsNullOrEmpty(Fields) ? "*" : Fields;
            string order = string.IsNullOrEmpty(OrderBy) ? Key + " desc" : OrderBy;
            string where = WhereClause(Where);
            // A PageIndex of 1, 0 or any negative value gives the first page as one plain top
            // query.
            if (PageIndex <= 1)
            {
                return string.Format("select top {0} {1} from {2}{3} order by {4}", PageSize, fields, table, where, order);
            }
            // Later pages skip earlier rows by key. For example, PageSize 10, PageIndex 3, Key id
            // and no Where or OrderBy give: select top 10 * from T where id not in (select top 20
            // id from T order by id desc) order by id desc. A given Where is wrapped in
            // parentheses and joined with and, and the subquery reuses the same where and order.
            return string.Format("select top {0} {1} from {2} where {3}{4} not in (select top {5} {4} from {2}{6} order by {7}) order by {7}",
                PageSize, fields, table, where == "" ? "" : "(" + Where + ") and ", Key, PageSize * (PageIndex - 1), where, order);
        }

        /// <summary>
        /// " where 条件"，条件为空时为空串
        /// </summary>
        private static string WhereClause(string Where)
        {
            return string.IsNullOrEmpty(Where) || Where.Trim() == "" ? "" : " where " + Where;
        }

        /// <summary>
        /// 一页记录与记录总数
        /// </summary>
        public static IDataReader GetListPages_SP(string TableName, int PageSize, int PageIndex, string Fields, string Key, string OrderBy, string Where, out int RecordCount, string Prefix)
        {
            // The count and the page run as two separate commands with the same table and filter;
            // the caller owns the returned reader.
            object count = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, "select count(*) from " + Prefix + TableName + WhereClause(Where));
            RecordCount = System.Convert.ToInt32(count);
            return DbHelperCms.Instance.ExecuteReader(CommandType.Text, GetSplitPagesSql(TableName, PageSize, PageIndex, Fields, Key, OrderBy, Where, Prefix));
        }
    }
}
