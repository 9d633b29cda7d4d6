/*
 * Widgets and their edit controls are paired by WidgetID, which names the shared settings file, so
 * what an editor saves becomes the widget's settings.
 */
namespace IxvaRa.Base.ExtWidgets.WidgetsManage
{
    /// <summary>
    /// 小部件：每个实例（WidgetID）的设置存于 ~/DataStore/Widgets/
    /// </summary>
    public abstract class WidgetBase : ExtControlBase
    {
        /// <summary>
        /// 小部件实例ID
        /// </summary>
        public string WidgetID { get; set; }

        public abstract string Name { get; }

        /// <summary>
        /// Widgets are not editable unless a subclass overrides this.
        /// </summary>
        public virtual bool IsEditable
        {
            get { return false; }
        }

        protected override string SettingsFile
        {
            // A WidgetID of "w1" gives ~/DataStore/Widgets/w1.xml.
            get { return "~/DataStore/Widgets/" + WidgetID + ".xml"; }
        }
    }

    /// <summary>
    /// 小部件的编辑控件，与小部件实例共用设置
    /// </summary>
    public abstract class WidgetEditBase : ExtControlBase
    {
        public string WidgetID { get; set; }

        public virtual void Save()
        {
        }

        protected override string SettingsFile
        {
            get { return "~/DataStore/Widgets/" + WidgetID + ".xml"; }
        }
    }
}
