/*
 * Holds shared string constants: a regular expression for stripping non-numeric characters from
 * decimal input, two key names, and a nested set of resource keys for user-facing text. Every
 * resource key's value is identical to its constant name, so the same text serves as both the code
 * identifier and the key value. Keys are grouped by screen prefix: menu, graph, manual entry,
 * result, home and upload. All members are const, so their values are compiled into every assembly
 * that references them, and changing one requires rebuilding those assemblies.
 */
using System;

namespace Alterix.Common.PCL
{
    public static class Constants
    {
        /// <summary>
        /// The negated class matches runs of any character other than a digit, period, comma or
        /// minus sign. Replacing matches with an empty string turns "12,5 kg" into "12,5" and "-3.0
        /// cm" into "-3.0". It does not check the format, so "1.2.3" or "--" pass through
        /// unchanged.
        /// </summary>
        public const String RegexDecimal = @"[^0-9.,-]+";

        /// <summary>
        /// Key names kept outside Resources, apart from the screen-text keys.
        /// </summary>
        public const string Languages = "Languages";
        public const string CurrentLanguage = "CurrentLanguage";

        /// <summary>
        /// When adding a key here, keep its value equal to its name, as every existing entry does.
        /// </summary>
        public static class Resources
        {
            public const string MENU_TITLE = "MENU_TITLE";
            public const string MENU_ABOUT = "MENU_ABOUT";
            public const string MENU_HOME = "MENU_HOME";
            public const string MENU_MANUAL_ENTRY = "MENU_MANUAL_ENTRY";
            public const string MENU_UPLOAD = "MENU_UPLOAD";

            public const string GRAPH_CURRENT_MEASURE = "GRAPH_CURRENT_MEASURE";
            public const string GRAPH_MEDIAN = "GRAPH_MEDIAN";
            public const string GRAPH_DAYS_UNIT = "GRAPH_DAYS_UNIT";

            public const string MANUAL_ENTRY_DATASET = "MANUAL_ENTRY_DATASET";
            public const string MANUAL_ENTRY_CENTILE = "MANUAL_ENTRY_CENTILE";
            public const string MANUAL_ENTRY_ADD_BTN = "MANUAL_ENTRY_ADD_BTN";
            public const string MANUAL_ENTRY_COMPARE_BTN = "MANUAL_ENTRY_COMPARE_BTN";
            public const string MANUAL_ENTRY_FEMALE = "MANUAL_ENTRY_FEMALE";
            /// <summary>
            /// Each measure below GA and PMA has three keys: a base label, a _GRAPH variant and a
            /// _PLACEHOLDER variant. GA and PMA have only the label and the _GRAPH key.
            /// </summary>
            public const string MANUAL_ENTRY_GA = "MANUAL_ENTRY_GA";
            public const string MANUAL_ENTRY_PMA = "MANUAL_ENTRY_PMA";
            public const string MANUAL_ENTRY_GA_GRAPH = "MANUAL_ENTRY_GA_GRAPH";
            public const string MANUAL_ENTRY_PMA_GRAPH = "MANUAL_ENTRY_PMA_GRAPH";
            public const string MANUAL_ENTRY_LENGTH = "MANUAL_ENTRY_LENGTH";
            public const string MANUAL_ENTRY_LENGTH_GRAPH = "MANUAL_ENTRY_LENGTH_GRAPH";
            public const string MANUAL_ENTRY_LENGTH_PLACEHOLDER = "MANUAL_ENTRY_LENGTH_PLACEHOLDER";
            public const string MANUAL_ENTRY_WEIGHT = "MANUAL_ENTRY_WEIGHT";
            public const string MANUAL_ENTRY_WEIGHT_GRAPH = "MANUAL_ENTRY_WEIGHT_GRAPH";
            public const string MANUAL_ENTRY_WEIGHT_PLACEHOLDER = "MANUAL_ENTRY_WEIGHT_PLACEHOLDER";
            public const string MANUAL_ENTRY_HC = "MANUAL_ENTRY_HC";
            public const string MANUAL_ENTRY_HC_GRAPH = "MANUAL_ENTRY_HC_GRAPH";
            public const string MANUAL_ENTRY_HC_PLACEHOLDER = "MANUAL_ENTRY_HC_PLACEHOLDER";
            public const string MANUAL_ENTRY_FHC = "MANUAL_ENTRY_FHC";
            public const string MANUAL_ENTRY_FHC_GRAPH = "MANUAL_ENTRY_FHC_GRAPH";
            public const string MANUAL_ENTRY_FHC_PLACEHOLDER = "MANUAL_ENTRY_FHC_PLACEHOLDER";
            public const string MANUAL_ENTRY_BPD = "MANUAL_ENTRY_BPD";
            public const string MANUAL_ENTRY_BPD_GRAPH = "MANUAL_ENTRY_BPD_GRAPH";
            public const string MANUAL_ENTRY_BPD_PLACEHOLDER = "MANUAL_ENTRY_BPD_PLACEHOLDER";
            public const string MANUAL_ENTRY_OFD = "MANUAL_ENTRY_OFD";
            public const string MANUAL_ENTRY_OFD_GRAPH = "MANUAL_ENTRY_OFD_GRAPH";
            public const string MANUAL_ENTRY_OFD_PLACEHOLDER = "MANUAL_ENTRY_OFD_PLACEHOLDER";
            public const string MANUAL_ENTRY_AC = "MANUAL_ENTRY_AC";
            public const string MANUAL_ENTRY_AC_GRAPH = "MANUAL_ENTRY_AC_GRAPH";
            public const string MANUAL_ENTRY_AC_PLACEHOLDER = "MANUAL_ENTRY_AC_PLACEHOLDER";
            public const string MANUAL_ENTRY_FL = "MANUAL_ENTRY_FL";
            public const string MANUAL_ENTRY_FL_GRAPH = "MANUAL_ENTRY_FL_GRAPH";
            public const string MANUAL_ENTRY_FL_PLACEHOLDER = "MANUAL_ENTRY_FL_PLACEHOLDER";
            public const string MANUAL_ENTRY_MALE = "MANUAL_ENTRY_MALE";
            public const string MANUAL_ENTRY_NEWBORN = "MANUAL_ENTRY_NEWBORN";
            /// <summary>
            /// Declared with String rather than string; both name System.String, so this constant
            /// has the same type as its neighbours.
            /// </summary>
            public const String MANUAL_ENTRY_Z_SCORE = "MANUAL_ENTRY_Z_SCORE";

