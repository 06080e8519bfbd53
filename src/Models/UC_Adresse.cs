/*
 * Holds one address record as a MongoDB document: mOwner and mEditor, creation and edit times,
 * naming, contact and postal fields, date fields, integer codes, company, invoice and mailbox
 * text, and RefModel lists that link it to further addresses, products, services, contracts,
 * mWissen, service history, documents, offers, appointments, deliveries, mStornos and invoices.
 * Every member is hidden from scaffolded views and none is marked required, so validation accepts
 * a record with every field empty.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class UC_Adresse
    {
        [ScaffoldColumn(false)]
        [BsonId]
        public ObjectId _Id { get; set; }

        [ScaffoldColumn(false)]
        public string OID { get; set; }


        [ScaffoldColumn(false)]
        public string mOwner { get; set; }

        [ScaffoldColumn(false)]
        public string mEditor { get; set; }

        /// <summary>
        /// Creation and edit times, like the date fields further down, are strings, so their format
        /// is whatever was stored.
        /// </summary>
        [ScaffoldColumn(false)]
        public string mCreationTime { get; set; }

        [ScaffoldColumn(false)]
        public string mEditTime { get; set; }

        /// <summary>
        /// A single int here, whereas BO_Document keeps mFullTextBGIndex and mThirdPartyIndexFlag
        /// as separate values.
        /// </summary>
        [ScaffoldColumn(false)]
        public int mFullTextIndex { get; set; }

        [ScaffoldColumn(false)]
        public string mStandardName { get; set; }

        [ScaffoldColumn(false)]
        public string mDescription { get; set; }

        [ScaffoldColumn(false)]
        public string mAnrede { get; set; }

        [ScaffoldColumn(false)]
        public string mName { get; set; }

        [ScaffoldColumn(false)]
        public string mVorname { get; set; }

        [ScaffoldColumn(false)]
        public string mEMail { get; set; }

        [ScaffoldColumn(false)]
        public string mTelefon1 { get; set; }

        [ScaffoldColumn(false)]
        public string mTelefon2 { get; set; }

        [ScaffoldColumn(false)]
        public string mtelefonSekretariat { get; set; }

        [ScaffoldColumn(false)]
        public string mPartnerName { get; set; }

        [ScaffoldColumn(false)]
        public string mFax { get; set; }

        [ScaffoldColumn(false)]
        public string mWebSite { get; set; }

        [ScaffoldColumn(false)]
        public string mStreet { get; set; }

        [ScaffoldColumn(false)]
        public string mOrt { get; set; }

        [ScaffoldColumn(false)]
        public string mPLZ { get; set; }

        [ScaffoldColumn(false)]
        public string mLand { get; set; }

        [ScaffoldColumn(false)]
        public string mBundesland { get; set; }

        [ScaffoldColumn(false)]
        public string mJahresTagTitle { get; set; }

        [ScaffoldColumn(false)]
        public string mDateSince { get; set; }

        [ScaffoldColumn(false)]
        public string mGeburtstag { get; set; }

        [ScaffoldColumn(false)]
        public string mJahrestag { get; set; }

        /// <summary>
        /// These members are plain int codes with no enum, so any integer value is accepted.
        /// </summary>
        [ScaffoldColumn(false)]
        public int mGeschlecht { get; set; }

        [ScaffoldColumn(false)]
        public int mFamilienStand { get; set; }

        [ScaffoldColumn(false)]
        public int mVersandArt { get; set; }

        [ScaffoldColumn(false)]
        public int mLieferbedingung { get; set; }

        [ScaffoldColumn(false)]
        public int mAddressTyp { get; set; }

        [ScaffoldColumn(false)]
        public int mRolle { get; set; }

        [ScaffoldColumn(false)]
        public int mAktiv { get; set; }

        [ScaffoldColumn(false)]
        public string mCompany { get; set; }

        [ScaffoldColumn(false)]
        public string mInvoiceInfo { get; set; }

        [ScaffoldColumn(false)]
        public string mMailBox { get; set; }

        /// <summary>
        /// Each RefModel holds OID strings of linked records; this type stores only the references
        /// and resolves none of them.
        /// </summary>
        public RefModel mMoreAdresses { get; set; }

        public RefModel mProducts { get; set; }

        public RefModel mServices { get; set; }

        public RefModel mContracts { get; set; }

        public RefModel mWissen { get; set; }

        public RefModel mServiceHistory { get; set; }

        public RefModel mDocments { get; set; }

        public RefModel mOffers { get; set; }

        public RefModel mAppointments { get; set; }

        public RefModel mDeliverys { get; set; }

        public RefModel mStornos { get; set; }

        public RefModel mInvoices { get; set; }
    }
}
