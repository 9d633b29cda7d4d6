namespace IxvaRa.Data.Interface
{
    /// <summary>
    /// 系统数据层接口（由 IxvaRa.Data.Access.DataProviderCms 实现）
    /// </summary>
    public interface IDataProviderCms
    {
    }
}