            public const string RESULT_TITLE = "RESULT_TITLE";
            public const string RESULT_TITLE_PMA = "RESULT_TITLE_PMA";
            public const string RESULT_NON_SPECIFIED = "RESULT_NON_SPECIFIED";

            /// <summary>
            /// The compare text comes in three forms: plain, PRETERM and FETAL. Each form has a
            /// short key plus WINDOW_PART1 and WINDOW_PART2 keys, giving nine keys that should stay
            /// in step when a form is added.
            /// </summary>
            public const string HOME_ABOUT_COMPARE = "HOME_ABOUT_COMPARE";
            public const string HOME_ABOUT_COMPARE_PRETERM = "HOME_ABOUT_COMPARE_PRETERM";
            public const string HOME_ABOUT_COMPARE_FETAL = "HOME_ABOUT_COMPARE_FETAL";
            
            public const string HOME_ABOUT_COMPARE_WINDOW_PART1 = "HOME_ABOUT_COMPARE_WINDOW_PART1";
            public const string HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART1 = "HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART1";
            public const string HOME_ABOUT_COMPARE_FETAL_WINDOW_PART1 = "HOME_ABOUT_COMPARE_FETAL_WINDOW_PART1";
            
            public const string HOME_ABOUT_COMPARE_WINDOW_PART2 = "HOME_ABOUT_COMPARE_WINDOW_PART2";
            public const string HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART2 = "HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART2";
            public const string HOME_ABOUT_COMPARE_FETAL_WINDOW_PART2 = "HOME_ABOUT_COMPARE_FETAL_WINDOW_PART2";

            /// <summary>
            /// The description uses the same split into a short key and two window parts, but has
            /// no preterm or fetal forms.
            /// </summary>
            public const string HOME_ABOUT_DESCRIPTION = "HOME_ABOUT_DESCRIPTION";
            public const string HOME_ABOUT_DESCRIPTION_WINDOW_PART1 = "HOME_ABOUT_DESCRIPTION_WINDOW_PART1";
            public const string HOME_ABOUT_DESCRIPTION_WINDOW_PART2 = "HOME_ABOUT_DESCRIPTION_WINDOW_PART2";

