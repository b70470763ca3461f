// Stand-in for the ASCOM Platform's profile (ASCOM.Helper.Profile), which on Windows keeps the
// drivers' settings in the registry. Here each driver of a device type has one plain text file,
// <folder>/<device type>/<driver id>.txt, with "name=value" lines; the driver's description is the
// line with no name, and a sub-key's values follow a "[sub-key]" line. The folder is the one named
// by ASCOM_PROFILE_DIR, or .ascom-profile in the user's home. Every call reads the file anew, so a
// value written by the driver, or by hand, is seen at once.
using System;
using System.Collections.Generic;
using System.IO;

namespace ASCOM.Helper
{
    public class Profile
    {
        public string DeviceTypeV { get; set; }

        public bool IsRegistered(string driverId)
        {
            return GetValue(driverId, "") != "";
        }

        public void Register(string driverId, string description)
        {
            WriteValue(driverId, "", description);
        }

        public string GetValue(string driverId, string name, string subKey = "")
        {
            Dictionary<string, string> values;
            string value;
            if (Load(driverId).TryGetValue(subKey, out values) && values.TryGetValue(name, out value))
            {
                return value;
            }
            return "";
        }

        public void WriteValue(string driverId, string name, string value, string subKey = "")
        {
            var keys = Load(driverId);
            Key(keys, subKey)[name] = value;
            Save(driverId, keys);
        }

        public void CreateSubKey(string driverId, string subKey)
        {
            var keys = Load(driverId);
            Key(keys, subKey);
            Save(driverId, keys);
        }

        private string PathOf(string driverId)
        {
            string folder = Environment.GetEnvironmentVariable("ASCOM_PROFILE_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ascom-profile");
            }
            return Path.Combine(folder, DeviceTypeV, driverId + ".txt");
        }

        private static Dictionary<string, string> Key(Dictionary<string, Dictionary<string, string>> keys, string subKey)
        {
            Dictionary<string, string> values;
            if (!keys.TryGetValue(subKey, out values))
            {
                values = new Dictionary<string, string>();
                keys[subKey] = values;
            }
            return values;
        }

        private Dictionary<string, Dictionary<string, string>> Load(string driverId)
        {
            var keys = new Dictionary<string, Dictionary<string, string>>();
            var values = Key(keys, "");
            string path = PathOf(driverId);
            if (!File.Exists(path))
            {
                return keys;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    values = Key(keys, line.Substring(1, line.Length - 2));
                }
                else if (equals >= 0)
                {
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return keys;
        }

        private void Save(string driverId, Dictionary<string, Dictionary<string, string>> keys)
        {
            var lines = new List<string>();
            foreach (var key in keys)
            {
                if (key.Key != "")
                {
                    lines.Add("[" + key.Key + "]");
                }
                foreach (var value in key.Value)
                {
                    lines.Add(value.Key + "=" + value.Value);
                }
            }
            string path = PathOf(driverId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }
}
