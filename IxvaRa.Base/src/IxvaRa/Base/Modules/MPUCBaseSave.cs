/*
 * Base controls for editing and viewing one record identified by the query-string id. The save
 * control fills its form once and calls SaveModel when the save button is clicked. The show
 * control loads its Model on every request.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IxvaRa.Base.BLL;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 数据保存控件：phCtrList 中的控件与主码 SID（查询串 id）
    /// </summary>
    public abstract class MPUCBaseSave : ModuleControlBase
    {
        /// <summary>
        /// 数据控件列表
        /// </summary>
        protected PlaceHolder phCtrList;

        /// <summary>
        /// 覆盖表单的列值；有 SID 时含主码列 = SID，保存即为修改
        /// </summary>
        protected List<OtherColumn> lstOtherColumn;

        /// <summary>
        /// 主码列名
        /// </summary>
        protected abstract string KeyColumnName { get; }

        /// <summary>
        /// 主码值
        /// </summary>
        protected string SID
        {
            get { return Request.QueryString["id"]; }
        }

        protected abstract void InitModifyCtr();

        protected abstract void SaveModel();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Rebuilt on each request: with ?id=12 and KeyColumnName "Id" it holds one
            // OtherColumn("Id", "12"), and without an id it stays empty.
            lstOtherColumn = new List<OtherColumn>();
            if (!string.IsNullOrEmpty(SID))
                lstOtherColumn.Add(new OtherColumn(KeyColumnName, SID));
        }

        protected override void LoadContent()
        {
            // Filling the controls only on the first request keeps the user's posted values from
            // being overwritten before the save handler runs.
            if (!IsPostBack)
                InitModifyCtr();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            SaveModel();
        }
    }

    /// <summary>
    /// 用户页面的数据保存控件
    /// </summary>
    public abstract class MPUCBaseSaveForUser : MPUCBaseSave
    {
    }

    /// <summary>
    /// 数据查看控件：Model 为 LoadModel 的结果，供页面显示
    /// </summary>
    public abstract class MPUCBaseShow<T> : ModuleControlBase where T : class
    {
        protected T Model;

        /// <summary>
        /// 查询串 id
        /// </summary>
        protected string GetKeyID
        {
            get { return Request.QueryString["id"]; }
        }

        protected abstract T LoadModel();

        protected override void LoadContent()
        {
            // Runs on postbacks too, so Model is reloaded on every request.
            Model = LoadModel();
        }
    }
}
