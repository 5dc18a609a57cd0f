namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources {
    public class ADReminderRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources.ADReminderRESX", typeof(ADReminderRESX).Assembly);

        public static string EditEmailSettings => ResourceManager.GetString("EditEmailSettings");
        public static string EmailAddress => ResourceManager.GetString("EmailAddress");
        public static string EmailContent => ResourceManager.GetString("EmailContent");
        public static string EmailSubject => ResourceManager.GetString("EmailSubject");
        public static string EnableEmail => ResourceManager.GetString("EnableEmail");
        public static string IsActive => ResourceManager.GetString("IsActive");
        public static string RemindEmailSettingsContractAppointmentContent => ResourceManager.GetString("RemindEmailSettingsContractAppointmentContent");
        public static string RemindEmailSettingsContractAppointmentSubject => ResourceManager.GetString("RemindEmailSettingsContractAppointmentSubject");
        public static string RemindEmailSettingsContractCancelPeriodContent => ResourceManager.GetString("RemindEmailSettingsContractCancelPeriodContent");
        public static string RemindEmailSettingsContractCancelPeriodSubject => ResourceManager.GetString("RemindEmailSettingsContractCancelPeriodSubject");
        public static string RemindEmailSettingsContractRemindManualContent => ResourceManager.GetString("RemindEmailSettingsContractRemindManualContent");
        public static string RemindEmailSettingsContractRemindManualSubject => ResourceManager.GetString("RemindEmailSettingsContractRemindManualSubject");
        public static string RemindEmailSettingsContractValidToContent => ResourceManager.GetString("RemindEmailSettingsContractValidToContent");
        public static string RemindEmailSettingsContractValidToSubject => ResourceManager.GetString("RemindEmailSettingsContractValidToSubject");
        public static string RemindEmailSettingsContractWarrantyContent => ResourceManager.GetString("RemindEmailSettingsContractWarrantyContent");
        public static string RemindEmailSettingsContractWarrantySubject => ResourceManager.GetString("RemindEmailSettingsContractWarrantySubject");
        public static string RemindEmailSettingsDeviceComplaintContent => ResourceManager.GetString("RemindEmailSettingsDeviceComplaintContent");
        public static string RemindEmailSettingsDeviceComplaintSubject => ResourceManager.GetString("RemindEmailSettingsDeviceComplaintSubject");
        public static string RemindEmailSettingsDeviceMaintenanceContent => ResourceManager.GetString("RemindEmailSettingsDeviceMaintenanceContent");
        public static string RemindEmailSettingsDeviceMaintenanceSubject => ResourceManager.GetString("RemindEmailSettingsDeviceMaintenanceSubject");
        public static string RemindEmailSettingsDeviceWarrantyContent => ResourceManager.GetString("RemindEmailSettingsDeviceWarrantyContent");
        public static string RemindEmailSettingsDeviceWarrantySubject => ResourceManager.GetString("RemindEmailSettingsDeviceWarrantySubject");
        public static string RemindEmailSettingsOrderComplaintContent => ResourceManager.GetString("RemindEmailSettingsOrderComplaintContent");
        public static string RemindEmailSettingsOrderComplaintSubject => ResourceManager.GetString("RemindEmailSettingsOrderComplaintSubject");
        public static string RemindEmailSettingsOrderContent => ResourceManager.GetString("RemindEmailSettingsOrderContent");
        public static string RemindEmailSettingsOrderSubject => ResourceManager.GetString("RemindEmailSettingsOrderSubject");
        public static string RemindEmailSettingsSaleInvoiceContent => ResourceManager.GetString("RemindEmailSettingsSaleInvoiceContent");
        public static string RemindEmailSettingsSaleInvoiceSubject => ResourceManager.GetString("RemindEmailSettingsSaleInvoiceSubject");
        public static string RemindEmailSettingsSaleOfferContent => ResourceManager.GetString("RemindEmailSettingsSaleOfferContent");
        public static string RemindEmailSettingsSaleOfferSubject => ResourceManager.GetString("RemindEmailSettingsSaleOfferSubject");
        public static string RemindEmailSettingsSaleOrderContent => ResourceManager.GetString("RemindEmailSettingsSaleOrderContent");
        public static string RemindEmailSettingsSaleOrderSubject => ResourceManager.GetString("RemindEmailSettingsSaleOrderSubject");
        public static string ReminderFirstText => ResourceManager.GetString("ReminderFirstText");
        public static string ReminderSecondText => ResourceManager.GetString("ReminderSecondText");
        public static string ReminderSubType => ResourceManager.GetString("ReminderSubType");
        public static string ReminderType => ResourceManager.GetString("ReminderType");
        public static string TitelOption_Reminder => ResourceManager.GetString("TitelOption_Reminder");
        public static string TypeOfReminder => ResourceManager.GetString("TypeOfReminder");
    }
}
