using System.Collections.Generic;
using System.Linq;
using OutLookEMail2OSS.Core;
using OutLookEMail2OSS.Models;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    [Collection("StandIn")]
    public class BO_DocumentTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one. N2 is stored
        /// twice to make its reference ambiguous, while F9, N9 and 999112 are not stored here.
        /// </summary>
        public BO_DocumentTests()
        {
            StandIn.Settings();
            Store(new BO_TopStoreUser { OID = "100112", mName = "Anna Becker" },
                  new BO_TopStoreUser { OID = "200112", mName = "Ben Koch" });
            Store(new BO_TopStoreGroup { OID = "G1", mName = "Einkauf", mUsers = Refs("200112") });
            Store(new BO_DataFile { OID = "F1", mFileName = "seite1.tif" },
                  new BO_DataFile { OID = "F2", mFileName = "seite2.tif" },
                  new BO_DataFile { OID = "F3", mFileName = "mail.msg" },
                  new BO_DataFile { OID = "F4", mFileName = "seite3.tif" });
            Store(new BO_HierarchieNode { OID = "N1", mName = "Rechnungen", mDocuments = Refs("D1") },
                  new BO_HierarchieNode { OID = "N2", mName = "Doppelt" },
                  new BO_HierarchieNode { OID = "N2", mName = "Doppelt" });
        }

        private static void Store<T>(params T[] records) where T : class
        {
            using (var layer = new MongoDataLayer<T>(StandIn.Server, StandIn.Database, true))
            {
                foreach (T record in records)
                    layer.Collection.Insert(record);
            }
        }

        private static RefModel Refs(params string[] oids)
        {
            return new RefModel { mRefs = new List<string>(oids) };
        }

        [Fact]
        public void FillDataFilesPutsTheMpEntryOfTheSecondTifBeforeEveryFileFound()
        {
            // Five references give five entries. An entry named seite2.mp with OID 0 comes first,
            // then the four files found, in reference order; F9, not stored, adds nothing.
            var document = new BO_Document { mDataFiles = Refs("F1", "F2", "F3", "F4", "F9") };

            document.FillDataFiles();

            Assert.Equal(new[] { "seite2.mp", "seite1.tif", "seite2.tif", "mail.msg", "seite3.tif" }, document.mListOfDataFiles.Select(f => f.mFileName));
            Assert.Equal("0", document.mListOfDataFiles[0].OID);
            Assert.Equal("F2", document.mListOfDataFiles[2].OID);
            Assert.Null(document.GetDataFile("F9"));
        }

        [Fact]
        public void FilleUsersGroupsTellsUsersByTheSuffix112()
        {
            // IDs ending in 112 are looked up as users and the others as groups. The unknown user
            // 999112 still takes a list slot, as null.
            var document = new BO_Document { mUsers = Refs("100112", "G1", "999112") };

            document.FilleUsersGroups();

            Assert.Equal("Anna Becker", document.mListOfUsers[0].mName);
            Assert.Null(document.mListOfUsers[1]);
            Assert.Equal("Einkauf", document.mListOfGroups.Single().mName);
        }

        [Fact]
        public void FillNodesLeavesOutDocumentsAndSkipsMissingOrAmbiguousReferences()
        {
            var document = new BO_Document { mNodes = Refs("N1", "N2", "N9") };

            document.FillNodes();

            Assert.Equal("Rechnungen", document.mListOfNodes.Single().mName);
            Assert.Null(document.mListOfNodes[0].mDocuments);
        }

        [Fact]
        public void ConvertHTMLReadableEscapesAndCutsThePreview()
        {
            // The leading CR LF becomes <br />, the tab becomes a space, and & " < ' > become
            // their entities. The info text is the same without the line break, and the user text
            // is the owner's stored name.
            var document = new BO_Document { mOwner = "100112", mDescription = "\r\nTom & \"Jerry\"\t<'Nr. 5'>" };

            document.ConvertHTMLReadable();

            Assert.Equal("<br />Tom &amp; &quot;Jerry&quot; &lt;&apos;Nr. 5&apos;&gt;", document.mDescription);
            Assert.Equal("Tom &amp; &quot;Jerry&quot; &lt;&apos;Nr. 5&apos;&gt;", document.mInfoText);
            Assert.Equal("Anna Becker", document.mUserText);

            // A 200-character description gives an info text cut to its first 128 characters.
            document.mDescription = new string('x', 200);
            document.ConvertHTMLReadable();
            Assert.Equal(new string('x', 128), document.mInfoText);
        }

        [Fact]
        public void IsUserInDocumentUsersGrantsListedGroupMembersAndTheOwner()
        {
            var document = new BO_Document { mOwner = "100112", mUsers = Refs("300112", "G1") };

            // 300112 is listed directly, 200112 is a member of the listed group G1, and 100112 is
            // the owner.
            Assert.True(document.IsUserInDocumentUsers("300112"));
            Assert.True(document.IsUserInDocumentUsers("200112"));
            Assert.True(document.IsUserInDocumentUsers("100112"));
            Assert.False(document.IsUserInDocumentUsers("400112"));
            Assert.Equal("Ben Koch", document.GetUser("200112").mName);
            Assert.Null(document.GetUser("400112"));

            // Here the owner 400112, which is not a stored user, is not granted.
            document.mOwner = "400112";
            Assert.False(document.IsUserInDocumentUsers("400112"));
        }
    }
}
