/*
 * Two helpers built on DbHelperBase both use the system connection string from ConfigsControl but
 * choose their data provider differently, and keep it after the first call. DbHelperCms maps
 * DataLayerType to a built-in SqlServer or Access provider. DbHelperUser loads a provider type by
 * name from the IxvaRa.Data.User assembly.
 */
using System;
using IxvaRa.Base.DataProfile;
using IxvaRa.Configs.BaseCinfigs;

namespace IxvaRa.Data.Profile
{
    /// <summary>
    /// 系统数据库：连接与类型取自 ConfigsControl
    /// </summary>
    public class DbHelperCms : DbHelperBase
    {
        public static readonly DbHelperCms Instance = new DbHelperCms();

        public override string ConnectionString()
        {
            return ConfigsControl.Instance.SysConnectionString;
        }

        public override IDbProvider Provider()
        {
            if (m_provider == null)
            {
                lock (lockHelper)
                {
                    string type = ConfigsControl.Instance.DataLayerType;
                    // Only the exact, case-sensitive values SqlServer and Access are accepted;
                    // anything else, such as "sqlserver", throws.
                    if (type == "SqlServer")
                        m_provider = new SqlServerProvider();
                    else if (type == "Access")
                        m_provider = new AccessProvider();
                    else
                        throw new Exception("DataLayerType must be SqlServer or Access: " + type);
                }
            }
            return m_provider;
        }
    }

    /// <summary>
    /// 用户数据库：数据提供者按名称取 IxvaRa.Data.User.&lt;DataLayerType&gt;Provider（程序集 IxvaRa.Data.User）
    /// </summary>
    public class DbHelperUser : DbHelperBase
    {
        public static readonly DbHelperUser Instance = new DbHelperUser();

        public override string ConnectionString()
        {
            return ConfigsControl.Instance.SysConnectionString;
        }

        public override IDbProvider Provider()
        {
            if (m_provider == null)
            {
                lock (lockHelper)
                {
                    // With DataLayerType "Access" the name becomes
                    // "IxvaRa.Data.User.AccessProvider, IxvaRa.Data.User". Type.GetType with
                    // throwOnError set to true throws if that type cannot be loaded.
                    string name = "IxvaRa.Data.User." + ConfigsControl.Instance.DataLayerType + "Provider, IxvaRa.Data.User";
                    m_provider = (IDbProvider)Activator.CreateInstance(Type.GetType(name, true));
                }
            }
            return m_provider;
        }
    }
}
