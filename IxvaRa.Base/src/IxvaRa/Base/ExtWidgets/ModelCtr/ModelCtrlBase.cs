/*
 * Model controls and their editors map DataID to the same settings file, so values an editor saves
 * through SaveSettings are what the control reads through GetSettings. SetValue and GetValue carry
 * the string form that the business layer's control helpers pass in and out. DataBLL is a single
 * shared reader for the list of model-control records.
 */
namespace IxvaRa.Base.ExtWidgets.ModelCtr
{
    /// <summary>
    /// 模型控件：每条模型控件记录（DataID）的设置存于 ~/DataStore/ModelCtr/
    /// </summary>
    public abstract class ModelCtrlBase : ExtControlBase
    {
        /// <summary>
        /// 模型控件记录ID
        /// </summary>
        public int DataID { get; set; }

        public abstract string Name { get; }

        public abstract void SetValue(string sValue);

        public abstract string GetValue();

        protected override string SettingsFile
        {
            // DataID 5 gives ~/DataStore/ModelCtr/5.xml; an unset DataID uses 0.xml.
            get { return "~/DataStore/ModelCtr/" + DataID + ".xml"; }
        }
    }

    /// <summary>
    /// 模型控件的编辑控件，与同一记录共用设置
    /// </summary>
    public abstract class ModelCtrlEditBase : ExtControlBase
    {
        public int DataID { get; set; }

        public abstract void Save();

        protected override string SettingsFile
        {
            get { return "~/DataStore/ModelCtr/" + DataID + ".xml"; }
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
