using System;
using System.Linq;
using Microsoft.Win32;
using MongoStandIn;
using OutLookEMail2OSS.Core;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    /// <summary>
    /// The MongoDB stand-in on 127.0.0.1:27017 with the shipped suppliers, for every test that
    /// shares it or the registry (Mono keeps HKCU in files under ~/.mono/registry).
    /// </summary>
    public class StandIn : IDisposable
    {
        public const string Server = "127.0.0.1", Database = "OSS";
        private readonly MongoStandInServer server = new MongoStandInServer("<MONGO_USER>", "<MONGO_PASSWORD>");

        public StandIn()
        {
            server.Load(Database, "SAP_LIEFERANTEN_NUMMERs", "suppliers.json");
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        public static void Settings(int sortby = 0, string dept = "Hamburg", string servername = Server, string database = Database)
        {
            RegistryHelper.AddOSSBridgeRegistry("OSS-Drucker", @"C:\OSS\Ctrl", @"C:\OSS\Bridge", @"C:\OSS\Hierarchie", "Einkauf",
                servername, database, 1, 0, sortby, dept, "archiv@example.org", "Bestellung", "[OSS]", 42);
        }

        /// <summary>
        /// HKCU\Software\&lt;company&gt;\OSS32Bridge, found as the one Software subkey that holds it.
        /// </summary>
        public static RegistryKey BridgeKey()
        {
            RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true);
            return software.GetSubKeyNames().Select(name => software.OpenSubKey(name + @"\OSS32Bridge", true)).First(key => key != null);
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
