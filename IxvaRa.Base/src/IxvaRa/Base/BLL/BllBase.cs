/*
 * Generic business-layer base for entity type T with key type K. Its virtual data methods throw
 * NotSupportedException unless a subclass overrides them, and the Ev list methods forward to those
 * overrides. It keeps a per-subclass area in HttpRuntime.Cache. Its control helpers move values
 * into and out of Web Forms controls as strings, using one string form per control type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxvaRa.Base.ExtWidgets.ModelCtr;

namespace IxvaRa.Base.BLL
{
    /// <summary>
    /// 业务层基类：数据操作、缓存（HttpRuntime.Cache，键按业务类区分）与页面控件取值
    /// </summary>
    public abstract class BllBase<T, K>
    {
        #region 数据操作

        /// <summary>
        /// Each data method here is a placeholder: callers get NotSupportedException unless the
        /// concrete business class overrides it.
        /// </summary>
        public virtual int Add(T model) { throw new NotSupportedException(); }

        public virtual void Update(T model) { throw new NotSupportedException(); }

        public virtual void Delete(K id) { throw new NotSupportedException(); }

        public virtual T GetEntity(K id) { throw new NotSupportedException(); }

        public virtual List<T> GetListArray(int Top, string strWhere, string fieldOrder) { throw new NotSupportedException(); }

        public virtual List<T> GetListPages(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount) { throw new NotSupportedException(); }

        /// <summary>
        /// Non-virtual entry point that dispatches to the overridden GetListArray, so it behaves
        /// exactly like that override.
        /// </summary>
        public List<T> GetListArrayEv(int Top, string strWhere, string fieldOrder)
        {
            return GetListArray(Top, strWhere, fieldOrder);
        }

        public List<T> GetListPagesEv(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount)
        {
            return GetListPages(PageIndex, PageSize, strWhere, Fields, orderBy, out RecordCount);
        }

        #endregion

        #region 缓存

        private string CachePrefix
        {
            // Uses the runtime type's full name, so two subclasses never share entries even with
            // the same key; key "list" in class A.UserBll is stored as "A.UserBll-list".
            get { return GetType().FullName + "-"; }
        }

        protected object GetCacheItem(string key)
        {
            return HttpRuntime.Cache[CachePrefix + key];
        }

        protected void AddCacheItem(string key, object value)
        {
            // Absolute expiry ten minutes after insertion, with no sliding: an item stored at
            // minute 0 is gone at minute 10 however often it is read in between.
            HttpRuntime.Cache.Insert(CachePrefix + key, value, null, DateTime.Now.AddMinutes(10), Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// 清除本业务类的全部缓存
        /// </summary>
        protected void InvalidateCache()
        {
            // Matching keys are gathered first and removed in a second pass, so the cache is not
            // changed while it is being enumerated; only keys with this class's prefix are
            // touched.
            List<string> keys = new List<string>();
            foreach (DictionaryEntry item in HttpRuntime.Cache)
            {
                if (((string)item.Key).StartsWith(CachePrefix, StringComparison.Ordinal))
                    keys.Add((string)item.Key);
            }
            foreach (string key in keys)
                HttpRuntime.Cache.Remove(key);
        }

        #endregion

        #region 控件取值

        /// <summary>
        /// 给控件赋值：列表、复选框、文本控件与模型控件
        /// </summary>
        protected void SetValueFromControl(System.Web.UI.Control c, string sValue)
        {
            // Mirrors GetValueFromControl: bool.TryParse accepts "True" or "true", so those check
            // the box, while "1", "yes", null or an empty string leave it unchecked.
            if (c is CheckBox)
            {
                bool b;
                ((CheckBox)c).Checked = bool.TryParse(sValue, out b) && b;
            }
            else if (c is ListControl)
            {
                // ListControl is tested before ITextControl because list controls also implement
                // that interface; a value not among the items leaves the current selection
                // unchanged.
                ListControl list = (ListControl)c;
                if (list.Items.FindByValue(sValue) != null)
                    list.SelectedValue = sValue;
            }
            else if (c is ITextControl)
            {
                ((ITextControl)c).Text = sValue;
            }
            else if (c is ModelCtrlBase)
            {
                ((ModelCtrlBase)c).SetValue(sValue);
            }
        }

        /// <summary>
        /// 取控件的值，不支持的控件为空串
        /// </summary>
        protected string GetValueFromControl(System.Web.UI.Control c)
        {
            if (c is CheckBox)
                return ((CheckBox)c).Checked.ToString();
            if (c is ListControl)
                return ((ListControl)c).SelectedValue;
            if (c is ITextControl)
                return ((ITextControl)c).Text;
            if (c is ModelCtrlBase)
                return ((ModelCtrlBase)c).GetValue();
            // Controls of any other type, and a null control, yield an empty string.
            return "";
        }

        /// <summary>
        /// ID 为 id 的子控件的值；没有该控件或值为空时为 false
        /// </summary>
        protected bool GetIDFromCtr(PlaceHolder ph, out string Rid)
        {
            Rid = null;
            // Only direct children of the placeholder are searched, the ID is matched ignoring
            // case, and when several match, the last one's value wins.
            foreach (System.Web.UI.Control c in ph.Controls)
            {
                if (string.Equals(c.ID, "id", StringComparison.OrdinalIgnoreCase))
                    Rid = GetValueFromControl(c);
            }
            return !string.IsNullOrEmpty(Rid);
        }

        #endregion
    }

    /// <summary>
    /// 保存时覆盖表单的列值
    /// </summary>
    public class OtherColumn
    {
        public OtherColumn(string columnName, string columnValue)
        {
            ColumnName = columnName;
            ColumnValue = columnValue;
        }

        public string ColumnName { get; set; }

        public string ColumnValue { get; set; }
    }
}
