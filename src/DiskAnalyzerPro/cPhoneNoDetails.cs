/*
 * Holds a default phone number and a string-keyed dictionary of phone numbers for updates, both as
 * plain settable properties with no checks. The dictionary stays null until something assigns it.
 */
using System.Collections.Generic;

namespace DiskAnalyzerPro {
    public class cPhoneNoDetails {
        private string m_DefaultPhoneNo;
        private Dictionary<string, string> m_PhoneListForUpdate;
        public string DefaultPhoneNo {
            get => m_DefaultPhoneNo;
            set => m_DefaultPhoneNo = value;
        }
        public Dictionary<string, string> PhoneListForUpdate {
            get => m_PhoneListForUpdate;
            set => m_PhoneListForUpdate = value;
        }
    }
}
