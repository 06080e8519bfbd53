/*
 * Holds one user account as a MongoDB document: mName, mPWD, email, integer right and permission
 * values, mailbox and queue names, and reference lists to groups, calendar entries, addresses,
 * rules, distributions, queues and accounts. BO_Document looks users up by OID in GetUser,
 * FilleUsersGroups and IsUserInDocumentUsers, and a user's mName becomes a document's mUserText.
 * mName, mPWD and mEmailAdresse are required for validation; the other scalar members are hidden
 * from scaffolded views.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class BO_TopStoreUser
    {

        /// <summary>
        /// mCreationTime and mAcceptTime are public fields, not properties, and both times are kept
        /// as strings.
        /// </summary>
        [ScaffoldColumn(false)]
        public string mCreationTime;
        [ScaffoldColumn(false)]
        public string mAcceptTime;

        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }

        [Required]
        [Display(Name = "Benutzername")]
        public string mName { get; set; }

        [Required]
        public string mPWD { get; set; }

        [ScaffoldColumn(false)]
        public int mDocRight { get; set; }

        [ScaffoldColumn(false)]
        public int mDRMRight { get; set; }

        /// <summary>
        /// Its Display name reads LDAP-URL, although scaffolding hides the member.
        /// </summary>
        [ScaffoldColumn(false)]
        [Display(Name = "LDAP-URL")]
        public string mNameUniqueId { get; set; }

        [ScaffoldColumn(false)]
        public int mKnowledgeRight { get; set; }

        [ScaffoldColumn(false)]
        public string mAdresse { get; set; }

        [Required]
        [Display(Name = "E-Mail")]
        public string mEmailAdresse { get; set; }

        [ScaffoldColumn(false)]
        public int mEnabled { get; set; }

        [ScaffoldColumn(false)]
        public int mUserEdit { get; set; }

        [ScaffoldColumn(false)]
        public int mHierarchyEdit { get; set; }

        [ScaffoldColumn(false)]
        public int mCDwriting { get; set; }

        [ScaffoldColumn(false)]
        public int mCanDelete { get; set; }

        [ScaffoldColumn(false)]
        public int mReadOnly { get; set; }

        [ScaffoldColumn(false)]
        public int mAccepted { get; set; }

        [ScaffoldColumn(false)]
        public string mCreator { get; set; }

        [ScaffoldColumn(false)]
        public string mRoot { get; set; }

        [ScaffoldColumn(false)]
        public string mMessageQueue { get; set; }

        [ScaffoldColumn(false)]
        public string mMailInbox { get; set; }

        [ScaffoldColumn(false)]
        public string mMailOutbox { get; set; }

        [ScaffoldColumn(false)]
        public string mMailSendedbox { get; set; }

        [ScaffoldColumn(false)]
        public string mMailTray { get; set; }

        [ScaffoldColumn(false)]
        public string mSubstitute { get; set; }

        [ScaffoldColumn(false)]
        public int mSyncDirection { get; set; }

        /// <summary>
        /// Each RefModel below holds OID strings of related records; this type only stores them and
        /// loads nothing itself.
        /// </summary>
        public RefModel mGroups { get; set; }

        public RefModel mCalendarEntrys { get; set; }

        public RefModel mAdresses { get; set; }

        public RefModel mEmailRules { get; set; }

        public RefModel mMailDistribution { get; set; }

        public RefModel mMoreQueues
        {
            get; set;
        }

        public RefModel mMailAccounts { get; set; }

    }
}
