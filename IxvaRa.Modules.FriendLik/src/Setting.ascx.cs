/*
 * Module settings page. LoadConfigs fills the page from the system config reached through
 * SettingInfo.Instance. Save copies the cbIsAllow checkbox into IsAllowUserAdd and persists that
 * same config object.
 */
using IxvaRa.Base.Modules;

namespace IxvaRa.Modules.FriendLik
{
    /// <summary>
    /// 模块设置
    /// </summary>
    public partial class Setting : Settings
    {
        public override string PageName
        {
            get { return "模块设置"; }
        }

        public override void Save()
        {
            // The flag is set before SaveConfig so that the saved object holds the new value.
            SettingInfo.Instance.GetSysConfig.Instance.IsAllowUserAdd = cbIsAllow.Checked;
            SaveConfig<SettingInfo>(SettingInfo.Instance.GetSysConfig.Instance);
        }

        public override void LoadConfigs()
        {
            InitDefualConfig<SettingInfo>(SettingInfo.Instance.GetSysConfig.Instance);
        }

        public override void CustomTags()
        {
        }
    }
}
