/*
 * Reads the system settings from the application's configuration once, when the shared Instance is
 * created on first use of the class, and keeps them in readonly fields, so this instance never
 * sees later changes. Missing appSettings fall back to an empty table prefix, the SqlServer data
 * layer, and the System.Data.SqlClient and System.Data.OleDb provider names.
 */
using System.Configuration;

namespace IxvaRa.Configs.BaseCinfigs
{
    /// <summary>
    /// 系统配置：启动时读取 web.config / app.config 的 appSettings（TablePrefix、DataLayerType、SqlServerFactory、AccessFactory）与连接字符串 IxvaRaSys
    /// </summary>
    public class ConfigsControl
    {
        public static readonly ConfigsControl Instance = new ConfigsControl();

        private readonly string _tablePrefix = ConfigurationManager.AppSettings["TablePrefix"] ?? "";
        private readonly string _dataLayerType = ConfigurationManager.AppSettings["DataLayerType"] ?? "SqlServer";
        private readonly ConnectionStringSettings _sysConn = ConfigurationManager.ConnectionStrings["IxvaRaSys"];
        private readonly string _sqlServerFactory = ConfigurationManager.AppSettings["SqlServerFactory"] ?? "System.Data.SqlClient";
        private readonly string _accessFactory = ConfigurationManager.AppSettings["AccessFactory"] ?? "System.Data.OleDb";

        /// <summary>
        /// 系统表前缀
        /// </summary>
        public string TablePrefix
        {
            get { return _tablePrefix; }
        }

        /// <summary>
        /// 数据层类型：SqlServer 或 Access
        /// </summary>
        public string DataLayerType
        {
            get { return _dataLayerType; }
        }

        /// <summary>
        /// 系统数据库连接字符串
        /// </summary>
        public string SysConnectionString
        {
            // A missing IxvaRaSys entry gives an empty string instead of a null reference, so
            // callers such as the DbHelper classes receive "" as the connection string.
            get { return _sysConn == null ? "" : _sysConn.ConnectionString; }
        }

        /// <summary>
        /// SqlServer 数据库工厂名
        /// </summary>
        public string SqlServerFactory
        {
            get { return _sqlServerFactory; }
        }

        /// <summary>
        /// Access 数据库工厂名
        /// </summary>
        public string AccessFactory
        {
            get { return _accessFactory; }
        }
    }
}
