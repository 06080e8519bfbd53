using System;
using System.Windows.Forms;

namespace OutLookEMail2OSS.Example
{
    /// <summary>
    /// Does the mail-client add-in's part and no more: "setup" shows the settings dialog; otherwise
    /// the archive dialog, and on OK the names the mail is filed under, one a line.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "setup")
            {
                new SetupForm().ShowDialog();
                return;
            }

            using (var form = new ArchivForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Console.WriteLine(form.GetLieferNummer());
                    Console.WriteLine(form.GetOrderNummer());
                    Console.WriteLine(form.GetZusatz());
                    Console.WriteLine(form.GetDepartment());
                    Console.WriteLine(form.GetDocName());
                    Console.WriteLine(form.GetPrintjobName());
                }
            }
        }
    }
}
