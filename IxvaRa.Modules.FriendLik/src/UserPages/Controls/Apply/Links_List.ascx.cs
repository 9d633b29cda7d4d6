/*
 * User-side list of link applications. LoadList returns records from the WebSiteInfo business
 * singleton, and SearchList returns no data. Delete loads the record first and removes it only
 * when its AddUser equals the logged-in user name. The add link carries box=1 next to t=0.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxvaRa.Base.Modules;
using IxvaRa.BLL;
using IxvaRa.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;
using IxvaRa.Control;

namespace IxvaRa.Modules.FriendLik.UserPages.Controls.Apply
{
    /// <summary>
    /// 文件说明：Links_List
    /// 总体功能：实现GridView列表操作演示
    /// </summary>
    public partial class Links_List : MPUCBaseListForUser
    {
        #region 包含父类虚拟属性：关于这部分属性的具体功能，请参照模块包含控件开发

        /// <summary>
        /// 模块操作标题，如“新闻添加”
        /// </summary>	
        public override string PageName
        {
            get { return "列表演示(GridView)"; }
        }

        /// <summary>
        /// 模块操作说明 
        /// </summary>		
        public override string TipsText
        {
            get { return "在这里显示您好所申请的友情连接列表，您可以查看通过状态!"; }
        }

        /// <summary>
        /// 是否添加到后台菜单
        /// </summary>
        public override bool IsAddToAdminMenus { get { return true; } }
        

        /// <summary>
        /// 功能菜单ID号 单例ID
        /// </summary>		
        public override Guid ModuleMenuID
        {
            get { return new Guid("cfa7c5d9-db68-4182-aec9-84d10b9f61f2"); }
        }

        /// <summary>
        /// 权限ID
        /// </summary>
        public override string Permission
        {
            get { return "2"; }
        }
        /// <summary>
        /// 添加权限Id
        /// </summary>
        public override string PermissionModifyID
        {
            get { return "3"; }
        }
        /// <summary>
        /// 增加页面参数
        /// 例如“t=1”
        /// </summary>
        protected override string AddUrl
        {
            // Same t=0 as the admin list, with box=1 added.
            get { return "t=0&box=1"; }
        }
        #endregion

        /// <summary>
        /// 加载列表数据
        /// </summary>
        protected override object LoadList(out int iCount)
        {
            iCount = 0;
            return WebSiteInfo.Instance.GetListArray("");
        }

        protected override object SearchList(out int iCount)
        {
            iCount = 0;
            return null;
        }

        /// <summary>
        /// 只删除登录会员自己添加的记录
        /// </summary>
        protected override void Delete(object iID)
        {
            // A non-numeric key throws at int.Parse before any lookup is made.
            ModuleCore.Entity.WebSiteInfo model = WebSiteInfo.Instance.GetEntity(int.Parse(iID.ToString()));
            // Three checks must pass: the record exists, the current user name is not empty, and
            // AddUser equals that name. For example, a record added by user A is left in place
            // when user B asks to delete it.
            if (model != null && HostApi.UserName != "" && model.AddUser == HostApi.UserName)
            {
                // Deletes by the loaded record's id rather than by the raw argument.
                WebSiteInfo.Instance.Delete(model.id);
            }
        }

    }
}
