/*
 * Stores a group with mName, mNameUniqueId, mGroupRight and mSyncDirection, plus mUsers holding
 * member OIDs. BO_Document.IsUserInDocumentUsers scans mUsers of each referenced group for a user
 * id.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_TopStoreGroup
    {

        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        [Display(Name = "Gruppenname")]
        public string mName { get; set; }

        public string mNameUniqueId { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

        [ScaffoldColumn(false)]
        public int mGroupRight { get; set; }

        public RefModel mUsers { get; set; }
    }
}
