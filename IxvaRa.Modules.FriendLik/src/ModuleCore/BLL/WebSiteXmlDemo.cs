/*
 * XML-backed store for WebSiteXmlInfo with one shared instance. Building that instance makes sure
 * the storage folder under the module path exists.
 */
using System.Web;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;

using IxvaRa.Base.Datastore;

using IxvaRa.Core.FSO;

namespace IxvaRa.Modules.FriendLik.ModuleCore.BLL
{
    public class WebSiteXmlDemo : XMLProviderBase<WebSiteXmlInfo>
    {
        /// <summary>
        ///当前实例对象
        /// </summary>
        public static readonly WebSiteXmlDemo Instance = new WebSiteXmlDemo();


        /// <summary>
        /// XML存储路径
        /// </summary>
        public override string SavePath
        {
            get
            {
                return HttpContext.Current.Server.MapPath(SettingInfo.Instance.GetBaseConfig.Instance.ModulePath + "datastore/WebSiteInfo/");
            }
        }

        private WebSiteXmlDemo() 
        {
            // Runs during the static initialisation of Instance and reads SavePath, which needs
            // HttpContext.Current, so the type must first be touched inside a web request.
            if (!FObject.IsExist(this.SavePath, FsoMethod.Folder))
            {
                FObject.Create(this.SavePath, FsoMethod.Folder);
            }
        }
    }
}
