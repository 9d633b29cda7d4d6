/*
 * Admin-side save form for one link record, driven by the MPUCBaseSave base class. InitModifyCtr
 * fills the placeholder phCtrList with editors for the record named by SID. SaveModel then writes
 * the placeholder's values back through the WebSiteInfo business singleton, adding one extra
 * column so that links saved from this form are always stored with IsAuditing set to true.
 */
using System;
using IxvaRa.Base.BLL;
using IxvaRa.Base.Modules;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;

namespace IxvaRa.Modules.FriendLik.AdminPages.Controls.Links
{
    /// <summary>
    /// 文件说明：Links_Add
    /// 总体功能：实现数据保存演示修改
    /// </summary>
    public partial class Links_Add : MPUCBaseSave
    {
        #region 权限Id
 
        /// <summary>
        /// 添加权限Id
        /// </summary>
        public override string Permission
        {
            get { return "2"; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region 这里必须包含SID主码
        /// <summary>
        /// Name of the key column matched with SID; it is the same id key that the entity exposes
        /// as its id property.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "id"; }
        }
        #endregion

        #region 绑定页面控件
        protected override void InitModifyCtr()
        {
            WebSiteInfo.Instance.InitModifyCtr(SID, phCtrList);
        }
        #endregion

        /// <summary>
        /// 列表数据模型保存
        /// </summary>
        protected override void SaveModel()
        {
            // IsAuditing has no editor in phCtrList, so it is sent as an extra column: links added
            // by an admin are stored already approved, while the user apply form writes false to
            // the same column.
            OtherColumn otherColumn = new OtherColumn("IsAuditing", "true");
            lstOtherColumn.Add(otherColumn);

            // lstOtherColumn is inherited, so the extra column added above is saved together with
            // every control value found in phCtrList.
            WebSiteInfo.Instance.SaveEntityFromCtr(phCtrList, lstOtherColumn);
        }
    }
}
