/*
 * Wraps the attribute list so a BO_Document embeds it as one mDocumentAttribute object holding
 * Attribute.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_DocumentAttributes
    {
        [ScaffoldColumn(false)]
        public List<BO_DocumentAttribute> Attribute { get; set; }
    }
}
