/*
 * Admin grid of link records built on MPUCBaseList. The overrides supply the menu title and
 * placement, the modify and delete permission ids, and the query strings used for the add and show
 * links. LoadList fetches the records through the WebSiteInfo business singleton, and Delete
 * removes one row by its key. SearchList returns no data, so the list content comes from LoadList.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxvaRa.Base.Modules;
using IxvaRa.BLL;
using IxvaRa.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;
using IxvaRa.Control;

namespace IxvaRa.Modules.FriendLik.AdminPages.Controls.Links
{
    /// <summary>
    /// 文件说明：Links_List
    /// 总体功能：实现GridView列表操作演示
    /// </summary>
    public partial class Links_List : MPUCBaseList
    {
        #region 包含父类虚拟属性：关于这部分属性的具体功能，请参照模块包含控件开发

        /// <summary>
        /// 模块操作标题，如“新闻添加”
        /// </summary>	
        public override string PageName
        {
            get { return "网址列表"; }
        }

        /// <summary>
        /// 是否添加到后台菜单
        /// </summary>
        public override bool IsAddToAdminMenus { get { return true; } }

        /// <summary>
        /// 操作优先级
        /// </summary>
        public override int OrderID { get { return 1; } }

        /// <summary>
        /// 功能菜单ID号 单例ID
        /// </summary>		
        public override Guid ModuleMenuID
        {
            // Parsed from a constant string on each read, so the menu entry has the same id on
            // every request.
            get { return new Guid("44d65899-208a-4f7a-aefd-d1e48562afac"); }
        }

        /// <summary>
        /// 添加权限Id
        /// </summary>
        public override string PermissionModifyID
        {
            get { return "3"; }
        }

        /// <summary>
        /// 删除权限Id
        /// </summary>
        public override string PermissionDelID
        {
            get { return "4"; }
        }

        /// <summary>
        /// 增加页面参数
        /// 例如“t=1”
        /// </summary>
        protected override string AddUrl
        {
            // The add and show links differ only in the value of t: 0 here, 1 for ShowUrl.
            get { return "t=0"; }
        }
        protected override string ShowUrl
        {
            get { return "t=1"; }
        }
        #endregion

        #region 演示GridView绑定数据
        protected override object LoadList(out int iCount)
        {
            iCount = 0;
            // The list is returned as a plain object for the base class to bind to the grid.
            return WebSiteInfo.Instance.GetListArray("");
        }
        #endregion

        #region 演示GridView搜索数据
        //关于搜索

        protected override object SearchList(out int iCount)
        {
            iCount = 0;
            return null;
        }


        #endregion

        #region  删除数据库记录
        protected override void Delete(object iID)
        {
            // The key arrives as an object and is turned into an int through its string form, so a
            // non-numeric key throws FormatException and a null key throws NullReferenceException
            // before anything is deleted.
            WebSiteInfo.Instance.Delete(int.Parse(iID.ToString()));
        }
        #endregion

    }
}
