/*
 * Marks a module's configuration class with its name, version, author and ID, and finds that mark
 * for any type by scanning the type's assembly, then the assemblies of its base types. Lookups
 * share one static cache keyed by assembly and filled under a lock, so each assembly's types are
 * scanned at most once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IxvaRa.Base.BLL;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 模块信息，标在模块的配置类上
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        /// <summary>
        /// Holds the first marked class found in each assembly, or null for an assembly without
        /// one, so unmarked assemblies are not scanned again.
        /// </summary>
        private static readonly Dictionary<Assembly, ModuleAttribute> modules = new Dictionary<Assembly, ModuleAttribute>();

        public ModuleAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string Version { get; set; }
        public string Author { get; set; }
        public string AuthorUrl { get; set; }
        public string ModuleID { get; set; }

        /// <summary>
        /// 类型或其基类所在程序集的模块信息
        /// </summary>
        public static ModuleAttribute Of(Type type)
        {
            // The first type in the chain whose assembly holds a marked class decides the result;
            // null comes back once the chain runs past object.
            for (; type != null; type = type.BaseType)
            {
                ModuleAttribute found;
                lock (modules)
                {
                    if (!modules.TryGetValue(type.Assembly, out found))
                    {
                        foreach (Type t in type.Assembly.GetTypes())
                        {
                            found = (ModuleAttribute)GetCustomAttribute(t, typeof(ModuleAttribute));
                            if (found != null)
                                break;
                        }
                        modules[type.Assembly] = found;
                    }
                }
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>
    /// 模块业务层基类
    /// </summary>
    public abstract class BLLBaseModules<T, K> : BllBase<T, K>
    {
    }

    /// <summary>
    /// 模块全局类基类
    /// </summary>
    public abstract class ModuleGlobalBase
    {
    }
}
