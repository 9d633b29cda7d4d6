namespace IxvaRa.Base.Datastore
{
    /// <summary>
    /// XML存储基类
    /// </summary>
    public abstract class XMLProviderBase<T>
    {
        /// <summary>
        /// XML存储路径
        /// </summary>
        public abstract string SavePath { get; }
    }
}