            /// <summary>
            /// Eight download captions: boys and girls under both STD and REF, then NEWBORN,
            /// VERY_PRETERM, PRETERM and FETAL.
            /// </summary>
            public const string HOME_DOWNLOAD_BOYS_STD = "HOME_DOWNLOAD_BOYS_STD";
            public const string HOME_DOWNLOAD_GIRLS_STD = "HOME_DOWNLOAD_GIRLS_STD";
            public const string HOME_DOWNLOAD_BOYS_REF = "HOME_DOWNLOAD_BOYS_REF";
            public const string HOME_DOWNLOAD_GIRLS_REF = "HOME_DOWNLOAD_GIRLS_REF";
            public const string HOME_DOWNLOAD_NEWBORN = "HOME_DOWNLOAD_NEWBORN";
            public const string HOME_DOWNLOAD_VERY_PRETERM = "HOME_DOWNLOAD_VERY_PRETERM";
            public const string HOME_DOWNLOAD_PRETERM = "HOME_DOWNLOAD_PRETERM";
            public const string HOME_DOWNLOAD_FETAL = "HOME_DOWNLOAD_FETAL";

            /// <summary>
            /// The upload description follows the plain, FETAL and PRETERM split used by the
            /// compare keys, though in a different order.
            /// </summary>
            public const string UPLOAD_COMPARE_DESCRIPTION = "UPLOAD_COMPARE_DESCRIPTION";
            public const string UPLOAD_COMPARE_FETAL_DESCRIPTION = "UPLOAD_COMPARE_FETAL_DESCRIPTION";
            public const string UPLOAD_COMPARE_PRETERM_DESCRIPTION = "UPLOAD_COMPARE_PRETERM_DESCRIPTION";

            /// <summary>
            /// From here on, keys are not grouped by prefix: HOME_ and MANUAL_ENTRY_ names are
            /// mixed. To check whether a key exists, search by name rather than by position.
            /// </summary>
            public const string HOME_ABOUT = "HOME_ABOUT";
            public const string HOME_DOWNLOADS = "HOME_DOWNLOADS";
            public const string HOME_DRAG_DROP = "HOME_DRAG_DROP";
            public const string HOME_HOW_TO = "HOME_HOW_TO";
            public const string HOME_MORE_INFO = "HOME_MORE_INFO";
            public const string HOME_OR = "HOME_OR";
            public const string HOME_PATH = "HOME_PATH";
            public const string HOME_UPLOAD = "HOME_UPLOAD";
            public const string MANUAL_ENTRY_SET = "MANUAL_ENTRY_SET";
            public const string MANUAL_ENTRY = "MANUAL_ENTRY";
            public const string MANUAL_ENTRY_DAYS = "MANUAL_ENTRY_DAYS";
            public const string MANUAL_ENTRY_WEEKS = "MANUAL_ENTRY_WEEKS";
            public const string MANUAL_ENTRY_FETAL = "MANUAL_ENTRY_FETAL";

            public const string UPLOAD_COMPARE_ENTRIES = "UPLOAD_COMPARE_ENTRIES";
            public const string UPLOAD_COMPARE_ERRORS = "UPLOAD_COMPARE_ERRORS";
            public const string UPLOAD_COMPARE_IMPORT = "UPLOAD_COMPARE_IMPORT";

            /// <summary>
            /// MANUAL_ENTRY_PMD_GRAPH is a separate key from MANUAL_ENTRY_PMA_GRAPH above. The two
            /// names differ by one letter, so take care not to confuse them.
            /// </summary>
            public const string MANUAL_ENTRY_PMD_GRAPH = "MANUAL_ENTRY_PMD_GRAPH";

            public const string MANUAL_ENTRY_SEX = "MANUAL_ENTRY_SEX";
            public const string MANUAL_ENTRY_AGE = "MANUAL_ENTRY_AGE";
            public const string MANUAL_ENTRY_CHILD = "MANUAL_ENTRY_CHILD";
            public const string MANUAL_ENTRY_EXPORT = "MANUAL_ENTRY_EXPORT";
            public const string MANUAL_ENTRY_BROWSE = "MANUAL_ENTRY_BROWSE";
        }
    }
}
