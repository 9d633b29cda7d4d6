namespace IxvaRa.Modules.FriendLik.ModuleCore.Entity
{
    /// <summary>
    /// XML存储演示的实体
    /// </summary>
    public class WebSiteXmlInfo
    {
    }
}
