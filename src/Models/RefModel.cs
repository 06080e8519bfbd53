/*
 * Holds a list of OID strings that other models use to point at related records.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class RefModel
    {
        [ScaffoldColumn(false)]
        public List<string> mRefs { get; set; }
    }
}
