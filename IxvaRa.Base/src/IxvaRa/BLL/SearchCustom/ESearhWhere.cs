namespace IxvaRa.BLL.SearchCustom
{
    /// <summary>
    /// 比较方式
    /// </summary>
    public enum ESearhWhere
    {
        Like,
        GT,
        Eq,
        LT
    }

    /// <summary>
    /// 列的数据类型
    /// </summary>
    public enum EColumnDataType
    {
        String,
        Number
    }
}
