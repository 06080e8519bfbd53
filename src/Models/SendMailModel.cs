/*
 * Groups five strings for sending a mail: mDocname, mTo, mSubject, mBody and mSelectedFile, all
 * hidden from scaffolded views and without MongoDB attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace OutLookEMail2OSS.Models
{
    public class SendMailModel
    {
        [ScaffoldColumn(false)]
        public string mDocname { get; set; }


        [ScaffoldColumn(false)]
        public string mTo { get; set; }

        [ScaffoldColumn(false)]
        public string mSubject { get; set; }

        [ScaffoldColumn(false)]
        public string mBody { get; set; }

        [ScaffoldColumn(false)]
        public string mSelectedFile { get; set; }

    }
}
