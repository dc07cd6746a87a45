/*
 * Holds the display settings for one user-interface language and declares a nested enum that tags
 * each of 124 numbered languages with a short language code. Every setting is a public read/write
 * property over a private field, with no checks or derived values, so an instance carries exactly
 * what its creator assigned. Callers fill it either through the ten-argument constructor or
 * property by property after the empty one. Neither constructor sets CharSet or ChangeSize.
 */
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using CustomAttributes;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Nothing here reads the settings back or checks one against another, so keeping FontName,
    /// CharSet and ReduceFontSize consistent for a language is up to whoever builds the instance.
    /// </summary>
    public class cLanguageSettings
    {
        /// <summary>
        /// Each member's code sits in a Tag attribute from CustomAttributes, so reading it means
        /// reflecting over the member's attributes. The LangIdentifier property below is typed with
        /// cClientEnum.LanguageIdentifier, not this nested enum, so values of the two types are not
        /// interchangeable without a cast.
        /// </summary>
        public enum LanguageIdentifier
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0, as in an unassigned field of this
            /// type, matches no named member. From here the values run without gaps up to 124.
            /// </summary>
            [Tag("af")]
            Lang_Afrikaans = 1,
            [Tag("sq")]
            Lang_Albanian = 2,
            /// <summary>
            /// Regional variants add a hyphen and a region code to the base code, so Arabic for the
            /// U.A.E. is tagged ar-ae, while Albanian above has the bare code sq.
            /// </summary>
            [Tag("ar-ae")]
            Lang_Arabic__U_A_E__ = 3,
            [Tag("ar-bh")]
            Lang_Arabic__Bahrain_ = 4,
            [Tag("ar-dz")]
            Lang_Arabic__Algeria_ = 5,
            [Tag("ar-eg")]
            Lang_Arabic__Egypt_ = 6,
            [Tag("ar-iq")]
            Lang_Arabic__Iraq_ = 7,
            [Tag("ar-jo")]
            Lang_Arabic__Jordan_ = 8,
            [Tag("ar-kw")]
            Lang_Arabic__Kuwait_ = 9,
            [Tag("ar-lb")]
            Lang_Arabic__Lebanon_ = 10,
            [Tag("ar-ly")]
            Lang_Arabic__Libya_ = 11,
            [Tag("ar-ma")]
            Lang_Arabic__Morocco_ = 12,
            [Tag("ar-om")]
            Lang_Arabic__Oman_ = 13,
            [Tag("ar-qa")]
            Lang_Arabic__Qatar_ = 14,
            [Tag("ar-sa")]
            Lang_Arabic__Saudi_Arabia_ = 15,
            [Tag("ar-sy")]
            Lang_Arabic__Syria_ = 16,
            [Tag("ar-tn")]
            Lang_Arabic__Tunisia_ = 17,
            [Tag("ar-ye")]
            Lang_Arabic__Yemen_ = 18,
            [Tag("eu")]
            Lang_Basque = 19,
            [Tag("be")]
            Lang_Belarusian = 20,
            [Tag("bg")]
            Lang_Bulgarian = 21,
            [Tag("ca")]
            Lang_Catalan = 22,
            [Tag("zh-cn")]
            Lang_Chinese__PRC_ = 23,
            [Tag("zh-hk")]
            Lang_Chinese__Hong_Kong_SAR_ = 24,
            [Tag("zh-sg")]
            Lang_Chinese__Singapore_ = 25,
            [Tag("zh-tw")]
            Lang_Chinese__Taiwan_ = 26,
            [Tag("hr")]
            Lang_Croatian = 27,
            [Tag("cs")]
            Lang_Czech = 28,
            [Tag("da")]
            Lang_Danish = 29,
            [Tag("nl")]
            Lang_Dutch__Standard_ = 30,
            [Tag("nl-be")]
            Lang_Dutch__Belgium_ = 31,
            /// <summary>
            /// This member and Lang_English below share the tag en, so going from a tag back to a
            /// member is not one-to-one. A lookup for en matches both 32 and 33 and must settle on
            /// one of them. The same holds for ko, no and sr further down.
            /// </summary>
            [Tag("en")]
            Lang_English__Caribbean_ = 32,
            [Tag("en")]
            Lang_English = 33,
            [Tag("en-au")]
            Lang_English__Australia_ = 34,
            [Tag("en-bz")]
            Lang_English__Belize_ = 35,
            [Tag("en-ca")]
            Lang_English__Canada_ = 36,
            [Tag("en-gb")]
            Lang_English__United_Kingdom_ = 37,
            [Tag("en-ie")]
            Lang_English__Ireland_ = 38,
            [Tag("en-jm")]
            Lang_English__Jamaica_ = 39,
            [Tag("en-nz")]
            Lang_English__New_Zealand_ = 40,
            [Tag("en-tt")]
            Lang_English__Trinidad_ = 41,
            [Tag("en-us")]
            Lang_English__United_States_ = 42,
            [Tag("en-za")]
            Lang_English__South_Africa_ = 43,
            [Tag("et")]
            Lang_Estonian = 44,
            [Tag("fo")]
            Lang_Faeroese = 45,
            [Tag("fa")]
            Lang_Farsi = 46,
            [Tag("fi")]
            Lang_Finnish = 47,
            [Tag("fr")]
            Lang_French__Standard_ = 48,
            [Tag("fr-be")]
            Lang_French__Belgium_ = 49,
            [Tag("fr-ca")]
            Lang_French__Canada_ = 50,
            [Tag("fr-ch")]
            Lang_French__Switzerland_ = 51,
            [Tag("fr-lu")]
            Lang_French__Luxembourg_ = 52,
            [Tag("gd")]
            Lang_Gaelic__Scotland_ = 53,
            [Tag("de")]
            Lang_German__Standard_ = 54,
            [Tag("de-at")]
            Lang_German__Austria_ = 55,
            [Tag("de-ch")]
            Lang_German__Switzerland_ = 56,
            [Tag("de-li")]
            Lang_German__Liechtenstein_ = 57,
            [Tag("de-lu")]
            Lang_German__Luxembourg_ = 58,
            [Tag("el")]
            Lang_Greek = 59,
            [Tag("he")]
            Lang_Hebrew = 60,
            [Tag("hi")]
            Lang_Hindi = 61,
            [Tag("hu")]
            Lang_Hungarian = 62,
            [Tag("is")]
            Lang_Icelandic = 63,
            [Tag("id")]
            Lang_Indonesian = 64,
            [Tag("ga")]
            Lang_Irish = 65,
            [Tag("it")]
            Lang_Italian__Standard_ = 66,
            [Tag("it-ch")]
            Lang_Italian__Switzerland_ = 67,
            [Tag("ja")]
            Lang_Japanese = 68,
            [Tag("ko")]
            Lang_Korean = 69,
            /// <summary>
            /// Shares ko with Lang_Korean, so both 69 and 70 yield the same code.
            /// </summary>
            [Tag("ko")]
            Lang_Korean__Johab_ = 70,
            [Tag("lv")]
            Lang_Latvian = 71,
            [Tag("lt")]
            Lang_Lithuanian = 72,
            [Tag("mk")]
            Lang_Macedonian__FYROM_ = 73,
            [Tag("ms")]
            Lang_Malaysian = 74,
            [Tag("mt")]
            Lang_Maltese = 75,
            /// <summary>
            /// Nynorsk and Bokmal both carry no, so the tag alone cannot tell 76 from 77.
            /// </summary>
            [Tag("no")]
            Lang_Norwegian__Nynorsk_ = 76,
            [Tag("no")]
            Lang_Norwegian__Bokmal_ = 77,
            [Tag("pl")]
            Lang_Polish = 78,
            [Tag("pt")]
            Lang_Portuguese__Portugal_ = 79,
            [Tag("pt-br")]
            Lang_Portuguese__Brazil_ = 80,
            [Tag("rm")]
            Lang_Rhaeto_Romanic = 81,
            [Tag("ro")]
            Lang_Romanian = 82,
            [Tag("ro-mo")]
            Lang_Romanian__Republic_of_Moldova_ = 83,
            [Tag("ru")]
            Lang_Russian = 84,
            [Tag("ru-mo")]
            Lang_Russian__Republic_of_Moldova_ = 85,
            [Tag("sz")]
            Lang_Sami__Lappish_ = 86,
            [Tag("sr")]
            Lang_Serbian__Cyrillic_ = 87,
            /// <summary>
            /// Cyrillic and Latin Serbian share sr, so a tag-based lookup cannot separate 87 from
            /// 88.
            /// </summary>
            [Tag("sr")]
            Lang_Serbian__Latin_ = 88,
            [Tag("sk")]
            Lang_Slovak = 89,
            [Tag("sl")]
            Lang_Slovenian = 90,
            [Tag("sb")]
            Lang_Sorbian = 91,
            [Tag("es")]
            Lang_Spanish__Spain_ = 92,
            [Tag("es-ar")]
            Lang_Spanish__Argentina_ = 93,
            [Tag("es-bo")]
            Lang_Spanish__Bolivia_ = 94,
            [Tag("es-cl")]
            Lang_Spanish__Chile_ = 95,
            [Tag("es-co")]
            Lang_Spanish__Colombia_ = 96,
            [Tag("es-cr")]
            Lang_Spanish__Costa_Rica_ = 97,
            [Tag("es-do")]
            Lang_Spanish__Dominican_Republic_ = 98,
            [Tag("es-ec")]
            Lang_Spanish__Ecuador_ = 99,
            [Tag("es-gt")]
            Lang_Spanish__Guatemala_ = 100,
            [Tag("es-hn")]
            Lang_Spanish__Honduras_ = 101,
            [Tag("es-mx")]
            Lang_Spanish__Mexico_ = 102,
            [Tag("es-ni")]
            Lang_Spanish__Nicaragua_ = 103,
            [Tag("es-pa")]
            Lang_Spanish__Panama_ = 104,
            [Tag("es-pe")]
            Lang_Spanish__Peru_ = 105,
            [Tag("es-pr")]
            Lang_Spanish__Puerto_Rico_ = 106,
            [Tag("es-py")]
            Lang_Spanish__Paraguay_ = 107,
            [Tag("es-sv")]
            Lang_Spanish__El_Salvador_ = 108,
            [Tag("es-uy")]
            Lang_Spanish__Uruguay_ = 109,
            [Tag("es-ve")]
            Lang_Spanish__Venezuela_ = 110,
            [Tag("sx")]
            Lang_Sutu = 111,
            [Tag("sv")]
            Lang_Swedish = 112,
            [Tag("sv-fi")]
            Lang_Swedish__Finland_ = 113,
            [Tag("th")]
            Lang_Thai = 114,
            [Tag("ts")]
            Lang_Tsonga = 115,
            [Tag("tn")]
            Lang_Tswana = 116,
            [Tag("tr")]
            Lang_Turkish = 117,
            [Tag("uk")]
            Lang_Ukrainian = 118,
            [Tag("ur")]
            Lang_Urdu = 119,
            [Tag("ve")]
            Lang_Venda = 120,
            [Tag("vi")]
            Lang_Vietnamese = 121,
            [Tag("xh")]
            Lang_Xhosa = 122,
            [Tag("ji")]
            Lang_Yiddish = 123,
            /// <summary>
            /// Last member, 124, which is also the count of members since numbering runs from 1
            /// without gaps.
            /// </summary>
            [Tag("zu")]
            Lang_Zulu = 124
        }

        /// <summary>
        /// Backing field for NameAbbv. It stays null under the empty constructor until assigned.
        /// </summary>
        private string m_NameAbbv;
        public string NameAbbv
        {
            get { return m_NameAbbv; }
            set { m_NameAbbv = value; }
        }

        private string m_DisplayName;
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        /// <summary>
        /// The constructor fills this from its third argument. Because several string parameters
        /// sit next to each other, swapping two of them still compiles.
        /// </summary>
        private string m_IniName;
        public string IniName
        {
            get { return m_IniName; }
            set { m_IniName = value; }
        }

        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }


        /// <summary>
        /// Stored as given. Nothing here checks that a font with this name exists.
        /// </summary>
        private string m_FontName;
        public string FontName
        {
            get { return m_FontName; }
            set { m_FontName = value; }
        }

        /// <summary>
        /// Taken as given with no range check, so zero or negative values are stored unchanged.
        /// </summary>
        private int m_ReduceFontSize;
        public int ReduceFontSize
        {
            get { return m_ReduceFontSize; }
            set { m_ReduceFontSize = value; }
        }

        /// <summary>
        /// No constructor parameter feeds this, so it stays 0 unless assigned after construction.
        /// </summary>
        private int m_CharSet;
        public int CharSet
        {
            get { return m_CharSet; }
            set { m_CharSet = value; }
        }

        /// <summary>
        /// Set from the seventh constructor argument. Under the empty constructor it holds the
        /// enum's default value 0.
        /// </summary>
        private cClientEnum.LanguageIdentifier m_LangIdentifier;
        public cClientEnum.LanguageIdentifier LangIdentifier
        {
            get { return m_LangIdentifier; }
            set { m_LangIdentifier = value; }
        }

        /// <summary>
        /// Like CharSet, neither constructor sets this, so it is false until assigned.
        /// </summary>
        private bool m_change_size;
        public bool ChangeSize
        {
            get { return m_change_size; }
            set { m_change_size = value; }
        }

        /// <summary>
        /// Stores the caller's Image reference itself. This class neither copies nor disposes it,
        /// so the image's lifetime is managed by whoever supplied it.
        /// </summary>
        private Image m_imgFlag;
        public Image ImageFlag
        {
            get { return m_imgFlag; }
            set { m_imgFlag = value; }
        }

        /// <summary>
        /// Kept separately from ImageFlag, so the stored Image and this name are not checked
        /// against each other.
        /// </summary>
        private string m_strHTMLImageName;
        public string HTMLImageName
        {
            get { return m_strHTMLImageName; }
            set { m_strHTMLImageName = value; }
        }

        /// <summary>
        /// Plain integer with no range check. Under the empty constructor it is 0.
        /// </summary>
        private int m_ImagePosition;
        public int ImagePosition
        {
            get { return m_ImagePosition; }
            set { m_ImagePosition = value; }
        }

        /// <summary>
        /// Leaves every string and ImageFlag null, every integer 0, ChangeSize false and
        /// LangIdentifier at 0. Callers using it must assign each property they rely on.
        /// </summary>
        public cLanguageSettings()
        {

        }

        /// <summary>
        /// Arguments are matched by position to the ten properties in the order they appear.
        /// CharSet and ChangeSize are not among them and keep their defaults.
        /// </summary>
        public cLanguageSettings(string oNameAbbv,
                                 string oDisplayName,
                                 string oIniName,
                                 string oName,
                                 string oFontName,
                                 int oReduceFontSize,
                                 cClientEnum.LanguageIdentifier oLangIdentifier,
                                 Image oImgFlag,
                                 string oHtmlImgName,
                                 int nImagePosition)
        {
            // Assigns through the property setters rather than the fields. Any logic later added
            // to a setter therefore also runs during construction.
            this.NameAbbv = oNameAbbv;
            this.DisplayName = oDisplayName;
            this.IniName = oIniName;
            this.Name = oName;
            this.FontName = oFontName;
            this.ReduceFontSize = oReduceFontSize;
            this.LangIdentifier = oLangIdentifier;
            this.ImageFlag = oImgFlag;
            this.HTMLImageName = oHtmlImgName;
            // Last assignment. After it, CharSet is still 0 and ChangeSize still false, whatever
            // arguments were passed.
            this.ImagePosition = nImagePosition;
        }
    }
}
