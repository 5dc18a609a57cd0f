/*
 * Builds, for each loaded culture, a lookup from a column key to a list of integer codes and their
 * localized labels, and uses it to turn raw cell values into display text. Current lazily creates
 * one shared instance and fills it for en-US and de-DE through LoadColumnEntryDic.
 * LoadColumnEntryDic reads every label from the resource class while that class's Culture is set
 * to the culture being loaded. CorrectDisplayText then picks the table set for the calling
 * thread's CurrentCulture and maps unit-style field names onto the ContractUnit table. It joins a
 * number and a unit for contract duration fields, and otherwise swaps a numeric code for its
 * label; any value it cannot map comes back as its own text, with null becoming an empty string.
 */
using DRARIRA.AssetDesk.Controls.Logging;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace DRARIRA.AssetDesk.Controls
{
    /// <summary>
    /// Holds one table set per loaded culture. Tables are only written by LoadColumnEntryDic;
    /// CorrectDisplayText only reads them.
    /// </summary>
    public class ColumnEntryDic
    {
        /// <summary>
        /// The string values of these constants, not the constant names, are the table keys. They
        /// are matched against the fieldName passed to CorrectDisplayText, so a column must use
        /// exactly the value string to get its labels.
        /// </summary>
        public const string UEFISecureBootEnabled = "UEFISecureBootEnabled";
        public const string BitLocker = "BitLocker";
        public const string BitLockerConversionStatus = "BitLockerConversionStatus";
        public const string BitLockerEncryptionMethod = "BitLockerEncryptionMethod";
        public const string BitLockerVolumeType = "BitLockerVolumeType";
        public const string WindowsUpdateAUOptions = "WindowsUpdateAUOptions";
        public const string WindowsUpdateScheduledInstallDay = "WindowsUpdateScheduledInstallDay";
        public const string FinanceTypeName = "FinanceTypeName";
        public const string AssetStatus = "AssetStatus";
        public const string DebitorTypeName = "DebitorTypeName";
        public const string ContractStatusName = "ContractStatusName";
        public const string ContractGroupTypeName = "ContractGroupTypeName";
        public const string ContractTypeName = "ContractTypeName";
        /// <summary>
        /// The key here is RiskClassName, and on the next line PaymentMethodName, so callers must
        /// pass those strings rather than the constant names.
        /// </summary>
        public const string ContractRiskClassName = "RiskClassName";
        public const string ContractPaymentPlanPaymentMethodName = "PaymentMethodName";
        public const string ContractUnit = "ContractUnit";
        public const string PartnerType = "PartnerType";
        public const string ReminderTypeName = "ReminderTypeName";
        public const string ReminderSubTypeName = "ReminderSubTypeName";
        public const string ObjectHandoverProtocolTargetTypeName = "ObjectHandoverProtocolTargetTypeName";
        public const string UserChangeHistoryEventType = "UserChangeHistoryEventType";

        /// <summary>
        /// Shared instance behind Current; it stays null until the getter first runs.
        /// </summary>
        static ColumnEntryDic m_oColumnEntryDic;
        /// <summary>
        /// Lazily builds and returns the shared instance with the en-US and de-DE tables loaded in
        /// that order. Later calls reuse the same instance without reloading.
        /// </summary>
        public static ColumnEntryDic Current
        {
            get {
                // Checking the inner dictionary as well means that if a load failed before that
                // dictionary was created, the next access builds a fresh instance instead of
                // reusing an empty one.
                if (m_oColumnEntryDic == null || m_oColumnEntryDic.m_DicDataLocalizationByCulture == null)
                {
                    m_oColumnEntryDic = new ColumnEntryDic();
                    // Each load leaves the resource class Culture at the culture it loaded, so
                    // after this pair it stays at de-DE for any other reader of that class. An
                    // exception from either load is logged and then rethrown out of this getter.
                    m_oColumnEntryDic.LoadColumnEntryDic(CultureInfo.GetCultureInfo("en-US"));
                    m_oColumnEntryDic.LoadColumnEntryDic(CultureInfo.GetCultureInfo("de-DE"));
                }

                return m_oColumnEntryDic;
            }
            private set { }
        }

        /// <summary>
        /// Maps culture, then column key, to a list of (code, label) pairs, where a null code holds
        /// the label for an empty value. Keys are CultureInfo objects compared by name, so a thread
        /// culture of de-DE finds the de-DE table. A de-AT or neutral de culture finds nothing, and
        /// the display text is left raw.
        /// </summary>
        private System.Collections.Generic.Dictionary<CultureInfo, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>>>>? m_DicDataLocalizationByCulture = null;

        /// <summary>
        /// Fills one culture's table set by switching the resource class to that culture and
        /// reading every label into new lists. The stored strings are fixed at load time and do not
        /// follow later culture changes.
        /// </summary>
        public void LoadColumnEntryDic(CultureInfo cultureInfo)
        {
            try
            {
                // This assignment is global to the resource class, so every label property read
                // below returns text for cultureInfo. It is not reset afterwards.
                DRARIRA.AssetDesk.Controls.Helper.DataDisplayHelper.LocalizationRowDataRESX.Culture = cultureInfo;
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>>> _DicData = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>>>();
                // The outer dictionary is created on the first load and kept for every later
                // culture.
                if (m_DicDataLocalizationByCulture == null) m_DicDataLocalizationByCulture = new System.Collections.Generic.Dictionary<CultureInfo, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>>>>();
                // The empty table is registered before it is filled, and filling continues through
                // the same reference. If the culture is already present, the new table is filled
                // and then dropped, so reloading a culture leaves its first table unchanged.
                if (!m_DicDataLocalizationByCulture.ContainsKey(cultureInfo)) m_DicDataLocalizationByCulture.Add(cultureInfo, _DicData);

                // Both null and 0 map to the same unknown label, so an empty cell and a stored 0
                // display alike. Each Add below uses a distinct key; repeating a key would make
                // Dictionary.Add throw, which the catch logs and rethrows.
                _DicData.Add(UEFISecureBootEnabled, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(null, Helper.DataDisplayHelper.LocalizationRowDataRESX.UEFISecureBootEnabled_0_Unknown),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.UEFISecureBootEnabled_0_Unknown),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.UEFISecureBootEnabled_1_Active),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.UEFISecureBootEnabled_2_Inactive),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.UEFISecureBootEnabled_3_Unavailable)
                });
                // Like the list above, null and 0 share the Unknown label here, and only 1 and 2
                // get distinct text.
                _DicData.Add(BitLocker, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(null, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unknown),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unknown),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.On),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.Off)
                });
                // Here null and 0 have separate labels, so an empty value and code 0 can be told
                // apart in the display.
                _DicData.Add(BitLockerConversionStatus, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(null, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatusNULL),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus0),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus1),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus2),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus3),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus4),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerConversionStatus5)
                });
                _DicData.Add(BitLockerEncryptionMethod, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(null, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethodNULL),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod0),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod1),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod2),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod3),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod4),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod5),
                    new System.Collections.Generic.KeyValuePair<int?, string>(6, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod6),
                    new System.Collections.Generic.KeyValuePair<int?, string>(7, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerEncryptionMethod7)
                });
                _DicData.Add(BitLockerVolumeType, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(null, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerVolumeTypeNULL),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerVolumeType0),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerVolumeType1),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.BitLockerVolumeType2)
                });

                // This list has no null entry, so CorrectDisplayText shows an empty value for this
                // column as an empty string. A 0 has no entry either, so it is shown as the raw
                // number.
                _DicData.Add(WindowsUpdateAUOptions, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.WindowsUpdateAUOptions1),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.WindowsUpdateAUOptions2),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.WindowsUpdateAUOptions3),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.WindowsUpdateAUOptions4),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.WindowsUpdateAUOptions5)
                });
                // 0 maps to the daily label and 1 to 7 run from Sunday through Saturday. A code of
                // 8 or higher has no entry and is shown as its raw number.
                _DicData.Add(WindowsUpdateScheduledInstallDay, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Daily),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Sunday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Monday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Tuesday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Wednesday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Thursday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(6, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Friday),
                    new System.Collections.Generic.KeyValuePair<int?, string>(7, Helper.DataDisplayHelper.LocalizationRowDataRESX.Weekday_Saturday)
                });
                // Code 0 maps to an empty string, so a stored 0 displays as blank. There is no
                // null entry, so an empty value is blank as well.
                _DicData.Add(FinanceTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, string.Empty),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.FinanceTypePurchase),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.FinanceTypeFinancing),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.FinanceTypeLeasing),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.FinanceTypeRent),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.FinanceTypeOther)
                });
                // Entries are matched by key, so listing 1 before 0 does not change what a lookup
                // returns.
                _DicData.Add(AssetStatus, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.AssetStatusActive),
                    new System.Collections.Generic.KeyValuePair<int?, string>(0, Helper.DataDisplayHelper.LocalizationRowDataRESX.AssetStatusInactive),
                });
                _DicData.Add(DebitorTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.CustomerTypeInternal),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.CustomerTypeExternal),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.CustomerTypeEUCustomer),
                });
                // Shared by the contract duration fields and by every unit field name that
                // CorrectDisplayText redirects to this key.
                _DicData.Add(ContractUnit, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unit_Years),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unit_Quarters),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unit_Months),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unit_Weeks),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.Unit_Days),
                });

                // As with AssetStatus, the listed order (2 before 1) does not affect lookups,
                // which match by key.
                _DicData.Add(PartnerType, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.PartnerType_CompanyCode),
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.PartnerType_Vendor),
                });
                _DicData.Add(ContractStatusName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_Active),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_Canceled),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_Ended),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_Design),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_InNegotiation),
                    new System.Collections.Generic.KeyValuePair<int?, string>(6, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractStatus_Release),
                });
                _DicData.Add(ContractGroupTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractGroupType_General),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractGroupType_License),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractGroupType_Mobile),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractGroupType_Purchase),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractGroupType_Maintenance),
                });
                _DicData.Add(ContractRiskClassName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractRiskClass_Normal),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractRiskClass_Medium),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractRiskClass_High),
                });
                _DicData.Add(ContractTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractType_Incoming),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ContractType_Outgoing),
                });
                _DicData.Add(ReminderTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderType_Contract),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderType_Purchase),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderType_Device),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderType_Sale),
                });
                // Twelve codes, 1 to 12, with no null entry. An empty value therefore displays as
                // an empty string, and 0 displays as its raw number.
                _DicData.Add(ReminderSubTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_ContractAndDeviceWarranty),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_ContractCancelPeriod),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_ContractValidTo),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_ContractRemindManual),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_PurchaseOffer),
                    new System.Collections.Generic.KeyValuePair<int?, string>(6, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_PurchaseOrder),
                    new System.Collections.Generic.KeyValuePair<int?, string>(7, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_PurchaseAndDeviceComplaint),
                    new System.Collections.Generic.KeyValuePair<int?, string>(8, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_SaleOffer),
                    new System.Collections.Generic.KeyValuePair<int?, string>(9, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_SaleOrder),
                    new System.Collections.Generic.KeyValuePair<int?, string>(10, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_SaleInvoice),
                    new System.Collections.Generic.KeyValuePair<int?, string>(11, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_ContractAppointment),
                    new System.Collections.Generic.KeyValuePair<int?, string>(12, Helper.DataDisplayHelper.LocalizationRowDataRESX.ReminderSubType_DeviceMaintenance)
                });
                _DicData.Add(ContractPaymentPlanPaymentMethodName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.PaymentMethod_Unique),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.PaymentMethod_Monthly),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.PaymentMethod_Quarterly),
                    new System.Collections.Generic.KeyValuePair<int?, string>(4, Helper.DataDisplayHelper.LocalizationRowDataRESX.PaymentMethod_HalfYearly),
                    new System.Collections.Generic.KeyValuePair<int?, string>(5, Helper.DataDisplayHelper.LocalizationRowDataRESX.PaymentMethod_Yearly),
                });
                _DicData.Add(ObjectHandoverProtocolTargetTypeName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.ConnectionType_SWLicense),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.ConnectionType_Room),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.ConnectionType_Asset),
                });
                // The last table in the set. A new column added after it needs both a new constant
                // above and its own distinct key here.
                _DicData.Add(UserChangeHistoryEventType, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>> {
                    new System.Collections.Generic.KeyValuePair<int?, string>(1, Helper.DataDisplayHelper.LocalizationRowDataRESX.HistoryEventType_Insert),
                    new System.Collections.Generic.KeyValuePair<int?, string>(2, Helper.DataDisplayHelper.LocalizationRowDataRESX.HistoryEventType_Update),
                    new System.Collections.Generic.KeyValuePair<int?, string>(3, Helper.DataDisplayHelper.LocalizationRowDataRESX.HistoryEventType_Delete)
                });

            }
            catch (System.Exception ex)
            {
                // The exception is logged to file and then rethrown unchanged, so callers such as
                // Current still see the failure. The table set may be partly filled at that point.
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the label for displayText under fieldName in the calling thread's
        /// CurrentCulture, or the value's own text when no label applies. Exceptions inside the
        /// body are swallowed, and the text built so far is returned.
        /// </summary>
        public string CorrectDisplayText(string fieldName, object displayText)
        {
            // The value is reduced to its string form up front, so numbers and strings are handled
            // the same way. DisplayText keeps that text as the fallback result.
            displayText = displayText != null ? displayText.ToString() : null;
            string DisplayText = displayText != null ? displayText.ToString() : null;
            try
            {
                // With no tables loaded, as on an instance that never ran LoadColumnEntryDic, the
                // raw text is returned.
                if (m_DicDataLocalizationByCulture == null)
                {
                    return DisplayText ?? string.Empty;
                }

                // Only the exact cultures that were loaded have tables; with any other thread
                // culture the raw text is returned untranslated.
                if (!m_DicDataLocalizationByCulture.ContainsKey(Thread.CurrentThread.CurrentCulture))
                {
                    return DisplayText ?? string.Empty;
                }

                // The table set is fetched once for the thread culture, and every lookup below
                // uses it.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int?, string>>> currentDicData = m_DicDataLocalizationByCulture[Thread.CurrentThread.CurrentCulture];
                // A null fieldName skips all mapping and goes to the final return of the raw text.
                if (fieldName != null)
                {
                    switch (fieldName)
                    {
                        // These fields hold a number and a unit code in one value separated by
                        // "|". The unit code is looked up in the ContractUnit table and appended
                        // to the number.
                        case "Contract_ContractDuration":
                        case "Contract_ExtContract":
                        case "Contract_EndRemind":
                        case "Contract_Warranty":
                        case "Contract_WarrRemind":
                        case "Contract_CurrentExtDuration":
                            {
                                if (displayText != null && displayText.ToString() != string.Empty)
                                {
                                    // DisplayText is replaced by what GetStringByCharFROMLeft
                                    // returns for the separator, plus one space. From here on the
                                    // raw value is no longer the fallback for this case.
                                    DisplayText = DRARIRA.CommonFunct.Classes.STRFunctCommonFunct.GetStringByCharFROMLeft(displayText != null ? displayText.ToString() : null, "|") + " ";

                                    // The right-hand piece is trimmed before parsing. If it does
                                    // not parse as an int, the result is the left piece and the
                                    // space, with no unit.
                                    string contractUnit = DRARIRA.CommonFunct.Classes.STRFunctCommonFunct.GetStringByCharFROMRight(displayText != null ? displayText.ToString()?.Trim() : null, "|").Trim();

                                    int contractUnitAsInt;
                                    if (int.TryParse(contractUnit, out contractUnitAsInt))
                                    {
                                        // No unit is appended when the left piece is blank; the
                                        // value then comes back as just the single space.
                                        if (currentDicData.ContainsKey(ContractUnit) && DisplayText.Trim() != "")
                                        {
                                            if (currentDicData[ContractUnit].Where((x) => x.Key == contractUnitAsInt).Any())
                                            {
                                                // Example: if the left piece is 3 and the right
                                                // piece parses to 2, the result is "3 " followed by
                                                // the Unit_Quarters label for the current culture. A
                                                // unit code outside 1 to 5 leaves "3 " as it is.
                                                DisplayText = DisplayText + currentDicData[ContractUnit].Where((x) => x.Key == contractUnitAsInt).FirstOrDefault().Value;
                                            }
                                        }
                                    }
                                }

                                // Duration fields always return here and never reach the generic
                                // lookup below. An empty or null value returns an empty string.
                                return DisplayText ?? string.Empty;
                            }
                        // All these unit field names share the ContractUnit table, so, for
                        // example, PeriodUnit with value 3 shows the Unit_Months label.
                        case "CurrentExtPeriodUnit":
                        case "PeriodUnit":
                        case "ExtPeriodUnit":
                        case "EndRemindUnit":
                        case "EndCancelUnit":
                        case "WarrantyUnit":
                        case ContractUnit:
                        case "WarrRemindUnit":
                            fieldName = ContractUnit;
                            break;
                        default:
                            break;
                    }

                    // Fields without a table, including unknown names, skip the lookup and return
                    // the raw text.
                    if (currentDicData.ContainsKey(fieldName))
                    {
                        int displayValueAsInt;
                        // An empty or null value uses the list's null-code entry when it has one,
                        // so BitLocker shows its Unknown label. A list without that entry, such as
                        // WindowsUpdateAUOptions, gives an empty string.
                        if (displayText == null || (displayText != null ? displayText.ToString() : null) == string.Empty)
                        {
                            if (currentDicData[fieldName].Where((x) => x.Key == null).Any())
                            {
                                return currentDicData[fieldName].Where((x) => x.Key == null).FirstOrDefault().Value;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else if (int.TryParse(DisplayText, out displayValueAsInt) && currentDicData[fieldName].Where((x) => x.Key == displayValueAsInt).Any())
                        {
                            // A value that parses as an int and matches a code returns that code's
                            // label. int.TryParse accepts surrounding whitespace, so " 1 " under
                            // BitLocker gives the On label. A non-numeric value, or an unknown
                            // code such as 9, falls through unchanged.
                            return currentDicData[fieldName].Where((x) => x.Key == displayValueAsInt).FirstOrDefault().Value;
                        }
                    }
                }
            }
            catch
            {
            }

            // Reached on no match and after any swallowed exception. It returns the current
            // DisplayText, which for a duration field interrupted by an exception may already be
            // the left piece with a space.
            return DisplayText ?? string.Empty;
        }
    }
}
