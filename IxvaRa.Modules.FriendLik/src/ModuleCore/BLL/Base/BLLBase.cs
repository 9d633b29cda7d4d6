/*
 * Generic business-layer base for the module's entities. It adds a static dalHelper that returns
 * the module's data provider from DalFactory.
 */
using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;
using IxvaRa.Base.Entity;

namespace IxvaRa.Modules.FriendLik.ModuleCore.BLL.Base
{
    public abstract class BLLBase<TYPE, KEY> : IxvaRa.Base.Modules.BLLBaseModules<TYPE, KEY>
        where TYPE : EntityBase<TYPE, KEY>, new()
    {
        /// <summary>
        /// 数据加载实例
        /// </summary>
        protected static DALInterface.IDataProvider dalHelper
        {
            get
            {
                // Not cached here; each access reads DalFactory.DalProvider again.
                return DalFactory.DalProvider;
            }
        }
    }
}
