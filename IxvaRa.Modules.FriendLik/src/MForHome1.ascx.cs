/*
 * Front-end display control for one link record. The MPUCBaseShow base class calls LoadModel,
 * which loads the entity through the business singleton using the key from GetKeyID.
 */
using System;
using IxvaRa.Base.Modules;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;
using System.Web.UI.WebControls;

namespace IxvaRa.Modules.FriendLik
{
    /// <summary>
    /// 文件说明：ForHome1
    /// 总体功能：查看数据
    /// </summary>
    public partial class ForHome1 : MPUCBaseShow<ModuleCore.Entity.WebSiteInfo>
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 重载LoadModel事件
        /// </summary>
        /// <returns></returns>
        protected override ModuleCore.Entity.WebSiteInfo LoadModel()
        {
            // The key is parsed as an int, so a missing or non-numeric key throws before the
            // lookup.
            return ModuleCore.BLL.WebSiteInfo.Instance.GetEntity(int.Parse(GetKeyID));
        }
    }
}
