/*
 * User-side form for applying for a link. The base class calls InitModifyCtr to build editors for
 * record SID in phCtrList, then calls SaveModel. SaveModel stores the values through the business
 * singleton with IsAuditing set to false and then shows a popup. IsHaveLimit checks the permission
 * with the host for the current user and this module.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxvaRa.Base.BLL;
using IxvaRa.Base.Modules;
using IxvaRa.Core;
using IxvaRa.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;

namespace IxvaRa.Modules.FriendLik.UserPages.Controls.Apply
{
    /// <summary>
    /// 文件说明：Links_Add
    /// 总体功能：实现数据保存演示修改
    /// </summary>
    public partial class Links_Add : MPUCBaseSaveForUser
    {
        #region 包含父类虚拟属性：关于这部分属性的具体功能，请参照模块包含控件开发
        /// <summary>
        /// 模块操作标题，如“新闻添加”
        /// </summary>	
        public override string PageName
        {
            get { return "申请连接"; }
        }
        /// <summary>
        /// 模块操作说明 
        /// </summary>		
        public override string TipsText
        {
            get { return "在这里提出申请，管理员及时处理，申请前请确认您的条件是否符合申请资格!"; }
        }
        /// <summary>
        /// 是否添加到后台菜单
        /// </summary>
        public override bool IsAddToAdminMenus { get { return true; } }

        /// <summary>
        /// 操作优先级
        /// </summary>
        public override int OrderID { get { return 1; } }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region 这里必须包含SID主码
        /// <summary>
        /// Name of the key column matched with SID, the same id column used by the admin form.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "id"; }
        }
        #endregion

        #region 绑定页面控件
        protected override void InitModifyCtr()
        {
            ModuleCore.BLL.WebSiteInfo.Instance.InitModifyCtr(SID, phCtrList);
        }
        #endregion

        /// <summary>
        /// 列表数据模型保存
        /// </summary>
        protected override void SaveModel()
        {
            // Applications from users are stored unapproved; the admin form writes true to the
            // same column.
            OtherColumn otherColumn = new OtherColumn("IsAuditing", "false");
            lstOtherColumn.Add(otherColumn);

            ModuleCore.BLL.WebSiteInfo.Instance.SaveEntityFromCtr(phCtrList, lstOtherColumn);
            // Reached only if SaveEntityFromCtr returns; if it throws, no popup is shown.
            ShowTipsPop("添加成功");
        }
        protected override bool IsHaveLimit(string LimitID)
        {
            // LimitID arrives as a string and is parsed to an int, so "3" becomes 3, while a
            // non-numeric id throws FormatException before the host is asked.
            return HostApi.IsHaveLimitForUser(AplicationGlobal.UserID, int.Parse(LimitID), ModuleID);
        }
    }
}
