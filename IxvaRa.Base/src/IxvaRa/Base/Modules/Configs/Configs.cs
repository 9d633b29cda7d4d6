/*
 * Per-module configuration base in which T names itself. The static holders exist once per
 * concrete T, so each module caches its own base settings and its own serialized T. Both files sit
 * in a folder derived from T's namespace and are read with XmlSerializer on first access through a
 * ConfigHolder. Save writes T back and swaps the cached instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace IxvaRa.Base.Modules.Configs
{
    /// <summary>
    /// 模块配置基类：基本配置取自 &lt;ModulePath&gt;DataStore/Configs/Base.config，
    /// 模块配置 T 存于同一目录下的 &lt;T&gt;.config（没有文件时为默认值）
    /// </summary>
    public class Configs<T> where T : Configs<T>, new()
    {
        /// <summary>
        /// Static in a generic class, so there is one holder per closed type Configs&lt;T&gt;.
        /// </summary>
        private static readonly ConfigHolder<ModuleBaseConfig> baseConfig = new ConfigHolder<ModuleBaseConfig>(LoadBaseConfig);
        /// <summary>
        /// A missing T.config yields a new T with default values; the file is read only when
        /// Instance is first requested.
        /// </summary>
        private static readonly ConfigHolder<T> sysConfig = new ConfigHolder<T>(() => File.Exists(ConfigFile) ? Read<T>(ConfigFile) : new T());

        /// <summary>
        /// 模块基本配置
        /// </summary>
        [XmlIgnore]
        public ConfigHolder<ModuleBaseConfig> GetBaseConfig
        {
            get { return baseConfig; }
        }

        /// <summary>
        /// 保存的模块配置
        /// </summary>
        [XmlIgnore]
        public ConfigHolder<T> GetSysConfig
        {
            get { return sysConfig; }
        }

        [XmlIgnore]
        public HostApi HostApi
        {
            get { return HostApi.Instance; }
        }

        /// <summary>
        /// 模块目录名：配置类命名空间的最后一段
        /// </summary>
        private static string ModulePath
        {
            // Namespace "Site.Modules.FriendLik" gives ~/Modules/FriendLik/; a namespace without
            // dots has LastIndexOf -1, so the whole name is used.
            get { return "~/Modules/" + typeof(T).Namespace.Substring(typeof(T).Namespace.LastIndexOf('.') + 1) + "/"; }
        }

        /// <summary>
        /// 模块配置文件
        /// </summary>
        internal static string ConfigFile
        {
            get { return Host.MapPath(ModulePath + "DataStore/Configs/" + typeof(T).Name + ".config"); }
        }

        private static ModuleBaseConfig LoadBaseConfig()
        {
            // Unlike T.config, Base.config must exist, because File.OpenRead throws when it is
            // missing.
            ModuleBaseConfig config = Read<ModuleBaseConfig>(Host.MapPath(ModulePath + "DataStore/Configs/Base.config"));
            ModuleAttribute module = ModuleAttribute.Of(typeof(T));
            config.modulePath = ModulePath;
            // The module ID is an empty string when ModuleAttribute.Of returns null for T.
            config.moduleID = module == null ? "" : module.ModuleID;
            return config;
        }

        private static C Read<C>(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                return (C)new XmlSerializer(typeof(C)).Deserialize(stream);
        }

        /// <summary>
        /// 写入模块配置文件，并作为当前配置
        /// </summary>
        internal static void Save(T config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            // File.Create truncates an existing file, so earlier contents are replaced.
            using (FileStream stream = File.Create(ConfigFile))
                new XmlSerializer(typeof(T)).Serialize(stream, config);
            // Swapping the cached instance makes GetSysConfig.Instance return the saved object at
            // once, without rereading the file.
            sysConfig.instance = config;
        }
    }

    /// <summary>
    /// 延迟加载的配置
    /// </summary>
    public class ConfigHolder<C> where C : class
    {
        private readonly Func<C> load;
        internal C instance;

        internal ConfigHolder(Func<C> load)
        {
            this.load = load;
        }

        public C Instance
        {
            // Loads on first access and keeps the result; if load returns null, it runs again on
            // the next access.
            get { return instance ?? (instance = load()); }
        }
    }

    /// <summary>
    /// 模块基本配置（Base.config）
    /// </summary>
    [XmlRoot("BaseConfig")]
    public class ModuleBaseConfig
    {
        /// <summary>
        /// XmlSerializer ignores these internal fields, so LoadBaseConfig fills them in after each
        /// read.
        /// </summary>
        internal string modulePath;
        internal string moduleID;

        /// <summary>
        /// 数据层类型：SqlServer、Access
        /// </summary>
        [XmlElement("Dbtype")]
        public string DataLayerType { get; set; }

        /// <summary>
        /// 是否使用系统数据库连接
        /// </summary>
        public bool IsUserSysConn { get; set; }

        /// <summary>
        /// 模块表前缀
        /// </summary>
        public string TablePrefix { get; set; }

        /// <summary>
        /// 模块自己的数据库连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        public string GetConnectionString()
        {
            return ConnectionString;
        }

        /// <summary>
        /// 模块虚拟路径，如 ~/Modules/FriendLik/
        /// </summary>
        public string ModulePath
        {
            get { return modulePath; }
        }

        public string ModuleID
        {
            get { return moduleID; }
        }
    }
}
