/*
 * Carries counts for a status summary: documents, personal and total emails, tickets overall, per
 * year and per company, wikis, words and files, plus mErrorNumber and mErrorString. It has no
 * MongoDB attributes and no logic.
 */
namespace OutLookEMail2OSS.Models
{
    public class MumunaStatus
    {
        public int mNumberOfOSSDokuments { get; set; }
        public int mNumberOfPersEmails { get; set; }
        public int mNumberOfAllEmails { get; set; }
        public int mNumberOfPersTickets { get; set; }
        public int mNumberOfAllTickets { get; set; }
        public int mNumberOfActualYearTickets { get; set; }
        public int mNumberOfTicketsPerCompany { get; set; }
        public int mNumberOfPersWikis { get; set; }
        public int mNumberOfAllWikis { get; set; }
        public int mNumberOfCompanyWikis { get; set; }
        public int mNumberOfWords { get; set; }
        public int mNumberOfFiles { get; set; }
        public int mErrorNumber { get; set; }
        public string mErrorString { get; set; }

    }
}
