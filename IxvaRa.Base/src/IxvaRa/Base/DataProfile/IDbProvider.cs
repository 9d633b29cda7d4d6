/*
 * Factory sources for the data helpers: each provider class looks up its DbProviderFactory by an
 * invariant name taken from configuration and keeps it in a static field.
 */
using System.Data.Common;
using IxvaRa.Configs.BaseCinfigs;

namespace IxvaRa.Base.DataProfile
{
    /// <summary>
    /// 数据提供者：数据处理对象由它取得数据库工厂
    /// </summary>
    public interface IDbProvider
    {
        /// <summary>
        /// 数据库工厂
        /// </summary>
        DbProviderFactory Instance();
    }

    /// <summary>
    /// SqlServer数据提供者；工厂名取自配置 SqlServerFactory（默认 System.Data.SqlClient）
    /// </summary>
    public class SqlServerProvider : IDbProvider
    {
        private static DbProviderFactory factory;

        public DbProviderFactory Instance()
        {
            // Resolved on the first call and cached for the life of the process, so later changes
            // to the configured name have no effect; an unregistered name makes GetFactory throw.
            return factory ?? (factory = DbProviderFactories.GetFactory(ConfigsControl.Instance.SqlServerFactory));
        }
    }

    /// <summary>
    /// Access数据提供者；工厂名取自配置 AccessFactory（默认 System.Data.OleDb）
    /// </summary>
    public class AccessProvider : IDbProvider
    {
        private static DbProviderFactory factory;

        public AccessProvider()
        {
        }

        public DbProviderFactory Instance()
        {
            return factory ?? (factory = DbProviderFactories.GetFactory(ConfigsControl.Instance.AccessFactory));
        }
    }
}
