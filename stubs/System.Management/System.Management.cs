// Stands in for System.Management (WMI, a Windows host service that Mono only names: every call
// throws there). Only what IxneRio calls is written: ManagementObjectSearcher(query).Get() and
// the objects' indexer, for queries of the form "SELECT Property FROM Class" with an optional
// "WHERE Property = 'Value'". The classes are answered from what this machine exposes:
// /sys/class/net for the network adapters, /proc/cpuinfo for the processors, /sys/class/dmi/id
// for the BIOS and the base board, /sys/block for the disks and /sys/class/drm for the video
// controllers. A class the machine exposes nothing for has no objects, and a property it exposes
// nothing for is null.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal Dictionary<string, object> mdicProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get
            {
                object objValue;
                mdicProperties.TryGetValue(propertyName, out objValue);
                return objValue;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectSearcher
    {
        private string mstrQuery;

        public ManagementObjectSearcher(string query)
        {
            mstrQuery = query;
        }

        public IEnumerable<ManagementBaseObject> Get()
        {
            Match matchQuery = Regex.Match(mstrQuery, @"^\s*SELECT\s+.+?\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*'([^']*)')?\s*$", RegexOptions.IgnoreCase);
            List<ManagementBaseObject> lstObjects = GetClassObjects(matchQuery.Groups[1].Value);
            if (matchQuery.Groups[2].Success)
            {
                lstObjects = lstObjects.Where(obj => string.Equals(Convert.ToString(obj[matchQuery.Groups[2].Value]), matchQuery.Groups[3].Value, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            return lstObjects;
        }

        private static List<ManagementBaseObject> GetClassObjects(string strClass)
        {
            List<ManagementBaseObject> lstObjects = new List<ManagementBaseObject>();
            string strDmiDir = "/sys/class/dmi/id";

            switch (strClass.ToLowerInvariant())
            {
                case "win32_networkadapterconfiguration":
                    // Every adapter with a hardware address; those that are up count as IP enabled.
                    foreach (string strNetDir in GetDirectories("/sys/class/net"))
                    {
                        string strAddress = ReadSysFile(Path.Combine(strNetDir, "address"));
                        if (strAddress == null || strAddress.Trim(':', '0') == "")
                        {
                            continue;
                        }
                        ManagementObject objAdapter = new ManagementObject();
                        objAdapter.mdicProperties["MACAddress"] = strAddress.ToUpperInvariant();
                        objAdapter.mdicProperties["IPEnabled"] = ReadSysFile(Path.Combine(strNetDir, "operstate")) == "up";
                        lstObjects.Add(objAdapter);
                    }
                    break;

                case "win32_processor":
                    // One processor per physical package; the first block of each package gives
                    // its name and maker. ProcessorId is not exposed.
                    if (File.Exists("/proc/cpuinfo"))
                    {
                        HashSet<string> hsPackages = new HashSet<string>();
                        foreach (string strBlock in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            Dictionary<string, string> dicFields = new Dictionary<string, string>();
                            foreach (string strLine in strBlock.Split('\n'))
                            {
                                int intColon = strLine.IndexOf(':');
                                if (intColon > 0)
                                {
                                    dicFields[strLine.Substring(0, intColon).Trim()] = strLine.Substring(intColon + 1).Trim();
                                }
                            }
                            string strPackage;
                            dicFields.TryGetValue("physical id", out strPackage);
                            if (!hsPackages.Add(strPackage ?? ""))
                            {
                                continue;
                            }
                            string strName, strManufacturer;
                            dicFields.TryGetValue("model name", out strName);
                            dicFields.TryGetValue("vendor_id", out strManufacturer);
                            ManagementObject objProcessor = new ManagementObject();
                            objProcessor.mdicProperties["ProcessorId"] = null;
                            objProcessor.mdicProperties["Name"] = strName;
                            objProcessor.mdicProperties["Manufacturer"] = strManufacturer;
                            lstObjects.Add(objProcessor);
                        }
                    }
                    break;

                case "win32_bios":
                    if (Directory.Exists(strDmiDir))
                    {
                        ManagementObject objBios = new ManagementObject();
                        objBios.mdicProperties["Manufacturer"] = ReadSysFile(Path.Combine(strDmiDir, "bios_vendor"));
                        objBios.mdicProperties["SMBIOSBIOSVersion"] = ReadSysFile(Path.Combine(strDmiDir, "bios_version"));
                        // The date is given as MM/DD/YYYY and is answered as a WMI date and time.
                        string strDate = ReadSysFile(Path.Combine(strDmiDir, "bios_date"));
                        DateTime dtDate;
                        if (strDate != null && DateTime.TryParseExact(strDate, "MM/dd/yyyy", Globalization.CultureInfo.InvariantCulture, Globalization.DateTimeStyles.None, out dtDate))
                        {
                            strDate = dtDate.ToString("yyyyMMdd") + "000000.000000+000";
                        }
                        objBios.mdicProperties["ReleaseDate"] = strDate;
                        objBios.mdicProperties["Version"] = null;
                        lstObjects.Add(objBios);
                    }
                    break;

                case "win32_diskdrive":
                    // Block devices backed by a device (not loop, ram or zram devices).
                    foreach (string strBlockDir in GetDirectories("/sys/block"))
                    {
                        if (!Directory.Exists(Path.Combine(strBlockDir, "device")))
                        {
                            continue;
                        }
                        ManagementObject objDisk = new ManagementObject();
                        objDisk.mdicProperties["Model"] = ReadSysFile(Path.Combine(strBlockDir, "device", "model"));
                        lstObjects.Add(objDisk);
                    }
                    break;

                case "win32_baseboard":
                    if (Directory.Exists(strDmiDir))
                    {
                        ManagementObject objBoard = new ManagementObject();
                        objBoard.mdicProperties["Manufacturer"] = ReadSysFile(Path.Combine(strDmiDir, "board_vendor"));
                        objBoard.mdicProperties["Name"] = ReadSysFile(Path.Combine(strDmiDir, "board_name"));
                        objBoard.mdicProperties["SerialNumber"] = ReadSysFile(Path.Combine(strDmiDir, "board_serial"));
                        lstObjects.Add(objBoard);
                    }
                    break;

                case "win32_videocontroller":
                    // Each graphics card is named by its driver; the version is the driver
                    // module's, where the module gives one.
                    foreach (string strCardDir in GetDirectories("/sys/class/drm").Where(strDir => Regex.IsMatch(Path.GetFileName(strDir), @"^card\d+$")))
                    {
                        string strUevent = ReadSysFile(Path.Combine(strCardDir, "device", "uevent")) ?? "";
                        Match matchDriver = Regex.Match(strUevent, @"^DRIVER=(.+)$", RegexOptions.Multiline);
                        string strDriver = matchDriver.Success ? matchDriver.Groups[1].Value.Trim() : null;
                        ManagementObject objVideo = new ManagementObject();
                        objVideo.mdicProperties["Name"] = strDriver;
                        objVideo.mdicProperties["DriverVersion"] = strDriver == null ? null : ReadSysFile(Path.Combine("/sys/module", strDriver, "version"));
                        lstObjects.Add(objVideo);
                    }
                    break;
            }
            return lstObjects;
        }

        private static IEnumerable<string> GetDirectories(string strDir)
        {
            return Directory.Exists(strDir) ? Directory.GetDirectories(strDir).OrderBy(strName => strName, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        /// <summary>
        /// The trimmed contents of a sysfs file, or null when it is missing, unreadable or empty.
        /// </summary>
        private static string ReadSysFile(string strFileSpec)
        {
            try
            {
                string strValue = File.ReadAllText(strFileSpec).Trim();
                return strValue == "" ? null : strValue;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
