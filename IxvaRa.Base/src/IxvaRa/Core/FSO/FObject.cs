/*
 * Checks for, or creates, either a folder or a file at a path, with FsoMethod choosing which.
 */
using System.IO;

namespace IxvaRa.Core.FSO
{
    /// <summary>
    /// 文件系统对象类型
    /// </summary>
    public enum FsoMethod
    {
        Folder,
        File
    }

    /// <summary>
    /// 文件与文件夹操作
    /// </summary>
    public class FObject
    {
        public static bool IsExist(string path, FsoMethod method)
        {
            return method == FsoMethod.Folder ? Directory.Exists(path) : File.Exists(path);
        }

        public static void Create(string path, FsoMethod method)
        {
            if (method == FsoMethod.Folder)
                Directory.CreateDirectory(path);
            else
                File.Create(path).Dispose();
        }
    }
}
