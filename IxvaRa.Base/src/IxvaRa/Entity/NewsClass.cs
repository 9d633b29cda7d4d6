/*
 * Serializable data holder for one NewsClass row. It covers display, SEO and template settings,
 * hit counters, add permissions, settings carried by the Sub-prefixed members, eight spare Annex
 * strings, and the owning user's ID and names. It has no logic: every member is an automatic
 * property that keeps its type's default until set.
 */
using System;

namespace IxvaRa.Entity
{
    /// <summary>
    /// 表：NewsClass
    /// </summary>
    [Serializable]
    public class NewsClass
    {
        public string ClassName { get; set; }
        public int OrderID { get; set; }
        public int ParentID { get; set; }
        public string HtmlName { get; set; }
        public string Info { get; set; }
        public string TitleStyle { get; set; }
        public string ContentHtmlName { get; set; }
        public string ClassHtmlNameRule { get; set; }
        public string SeoTitle { get; set; }
        /// <summary>
        /// The hit counter names keep their mixed casing as they stand; lasthitstime is a
        /// non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public int dayHits { get; set; }
        public int weekHits { get; set; }
        public int monthhits { get; set; }
        public DateTime lasthitstime { get; set; }
        public int hits { get; set; }
        public string SeoKeyWord { get; set; }
        public string SeoDescription { get; set; }
        public string OutLike { get; set; }
        public bool IsCanAddContent { get; set; }
        /// <summary>
        /// Guid members read as Guid.Empty until assigned, so an unset ID cannot be told apart from
        /// an explicitly empty one.
        /// </summary>
        public Guid ContentModelID { get; set; }
        public Guid ContentTemID { get; set; }
        public Guid ClassTemID { get; set; }
        public Guid ClassModelID { get; set; }
        public string Annex1 { get; set; }
        public string Annex2 { get; set; }
        public string Annex3 { get; set; }
        public string Annex4 { get; set; }
        public string Annex5 { get; set; }
        public string Annex6 { get; set; }
        public string Annex7 { get; set; }
        public string Annex8 { get; set; }
        public string SubClassAddName { get; set; }
        public Guid SubClassTemID { get; set; }
        public Guid SubClassModelID { get; set; }
        public Guid SubDefaultContentModelID { get; set; }
        public Guid SubDefaultContentTemID { get; set; }
        public bool SubIsCanAddSub { get; set; }
        public bool SubIsCanAddContent { get; set; }
        public bool IsCanAddSub { get; set; }
        public Guid ListTemID { get; set; }
        public int CommentNum { get; set; }
        public int FavorableNum { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string UserNiName { get; set; }
    }
}
