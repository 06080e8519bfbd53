/*
 * Represents a stored document whose related data files, users, groups and hierarchy nodes are
 * kept as lists of OID references and resolved on demand through MongoDataLayer queries on the OID
 * field. The Fill methods turn the references in mDataFiles, mUsers and mNodes into the mListOf
 * lists, appending to any entries already there. ConvertHTMLReadable escapes the description for
 * display and derives mInfoText and mUserText, while IsUserInDocumentUsers decides access by
 * direct reference, group membership or ownership. Each lookup creates its own data layer object,
 * and no method here saves changes.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using OutLookEMail2OSS.Core;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_Document
    {
        /// <summary>
        /// Unlike the other models, the id is a string stored as a BSON string instead of an
        /// ObjectId.
        /// </summary>
        [ScaffoldColumn(false)]
        [BsonRepresentation(BsonType.String)]
        public string _id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        [Display(Name = "Dokumentname")]
        public string mName { get; set; }

        [ScaffoldColumn(false)]
        public string mDescription { get; set; }

        [ScaffoldColumn(false)]
        public string mDescriptionFirst { get; set; }

        [ScaffoldColumn(false)]
        public string mDescriptionBackup { get; set; }

        [ScaffoldColumn(false)]
        public int mDokType { get; set; }

        [ScaffoldColumn(false)]
        public int mFullTextBGIndex { get; set; }

        [ScaffoldColumn(false)]
        public int mThirdPartyIndexFlag { get; set; }

        [ScaffoldColumn(false)]
        public string mLastFulletextIndexing { get; set; }

        [ScaffoldColumn(false)]
        public string mCreationDate { get; set; }

        [ScaffoldColumn(false)]
        public string mSynconisationTime { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

        [ScaffoldColumn(false)]
        public string mOwner { get; set; }

        [ScaffoldColumn(false)]
        public string mMessage { get; set; }


        /// <summary>
        /// Each RefModel holds OID strings; mDataFiles, mUsers and mNodes are the ones resolved by
        /// the methods below.
        /// </summary>
        public RefModel mDataFiles { get; set; }

        public RefModel mDocumentLinks { get; set; }

        public RefModel mNodes { get; set; }

        public BO_DocumentAttributes mDocumentAttribute { get; set; }

        public RefModel mUsers { get; set; }

        public RefModel mAccessLogs { get; set; }


        public List<BO_DataFile> mListOfDataFiles { get; set; }

        public List<BO_TopStoreUser> mListOfUsers { get; set; }

        public List<BO_TopStoreGroup> mListOfGroups { get; set; }

        public List<BO_HierarchieNode> mListOfNodes { get; set; }

        /// <summary>
        /// Builds mListOfDataFiles in two passes over mDataFiles.mRefs, which must be set. The
        /// first pass counts names ending in .tif, case-sensitively, and only at the second such
        /// file adds that record renamed to .mp with OID "0". The second pass reads every reference
        /// again and appends each found file in order. Example: refs a.tif, b.tif, c.pdf give b.mp
        /// first, then the three records as read again. References with no match are skipped in
        /// both passes.
        /// </summary>
        public
         void FillDataFiles()
        {
            MongoDataLayer<BO_DataFile> datalay = new MongoDataLayer<BO_DataFile>();

            if (mListOfDataFiles == null)
            {
                mListOfDataFiles = new List<BO_DataFile>();
            }

            int currenttifcounter = 0;

            foreach (string oid in mDataFiles.mRefs)
            {
                BO_DataFile requestedmFileList = GetDataFile(oid);

                if (requestedmFileList != null)
                {
                    // Replace changes every ".tif" in the name, not only the ending.
                    if (requestedmFileList.mFileName.EndsWith(".tif"))
                    {
                        BO_DataFile insertMP = requestedmFileList;
                        currenttifcounter = currenttifcounter + 1;

                        // Only the second .tif gets this extra entry; a third or later one adds
                        // nothing here.
                        if (currenttifcounter == 2)
                        {

                            insertMP.mFileName = insertMP.mFileName.Replace(".tif", ".mp");
                            insertMP.OID = "0";
                            mListOfDataFiles.Add(insertMP);
                        }

                    }
                }


            }

            foreach (string oid in mDataFiles.mRefs)
            {
                BO_DataFile providemFileList = GetDataFile(oid);

                if (providemFileList != null)
                {
                    mListOfDataFiles.Add(providemFileList);
                }


            }
        }

        /// <summary>
        /// Sorts mUsers.mRefs by suffix: a reference ending in "112" is looked up as a user, any
        /// other as a group, each matched on OID and appended to mListOfUsers or mListOfGroups.
        /// </summary>
        public void FilleUsersGroups()
        {
            MongoDataLayer<BO_TopStoreUser> userlay = new MongoDataLayer<BO_TopStoreUser>();

            if (mListOfUsers == null)
            {
                mListOfUsers = new List<BO_TopStoreUser>();
            }

            MongoDataLayer<BO_TopStoreGroup> grouplay = new MongoDataLayer<BO_TopStoreGroup>();

            if (mListOfGroups == null)
            {
                mListOfGroups = new List<BO_TopStoreGroup>();
            }

            foreach (string oid in mUsers.mRefs)
            {
                if (oid.EndsWith("112"))
                {
                    BO_TopStoreUser reqmUserField = userlay.Collection.FindOne(Query.EQ("OID", oid));
                    mListOfUsers.Add(reqmUserField);
                }
                else
                {
                    BO_TopStoreGroup reqmGroupField = grouplay.Collection.FindOne(Query.EQ("OID", oid));
                    mListOfGroups.Add(reqmGroupField);
                }
            }

        }

        /// <summary>
        /// Loads each node named in mNodes.mRefs into mListOfNodes; a failed lookup only skips that
        /// reference.
        /// </summary>
        public void FillNodes()
        {
            MongoDataLayer<BO_HierarchieNode> nodelay = new MongoDataLayer<BO_HierarchieNode>();

            if (mListOfNodes == null)
            {
                mListOfNodes = new List<BO_HierarchieNode>();
            }


            foreach (string oid in mNodes.mRefs)
            {

                try
                {
                    // The mDocuments field is excluded from the result, so nodes loaded here carry
                    // no document references.
                    MongoCursor<BO_HierarchieNode> reqmHierarchieNodeField = nodelay.Collection.Find(Query.EQ("OID", oid)).SetFields(Fields.Exclude("mDocuments"));
                    if (reqmHierarchieNodeField != null)
                    {
                        // Single throws unless exactly one node has the OID; the empty catch then
                        // drops it, so missing or duplicated OIDs leave no entry.
                        mListOfNodes.Add(reqmHierarchieNodeField.Single());
                    }
                }
                catch (Exception)
                {
                }
                

            }

        }

        /// <summary>
        /// Rewrites mDescription in place for HTML display, then derives a short mInfoText and the
        /// owner's name. mDescription must be non-null, and a second call escapes again, turning
        /// "&amp;amp;" into "&amp;amp;amp;".
        /// </summary>
        public void ConvertHTMLReadable()
        {
            // The ampersand is escaped first so the entities added by the following replacements
            // are not escaped again.
            mDescription = mDescription.Replace("&", "&amp;");
            mDescription = mDescription.Replace("<", "&lt;");
            mDescription = mDescription.Replace(">", "&gt;");
            mDescription = mDescription.Replace("\"", "&quot;");
            mDescription = mDescription.Replace("'", "&apos;");
            // This runs after "<" and ">" are escaped, so the inserted "<br />" stays markup.
            // Example: "a<b\r\nc" becomes "a&lt;b<br />c".
            mDescription = mDescription.Replace("\r\n", "<br />");
            mDescription = mDescription.Replace("\t", " ");

            // mInfoText takes at most the first 128 characters of the escaped text, which can cut
            // through an entity or a <br /> tag; a 200-character description gives 128.
            if (mDescription.Length < 128)
            {
                mInfoText = mDescription;
            } else
            {
                mInfoText = mDescription.Substring(0, 128);
            }


            // Only one leading break is removed: "\r\n\r\nx" becomes "<br /><br />x" and then "<br
            // />x".
            if (mInfoText.StartsWith("<br />"))
            {
                mInfoText = mInfoText.Remove(0, 6);
            }

            if (mInfoText.StartsWith("<br/>"))
            {
                mInfoText = mInfoText.Remove(0, 5);
            }


            // mOwner must match a stored user, whose mName becomes mUserText.
            BO_TopStoreUser owner = GetUser(mOwner);

            mUserText = owner.mName;
        }



        [ScaffoldColumn(false)]
        public string mInfoText { get; set; }

        [ScaffoldColumn(false)]
        public string mUserText { get; set; }


        /// <summary>
        /// Looks up the user whose OID equals the given one and returns what FindOne returns.
        /// </summary>
        public BO_TopStoreUser GetUser(string oid)
        {
            MongoDataLayer<BO_TopStoreUser> userlay = new MongoDataLayer<BO_TopStoreUser>();

            BO_TopStoreUser myObj = new BO_TopStoreUser();

            return userlay.Collection.FindOne(Query.EQ("OID", oid));


        }

        /// <summary>
        /// Returns true when userid equals a reference in mUsers.mRefs, appears in the mUsers of a
        /// group named by such a reference, or equals mOwner while a user with that OID exists.
        /// string.Compare here is case-sensitive and culture-aware. Example: refs u1 and g1, g1
        /// holding u2, owner u3: u2 gives true through g1, u3 gives true if u3 is stored, u4 gives
        /// false.
        /// </summary>
        public bool IsUserInDocumentUsers(string userid)
        {
            MongoDataLayer<BO_TopStoreGroup> grouplay = new MongoDataLayer<BO_TopStoreGroup>();

            foreach (string oid in mUsers.mRefs)
            {
                if (string.Compare(oid, userid) == 0)
                {
                    return true;
                }

                // check Groups
                BO_TopStoreGroup requestedGroup = grouplay.Collection.FindOne(Query.EQ("OID", oid));
                // Group members are compared as plain ids, so a group listed inside a group is not
                // searched further.
                if (requestedGroup != null)
                {
                    foreach (string useroid in requestedGroup.mUsers.mRefs)
                    {
                        if (string.Compare(useroid, userid) == 0)
                        {
                            return true;
                        }
                    }

                }
            }

            MongoDataLayer<BO_TopStoreUser> userlay = new MongoDataLayer<BO_TopStoreUser>();

            BO_TopStoreUser result = userlay.Collection.FindOne(Query.EQ("OID", mOwner));

            if (result != null)
                {
                if (string.Compare(mOwner, userid) == 0)
                {
                    return true;
                } else
                {
                    return false;
                }

            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the data file whose OID matches; FillDataFiles calls it once per reference in
        /// each pass.
        /// </summary>
        public BO_DataFile GetDataFile(string oid)
        {
            MongoDataLayer<BO_DataFile> datalay = new MongoDataLayer<BO_DataFile>();

            BO_DataFile myObj = new BO_DataFile();


            return datalay.Collection.FindOne(Query.EQ("OID", oid));
            
        }

    }
}
