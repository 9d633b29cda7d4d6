namespace IxvaRa.Control
{
    /// <summary>
    /// 文本框
    /// </summary>
    public class TextBox : System.Web.UI.WebControls.TextBox
    {
    }

    /// <summary>
    /// 带验证的文本框
    /// </summary>
    public class TextBoxVl : TextBox
    {
    }

    /// <summary>
    /// 下拉列表
    /// </summary>
    public class DropDownList : System.Web.UI.WebControls.DropDownList
    {
    }

    /// <summary>
    /// 自定义标签区
    /// </summary>
    public class CustomTagsDiv : System.Web.UI.WebControls.Panel
    {
    }

    /// <summary>
    /// 提示信息
    /// </summary>
    public class Notes : System.Web.UI.WebControls.Label
    {
    }
}
