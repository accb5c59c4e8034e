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

        /// <summary>
        /// A file that cannot be loaded throws, so Set never saves over it.
        /// </summary>
        private static XDocument OpenXml()
        {
            if (File.Exists(filename))
                return XDocument.Load(filename);
            return new XDocument(new XElement("config"));
        }

        /// <summary>
        /// A key never set gives "".
        /// </summary>
        public static string Get(string key)
        {
            lock (filename)
            {
                try
                {
                    var item = OpenXml().Root.Elements("item").FirstOrDefault(o => (string)o.Attribute("key") == key);
                    return item == null ? "" : item.Value;
                }
                catch
                {
                    return "";
                }
            }
        }

        public static void Set(string key, string value)
        {
            lock (filename)
            {
                try
                {
                    XDocument xdoc = OpenXml();
                    var item = xdoc.Root.Elements("item").FirstOrDefault(o => (string)o.Attribute("key") == key);
                    if (item == null)
                        xdoc.Root.Add(new XElement("item", new XAttribute("key", key), value));
                    else
                        item.Value = value;
                    xdoc.Save(filename);
                }
                catch
                {
                }
            }
        }
    }
}
