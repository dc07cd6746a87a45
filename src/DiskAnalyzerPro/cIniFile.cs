using System;
using System.Collections.Generic;
using System.IO;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Reads an INI file the way GetPrivateProfileString / GetPrivateProfileSection do: section
    /// and key names match without regard to case, lines starting with ';' are comments, names
    /// and values are trimmed, and a missing file, section or key reads as "".
    /// </summary>
    public class cIniFile
    {
        public string path;

        public cIniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            foreach (KeyValuePair<string, string> pair in GetSectionValuesAsList(Section))
            {
                if (string.Equals(pair.Key, Key, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// The key=value lines of the first section named Section, in file order.
        /// </summary>
        public List<KeyValuePair<string, string>> GetSectionValuesAsList(string Section)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            if (!File.Exists(path))
                return values;

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (inSection)
                        break;
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                if (!inSection || line.StartsWith(";"))
                    continue;
                int equalSignPos = line.IndexOf('=');
                if (equalSignPos < 0)
                    continue;
                values.Add(new KeyValuePair<string, string>(line.Substring(0, equalSignPos).Trim(), line.Substring(equalSignPos + 1).Trim()));
            }
            return values;
        }
    }
}
