/*
 * Minimal record with a BsonId PostId mapped to _id and an OID string, carrying no other data.
 */
using System.ComponentModel.DataAnnotations;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace OutLookEMail2OSS.Models
{
    public class UC_MailRule
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId PostId { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

    }
}
