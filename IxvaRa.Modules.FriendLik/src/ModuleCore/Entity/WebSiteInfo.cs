/*
 * Entity for one link record, mapping the columns AddUser, WebName, Url, WebLog, Demo, IsAuditing
 * and AddDate on top of the inherited id key. Both constructors set CurrentModel to the instance
 * itself. The int constructor also stores the key and calls InitData on the new object. Bll ties
 * the entity type to the WebSiteInfo business singleton.
 */
using System;
using System.Security.Permissions;

using IxvaRa.Base.Entity;
using IxvaRa.Base.BLL;
using IxvaRa.Modules.FriendLik.ModuleCore.DAL;

namespace IxvaRa.Modules.FriendLik.ModuleCore.Entity
{
    /// <summary>
    /// 表：WebSiteInfo
    /// </summary>
    [Serializable]
    public class WebSiteInfo : EntityBase<WebSiteInfo, int>
    {
        public WebSiteInfo()
        {
            CurrentModel = this;
        }

        public WebSiteInfo(int ID)
        {
            id = ID;
            InitData(this);
            CurrentModel = this;
        }


        /// <summary>
        /// Returns the same singleton that the pages reach as ModuleCore.BLL.WebSiteInfo.Instance.
        /// </summary>
        protected override BllBase<WebSiteInfo, int> Bll
        {
            get { return ModuleCore.BLL.WebSiteInfo.Instance; }
        }

        #region 相关数据场
        /// <summary>
        /// Holds only the stored value; when it is null or empty, AddUser substitutes the host user
        /// name at read time.
        /// </summary>
        private string _adduser;
        /// <summary>
        /// AddUser nvarchar(100,0)
        /// </summary>
        public string AddUser
        {
            //如果已经赋值则返回，如果是空则为该会员用户名
            get { return (!string.IsNullOrEmpty(_adduser)) ? _adduser : SettingInfo.Instance.HostApi.UserName; }
            set
            {
                _adduser = value;
            }
        }

        private string _webname;
        /// <summary>
        /// WebName nvarchar(100,0)
        /// </summary>
        public string WebName
        {
            get { return _webname; }
            set
            {
                _webname = value;
            }
        }

        private string _url;
        /// <summary>
        /// Url nvarchar(255,0)
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
            }
        }

        private string _weblog;
        /// <summary>
        /// WebLog nvarchar(255,0)
        /// </summary>
        public string WebLog
        {
            get { return _weblog; }
            set
            {
                _weblog = value;
            }
        }

        private string _demo;
        /// <summary>
        /// Demo ntext(1073741823,0)
        /// </summary>
        public string Demo
        {
            get { return _demo; }
            set
            {
                _demo = value;
            }
        }

        /// <summary>
        /// Written by the add forms through OtherColumn rather than through an editor: true from
        /// the admin form, false from the user apply form.
        /// </summary>
        private bool _isauditing;
        /// <summary>
        /// IsAuditing bit(1,0)
        /// </summary>
        public bool IsAuditing
        {
            get { return _isauditing; }
            set
            {
                _isauditing = value;
            }
        }

        /// <summary>
        /// Starts at DateTime.Now when the object is built, so a new record carries its creation
        /// time unless the value is overwritten.
        /// </summary>
        private DateTime? _adddate = DateTime.Now;
        /// <summary>
        /// AddDate datetime(8,0)
        /// </summary>
        public DateTime? AddDate
        {
            get { return _adddate; }
            set
            {
                _adddate = value;
            }
        }

        #endregion
    }
}
