/*
 * Chooses the module's data-access implementations from the configured DataLayerType. For
 * SqlServer or Access it returns both the module's FriendLik data provider and the matching
 * generic database type provider.
 */
using System;
using System.Data.SqlClient;
using IxvaRa.BLL;

using IxvaRa.Base.DataProfile;

using IxvaRa.Modules.FriendLik.ModuleCore.DALInterface;

namespace IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile
{
    public class DalFactory
    {
        /// <summary>
        /// 数据库访问层
        /// </summary>
        public static IDataProvider DalProvider
        {
            get
            {
                // The setting must equal "SqlServer" or "Access" exactly, with matching case. Any
                // other value, including null, raises an exception naming the config file to
                // check. Each read builds a new provider object.
                if (SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType == "SqlServer")
                {
                    return new IxvaRa.Modules.FriendLik.ModuleCore.DAL.SqlServer.FriendLik();
                }
                else
                    if (SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType == "Access")
                    {
                        return new IxvaRa.Modules.FriendLik.ModuleCore.DAL.Access.FriendLik();
                    }
                    else 
                        throw new Exception("请检查DataStore/Configs/Base.config中Dbtype节点数据库类型是否正确，例如：SqlServer、Access");
            }
        }

        #region ==获得通用数据处理参数==

        /// <summary>
        /// 这是数据库类型提供者 
        /// </summary>
        public static IDbProvider DataBaseTypeProvider
        {
            get
            {
                // Uses the same test as DalProvider, so both properties pick the same database
                // kind for a given setting.
                if (SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType == "SqlServer")
                {
                    return new SqlServerProvider();
                }
                else
                    if (SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType == "Access")
                    {
                        return new AccessProvider();
                    }
                    else
                        throw new Exception("请检查DataStore/Configs/Base.config中Dbtype节点数据库类型是否正确，例如：SqlServer、Access");
            }
        }

        #endregion
    }
}
