/*
 * Describes a custom search: the tables, the selected columns, and a list of conditions, each with
 * a column, a comparison kind, a value and a data type.
 */
using System.Collections.Generic;
using IxvaRa.BLL.SearchCustom;

namespace IxvaRa.Entity.SearchCustom
{
    /// <summary>
    /// 自定义搜索：表、选择列与条件列
    /// </summary>
    public class SearchModel
    {
        public string TableNames { get; set; }
        public string SelectColumns { get; set; }
        public List<ColumnModel> WhereColumns { get; set; }
    }

    /// <summary>
    /// 一个条件：列、比较方式、值、数据类型；AndOr 为1时与下一条件用 or 连接，否则用 and
    /// </summary>
    public class ColumnModel
    {
        public ESearhWhere sWhere { get; set; }
        public string SearchColumn { get; set; }
        /// <summary>
        /// ColumnValue is typed object so one condition can hold a value of any column type, to be
        /// read together with DataType.
        /// </summary>
        public object ColumnValue { get; set; }
        public EColumnDataType DataType { get; set; }
        public int AndOr { get; set; }
    }
}
