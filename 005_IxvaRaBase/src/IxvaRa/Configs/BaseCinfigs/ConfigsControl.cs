using System.Configuration;

namespace IxvaRa.Configs.BaseCinfigs
{
    /// <summary>
    /// 系统配置：启动时读取 web.config / app.config 的 appSettings（TablePrefix、DataLayerType）与连接字符串 IxvaRaSys
    /// </summary>
    public class ConfigsControl
    {
        public static readonly ConfigsControl Instance = new ConfigsControl();

        private readonly string _tablePrefix = ConfigurationManager.AppSettings["TablePrefix"] ?? "";
        private readonly string _dataLayerType = ConfigurationManager.AppSettings["DataLayerType"] ?? "SqlServer";
        private readonly ConnectionStringSettings _sysConn = ConfigurationManager.ConnectionStrings["IxvaRaSys"];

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
            get { return _sysConn == null ? "" : _sysConn.ConnectionString; }
        }
    }
}
