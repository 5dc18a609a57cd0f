namespace DRARIRA.AssetDesk.Lifecycle.KPI.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class KPIRESX {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KPIRESX() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Lifecycle.KPI.Resources.KPIRESX", typeof(KPIRESX).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenlookups, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alter in Monaten ähnelt.
        /// </summary>
        public static string Caption_KPI_AgeInMonth {
            get {
                return ResourceManager.GetString("Caption_KPI_AgeInMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv? ähnelt.
        /// </summary>
        public static string Caption_KPI_StateActive {
            get {
                return ResourceManager.GetString("Caption_KPI_StateActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Audit? ähnelt.
        /// </summary>
        public static string Caption_KPI_StateAudit {
            get {
                return ResourceManager.GetString("Caption_KPI_StateAudit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inventur? ähnelt.
        /// </summary>
        public static string Caption_KPI_StateInventory {
            get {
                return ResourceManager.GetString("Caption_KPI_StateInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wartung? ähnelt.
        /// </summary>
        public static string Caption_KPI_StateMaintenance {
            get {
                return ResourceManager.GetString("Caption_KPI_StateMaintenance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Garantie? ähnelt.
        /// </summary>
        public static string Caption_KPI_StateWarranty {
            get {
                return ResourceManager.GetString("Caption_KPI_StateWarranty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten ähnelt.
        /// </summary>
        public static string KPI_StateActive_NoData {
            get {
                return ResourceManager.GetString("KPI_StateActive_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string KPI_StateActive_OK {
            get {
                return ResourceManager.GetString("KPI_StateActive_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fällig ähnelt.
        /// </summary>
        public static string KPI_StateAudit_Expired {
            get {
                return ResourceManager.GetString("KPI_StateAudit_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten ähnelt.
        /// </summary>
        public static string KPI_StateAudit_NoData {
            get {
                return ResourceManager.GetString("KPI_StateAudit_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht maßgebend ähnelt.
        /// </summary>
        public static string KPI_StateAudit_NoSetting {
            get {
                return ResourceManager.GetString("KPI_StateAudit_NoSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string KPI_StateAudit_OK {
            get {
                return ResourceManager.GetString("KPI_StateAudit_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fällig ähnelt.
        /// </summary>
        public static string KPI_StateInventory_Expired {
            get {
                return ResourceManager.GetString("KPI_StateInventory_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten ähnelt.
        /// </summary>
        public static string KPI_StateInventory_NoData {
            get {
                return ResourceManager.GetString("KPI_StateInventory_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht maßgebend ähnelt.
        /// </summary>
        public static string KPI_StateInventory_NoSetting {
            get {
                return ResourceManager.GetString("KPI_StateInventory_NoSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string KPI_StateInventory_OK {
            get {
                return ResourceManager.GetString("KPI_StateInventory_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fällig ähnelt.
        /// </summary>
        public static string KPI_StateMaintenance_Expired {
            get {
                return ResourceManager.GetString("KPI_StateMaintenance_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten ähnelt.
        /// </summary>
        public static string KPI_StateMaintenance_NoData {
            get {
                return ResourceManager.GetString("KPI_StateMaintenance_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string KPI_StateMaintenance_OK {
            get {
                return ResourceManager.GetString("KPI_StateMaintenance_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fällig ähnelt.
        /// </summary>
        public static string KPI_StateWarranty_Expired {
            get {
                return ResourceManager.GetString("KPI_StateWarranty_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten ähnelt.
        /// </summary>
        public static string KPI_StateWarranty_NoData {
            get {
                return ResourceManager.GetString("KPI_StateWarranty_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string KPI_StateWarranty_OK {
            get {
                return ResourceManager.GetString("KPI_StateWarranty_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktuelles Alter / durchschnittliches Altersähnelt.
        /// </summary>
        public static string ToolTip_KPI_AgeInMonth {
            get {
                return ResourceManager.GetString("ToolTip_KPI_AgeInMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Zuordnung (None) ähnelt.
        /// </summary>
        public static string txtNone {
            get {
                return ResourceManager.GetString("txtNone", resourceCulture);
            }
        }
    }
}
