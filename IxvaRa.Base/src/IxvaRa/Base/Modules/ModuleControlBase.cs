/*
 * Base for module user controls: subclasses override the virtual menu properties and IsHaveLimit,
 * and OnLoad uses Permission to decide whether the control runs. If the check fails, child
 * controls are hidden and base.OnLoad is skipped, so Load handlers such as Page_Load do not run,
 * and Render writes only a no-permission block. Otherwise the Load handlers run first, then
 * LoadContent.
 */
using System;
using System.Web;
using System.Web.UI;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 模块控件基类：菜单信息、权限与提示
    /// </summary>
    public abstract class ModuleControlBase : UserControl
    {
        #region 菜单信息

        /// <summary>
        /// 模块操作标题
        /// </summary>
        public virtual string PageName { get { return ""; } }

        /// <summary>
        /// 模块操作说明
        /// </summary>
        public virtual string TipsText { get { return ""; } }

        /// <summary>
        /// 是否添加到后台菜单
        /// </summary>
        public virtual bool IsAddToAdminMenus { get { return false; } }

        /// <summary>
        /// 操作优先级
        /// </summary>
        public virtual int OrderID { get { return 0; } }

        /// <summary>
        /// 功能菜单ID号
        /// </summary>
        public virtual Guid ModuleMenuID { get { return Guid.Empty; } }

        /// <summary>
        /// 权限ID
        /// </summary>
        public virtual string Permission { get { return "1"; } }

        #endregion

        /// <summary>
        /// 模块ID，取自模块的 [Module] 标记
        /// </summary>
        public string ModuleID
        {
            get
            {
                // Resolved from the runtime type, so a derived control gets its own module's ID,
                // or an empty string when no mark is found.
                ModuleAttribute module = ModuleAttribute.Of(GetType());
                return module == null ? "" : module.ModuleID;
            }
        }

        public HostApi HostApi
        {
            get { return HostApi.Instance; }
        }

        /// <summary>
        /// 是否有该权限；没有 Permission 权限时控件只显示无权限提示
        /// </summary>
        protected virtual bool IsHaveLimit(string LimitID)
        {
            return true;
        }

        /// <summary>
        /// 弹出提示
        /// </summary>
        protected void ShowTipsPop(string text)
        {
            // The text becomes a quoted, escaped JavaScript literal, so quotes or line breaks in
            // it cannot break the alert call. Because the key "tips" is fixed, only the first such
            // script per control type is registered in a request.
            Page.ClientScript.RegisterStartupScript(GetType(), "tips", "alert(" + HttpUtility.JavaScriptStringEncode(text, true) + ");", true);
        }

        private bool noLimit;

        protected override void OnLoad(EventArgs e)
        {
            noLimit = !IsHaveLimit(Permission);
            if (noLimit)
            {
                foreach (System.Web.UI.Control c in Controls)
                    c.Visible = false;
                return;
            }
            base.OnLoad(e);
            LoadContent();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (noLimit)
                writer.Write("<div class=\"nolimit\">没有权限 (no permission)</div>");
            else
                base.Render(writer);
        }

        /// <summary>
        /// 有权限时，在 Page_Load 之后加载内容
        /// </summary>
        protected virtual void LoadContent()
        {
        }
    }
}
