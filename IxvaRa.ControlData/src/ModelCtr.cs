using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IxvaRa.ControlData {
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:ModelCtr runat=server></{0}:ModelCtr>")]
    public class ModelCtr : Control.DropDownList {

        public ModelCtr() {
        }

        /// <summary>
        /// Binding sets the text and value field names before the data source, so each item shows
        /// Title and carries DataID as its value.
        /// </summary>
        public void BindD() {
            this.DataTextField = "Title";
            this.DataValueField = "DataID";
            // The list comes from the shared DataBLL instance, whose GetList supplies the rows.
            this.DataSource = Base.ExtWidgets.ModelCtr.DataBLL.Instance.GetList();
            this.DataBind();
        }
    }
}
