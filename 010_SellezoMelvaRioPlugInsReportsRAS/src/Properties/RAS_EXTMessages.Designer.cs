namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RAS_EXTMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RAS_EXTMessages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties.RAS_EXTMessages", typeof(RAS_EXTMessages).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors occurred during the run. Check the run log before using the results.
        /// </summary>
        internal static string ErrorsDuringRun {
            get {
                return ResourceManager.GetString("ErrorsDuringRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RAS Extension Report
        /// </summary>
        internal static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mutation
        /// </summary>
        internal static string Mutation {
            get {
                return ResourceManager.GetString("Mutation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The results of this report are valid only for runs made with Ralsatra's RAS Extension kits.
        /// </summary>
        internal static string OnlyValidWithRalsatraKits {
            get {
                return ResourceManager.GetString("OnlyValidWithRalsatraKits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Potential low-level mutation
        /// </summary>
        internal static string PotentialMutation {
            get {
                return ResourceManager.GetString("PotentialMutation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validate each result by comparing its pyrogram with the histogram in the detailed results.
        /// </summary>
        internal static string ValidateResultNote {
            get {
                return ResourceManager.GetString("ValidateResultNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings occurred during the run. Check the run log before using the results.
        /// </summary>
        internal static string WarningsDuringRun {
            get {
                return ResourceManager.GetString("WarningsDuringRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The analysis quality is not OK: see the warnings in the detailed results.
        /// </summary>
        internal static string WarningSignExplanation {
            get {
                return ResourceManager.GetString("WarningSignExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No mutation detected
        /// </summary>
        internal static string WildType {
            get {
                return ResourceManager.GetString("WildType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The report cannot be generated: this plug-in does not fit the version of the main application.
        /// </summary>
        internal static string WrongVersionOfMainApp {
            get {
                return ResourceManager.GetString("WrongVersionOfMainApp", resourceCulture);
            }
        }
    }
}
