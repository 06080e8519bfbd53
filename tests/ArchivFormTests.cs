using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EWSoftware.ListControls;
using Microsoft.Win32;
using OutLookEMail2OSS.Core;
using OutLookEMail2OSS.Models;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    [Collection("StandIn")]
    public class ArchivFormTests
    {
        /// <summary>
        /// The Controls indexer searches only the form's direct children by name. A control inside
        /// a panel would not be found, and the cast would then give null.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        private static string[] Log(ArchivForm form)
        {
            return Control<ListBox>(form, "logbox").Items.Cast<string>().ToArray();
        }

        private static DateTime OpenTime(ArchivForm form)
        {
            return (DateTime)typeof(ArchivForm).GetField("dt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static ArchivForm Open(int sortby, string dept = "Hamburg")
        {
            // For a null department, an empty one is set first and the OSSDepartment value is then
            // deleted from the bridge key, so the form finds no department setting at all.
            StandIn.Settings(sortby, dept ?? "");
            if (dept == null)
                StandIn.BridgeKey().DeleteValue("OSSDepartment");
            return new ArchivForm();
        }

        [Fact]
        public void SuppliersAreShownByNumberOrByName()
        {
            using (ArchivForm form = Open(0))
            {
                // Sort order 0 shows the supplier number as text and gives the name as the
                // selected value; order 1, checked below, swaps the two.
                var lnummer = Control<MultiColumnComboBox>(form, "lnummer");
                Assert.Contains("SortBy Lieferantennummer", Log(form));
                Assert.Equal(4, lnummer.Items.Count);
                lnummer.SelectedIndex = 2;
                Assert.Equal("70003", lnummer.Text);
                Assert.Equal("Alpen Papier AG", lnummer.SelectedValue);
                Assert.Equal("E-Mail in OSS/32 archivieren", form.Text);
            }
            using (ArchivForm form = Open(1))
            {
                var lnummer = Control<MultiColumnComboBox>(form, "lnummer");
                Assert.Contains("SortBy Name", Log(form));
                lnummer.SelectedIndex = 2;
                Assert.Equal("Alpen Papier AG", lnummer.Text);
                Assert.Equal("70003", lnummer.SelectedValue);
            }
        }

        [Fact]
        public void ChoosingASupplierLogsTheDocnameAndKeepsTheLastValue()
        {
            using (ArchivForm form = Open(0))
            {
                DateTime dt = OpenTime(form);
                Control<MultiColumnComboBox>(form, "lnummer").SelectedIndex = 1;
                // With department Hamburg, the docname has the Hamburg_ prefix, joins second and
                // millisecond with no separator and puts no-break spaces around the ampersand. The
                // form below, without a department, expects a dot between second and millisecond.
                Assert.Equal($"OSS/32 Docname =Hamburg_70002.{dt:yyyy.MM.dd}.{dt.Second}{dt.Millisecond} Schmidt\u00a0&\u00a0Söhne KG", Log(form).Last());
            }
            // A second database gets one named supplier and one with only a number, so the next
            // form can show what happens when the chosen entry has no name.
            using (var layer = new MongoDataLayer<SAP_LIEFERANTEN_NUMMER>(StandIn.Server, "Lieferanten", true))
            {
                layer.Collection.Insert(new SAP_LIEFERANTEN_NUMMER { Name = "Nordlicht Druck GmbH", Kreditor = "70004" });
                layer.Collection.Insert(new SAP_LIEFERANTEN_NUMMER { Kreditor = "70009" });
            }
            StandIn.Settings(0, database: "Lieferanten");
            StandIn.BridgeKey().DeleteValue("OSSDepartment");
            using (var form = new ArchivForm())
            {
                DateTime dt = OpenTime(form);
                var lnummer = Control<MultiColumnComboBox>(form, "lnummer");
                lnummer.SelectedIndex = 0;
                Assert.Equal($"OSS/32 Docname =70004.{dt:yyyy.MM.dd}.{dt.Second}.{dt.Millisecond} Nordlicht Druck GmbH", Log(form).Last());

                lnummer.SelectedIndex = 1;
                Assert.Equal($"OSS/32 Docname =70009.{dt:yyyy.MM.dd}.{dt.Second}.{dt.Millisecond} ** Keine Lieferantennummer gefunden **", Log(form).Last());
                // After the nameless entry is chosen, the private liefernummer field still holds
                // the name chosen before it.
                Assert.Equal("Nordlicht Druck GmbH", typeof(ArchivForm).GetField("liefernummer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            }
        }

        [Fact]
        public void ArchivierenGivesOKAndAbbrechenCancel()
        {
            using (ArchivForm form = Open(0))
            {
                // The form is shown first because Button.PerformClick does nothing while the
                // button cannot be selected, as on a hidden form.
                form.Show();
                Control<Button>(form, "archivieren").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (ArchivForm form = Open(0))
            {
                form.Show();
                Control<Button>(form, "button2").PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void NamesOfTheMailAreBuiltFromTheChoiceAndTheOpenTime()
        {
            using (ArchivForm form = Open(1))
            {
                DateTime dt = OpenTime(form);
                Control<MultiColumnComboBox>(form, "lnummer").SelectedIndex = 1;
                Control<TextBox>(form, "bnummer").Text = "4500012345";
                Control<TextBox>(form, "zusatz").Text = "Lieferung 1\r\nTeil 2";

                Assert.Equal("Schmidt&Söhne KG", form.GetLieferNummer());
                Assert.Equal("4500012345", form.GetOrderNummer());
                Assert.Equal("Lieferung 1 Teil 2 ", form.GetZusatz());
                Assert.Equal("Hamburg_", form.GetDepartment());
                // The docname's last part counts milliseconds from hour, minute and millisecond
                // but leaves out the seconds. At 10:05:07.250 it is 36000000 + 300000 + 250 =
                // 36300250, while the print job name appends second and millisecond as 7250.
                Assert.Equal($"Schmidt&Söhne KG.{dt:yyyy.MM.dd}.{dt.Hour * 3600000 + dt.Minute * 60000 + dt.Millisecond}", form.GetDocName());
                Assert.Equal($"Hamburg_Schmidt&Söhne KG.{dt:yyyy.MM.dd}.{dt.Second}{dt.Millisecond}", form.GetPrintjobName());
            }
            using (ArchivForm form = Open(0, dept: null))
            {
                DateTime dt = OpenTime(form);
                Control<MultiColumnComboBox>(form, "lnummer").SelectedIndex = 0;

                // Without a department setting, the department is a single space and the print job
                // name starts with the supplier number and an underscore.
                Assert.Equal(" ", form.GetDepartment());
                Assert.Equal($"70001_{dt:yyyy.MM.dd}.{dt.Second}{dt.Millisecond}", form.GetPrintjobName());
            }
        }

        [Fact]
        public void RemoveWhiteSpacesDropsSpacesAndLogsEveryCharacterAsHex()
        {
            using (ArchivForm form = Open(0))
            {
                int logged = Log(form).Length;

                // The no-break space U+00A0 is dropped like a plain space. Every input character,
                // kept or not, adds one log line with its code written as 0x and uppercase hex.
                Assert.Equal("A1b", form.RemoveWhiteSpaces("A 1\u00a0b"));
                Assert.Equal(new[] { "0x41", "0x20", "0x31", "0xA0", "0x62" }, Log(form).Skip(logged));
            }
        }

        private static void EnterSettings(string button)
        {
            using (var setup = new SetupForm())
            {
                setup.Show();
                Control<TextBox>(setup, "servername").Text = "mongo.local";
                Control<TextBox>(setup, "abteilung").Text = "Kiel";
                Control<RadioButton>(setup, "sortName").Checked = true;
                Control<CheckBox>(setup, "dialogzeigen").Checked = true;
                Control<Button>(setup, button).PerformClick();
            }
        }

        [Fact]
        public void SetupFormWritesTheSettingsOnOKOnly()
        {
            StandIn.Settings();
            using (var setup = new SetupForm())
            {
                Assert.Equal("OSS-Drucker", Control<TextBox>(setup, "druckername").Text);
                Assert.True(Control<RadioButton>(setup, "sortLieferantennummer").Checked);
            }

            EnterSettings("abbrechen");
            Assert.Equal(StandIn.Server, RegistryHelper.GetOSSServerName("OSS32Bridge"));

            EnterSettings("ok");
            Assert.Equal("mongo.local", RegistryHelper.GetOSSServerName("OSS32Bridge"));
            Assert.Equal("Kiel", RegistryHelper.GetOSSDepartment("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.GetOSSBridgeSortBy("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.GetOSSBridgeShowGUI("OSS32Bridge"));
            Assert.Equal("OSS-Drucker", RegistryHelper.GetOSSBridgePrinterName("OSS32Bridge"));
            // The printer name and time stamp, not touched in the dialog, keep the values they had
            // before.
            Assert.Equal(42, RegistryHelper.GetOSSBridgeTimeStamp("OSS32Bridge"));
            // Restores the default settings so that later tests do not see the values entered
            // here.
            StandIn.Settings();
        }
    }
}
