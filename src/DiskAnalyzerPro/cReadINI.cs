namespace DiskAnalyzerPro
{
    /// <summary>
    /// Reads single values from the INI file named by FileName.
    /// </summary>
    public class cReadINI
    {
        public string FileName;

        /// <summary>
        /// Sets value to the value of key in section; value is left as it is when the key is missing.
        /// </summary>
        public void ReadFromIni(string section, string key, ref string value)
        {
            foreach (var pair in new cIniFile(FileName).GetSectionValuesAsList(section))
            {
                if (string.Equals(pair.Key, key, System.StringComparison.OrdinalIgnoreCase))
                {
                    value = pair.Value;
                    return;
                }
            }
        }
    }
}
