/*
 * Plain data classes: two carry string fields hidden from scaffolded UI, and DeviceModel maps a
 * stored device document keyed by an ObjectId.
 */
namespace OutLookEMail2OSS.Models {
    using System.ComponentModel.DataAnnotations;
    using MongoDB.Bson.Serialization.Attributes;

    public class SaveDocModel
    {
        /// <summary>
        /// ScaffoldColumn(false) keeps these properties out of views and editors generated from the
        /// model.
        /// </summary>
        [ScaffoldColumn(false)]
        public string mOID { get; set; }
        [ScaffoldColumn(false)]
        public string mDocname { get; set; }
        [ScaffoldColumn(false)]
        public string mDescription { get; set; }
    }

    public class SaveBaseModel
    {
        [ScaffoldColumn(false)]
        public string mTitel { get; set; }
        [ScaffoldColumn(false)]
        public string mMailServerName { get; set; }
    }

    public class DeviceModel
    {
        /// <summary>
        /// Held as a BSON ObjectId in the database and exposed in C# as its 24-character hex
        /// string.
        /// </summary>
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string _id { get; set; }
        public string Name { get; set; }
    }
}
