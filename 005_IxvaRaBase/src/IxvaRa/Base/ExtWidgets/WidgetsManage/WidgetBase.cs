using System;
using System.Collections.Specialized;
using System.Web.UI;

namespace IxvaRa.Base.ExtWidgets.WidgetsManage
{
    /// <summary>
    /// 小部件：每个实例（WidgetID）的设置存于 ~/DataStore/Widgets/
    /// </summary>
    public abstract class WidgetBase : UserControl
    {
        /// <summary>
        /// 小部件实例ID
        /// </summary>
        public string WidgetID { get; set; }

        public abstract string Name { get; }

        public virtual bool IsEditable
        {
            get { return false; }
        }

        public abstract void LoadData();

        public StringDictionary GetSettings()
        {
            return ExtStore.LoadSettings("~/DataStore/Widgets/" + WidgetID + ".xml");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
        }
    }

    /// <summary>
    /// 小部件的编辑控件，与小部件实例共用设置
    /// </summary>
    public abstract class WidgetEditBase : UserControl
    {
        public string WidgetID { get; set; }

        public abstract void LoadData();

        public virtual void Save()
        {
        }

        public StringDictionary GetSettings()
        {
            return ExtStore.LoadSettings("~/DataStore/Widgets/" + WidgetID + ".xml");
        }

        public void SaveSettings(StringDictionary settings)
        {
            ExtStore.SaveSettings("~/DataStore/Widgets/" + WidgetID + ".xml", settings);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
        }
    }
}
