/*
 * Minimal record holding only a BsonId PostId, mapped to _id, and an OID string.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class UC_MailAccount
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId PostId { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }
    }
}
