using System;
using System.Collections.Specialized;
using System.Web.UI;

namespace IxvaRa.Base.ExtWidgets.ModelCtr
{
    /// <summary>
    /// 模型控件：每条模型控件记录（DataID）的设置存于 ~/DataStore/ModelCtr/
    /// </summary>
    public abstract class ModelCtrlBase : UserControl
    {
        /// <summary>
        /// 模型控件记录ID
        /// </summary>
        public int DataID { get; set; }

        public abstract string Name { get; }

        public abstract void LoadData();

        public abstract void SetValue(string sValue);

        public abstract string GetValue();

        public StringDictionary GetSettings()
        {
            return ExtStore.LoadSettings("~/DataStore/ModelCtr/" + DataID + ".xml");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
        }
    }

    /// <summary>
    /// 模型控件的编辑控件，与同一记录共用设置
    /// </summary>
    public abstract class ModelCtrlEditBase : UserControl
    {
        public int DataID { get; set; }

        public abstract void LoadData();

        public abstract void Save();

        public StringDictionary GetSettings()
        {
            return ExtStore.LoadSettings("~/DataStore/ModelCtr/" + DataID + ".xml");
        }

        public void SaveSettings(StringDictionary settings)
        {
            ExtStore.SaveSettings("~/DataStore/ModelCtr/" + DataID + ".xml", settings);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
        }
    }

    /// <summary>
    /// 模型控件记录（~/DataStore/ModelCtr/Data.xml）
    /// </summary>
    public class DataBLL : DataBLLBase
    {
        public static readonly DataBLL Instance = new DataBLL();

        protected override string DataFile
        {
            get { return "~/DataStore/ModelCtr/Data.xml"; }
        }
    }
}
