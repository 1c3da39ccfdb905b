namespace Alterix.Common.PCL.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Esta clase fue generada automáticamente por la clase StronglyTypedResourceBuilder
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages_es {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages_es() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alterix.Common.PCL.Resources.Messages.es", typeof(Messages_es).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string GRAPH_CURRENT_MEASURE {
            get {
                return ResourceManager.GetString("GRAPH_CURRENT_MEASURE", resourceCulture);
            }
        }
        
        public static string GRAPH_DAYS_UNIT {
            get {
                return ResourceManager.GetString("GRAPH_DAYS_UNIT", resourceCulture);
            }
        }
        
        public static string GRAPH_MEDIAN {
            get {
                return ResourceManager.GetString("GRAPH_MEDIAN", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT {
            get {
                return ResourceManager.GetString("HOME_ABOUT", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_FETAL {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_FETAL", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_FETAL_WINDOW_PART1 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_FETAL_WINDOW_PART1", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_FETAL_WINDOW_PART2 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_FETAL_WINDOW_PART2", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_PRETERM {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_PRETERM", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART1 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART1", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART2 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART2", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_WINDOW_PART1 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_WINDOW_PART1", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_COMPARE_WINDOW_PART2 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_COMPARE_WINDOW_PART2", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_DESCRIPTION {
            get {
                return ResourceManager.GetString("HOME_ABOUT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_DESCRIPTION_WINDOW_PART1 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_DESCRIPTION_WINDOW_PART1", resourceCulture);
            }
        }
        
        public static string HOME_ABOUT_DESCRIPTION_WINDOW_PART2 {
            get {
                return ResourceManager.GetString("HOME_ABOUT_DESCRIPTION_WINDOW_PART2", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOADS {
            get {
                return ResourceManager.GetString("HOME_DOWNLOADS", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_BOYS_REF {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_BOYS_REF", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_BOYS_STD {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_BOYS_STD", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_FETAL {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_FETAL", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_GIRLS_REF {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_GIRLS_REF", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_GIRLS_STD {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_GIRLS_STD", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_NEWBORN {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_NEWBORN", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_PRETERM {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_PRETERM", resourceCulture);
            }
        }
        
        public static string HOME_DOWNLOAD_VERY_PRETERM {
            get {
                return ResourceManager.GetString("HOME_DOWNLOAD_VERY_PRETERM", resourceCulture);
            }
        }
        
        public static string HOME_DRAG_DROP {
            get {
                return ResourceManager.GetString("HOME_DRAG_DROP", resourceCulture);
            }
        }
        
        public static string HOME_FETAL {
            get {
                return ResourceManager.GetString("HOME_FETAL", resourceCulture);
            }
        }
        
        public static string HOME_HOW_TO {
            get {
                return ResourceManager.GetString("HOME_HOW_TO", resourceCulture);
            }
        }
        
        public static string HOME_MORE_INFO {
            get {
                return ResourceManager.GetString("HOME_MORE_INFO", resourceCulture);
            }
        }
        
        public static string HOME_NEWBORN_VERY_PRETERM {
            get {
                return ResourceManager.GetString("HOME_NEWBORN_VERY_PRETERM", resourceCulture);
            }
        }
        
        public static string HOME_OR {
            get {
                return ResourceManager.GetString("HOME_OR", resourceCulture);
            }
        }
        
        public static string HOME_PATH {
            get {
                return ResourceManager.GetString("HOME_PATH", resourceCulture);
            }
        }
        
        public static string HOME_PRETERM {
            get {
                return ResourceManager.GetString("HOME_PRETERM", resourceCulture);
            }
        }
        
        public static string HOME_UPLOAD {
            get {
                return ResourceManager.GetString("HOME_UPLOAD", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_AC {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_AC", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_AC_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_AC_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_AC_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_AC_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_ADD_BTN {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_ADD_BTN", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_AGE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_AGE", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_BOY {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_BOY", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_BPD {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_BPD", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_BPD_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_BPD_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_BPD_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_BPD_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_BROWSE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_BROWSE", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_CENTILE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_CENTILE", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_CHILD {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_CHILD", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_COMPARE_BTN {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_COMPARE_BTN", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_DATASET {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_DATASET", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_DAYS {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_DAYS", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_EXPORT {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_EXPORT", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FEMALE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FEMALE", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FETAL {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FETAL", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FHC {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FHC", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FHC_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FHC_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FHC_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FHC_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FL {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FL", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FL_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FL_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_FL_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_FL_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_GA {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_GA", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_GA_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_GA_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_GIRL {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_GIRL", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_HC {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_HC", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_HC_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_HC_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_HC_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_HC_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_LENGTH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_LENGTH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_LENGTH_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_LENGTH_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_LENGTH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_LENGTH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_MALE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_MALE", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_NEWBORN {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_NEWBORN", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_OFD {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_OFD", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_OFD_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_OFD_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_OFD_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_OFD_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_PMA {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_PMA", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_PMA_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_PMA_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_PMD_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_PMD_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_SEX {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_SEX", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_WEEKS {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_WEEKS", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_WEIGHT {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_WEIGHT", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_WEIGHT_GRAPH {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_WEIGHT_GRAPH", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_WEIGHT_PLACEHOLDER {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_WEIGHT_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MANUAL_ENTRY_Z_SCORE {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY_Z_SCORE", resourceCulture);
            }
        }
        
        public static string MENU_ABOUT {
            get {
                return ResourceManager.GetString("MENU_ABOUT", resourceCulture);
            }
        }
        
        public static string MENU_HOME {
            get {
                return ResourceManager.GetString("MENU_HOME", resourceCulture);
            }
        }
        
        public static string MENU_MANUAL_ENTRY {
            get {
                return ResourceManager.GetString("MENU_MANUAL_ENTRY", resourceCulture);
            }
        }
        
        public static string MENU_TITLE {
            get {
                return ResourceManager.GetString("MENU_TITLE", resourceCulture);
            }
        }
        
        public static string MENU_UPLOAD {
            get {
                return ResourceManager.GetString("MENU_UPLOAD", resourceCulture);
            }
        }
        
        public static string RESULT_NON_SPECIFIED {
            get {
                return ResourceManager.GetString("RESULT_NON_SPECIFIED", resourceCulture);
            }
        }
        
        public static string RESULT_TITLE {
            get {
                return ResourceManager.GetString("RESULT_TITLE", resourceCulture);
            }
        }
        
        public static string RESULT_TITLE_PMA {
            get {
                return ResourceManager.GetString("RESULT_TITLE_PMA", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_DESCRIPTION {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_ENTRIES {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_ENTRIES", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_ERRORS {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_ERRORS", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_FETAL_DESCRIPTION {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_FETAL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_IMPORT {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_IMPORT", resourceCulture);
            }
        }
        
        public static string UPLOAD_COMPARE_PRETERM_DESCRIPTION {
            get {
                return ResourceManager.GetString("UPLOAD_COMPARE_PRETERM_DESCRIPTION", resourceCulture);
            }
        }
    }
}
