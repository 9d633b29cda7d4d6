/*
 * Serializable user-group profile with plain settable properties for the credit range, display
 * colour and the add, audit, delete and modify settings. A private flag starts as new, and MarkOld
 * clears it once the record is known to exist.
 */
using System;

namespace IxvaRa.BLL.User
{
    /// <summary>
    /// 用户组简表
    /// </summary>
    [Serializable]
    public class UserGroupProfile
    {
        /// <summary>
        /// True for each newly constructed instance until MarkOld is called.
        /// </summary>
        private bool _isNew = true;

        public int Id { get; set; }
        public string GroupName { get; set; }
        public int CreditShigher { get; set; }
        public int CreditSlower { get; set; }
        public string ShowColor { get; set; }
        public bool IsSys { get; set; }
        public Guid UserModelID { get; set; }
        public string AllowAddClass { get; set; }
        public int AllowAddContentNum { get; set; }
        public bool IsAuditingMember { get; set; }
        public bool IsAllowDelete { get; set; }
        public bool IsAllowModify { get; set; }
        public bool IsAuditingContent { get; set; }
        public string ManageIndex { get; set; }

        /// <summary>
        /// 标记为已存在于数据库
        /// </summary>
        public void MarkOld()
        {
            _isNew = false;
        }
    }
}
