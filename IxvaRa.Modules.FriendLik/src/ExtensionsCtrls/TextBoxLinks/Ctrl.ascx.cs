/*
 * Text-box field widget for the model editor, registered under the name TextBoxLinks. On the first
 * request, LoadData reads the widget's stored settings and applies box type, height and width to
 * txtBox. SetValue and GetValue move the field value into and out of that same box. Settings are
 * not read again on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxvaRa.Base.ExtWidgets.ModelCtr;

namespace IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks
{
    /// <summary>
    /// 文件说明：Ctrl
    /// </summary>
    public partial class Ctrl : ModelCtrlBase
    {
        public override string Name
        {
            get { return "TextBoxLinks"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public override void LoadData()
        {
            // Settings are applied only when the page is not posting back.
            if (!IsPostBack)  //初始化时执行
            {
                 //判断内容
                System.Collections.Specialized.StringDictionary dic = GetSettings();
                if (dic.ContainsKey("drpBoxType"))
                {
                    string sValue = dic["drpBoxType"];
                    if (!string.IsNullOrEmpty(sValue))
                    {
                        // Only "0" selects a single line; any other non-empty value, such as "1",
                        // gives a multiline box. A missing or empty setting leaves the mode as it
                        // is declared in the markup.
                        if (sValue == "0")
                        {
                            txtBox.TextMode = TextBoxMode.SingleLine;
                        }
                        else
                        {
                            txtBox.TextMode = TextBoxMode.MultiLine;
                        }
                    }
                }
                //获取高度
                if (dic.ContainsKey("txtHeight"))
                {
                    string sValue = dic["txtHeight"];
                    if (!string.IsNullOrEmpty(sValue))
                    {
                        // The parsed int converts implicitly to a pixel Unit, so "120" gives a
                        // 120px height. A non-numeric value throws FormatException.
                        txtBox.Height = int.Parse(sValue);
                    }
                }

                //获取宽度
                if (dic.ContainsKey("txtWidth"))
                {
                    string sValue = dic["txtWidth"];
                    if (!string.IsNullOrEmpty(sValue))
                    {
                        // Same rule as the height: "300" gives 300px, and text that is not a
                        // number throws.
                        txtBox.Width = int.Parse(sValue);
                    }
                }
                

            }
        }
        /// <summary>
        /// 设置显示内容
        /// </summary>
        public override void SetValue(string sValue)
        {
            txtBox.Text = sValue;
        }
        /// <summary>
        /// 返回值
        /// </summary>
        public override string GetValue()
        {
            // Returns the box text exactly as entered, with no trimming.
            return txtBox.Text;
        }
    }
}
