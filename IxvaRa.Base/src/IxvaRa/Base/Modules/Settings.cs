/*
 * Settings controls fill the form from stored configuration only on the first, non-postback load,
 * and run CustomTags on every load. The save button calls Save and then shows a success alert. The
 * helpers write a Configs<T> object to its config file; the default-writing helper does so only
 * when no file exists yet.
 */
using System;
using System.IO;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 模块设置控件：首次加载时 LoadConfigs，保存按钮 Save
    /// </summary>
    public abstract class Settings : ModuleControlBase
    {
        public abstract void Save();

        public abstract void LoadConfigs();

        public abstract void CustomTags();

        protected override void LoadContent()
        {
            if (!IsPostBack)
                LoadConfigs();
            CustomTags();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Save();
            ShowTipsPop("保存成功");
        }

        /// <summary>
        /// 写入模块配置文件
        /// </summary>
        protected void SaveConfig<T>(T config) where T : Configs.Configs<T>, new()
        {
            Configs.Configs<T>.Save(config);
        }

        /// <summary>
        /// 没有模块配置文件时写入默认配置
        /// </summary>
        protected void InitDefualConfig<T>(T config) where T : Configs.Configs<T>, new()
        {
            if (!File.Exists(Configs.Configs<T>.ConfigFile))
                Configs.Configs<T>.Save(config);
        }
    }
}
