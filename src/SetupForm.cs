/*
 * Fills the dialog from the OSS32Bridge registry values when it is built and, on OK, hands every
 * field back in one AddOSSBridgeRegistry call. Strings pass unchanged, while the two check boxes
 * and the sort choice travel as integers.
 */
using OutLookEMail2OSS.Core;
using System;
using System.Windows.Forms;

namespace OutLookEMail2OSS
{
    /// <summary>
    /// Edits the OSS32Bridge settings. OK writes them all at once, keeping the stored timestamp;
    /// Abbrechen writes nothing.
    /// </summary>
    public partial class SetupForm : System.Windows.Forms.Form
    {
        public SetupForm()
        {
            // Must run before the loads below, which would otherwise hit null controls.
            InitializeComponent();

            druckername.Text = RegistryHelper.GetOSSBridgePrinterName("OSS32Bridge");
            steuerpfad.Text = RegistryHelper.GetOSSCtrlPath("OSS32Bridge");
            bridgepfad.Text = RegistryHelper.GetOSSBridgePath("OSS32Bridge");
            hierarchiepfad.Text = RegistryHelper.GetOSSHierachiePath("OSS32Bridge");
            gruppenname.Text = RegistryHelper.GetOSSGroupName("OSS32Bridge");
            servername.Text = RegistryHelper.GetOSSServerName("OSS32Bridge");
            datenbankname.Text = RegistryHelper.GetOSSDatabaseName("OSS32Bridge");
            abteilung.Text = RegistryHelper.GetOSSDepartment("OSS32Bridge");
            archivempfaenger.Text = RegistryHelper.GetArchivReciever("OSS32Bridge");
            betreff.Text = RegistryHelper.GetSubject("OSS32Bridge");
            betreffkennung.Text = RegistryHelper.GetSubjectTag("OSS32Bridge");
            // Any nonzero value ticks the box, but OK writes back only 1, so a stored 5 returns as
            // 1.
            benachrichtigung.Checked = RegistryHelper.GetOSSBridgeNotify("OSS32Bridge") != 0;
            dialogzeigen.Checked = RegistryHelper.GetOSSBridgeShowGUI("OSS32Bridge") != 0;
            // Only 0 selects supplier number; anything else, such as 3, selects name and is saved
            // as 1.
            sortLieferantennummer.Checked = RegistryHelper.GetOSSBridgeSortBy("OSS32Bridge") == 0;
            sortName.Checked = !sortLieferantennummer.Checked;
        }

        private void OnOK(object sender, EventArgs e)
        {
            // The timestamp is read again at click time, so the value passed is whatever is stored
            // then.
            RegistryHelper.AddOSSBridgeRegistry(druckername.Text, steuerpfad.Text, bridgepfad.Text, hierarchiepfad.Text, gruppenname.Text,
                servername.Text, datenbankname.Text, benachrichtigung.Checked ? 1 : 0, dialogzeigen.Checked ? 1 : 0, sortName.Checked ? 1 : 0,
                abteilung.Text, archivempfaenger.Text, betreff.Text, betreffkennung.Text, RegistryHelper.GetOSSBridgeTimeStamp("OSS32Bridge"));
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void OnAbbruch(object sender, EventArgs e)
        {
            // Pressing Escape also lands here, since this button is the form's CancelButton.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
