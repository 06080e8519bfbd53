/*
 * Reads and writes per-user settings as named values under a fixed company subkey of
 * HKCU\Software. Every method walks the path one level at a time, opening Software, then the
 * company subkey, then the requested subkey. Writers create each missing level on the way down and
 * reopen it writable before setting values; readers stop at the first missing level and return ""
 * or 0. String settings are read by casting, so a subkey that lacks the value yields null. Int
 * settings are unboxed: missing values throw, except in the timestamp and mail PIN getters, which
 * catch the failure and reset the stored value to 0.
 */
using Microsoft.Win32;
using System;

namespace OutLookEMail2OSS.Core
{
    /// <summary>
    /// Per-user settings live under HKCU\Software\DraviNix EDV Service &amp; Entwicklung
    /// GmbH\&lt;regname&gt;. The setters always write to the OSS32Bridge subkey, while the getters
    /// read from whatever subkey is passed in.
    /// </summary>
    public static class RegistryHelper
    {
        private const string DRAVINIX_KEY = "\\SOFTWARE\\DraviNix EDV Service & Entwicklung GmbH";

        /// <summary>
        /// True only when the username subkey exists under the company subkey; its values are not
        /// inspected, so an empty subkey still counts as valid.
        /// </summary>
        public static bool IsRegistryValid(string username)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return false;
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(username) == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Creates the company and OSS32Bridge subkeys as needed, then writes all fifteen settings
        /// in one pass. Int parameters are stored as REG_DWORD and strings as REG_SZ, the types the
        /// int and string getters cast back to. The method always returns true; failures come out
        /// as exceptions, and values written before a failing SetValue stay in place. A null string
        /// argument makes SetValue throw.
        /// </summary>
        public static bool AddOSSBridgeRegistry(string bridgeprinter, string ctrlpath, string bridgepath, string hpath, string groupname, string server, string database, int emailnotify, int showgui, int sortby, string dept, string receiver, string subject, string subtag, int timestamp)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                // The key returned by CreateSubKey is discarded; the next line reopens it
                // writable, so creation has to happen first or OpenSubKey returns null and the
                // following call throws.
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            // The same create-then-reopen step repeats one level down; the parent must already be
            // open writable for CreateSubKey to succeed.
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("OSSBridgePrinterName", bridgeprinter);
            registryKey.SetValue("OSSCtrlPath", ctrlpath);
            registryKey.SetValue("OSSBridgePath", bridgepath);
            // The value name is spelled OSSHierachiePath, and GetOSSHierachiePath reads that exact
            // name, so both sides have to change together.
            registryKey.SetValue("OSSHierachiePath", hpath);
            registryKey.SetValue("OSSGroupName", groupname);
            registryKey.SetValue("OSSServerName", server);
            registryKey.SetValue("OSSDatabaseName", database);
            registryKey.SetValue("OSSBridgeNotify", emailnotify);
            registryKey.SetValue("OSSBridgeShowGUI", showgui);
            registryKey.SetValue("OSSBridgeSortBy", sortby);
            registryKey.SetValue("OSSDepartment", dept);
            registryKey.SetValue("OSSSubject", subject);
            registryKey.SetValue("OSSSubjectTag", subtag);
            // The receiver parameter ends up in OSSArchivMailReceiver, which GetArchivReciever
            // reads; the order of writes does not matter, only the value names do.
            registryKey.SetValue("OSSArchivMailReceiver", receiver);
            // Stored as a DWORD, the type GetOSSBridgeTimeStamp unboxes; a value of any other type
            // would send that getter into its reset path.
            registryKey.SetValue("OSSTimeStamp", timestamp);

            return true;
        }

