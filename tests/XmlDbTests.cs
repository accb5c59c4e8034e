/*
 * Pins XMLDB's record rules on db.xml: Count is a running total of additions that Remove and Clear
 * leave alone, Docs lists newest first with an optional limit, and Remove deletes one match. An
 * unreadable file is left untouched. Record builds a picture record whose time differs only by the
 * given minute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace QUADEREX.Tests
{
    public class XmlDbTests
    {
        static Doc Record(string id, int minute)
        {
            return new Doc { Id = id, DocType = "Pic", Filename = "/tmp/" + id + ".jpg", Dt = new DateTime(2026, 1, 1, 0, minute, 0) };
        }

        [Fact]
        public void CountIsARunningTotalThatRemoveAndClearKeep()
        {
            UI.ResetData();
            XMLDB.Add(new List<Doc> { Record("a", 1), Record("b", 2), Record("c", 3) });
            XMLDB.Remove("b");
            XMLDB.Clear();
            XMLDB.Add(new List<Doc> { Record("d", 4), Record("e", 5) });
            // Five records were added in all, so Count stays 5 although only d and e remain.
            Assert.Equal(5, XMLDB.Count());
            Assert.Equal(new[] { "e", "d" }, XMLDB.Docs(null).Select(d => d.Id));
        }

        [Fact]
        public void DocsTakesTheNewestAndRemoveOnlyTheFirstMatch()
        {
            UI.ResetData();
            // Two records share id a; after Remove the surviving a is the one at minute 2, so only
            // the first match in store order went.
            XMLDB.Add(new List<Doc> { Record("a", 1), Record("b", 3), Record("a", 2) });
            Assert.Equal(new[] { "b", "a" }, XMLDB.Docs(2).Select(d => d.Id));
            // A limit of 0 gives an empty list, while null returns every record.
            Assert.Empty(XMLDB.Docs(0));
            XMLDB.Remove("a");
            Assert.Equal(new[] { "b", "a" }, XMLDB.Docs(null).Select(d => d.Id));
            Assert.Equal(new DateTime(2026, 1, 1, 0, 2, 0), XMLDB.Docs(null)[1].Dt);
        }

        [Fact]
        public void UnreadableDbIsKeptAndAddThrows()
        {
            string db = Path.Combine(UI.Base, "db.xml");
            File.WriteAllText(db, "<files count=");
            Assert.Empty(XMLDB.Docs(null));
            Assert.Equal(0, XMLDB.Count());
            XMLDB.Remove("a");
            // Reads fall back to empty and zero and Remove stays quiet, but Add throws and the
            // broken file keeps its text.
            Assert.ThrowsAny<Exception>(() => XMLDB.Add(new List<Doc> { Record("a", 1) }));
            Assert.Equal("<files count=", File.ReadAllText(db));
        }
    }
}
