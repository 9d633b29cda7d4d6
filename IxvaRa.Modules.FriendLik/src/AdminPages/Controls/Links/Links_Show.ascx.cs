/*
 * Shows one WebSiteInfo record on an admin page. LoadModel reads the record whose key comes from
 * GetKeyID and hands it to the MPUCBaseShow base for display.
 */
using System;

using IxvaRa.Base.Modules;

using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;


namespace IxvaRa.Modules.FriendLik.AdminPages.Controls.Links
{
    public partial class Links_Show : MPUCBaseShow<ModuleCore.Entity.WebSiteInfo>
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region ==菜单权限==
        //菜单参数
        public override string Permission
        {
            get
            {
                return "5";
            }
        }
        #endregion

        #region ==加载模型==
        protected override ModuleCore.Entity.WebSiteInfo LoadModel()
        {
            // int.Parse throws if GetKeyID is not a whole number. A missing record falls back to a
            // blank entity, so the base never receives null.
            ModuleCore.Entity.WebSiteInfo model = ModuleCore.BLL.WebSiteInfo.Instance.GetEntity(int.Parse(GetKeyID));
            if (Object.Equals(model, null)) model = new ModuleCore.Entity.WebSiteInfo();
            return model;
        }
        #endregion        
    }
}
