/*
 * Stores one word with an integer mVorkommen as a MongoDB document; word is required and has a
 * fixed validation message.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class OSSWord
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [Required(ErrorMessage = "Word Required")]
        public string word { get; set; }

        [ScaffoldColumn(false)]
        public int mVorkommen { get; set; }

    }
}
