/*
 * Settings editor for the TextBoxLinks control that stores box type, height and width in the
 * settings dictionary, under keys named after their controls.
 */
using System;
using System.Collections.Specialized;

using IxvaRa.Base.ExtWidgets.ModelCtr;

namespace IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks
{
    public partial class edit : ModelCtrlEditBase
    {
        public override void LoadData()
        {
            // Fills the controls only on the first request, so values posted back by the user are
            // not overwritten before Save reads them.
            if (!Page.IsPostBack)
            {
                StringDictionary settings = GetSettings();
                if (!Object.Equals(settings, null))
                {
                    this.drpBoxType.SelectedValue = settings["drpBoxType"];
                    this.txtHeight.Text = settings["txtHeight"];
                    this.txtWidth.Text = settings["txtWidth"];
                }
            }
        }

        public override void Save()
        {
            StringDictionary settings = GetSettings();
            settings["drpBoxType"] = this.drpBoxType.SelectedValue;
            settings["txtHeight"] = this.txtHeight.Text;
            settings["txtWidth"] = this.txtWidth.Text;
            SaveSettings(settings);

        }
    }
}
