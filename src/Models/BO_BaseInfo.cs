/*
 * Holds one base-configuration record as a MongoDB document: mName, several server names, the last
 * access user and time, a title, a logo and the integer values mNurLesen and mSyncDirection. Only
 * mName is marked required for validation, every other member is hidden from scaffolded views, and
 * the BsonId attribute maps _Id to the document's _id.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_BaseInfo
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        public string mName { get; set; }

        [ScaffoldColumn(false)]
        public string mFODBName { get; set; }

        [ScaffoldColumn(false)]
        public string mToName { get; set; }

        [ScaffoldColumn(false)]
        public string mFrom { get; set; }

        [ScaffoldColumn(false)]
        public string mMailServerName { get; set; }

        [ScaffoldColumn(false)]
        public string mInfoServerName { get; set; }

        [ScaffoldColumn(false)]
        public string mIndexServerName { get; set; }

        [ScaffoldColumn(false)]
        public string mLastAccessUser { get; set; }

        /// <summary>
        /// The access time is kept as a string, not a DateTime, so its format is whatever was
        /// stored.
        /// </summary>
        [ScaffoldColumn(false)]
        public string mLastAccessTime { get; set; }

        [ScaffoldColumn(false)]
        public string mTitel { get; set; }

        [ScaffoldColumn(false)]
        public string mLogo { get; set; }

        [ScaffoldColumn(false)]
        public int mNurLesen { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }
    }
}
