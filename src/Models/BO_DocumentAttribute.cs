/*
 * Stores one name and wert pair with an integer typ and mSyncDirection; only name is required, and
 * BO_DocumentAttributes groups these for a BO_Document.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_DocumentAttribute
    {
        [Required]
        public string name { get; set; }

        [ScaffoldColumn(false)]
        public string wert { get; set; }

        [ScaffoldColumn(false)]
        public int typ { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

    }
}
