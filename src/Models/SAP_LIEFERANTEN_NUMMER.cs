using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    /// <summary>
    /// Supplier record from SAP: the supplier number is Kreditor, with the country, postcode and
    /// town beside the name.
    /// </summary>
    public class SAP_LIEFERANTEN_NUMMER
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Kreditor { get; set; }

        public string Lnd { get; set; }

        public string Postleitz { get; set; }

        public string Ort { get; set; }
    }
}
