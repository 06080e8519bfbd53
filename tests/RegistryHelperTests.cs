/*
 * Checks that every RegistryHelper setter writes a value its matching getter returns for the
 * OSS32Bridge key, and that an unknown name gives empty or zero defaults. Two getters also repair
 * bad data: a timestamp that is not an integer and a mail PIN that cannot be decrypted are both
 * reset to 0 and written back. StandIn.BridgeKey is used to read and write the raw values
 * directly, bypassing RegistryHelper.
 */
using OutLookEMail2OSS.Core;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    [Collection("StandIn")]
    public class RegistryHelperTests
    {
        [Fact]
        public void SettingsAreReadBackThroughTheGetters()
        {
            // Writes the whole key set with sort order 1 and a department other than the default.
            StandIn.Settings(sortby: 1, dept: "Muenchen");
            // Replaces the 0 that Settings wrote for show-GUI, which is why the show-GUI getter
            // later expects 1.
            RegistryHelper.SetGUI(1);
            RegistryHelper.SetRegistered(1);
            RegistryHelper.SetLastLnummer("70003");
            RegistryHelper.SetLastBnummer("4500012345");

            Assert.True(RegistryHelper.IsRegistryValid("OSS32Bridge"));
            Assert.False(RegistryHelper.IsRegistryValid("NoSuchUser"));
            Assert.Equal("OSS-Drucker", RegistryHelper.GetOSSBridgePrinterName("OSS32Bridge"));
            Assert.Equal(@"C:\OSS\Ctrl", RegistryHelper.GetOSSCtrlPath("OSS32Bridge"));
            Assert.Equal(@"C:\OSS\Bridge", RegistryHelper.GetOSSBridgePath("OSS32Bridge"));
            Assert.Equal(@"C:\OSS\Hierarchie", RegistryHelper.GetOSSHierachiePath("OSS32Bridge"));
            Assert.Equal("Einkauf", RegistryHelper.GetOSSGroupName("OSS32Bridge"));
            // The server and database names come from the StandIn constants that Settings passes
            // by default.
            Assert.Equal(StandIn.Server, RegistryHelper.GetOSSServerName("OSS32Bridge"));
            Assert.Equal(StandIn.Database, RegistryHelper.GetOSSDatabaseName("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.GetOSSBridgeNotify("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.GetOSSBridgeShowGUI("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.GetOSSBridgeSortBy("OSS32Bridge"));
            Assert.Equal("Muenchen", RegistryHelper.GetOSSDepartment("OSS32Bridge"));
            Assert.Equal("archiv@example.org", RegistryHelper.GetArchivReciever("OSS32Bridge"));
            Assert.Equal("Bestellung", RegistryHelper.GetSubject("OSS32Bridge"));
            Assert.Equal("[OSS]", RegistryHelper.GetSubjectTag("OSS32Bridge"));
            // The value 42 is the last argument that Settings passes.
            Assert.Equal(42, RegistryHelper.GetOSSBridgeTimeStamp("OSS32Bridge"));
            Assert.Equal(1, RegistryHelper.IsRegistered("OSS32Bridge"));
            Assert.Equal("70003", RegistryHelper.GetLastLnummer("OSS32Bridge"));
            Assert.Equal("4500012345", RegistryHelper.GetLastBnummer("OSS32Bridge"));
            // An unknown name gives "" for strings and 0 for numbers instead of throwing.
            Assert.Equal("", RegistryHelper.GetOSSServerName("NoSuchUser"));
            Assert.Equal(0, RegistryHelper.GetOSSBridgeSortBy("NoSuchUser"));
        }

        [Fact]
        public void TimestampThatIsNotAnIntegerIsResetToZero()
        {
            StandIn.Settings();
            // SetTimestamp takes no name; it writes to the same OSS32Bridge key that the getter
            // reads.
            RegistryHelper.SetTimestamp(7);
            Assert.Equal(7, RegistryHelper.GetOSSBridgeTimeStamp("OSS32Bridge"));

            // Stores a string directly in the key, bypassing RegistryHelper.
            StandIn.BridgeKey().SetValue("OSSTimeStamp", "gestern");

            Assert.Equal(0, RegistryHelper.GetOSSBridgeTimeStamp("OSS32Bridge"));
            // The getter does more than return 0: it rewrites the stored value as the integer 0.
            Assert.Equal(0, StandIn.BridgeKey().GetValue("OSSTimeStamp"));
        }

        [Fact]
        public void EMailPinIsStoredEncryptedAndAnUndecryptableOneIsResetToZero()
        {
            StandIn.Settings();
            // The PIN goes into a per-user subkey under the bridge key.
            RegistryHelper.SetOSSEMailPin(4711, "max");

            string stored = (string)StandIn.BridgeKey().OpenSubKey("max").GetValue("OSSMailPin");
            Assert.DoesNotContain("4711", stored);
            Assert.Equal(4711, RegistryHelper.GetOSSEMailPin("max"));
            // A user with no subkey gives 0.
            Assert.Equal(0, RegistryHelper.GetOSSEMailPin("nobody"));

            // A value encrypted with a different secret cannot be decrypted by RegistryHelper.
            StandIn.BridgeKey().OpenSubKey("max", true).SetValue("OSSMailPin", Util.EncryptStringAES("4711", "another secret"));

            Assert.Equal(0, RegistryHelper.GetOSSEMailPin("max"));
            // The second call checks that the reset has stuck, and the next assertion shows the
            // stored value was replaced.
            Assert.Equal(0, RegistryHelper.GetOSSEMailPin("max"));
            Assert.NotEqual(stored, StandIn.BridgeKey().OpenSubKey("max").GetValue("OSSMailPin"));
        }
    }
}
