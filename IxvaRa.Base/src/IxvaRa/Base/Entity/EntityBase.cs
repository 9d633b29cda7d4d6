/*
 * Base for self-typed entities keyed by K. A subclass supplies its business object, and InitData
 * uses reflection to copy the record fetched by id from that object onto a target entity.
 */
using System;
using System.Reflection;
using IxvaRa.Base.BLL;

namespace IxvaRa.Base.Entity
{
    /// <summary>
    /// 实体基类：主键 id，由业务层加载数据
    /// </summary>
    [Serializable]
    public abstract class EntityBase<T, K> where T : EntityBase<T, K>
    {
        /// <summary>
        /// 主键
        /// </summary>
        public K id { get; set; }

        /// <summary>
        /// 当前实体
        /// </summary>
        public T CurrentModel { get; set; }

        /// <summary>
        /// 实体的业务层
        /// </summary>
        protected abstract BllBase<T, K> Bll { get; }

        /// <summary>
        /// 用业务层按 id 取得的数据填充实体；没有该记录时不变
        /// </summary>
        protected void InitData(T model)
        {
            // Calls the base GetEntity, which throws NotSupportedException unless the business
            // class overrides it.
            T stored = Bll.GetEntity(id);
            if (stored == null)
                return;
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Copies each public property that is readable, writable and not indexed,
                // including id, and skips CurrentModel.
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != "CurrentModel")
                    p.SetValue(model, p.GetValue(stored, null), null);
            }
        }
    }
}
