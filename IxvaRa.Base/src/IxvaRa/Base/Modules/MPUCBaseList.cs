/*
 * List-control base for modules. On the first request it binds either LoadList or, when the query
 * string has a key, SearchList. A Del row command deletes through the subclass and rebinds.
 * Permission flags come from IsHaveLimit, and the link helpers build query strings whose t value
 * is the page type that MPage reads.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI.WebControls;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 列表控件（GridView gvList）：加载或搜索（查询串 key）列表，修改、查看与删除
    /// </summary>
    public abstract class MPUCBaseList : ModuleControlBase
    {
        protected GridView gvList;

        #region 权限与链接

        /// <summary>
        /// 修改权限Id
        /// </summary>
        public virtual string PermissionModifyID { get { return ""; } }

        /// <summary>
        /// 删除权限Id
        /// </summary>
        public virtual string PermissionDelID { get { return ""; } }

        /// <summary>
        /// 添加页面参数，如“t=0”
        /// </summary>
        protected virtual string AddUrl { get { return "t=0"; } }

        /// <summary>
        /// 查看页面参数，如“t=1”
        /// </summary>
        protected virtual string ShowUrl { get { return "t=1"; } }

        protected bool CanModify
        {
            get { return IsHaveLimit(PermissionModifyID); }
        }

        protected bool CanDelete
        {
            get { return IsHaveLimit(PermissionDelID); }
        }

        protected string GetAddLink()
        {
            return "?" + AddUrl;
        }

        protected string GetEditLink(object id)
        {
            // With the default AddUrl and id 7 this yields "?t=0&id=7"; GetShowLink yields
            // "?t=1&id=7".
            return "?" + AddUrl + "&id=" + id;
        }

        protected string GetShowLink(object id)
        {
            return "?" + ShowUrl + "&id=" + id;
        }

        /// <summary>
        /// 来源页面，去掉 delid 参数
        /// </summary>
        protected string GetFromURL
        {
            get
            {
                Uri from = Request.UrlReferrer ?? Request.Url;
                NameValueCollection query = HttpUtility.ParseQueryString(from.Query);
                query.Remove("delid");
                // A referrer of /m/List.aspx?t=2&delid=5 gives /m/List.aspx?t=2, and one with only
                // delid gives /m/List.aspx; the remaining query is re-encoded by
                // ParseQueryString's ToString.
                return from.AbsolutePath + (query.Count > 0 ? "?" + query : "");
            }
        }

        #endregion

        protected abstract object LoadList(out int iCount);

        protected abstract object SearchList(out int iCount);

        protected abstract void Delete(object iID);

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The check lets a subclass whose markup has no gvList skip the wiring.
            if (gvList != null)
                gvList.RowCommand += gvList_RowCommand;
        }

        protected override void LoadContent()
        {
            // Binding only on the first request lets the data-bound control restore its rows from
            // view state on postbacks.
            if (!IsPostBack)
                BindList();
        }

        protected void BindList()
        {
            int iCount;
            // Only a non-empty key value selects SearchList.
            BindData(string.IsNullOrEmpty(Request.QueryString["key"]) ? LoadList(out iCount) : SearchList(out iCount));
        }

        protected virtual void BindData(object data)
        {
            gvList.DataSource = data;
            gvList.DataBind();
        }

        private void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Deleting needs both the Del command name and the delete permission; the list is then
            // rebound so the removed row disappears.
            if (e.CommandName == "Del" && CanDelete)
            {
                Delete(e.CommandArgument);
                BindList();
            }
        }
    }

    /// <summary>
    /// 用户页面的列表控件
    /// </summary>
    public abstract class MPUCBaseListForUser : MPUCBaseList
    {
    }
}
