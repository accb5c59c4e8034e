/*
 * Keeps a document list in an XML file beside the application, whose "files" root carries a count
 * attribute and holds one "file" element per entry with Id, DocType and DT attributes and the
 * filename as text. Each public method takes the same lock, reloads the file through OpenXml,
 * reads or edits it and, when it changed, saves it back, so no state is relied on between calls.
 * Docs, Remove, Count, Clear and UpdateLinks swallow failures, while Add throws. GetLinks and
 * UpdateLinks read and rewrite a separate links.xml under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace QUADEREX
{
    public class XMLDB
    {
        /// <summary>
        /// The path string also serves as the lock object for every method, so all store and links
        /// access is serialised on it.
        /// </summary>
        static string filename = AppDomain.CurrentDomain.BaseDirectory + @"\db.xml";
        /// <summary>
        /// Overwritten by each OpenXml call; the public methods use the returned document in a
        /// local rather than reading this field.
        /// </summary>
        static XDocument xdoc = null;
        private static XDocument OpenXml(string filename)
        {
            bool loaded = false;
            if (File.Exists(filename))
            {
                // Resets attributes to Normal so a hidden or read-only file can be loaded and
                // saved. A file that cannot be loaded throws to the caller and is left as it is.
                ShowFile(filename);
                xdoc = XDocument.Load(filename);
                loaded = true;
            }
            if (!loaded)
            {
                // A missing file is replaced by an empty root with count 0; if that save fails,
                // the in-memory document is still returned.
                xdoc = new XDocument(new XElement("files", new XAttribute("count", "0")));
                try
                {
                    xdoc.Save(filename);
                }
                catch
                {
                }
            }
            return xdoc;
        }

        private static void ShowFile(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            fi.Attributes = FileAttributes.Normal;
        }
        private static void HideFile(string filename)
        {
        }

        /// <summary>
        /// Entries come back newest first by DT: a size of 3 over five entries yields the three
        /// latest, and null returns all of them. A missing attribute or unparsable date in any
        /// entry turns the whole result into an empty list.
        /// </summary>
        public static List<Doc> Docs(int? size)
        {
            lock (filename)
            {
                try
                {
                    XDocument xdoc = OpenXml(filename);
                    var docs = xdoc.Root.Elements("file").Select(d => new Doc
                    {
                        Id = d.Attribute("Id").Value,
                        DocType = d.Attribute("DocType").Value,
                        Filename = d.Value,
                        Dt = Convert.ToDateTime(d.Attribute("DT").Value)
                    });


                    List<Doc> ret = null;
                    if (size != null)
                        ret = docs.OrderByDescending(o => o.Dt).Take(size.Value).ToList();
                    else
                        ret = docs.OrderByDescending(o => o.Dt).ToList();
                    HideFile(filename);
                    return ret;
                }
                catch
                {
                    return new List<Doc>();
                }
            }
        }
        /// <summary>
        /// Only the first element with a matching Id is removed, and the count attribute is left as
        /// it was; the file is saved even when nothing matched.
        /// </summary>
        public static void Remove(string Id)
        {
            lock (filename)
            {
                try
                {
                    XDocument xdoc = OpenXml(filename);
                    var d = xdoc.Root.Elements("file").Where(o => o.Attribute("Id").Value == Id).FirstOrDefault();
                    if (d != null)
                        d.Remove();
                    xdoc.Save(filename);
                    HideFile(filename);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Reads the stored count attribute rather than counting file elements, so only Add changes
        /// what this returns; any failure gives 0.
        /// </summary>
        public static int Count()
        {
            int ret = 0;
            lock (filename)
            {
                try
                {
                    XDocument xdoc = OpenXml(filename);
                    string count = xdoc.Root.Attribute("count").Value;
                    ret = Convert.ToInt32(count);
                    HideFile(filename);
                }
                catch
                {
                }
            }
            return ret;
        }
        /// <summary>
        /// Removes every file element but keeps the root and its count attribute.
        /// </summary>
        public static void Clear()
        {
            lock (filename)
            {
                try
                {
                    XDocument xdoc = OpenXml(filename);
                    // The elements are copied to a list first so removing them does not disturb
                    // the enumeration.
                    var docs = xdoc.Root.Elements("file").ToList();
                    foreach (var d in docs)
                        d.Remove();
                    xdoc.Save(filename);
                    HideFile(filename);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// A store that cannot be read or saved throws to the caller.
        /// </summary>
        public static void Add(List<Doc> docs)
        {
            lock (filename)
            {
                XDocument xdoc = OpenXml(filename);
                foreach (Doc doc in docs)
                {
                    // DT is written as "yyyy/MM/dd HH:mm:ss", the form Docs parses back with
                    // Convert.ToDateTime.
                    xdoc.Root.Add(new XElement("file", new object[]{new XAttribute("Id", doc.Id),
                new XAttribute("DocType", doc.DocType.ToString()),
                new XAttribute("DT", doc.Dt.ToString("yyyy/MM/dd HH:mm:ss")),
                new XText(doc.Filename)}));
                }
                // The count grows by the batch size: a stored "3" plus two docs becomes "5".
                int count = Convert.ToInt32(xdoc.Root.Attribute("count").Value);
                xdoc.Root.Attribute("count").Value = (count + docs.Count).ToString();
                xdoc.Save(filename);
                HideFile(filename);
            }
        }


        public static List<Links> GetLinks()
        {
            string fl = AppDomain.CurrentDomain.BaseDirectory + @"\links.xml";
            // The same lock as the store: OpenXml fills one shared document for both files.
            lock (filename)
            {
                // An unreadable links file shows no links and is left as it is.
                XDocument xdoc;
                // On a missing links.xml, OpenXml creates it with an empty files root, which holds
                // no link elements, so an empty list results.
                try { xdoc = OpenXml(fl); } catch { xdoc = new XDocument(new XElement("links")); }
                // Links are sorted by id and at most the first 14 are kept; a missing src or parm
                // becomes an empty string, while a missing url or id throws to the caller.
                var docs = xdoc.Root.Elements("link").Select(d => new Links
                {
                    Src = d.Attribute("src") == null ? "" : d.Attribute("src").Value,
                    Url = d.Attribute("url").Value,
                    Text = d.Value,
                    Id = Convert.ToInt32(d.Attribute("id").Value),
                    Parm = d.Attribute("parm") == null ? "" : d.Attribute("parm").Value
                }).OrderBy(o => o.Id).Take(14).ToList();
                HideFile(fl);
                return docs;
            }
        }

        public static void UpdateLinks(List<Links> links)
        {
            string fl = AppDomain.CurrentDomain.BaseDirectory + @"\links.xml";
            lock (filename)
            {
                try
                {
                    if (File.Exists(fl))
                        ShowFile(fl);
                    List<XElement> elems = new List<XElement>();
                    foreach (Links l in links)
                    {
                        elems.Add(new XElement("link", new object[]{
                    new XAttribute("id", l.Id),
                    new XAttribute("src", l.Src),
                    new XAttribute("url", l.Url),
                    new XAttribute("parm", l.Parm),
                   new XText(l.Text)}));
                    }
                    // The file is rebuilt from the given list alone, so any link not passed in is
                    // dropped; a null Src or Parm makes XAttribute throw, and the old file is
                    // kept.
                    XDocument xdoc = new XDocument(new XElement("links", elems));
                    xdoc.Save(fl);
                    HideFile(fl);
                }
                catch
                {
                }
            }
        }
    }
}
