/*
 * Serializable row holders for the RemarkClass, Favorite, UserNews, SpecialNews and TagKey tables,
 * each made only of automatic properties.
 */
using System;

namespace IxvaRa.Entity
{
    /// <summary>
    /// 表：RemarkClass
    /// </summary>
    [Serializable]
    public class RemarkClass
    {
        public int id { get; set; }
        public string ClassName { get; set; }
        public bool IsSystem { get; set; }
    }

    /// <summary>
    /// 表：Favorite
    /// </summary>
    [Serializable]
    public class Favorite
    {
        public int ID { get; set; }
        public int ContentID { get; set; }
        public int ClassID { get; set; }
        public int FavType { get; set; }
        /// <summary>
        /// DateTime members are non-nullable and read as DateTime.MinValue until set.
        /// </summary>
        public DateTime AddDateTime { get; set; }
        public string UserName { get; set; }
        public int UserID { get; set; }
        public string UserNiName { get; set; }
    }

    /// <summary>
    /// 表：UserNews
    /// </summary>
    [Serializable]
    public class UserNews
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string NewsInfo { get; set; }
        public DateTime AddDateTime { get; set; }
    }

    /// <summary>
    /// 表：SpecialNews
    /// </summary>
    [Serializable]
    public class SpecialNews
    {
        public int id { get; set; }
        public int NewsID { get; set; }
        public int SpecialClassID { get; set; }
        public int orderid { get; set; }
        public int subclassid { get; set; }
    }

    /// <summary>
    /// 表：TagKey
    /// </summary>
    [Serializable]
    public class TagKey
    {
        /// <summary>
        /// TagKey has no ID member, so TagKey_Add reports a new tag's ID separately.
        /// TagKey_UpdateByAdd raises Num by one, and TagKey_UpdateByDelete lowers it or deletes the
        /// row once it is 1 or less.
        /// </summary>
        public string TagName { get; set; }
        public int Num { get; set; }
    }
}
