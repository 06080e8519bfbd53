/*
 * Represents one node of a folder hierarchy with name, description, path, number,
 * mLastNumberOfChild, mFather, and reference lists mChilds and mDocuments. BO_Document.FillNodes
 * loads nodes by OID while leaving out mDocuments, so nodes loaded that way carry no document
 * references.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_HierarchieNode
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        [Display(Name = "Foldername")]
        public string mName { get; set; }

        [ScaffoldColumn(false)]
        public string mDescription { get; set; }

        [ScaffoldColumn(false)]
        public string mPath { get; set; }

        [ScaffoldColumn(false)]
        public int mNumber { get; set; }

        [ScaffoldColumn(false)]
        public int mLastNumberOfChild { get; set; }

        [ScaffoldColumn(false)]
        public string mFather { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

        public RefModel mChilds { get; set; }

        public RefModel mDocuments { get; set; }
    }
}
