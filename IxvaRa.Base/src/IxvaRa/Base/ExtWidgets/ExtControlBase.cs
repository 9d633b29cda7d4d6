/*
 * User-control base for widgets and model controls whose settings live in an XML file chosen by
 * the subclass. GetSettings reads that file into a StringDictionary, SaveSettings writes one back,
 * and LoadData runs on every Load so the subclass can fill itself. DataBLLBase reads a list of id
 * and title records from its own XML file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;
using System.Xml;

namespace IxvaRa.Base.ExtWidgets
{
    /// <summary>
    /// 扩展控件（小部件、模型控件及其编辑控件）：设置存于 ~/DataStore/ 下的 XML 文件，加载时 LoadData
    /// </summary>
    public abstract class ExtControlBase : UserControl
    {
        /// <summary>
        /// 设置文件的虚拟路径
        /// </summary>
        protected abstract string SettingsFile { get; }

        public abstract void LoadData();

        /// <summary>
        /// 读取设置，没有文件时为空设置
        /// </summary>
        public StringDictionary GetSettings()
        {
            StringDictionary settings = new StringDictionary();
            string file = Host.MapPath(SettingsFile);
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                // Reads every add child of the root, whatever the root is named; a repeated key
                // keeps its last value and a missing attribute reads as empty. StringDictionary
                // lowercases keys, so "Title" comes back as "title".
                foreach (XmlElement item in doc.DocumentElement.SelectNodes("add"))
                    settings[item.GetAttribute("key")] = item.GetAttribute("value");
            }
            return settings;
        }

        public void SaveSettings(StringDictionary settings)
        {
            string file = Host.MapPath(SettingsFile);
            // Creates the folder on the first save; XmlWriter.Create then replaces any existing
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("settings");
                foreach (string key in settings.Keys)
                {
                    writer.WriteStartElement("add");
                    writer.WriteAttributeString("key", key);
                    writer.WriteAttributeString("value", settings[key]);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad has raised the Load event.
            LoadData();
        }
    }

    /// <summary>
    /// 扩展控件的一条数据记录
    /// </summary>
    public class DataInfo
    {
        public int DataID { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// 数据记录的业务层：记录存于 DataFile（&lt;data DataID="" Title=""/&gt;）
    /// </summary>
    public abstract class DataBLLBase
    {
        protected abstract string DataFile { get; }

        public List<DataInfo> GetList()
        {
            List<DataInfo> list = new List<DataInfo>();
            XmlDocument doc = new XmlDocument();
            doc.Load(Host.MapPath(DataFile));
            // The file must exist and every DataID must parse as an integer; otherwise Load or
            // int.Parse throws.
            foreach (XmlElement item in doc.DocumentElement.SelectNodes("data"))
                list.Add(new DataInfo { DataID = int.Parse(item.GetAttribute("DataID")), Title = item.GetAttribute("Title") });
            return list;
        }
    }
}