        /// <summary>
        /// Rewrites only OSSTimeStamp and leaves the other values alone; GetOSSBridgeTimeStamp also
        /// calls it to replace a missing or mistyped value with 0.
        /// </summary>
        public static void SetTimestamp(int timestamp)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("OSSTimeStamp", timestamp);
        }

        /// <summary>
        /// Stores the flag as the DWORD EMailRegistered, which IsRegistered unboxes back to int.
        /// </summary>
        public static void SetRegistered(int reg)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("EMailRegistered", reg);
        }

        /// <summary>
        /// Stores text as REG_SZ under LastLnummer; GetLastLnummer returns it, or null if it was
        /// never set.
        /// </summary>
        public static void SetLastLnummer(string text)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("LastLnummer", text);
        }

        /// <summary>
        /// Same path as SetLastLnummer, but writes the LastBnummer value.
        /// </summary>
        public static void SetLastBnummer(string text)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("LastBnummer", text);
        }

        /// <summary>
        /// Returns "" when the company subkey or the regname subkey is missing, but null when the
        /// subkey exists without LastLnummer, so callers have to handle both.
        /// </summary>
        public static string GetLastLnummer(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    // The cast throws InvalidCastException if the value was stored with a
                    // non-string type such as a DWORD.
                    return (string)registryKey.GetValue("LastLnummer");
                }
            }
        }

        /// <summary>
        /// Same lookup as GetLastLnummer, reading LastBnummer; it finds what SetLastBnummer wrote
        /// only when regname is OSS32Bridge.
        /// </summary>
        public static string GetLastBnummer(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("LastBnummer");
                }
            }
        }

        /// <summary>
        /// Overwrites only OSSBridgeShowGUI, leaving the values from AddOSSBridgeRegistry
        /// untouched; GetOSSBridgeShowGUI reads it back.
        /// </summary>
        public static void SetGUI(int showgui)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            registryKey.SetValue("OSSBridgeShowGUI", showgui);
        }

        /// <summary>
        /// Reads OSSArchivMailReceiver, written from the receiver parameter of
        /// AddOSSBridgeRegistry.
        /// </summary>
        public static string GetArchivReciever(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSArchivMailReceiver");
                }
            }
        }

        /// <summary>
        /// Reads OSSSubjectTag, written from the subtag parameter of AddOSSBridgeRegistry.
        /// </summary>
        public static string GetSubjectTag(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSSubjectTag");
                }
            }
        }

        /// <summary>
        /// Reads OSSSubject; a subkey without that value yields null rather than "".
        /// </summary>
        public static string GetSubject(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSSubject");
                }
            }
        }

        /// <summary>
        /// Reads OSSBridgePrinterName; like every getter here, it sees values written by the
        /// setters only when regname is OSS32Bridge.
        /// </summary>
        public static string GetOSSBridgePrinterName(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSBridgePrinterName");
                }
            }
        }

        /// <summary>
        /// Reads OSSCtrlPath exactly as stored, with no path normalization or existence check.
        /// </summary>
        public static string GetOSSCtrlPath(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSCtrlPath");
                }
            }
        }

        /// <summary>
        /// Reads OSSBridgePath exactly as stored, with no path normalization or existence check.
        /// </summary>
        public static string GetOSSBridgePath(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSBridgePath");
                }
            }
        }

        /// <summary>
        /// Reads the value under its stored spelling OSSHierachiePath.
        /// </summary>
        public static string GetOSSHierachiePath(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSHierachiePath");
                }
            }
        }

        /// <summary>
        /// Reads OSSGroupName, written from the groupname parameter.
        /// </summary>
        public static string GetOSSGroupName(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSGroupName");
                }
            }
        }

        /// <summary>
        /// MongoDataLayer's parameterless constructor calls this with OSS32Bridge to get the
        /// address it connects to.
        /// </summary>
        public static string GetOSSServerName(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSServerName");
                }
            }
        }

        /// <summary>
        /// MongoDataLayer's parameterless constructor calls this with OSS32Bridge to choose the
        /// database.
        /// </summary>
        public static string GetOSSDatabaseName(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSDatabaseName");
                }
            }
        }

        /// <summary>
        /// Unboxes the stored DWORD directly: if the subkey exists without OSSBridgeNotify,
        /// unboxing null throws NullReferenceException, and a string value throws
        /// InvalidCastException.
        /// </summary>
        public static int GetOSSBridgeNotify(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return 0;
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return 0;
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (int)registryKey.GetValue("OSSBridgeNotify");
                }
            }
        }

        /// <summary>
        /// Returns 0 when either key level is missing, otherwise the EMailRegistered DWORD that
        /// SetRegistered writes; with no catch, a missing value throws.
        /// </summary>
        public static int IsRegistered(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return 0;
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return 0;
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (int)registryKey.GetValue("EMailRegistered");
                }
            }
        }

        /// <summary>
        /// Pairs with SetGUI and the showgui parameter; the same unboxing rule applies, so only
        /// DWORD values read cleanly.
        /// </summary>
        public static int GetOSSBridgeShowGUI(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return 0;
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return 0;
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (int)registryKey.GetValue("OSSBridgeShowGUI");
                }
            }
        }

        /// <summary>
        /// Reads the OSSBridgeSortBy DWORD; the meaning of each number lies with the callers, this
        /// method only unboxes it.
        /// </summary>
        public static int GetOSSBridgeSortBy(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return 0;
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return 0;
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (int)registryKey.GetValue("OSSBridgeSortBy");
                }
            }
        }

        /// <summary>
        /// Unlike the other int getters, a missing or non-DWORD OSSTimeStamp is caught here: the
        /// method writes 0 through SetTimestamp and returns 0.
        /// </summary>
        public static int GetOSSBridgeTimeStamp(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
                return 0;

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);

            if (registryKey.OpenSubKey(regname) == null)
                return 0;

            registryKey = registryKey.OpenSubKey(regname);
            try
            {
                return (int)registryKey.GetValue("OSSTimeStamp");
            }
            catch (Exception)
            {
                // SetTimestamp writes to the OSS32Bridge subkey whatever regname was passed, so
                // the reset value is seen on the next read only when regname is OSS32Bridge.
                SetTimestamp(0);
                return 0;
            }
        }

        /// <summary>
        /// Reads OSSDepartment, written from the dept parameter of AddOSSBridgeRegistry.
        /// </summary>
        public static string GetOSSDepartment(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return "";
            }
            else
            {
                registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
                if (registryKey.OpenSubKey(regname) == null)
                    return "";
                else
                {
                    registryKey = registryKey.OpenSubKey(regname);
                    return (string)registryKey.GetValue("OSSDepartment");
                }
            }
        }
        /// <summary>
        /// This setter goes one level deeper than the others, to OSS32Bridge\regname, creating each
        /// missing level in order. The PIN is turned into decimal text and passed with a fixed
        /// passphrase to Util.EncryptStringAES, and the returned string is stored as OSSMailPin.
        /// For example, pin 1234 is stored as the result of encrypting the text "1234".
        /// </summary>
        public static void SetOSSEMailPin(int pin, string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                registryKey.CreateSubKey("DraviNix EDV Service & Entwicklung GmbH", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);

            if (registryKey.OpenSubKey(regname) == null)
                registryKey.CreateSubKey(regname, RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey(regname, true);

            registryKey.SetValue("OSSMailPin", Util.EncryptStringAES(pin.ToString(), "OutLookEMail2OSS"));
        }

        /// <summary>
        /// Looks for the PIN under OSS32Bridge\regname, where SetOSSEMailPin writes, and not
        /// directly under the company subkey as the other getters do; returns 0 when the company
        /// subkey or the regname subkey is missing.
        /// </summary>
        public static int GetOSSEMailPin(string regname)
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);

            if (registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH") == null)
            {
                return 0;
            }

            registryKey = registryKey.OpenSubKey("DraviNix EDV Service & Entwicklung GmbH", true);
            // This read path creates OSS32Bridge if it is absent, so calling the getter can change
            // the registry.
            if (registryKey.OpenSubKey("OSS32Bridge") == null)
                registryKey.CreateSubKey("OSS32Bridge", RegistryKeyPermissionCheck.ReadWriteSubTree);

            registryKey = registryKey.OpenSubKey("OSS32Bridge", true);
            if (registryKey.OpenSubKey(regname) == null)
                return 0;

            registryKey = registryKey.OpenSubKey(regname);

            try
            {
                string pin = "";
                using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
                {
                    pin = Util.DecryptStringAES((string)registryKey.GetValue("OSSMailPin"), "OutLookEMail2OSS");
                }
                // Convert.ToInt32 parses the text as a decimal integer; text such as "12a" throws
                // FormatException and lands in the catch.
                return Convert.ToInt32(pin);
            }
            catch (Exception)
            {
                // Any exception from reading, decrypting or parsing replaces the stored PIN with
                // the encrypted form of 0, and the method then returns 0.
                SetOSSEMailPin(0, regname);
                return 0;
            }
        }
    }
}
