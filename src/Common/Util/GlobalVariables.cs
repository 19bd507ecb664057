/*
 * Reads every setting when Self is first built, through three helpers: Get returns the raw string
 * or null, Flag accepts only text that parses as a bool, and ToInt turns anything that is not a
 * whole number into 0. Edits to App.config made after that are not seen by these fields.
 */
using System.Configuration;

namespace Util
{
    /// <summary>
    /// The program's settings, each read from the appSettings key of its own name in App.config.
    /// Self is the one instance the forms read; tests may set its members.
    /// </summary>
    public class GlobalVariables
    {
        /// <summary>
        /// It is public and writable, so replacing Self swaps every setting at once for code that
        /// reads it afterwards.
        /// </summary>
        public static GlobalVariables Self = new GlobalVariables();

        public string HospitalName = Get("HospitalName");
        public string SelfDepID = Get("SelfDepID");
        /// <summary>
        /// A missing key gives 0, the same as an explicit "0".
        /// </summary>
        public int IsShowTips = Extensions.ToInt(Get("IsShowTips"));
        public bool IsDebug = Flag("IsDebug");
        public bool Use_V81_Reader_Model = Flag("Use_V81_Reader_Model");
        public string V81_ReaderModelName_For_sbk = Get("V81_ReaderModelName_For_sbk");
        public string V81_ReaderModelName_For_ybk = Get("V81_ReaderModelName_For_ybk");
        public string V81_ReaderModelName_For_sfz = Get("V81_ReaderModelName_For_sfz");
        public string V81_ReaderModelName_For_jkm = Get("V81_ReaderModelName_For_jkm");
        public string V81_ReaderModelName_For_Common = Get("V81_ReaderModelName_For_Common");
        public bool IsShowSFZReadCard = Flag("IsShowSFZReadCard");
        public bool IsShowSBKReadCard = Flag("IsShowSBKReadCard");
        public bool IsShowYBKReadCard = Flag("IsShowYBKReadCard");
        public bool IsShowEHReadCard = Flag("IsShowEHReadCard");
        public bool IsShowReadCard_Common_v8_1 = Flag("IsShowReadCard_Common_v8_1");
        public bool IsShowPrint = Flag("IsShowPrint");
        /// <summary>
        /// Kept as a string; FrmTakeNumberMessge turns it into its countdown through ToInt.
        /// </summary>
        public string ColseTime1 = Get("ColseTime1");
        public int WaitTime = Extensions.ToInt(Get("WaitTime"));
        public bool IsOpenSelfConfig = Flag("IsOpenSelfConfig");
        public bool webST = Flag("webST");
        public string RptFileName = Get("RptFileName");
        public string Printendtitle = Get("Printendtitle");
        public bool IsPrintSpecialField = Flag("IsPrintSpecialField");
        public bool showCheckIn = Flag("showCheckIn");
        public string DrugDoctorId = Get("DrugDoctorId");

        private static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        private static bool Flag(string key)
        {
            bool value;
            // bool.TryParse ignores case, so "True" and "true" both give true, while "1", "yes" or
            // a missing key give false.
            return bool.TryParse(Get(key), out value) && value;
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// The number the value spells, or 0 when it is not a whole number.
        /// </summary>
        public static int ToInt(object value)
        {
            int result;
            // For example, "15" and " 15 " give 15, while "1.5", "abc" or a value too large for an
            // int give 0.
            return value != null && int.TryParse(value.ToString(), out result) ? result : 0;
        }
    }
}
