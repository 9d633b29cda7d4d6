/*
 * Member-side list of WebSiteInfo records shown in a Repeater. On the first request a delid query
 * value triggers a delete and then a redirect; otherwise the base lists what LoadList returns.
 * Deletion only removes a record the logged-in member added.
 */
using System;

using IxvaRa.Base.ControlPage;

using IxvaRa.Base.Modules;

using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;

namespace IxvaRa.Modules.FriendLik.UserPages.Controls.Apply
{
    public partial class Links_ListRp : MPUCBaseListForUserRp
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Done only on the first request, so a postback is never treated as a delete link.
                DeleteFromUrl();
            }
        }

        #region ==说明==

        //ID:cfa7c5d9-db68-4182-aec9-84d10b9f61f8
        public override Guid ModuleMenuID
        {
            get { return new Guid("cfa7c5d9-db68-4182-aec9-84d10b9f61f8"); }
        }
        //页面名称
        public override string PageName
        {
            get{return "列表演示(Repeater)";}
        }
        //是否添加到管理菜单
        public override bool IsAddToAdminMenus
        {
            get { return true; }
        }
        public override string Permission
        {
            get { return "3"; }
        }

        #endregion

        #region =URL参数=

        /// <summary>
        /// 修改Url
        /// </summary>
        protected string GetModifyUrl
        {
            get { return "?box=1&t=0&id="; }
        }

        #endregion

        #region ==从Url删除==

        /// <summary>
        /// 从Url删除
        /// </summary>
        void DeleteFromUrl()
        {
            string delId = Request["delid"];
            // The redirect to GetFromURL happens whenever delid is present, whether or not Delete
            // removed anything. Response.Redirect ends the current response.
            if (!String.IsNullOrEmpty(delId))
            {
                Delete(delId);
                Response.Redirect(GetFromURL);
            }
        }

        #endregion

        #region ==绑定列表==

        protected override Object LoadList(out int iCount)
        {
            // The full list from GetListArray("") is returned with the count left at 0.
            iCount = 0;
            return ModuleCore.BLL.WebSiteInfo.Instance.GetListArray("");
        }
        //搜索
        protected override Object SearchList(out int iCount)
        {
            iCount = 0;
            return null;
        }

        #endregion

        #region ==删除==

        //删除：只删除登录会员自己添加的记录
        protected override void Delete(Object iID)
        {
            ModuleCore.Entity.WebSiteInfo model = ModuleCore.BLL.WebSiteInfo.Instance.GetEntity(int.Parse(iID.ToString()));
            // All three checks must pass: the record exists, a member is logged in, and that
            // member is its AddUser. Otherwise the call does nothing.
            if (model != null && HostApi.UserName != "" && model.AddUser == HostApi.UserName)
            {
                ModuleCore.BLL.WebSiteInfo.Instance.Delete(model.id);
            }
        }

        #endregion        
    }
}
