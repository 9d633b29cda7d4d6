/*
 * Process-wide access to the system connection string and table prefix, plus a path mapper that
 * works both inside and outside an ASP.NET host.
 */
using System;
using System.IO;
using System.Web.Hosting;
using IxvaRa.Configs.BaseCinfigs;

namespace IxvaRa.Base
{
    /// <summary>
    /// 宿主：系统连接与表前缀
    /// </summary>
    public class Host
    {
        public static readonly Host Instance = new Host();

        /// <summary>
        /// 系统数据库连接字符串
        /// </summary>
        public string GetSysConn
        {
            get { return ConfigsControl.Instance.SysConnectionString; }
        }

        /// <summary>
        /// 系统表前缀
        /// </summary>
        public string GetSysTablePrefix
        {
            get { return ConfigsControl.Instance.TablePrefix; }
        }

        /// <summary>
        /// 虚拟路径（~/）的物理路径；不在网站中运行时相对于程序目录
        /// </summary>
        public static string MapPath(string virtualPath)
        {
            if (HostingEnvironment.IsHosted)
                return HostingEnvironment.MapPath(virtualPath);
            // TrimStart strips every leading ~ and /, so "~/DataStore/a.xml" becomes the
            // application base directory combined with "DataStore/a.xml".
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, virtualPath.TrimStart('~', '/'));
        }
    }
}
