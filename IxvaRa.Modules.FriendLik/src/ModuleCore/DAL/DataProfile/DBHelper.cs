/*
 * Module database helper that supplies DbHelperBase with a connection string and a data provider.
 * Each value is computed on the first call, kept in the inherited fields m_connectionstring and
 * m_provider, and returned from there on later calls.
 */
using System.Data.Common;
using IxvaRa.Base.DataProfile;

namespace IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile
{
    public class DBHelper : DbHelperBase		
    {

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public override string ConnectionString()
        {
            if (m_connectionstring == null)
            {
                // IsUserSysConn chooses between the host system's connection and the module's own
                // configured string. Because the result is cached, a later change to this setting
                // has no effect while m_connectionstring stays set.
                if (SettingInfo.Instance.GetBaseConfig.Instance.IsUserSysConn)
                {
                    m_connectionstring = IxvaRa.Base.Host.Instance.GetSysConn;
                }
                else
                {
                    m_connectionstring = SettingInfo.Instance.GetBaseConfig.Instance.GetConnectionString();
                }
            }
            return m_connectionstring;
        }

        /// <summary>
        /// 数据提供者
        /// </summary>
        /// <returns></returns>
        public override IDbProvider Provider()
		{
            if (m_provider == null)
            {
                // The provider is taken from DalFactory under the inherited lockHelper lock.
                lock (lockHelper)
                {  
                    m_provider = DalFactory.DataBaseTypeProvider;                        
                }
            }
	        return m_provider;		
		}
        
    }
}
