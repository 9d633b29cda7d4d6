/*
 * Module configuration class. The Module attribute registers the module's title, version and id.
 * The static Instance gives one shared SettingInfo, through which pages reach the base and system
 * configs.
 */
using System;
using IxvaRa.Base.Modules;

namespace IxvaRa.Modules.FriendLik
{
    /// <summary>
    /// 模块基本配置信息
    /// </summary>
    [Module("友情连接", Version = "1.0.0", Author = "作者甲",
        AuthorUrl = "http://www.author.example", ModuleID = "305e034e-0925-4c16-995d-a7ca05095791")]
    public class SettingInfo : IxvaRa.Base.Modules.Configs.Configs<SettingInfo>
    {

        #region 配置字段
        /// <summary>
        /// 是否由用户在前台起用 （管理员在后台管理模块时，相同作用）
        /// </summary>
        private bool _IsAllowUserAdd = false;
        #endregion

        /// <summary>
        /// 当前实例
        /// </summary>
        public static readonly SettingInfo Instance = new SettingInfo();


        #region 对外属性接口
        /// <summary>
        /// 是否由用户在前台起用 （管理员在后台管理模块时，相同作用）True 起用 False 禁止
        /// </summary>
        public bool IsAllowUserAdd
        {
            get { return _IsAllowUserAdd; }
            set { _IsAllowUserAdd = value; }
        }
        #endregion

    }
}
