/*
 * Describes one stored file of a document, with its names, archive info, length, date, attributes,
 * owner, version, signer and content buffer. BO_Document.GetDataFile loads records like this by
 * OID, and FillDataFiles collects them into a document's list.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_DataFile
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        public string mFileName { get; set; }

        [ScaffoldColumn(false)]
        public string mArchivFileName { get; set; }

        [ScaffoldColumn(false)]
        public string mArchivFileInfo { get; set; }

        [ScaffoldColumn(false)]
        public int mFileLen { get; set; }

        /// <summary>
        /// This member and several below are public fields rather than properties, and the MongoDB
        /// driver maps public fields as well.
        /// </summary>
        [ScaffoldColumn(false)]
        public string mFileDate;

        [ScaffoldColumn(false)]
        public int mFileAttribute { get; set; }

        [ScaffoldColumn(false)]
        public string mOwner;

        [ScaffoldColumn(false)]
        public string mDocument;

        [ScaffoldColumn(false)]
        public int mVersionNumber { get; set; }

        [ScaffoldColumn(false)]
        public string mSigner;

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

        [ScaffoldColumn(false)]
        public string mFileBuffer;

    }
}
