/*
 * Minimal record with a BsonId PostId mapped to _id and an OID string, carrying no other data.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class UC_Calender
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId PostId { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

    }
}
