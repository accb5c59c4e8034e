using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace QUADEREX
{
    /// <summary>
    /// Keyed settings in config.xml next to the program, saved at once on every Set.
    /// </summary>
    public class Config
    {
        static string filename = AppDomain.CurrentDomain.BaseDirectory + @"\config.xml";

        private static XDocument OpenXml()
        {
            if (File.Exists(filename))
            {
                try
                {
                    return XDocument.Load(filename);
                }
                catch
                {
                }
            }
            return new XDocument(new XElement("config"));
        }

        /// <summary>
        /// A key never set gives "".
        /// </summary>
        public static string Get(string key)
        {
            lock (filename)
            {
                var item = OpenXml().Root.Elements("item").FirstOrDefault(o => (string)o.Attribute("key") == key);
                return item == null ? "" : item.Value;
            }
        }

        public static void Set(string key, string value)
        {
            lock (filename)
            {
                XDocument xdoc = OpenXml();
                var item = xdoc.Root.Elements("item").FirstOrDefault(o => (string)o.Attribute("key") == key);
                if (item == null)
                    xdoc.Root.Add(new XElement("item", new XAttribute("key", key), value));
                else
                    item.Value = value;
                try
                {
                    xdoc.Save(filename);
                }
                catch
                {
                }
            }
        }
    }
}
