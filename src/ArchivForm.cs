/*
 * Collects the details for archiving an e-mail: a supplier picked from a combo box filled from a
 * MongoDB collection, an order number and free text. The constructor reads server, database,
 * department and sort order from the registry under "OSS32Bridge", then loads the suppliers. The
 * getters later read the current control values and build document and print job names. Those
 * names all share the timestamp `dt`, taken when the form is created. Every part also removes
 * non-breaking spaces from the supplier text.
 */
using OutLookEMail2OSS.Core;
using OutLookEMail2OSS.Models;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace OutLookEMail2OSS
{
    public partial class ArchivForm : System.Windows.Forms.Form
    {
        DataSet lieferantData;
        string servername;
        /// <summary>
        /// Read once in the constructor; a null department makes the name builders leave out the
        /// department prefix.
        /// </summary>
        string databasename;
        string deptname;

        /// <summary>
        /// Fixed when the form is constructed, so repeated calls to the name getters give the same
        /// date and time parts.
        /// </summary>
        DateTime dt = DateTime.Now;

        /// <summary>
        /// Holds the last non-null SelectedValue of the combo box; a later selection with a null
        /// value leaves the previous one in place.
        /// </summary>
        string liefernummer;

        /// <summary>
        /// The dialog's caption; the designer binds the form's Text to it.
        /// </summary>
        public string CaptionText
        {
            get { return "E-Mail in OSS/32 archivieren"; }
        }

        public ArchivForm()
        {

            InitializeComponent();
            // Centers the form on the screen under the mouse: for a screen at Left 0 and 1920
            // wide, and a form 400 wide, Left = 0 + 960 - 200 = 760.
            var screen = Screen.FromPoint(Cursor.Position);
            this.StartPosition = FormStartPosition.Manual;
            this.Left = screen.Bounds.Left + (screen.Bounds.Width / 2) - (this.Width / 2);
            this.Top = screen.Bounds.Top + (screen.Bounds.Height / 2) - (this.Height / 2);

            // Gives the combo box its own BindingContext, so its current position is kept apart
            // from the form's bindings.
            lnummer.BindingContext = new BindingContext();

            lieferantData = new DataSet();

            servername = RegistryHelper.GetOSSServerName("OSS32Bridge");
            databasename = RegistryHelper.GetOSSDatabaseName("OSS32Bridge");
            deptname = RegistryHelper.GetOSSDepartment("OSS32Bridge");

            try
            {
                using (var db = new MongoDataLayer<SAP_LIEFERANTEN_NUMMER>(servername, databasename, false))
                {
                    // Reads every document and keeps five fields; these become the columns of the
                    // drop-down grid.
                    var lieferanten = db.Collection.FindAll().ToList().Select(x => new
                    {
                        x.Name,
                        x.Kreditor,
                        x.Lnd,
                        x.Postleitz,
                        x.Ort
                    }).ToList();

                    lnummer.BeginInit();

                    // Sort setting 0 shows Kreditor in the box and uses Name as SelectedValue; any
                    // other value swaps the two.
                    if (RegistryHelper.GetOSSBridgeSortBy("OSS32Bridge") == 0)
                    {
                        AddLogBoxText("SortBy Lieferantennummer");
                        // Lieferantennummer wird geschrieben
                        lnummer.DisplayMember = "Kreditor";
                        // im Grid Name und Kreditor
                        lnummer.ValueMember = "Name";
                    }
                    else
                    {
                        AddLogBoxText("SortBy Name");
                        // Name wird geschrieben
                        lnummer.DisplayMember = "Name";
                        // im Grid Name und Kreditor
                        lnummer.ValueMember = "Kreditor";
                    }

                    lnummer.DataSource = lieferanten;
                    lnummer.EndInit();

                }
            }
            catch (MongoDB.Driver.MongoException ex)
            {
                // Only MongoDB exceptions are caught; the form still opens, with an empty supplier
                // list.
                MessageBox.Show(ex.Message);
            }



        }

        public string CharToHex(System.Char c)
        {
            // For example, 'A' gives "0x41" and a non-breaking space (160) gives "0xA0".
            int value = Convert.ToInt32(c);
            return string.Format("0x{0:X}", value);
        }


        public string RemoveWhiteSpaces(string str)
        {
            
            string s = "";

            foreach (char c in str)
            {

                

                // Drops ordinary and non-breaking spaces. Every character is logged in hex, kept
                // or not: "A B" returns "AB" and logs 0x41, 0x20 and 0x42.
                if (c != ' ' && c != Convert.ToChar(160))
                {
                    s = s + c;
                }
                AddLogBoxText(CharToHex(c));
                

            }


            return s;
        }

        public void AddLogBoxText(String text)
        {

            logbox.Items.Add(text);
        }


        private void lnummer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string archivName = "";
            string lnummerwert = "";

            if (deptname != null )
            {
                // With a department, seconds and milliseconds are joined without a dot; without
                // one, a dot separates them.
                archivName = $"{deptname}_{lnummer.Text}.{dt.Year}.{dt.Month:00}.{dt.Day:00}.{dt.Second}{dt.Millisecond}";
            }
            else
            {             
                archivName = $"{lnummer.Text}.{dt.Year}.{dt.Month:00}.{dt.Day:00}.{dt.Second}.{dt.Millisecond}";
            }

            archivName = archivName.Replace('\u00A0', '#');
            archivName = archivName.Replace("#", "");

            // Zusammensetzen des Doc Name für den Archiv Ordner in OSS32
            if (lnummer.SelectedValue == null)
            {
                lnummerwert = "** Keine Lieferantennummer gefunden **";
            }
            else
            {
                lnummerwert = lnummer.SelectedValue.ToString();
            }
            // This archive name is only logged; the public getters build their names separately.
            logbox.Items.Add($"OSS/32 Docname ={archivName} {lnummerwert}");

            if (lnummer.SelectedValue != null)
            {
                liefernummer = lnummer.SelectedValue.ToString();
            }

        }

        private void lnummer_DrawItemImage(object sender, DrawItemEventArgs e)
        {

        }

        private void OnAbruch(object sender, EventArgs e)
        {
            // Closing with Cancel tells the caller not to archive.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void OnSetup(object sender, EventArgs e)
        {
            // The using has no braces, so its scope is the ShowDialog call and the setup form is
            // disposed right after it closes.
            using (SetupForm setupForm = new SetupForm())

            setupForm.ShowDialog();

        }

        private void OnArchiv(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void FlexibleFormBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns the text of the combo box, which is the Kreditor or the Name depending on the
        /// sort setting.
        /// </summary>
        public string GetLieferNummer()
        {
            // Spezielles Löschen der Non-White Spaces wird benötigt.
            return lnummer.Text.Replace('\u00A0' , '#').Replace("#", "");
        }

        public string GetOrderNummer()
        {
            return bnummer.Text;
        }

        public string GetZusatz()
        {
            string rval = "";

            // Joins the lines with a space after each one: "a\r\nb" gives "a b ", and empty text
            // gives "".
            using (System.IO.StringReader reader = new System.IO.StringReader(zusatz.Text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    rval = rval + line + " ";
                }
            }

            return rval;

        }



        public string GetDepartment()
        {
            string rval = RegistryHelper.GetOSSDepartment("OSS32Bridge");
            // Without a department this returns a single space with no underscore; otherwise it
            // returns, for example, "X_".
            if (rval == null)
            {
                return " ";
            }

            rval += "_";
            return rval;

        }

        public string GetDocName()
        {
            string rval = "";

            // Timestamp suffix from the dialog's open time: hours and minutes in ms plus
            // milliseconds; seconds are not included. Example: 10:05:00.250 gives 36000000 +
            // 300000 + 250 = 36300250.
            rval = $"{lnummer.Text}.{dt.Year}.{dt.Month:00}.{dt.Day:00}.{dt.Hour * 60 * 60 * 1000 + dt.Minute * 60 * 1000 + dt.Millisecond}";

            rval = rval.Replace('\u00A0', '#');
            rval = rval.Replace("#", "");

            return rval;
        }

        public string GetPrintjobName()
        {
            string rval = "";

            // Im Falle eines Department (Hamburg, Muenchen, undso)
            if (deptname != null)
            {
                rval = $"{deptname}_{lnummer.Text}.{dt.Year}.{dt.Month:00}.{dt.Day:00}.{dt.Second}{dt.Millisecond}";
            }
            else
            {
                // Without a department, an underscore instead of a dot follows the supplier text.
                // Seconds and milliseconds are joined directly: second 7 and millisecond 45 give
                // "745".
                rval = $"{lnummer.Text}_{dt.Year}.{dt.Month:00}.{dt.Day:00}.{dt.Second}{dt.Millisecond}";
            }

            // Entfernen von Non-White-Spaces
            rval = rval.Replace('\u00A0', '#');
            rval = rval.Replace("#", "");

            return rval;
        }

        private void ArchivForm_Load(object sender, EventArgs e)
        {

        }

    }
}
