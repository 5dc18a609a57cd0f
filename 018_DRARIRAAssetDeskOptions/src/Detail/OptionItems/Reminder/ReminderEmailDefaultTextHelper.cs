/*
 * Maps a reminder type and subtype pair to a default email subject or body, read from the reminder
 * resource class. Both methods use the same nested switch. The outer switch picks the reminder
 * type (contract, order, device, sales), and the inner switch picks the subtype and returns the
 * matching resource string. Pairs with no entry fall through to an empty string. Any exception
 * raised during the lookup is written to the options log file instead of being thrown, and the
 * method then also returns an empty string. The two methods share no state and can be called in
 * any order.
 */
using DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources;
using DRARIRA.AssetDesk.Options.Logging;
using System;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder
{
    public class ReminderEmailDefaultTextHelper
    {
        /// <summary>
        /// Returns the default subject for a type and subtype pair. For example, type 3 with
        /// subtype 12 gives the device maintenance subject, while type 3 with subtype 8 matches no
        /// inner case, breaks out, and returns string.Empty. A null subtype matches no case label
        /// here, so it also ends in string.Empty.
        /// </summary>
        public static string GetDefaultEmailSubject(int reminderType, int? reminderSubType)
        {
            try
            {
                switch (reminderType)
                {
                    case 1: //CONTRACT

                        // Subtype codes are shared across types rather than unique to each: 1
                        // means warranty under both contract and device, and 7 means complaint
                        // under both order and device.
                        switch (reminderSubType)
                        {
                            case 1:   //WARRANTY
                                return ADReminderRESX.RemindEmailSettingsContractWarrantySubject;
                            case 2:   //CANCELPERIOD
                                return ADReminderRESX.RemindEmailSettingsContractCancelPeriodSubject;
                            case 3:   //VALIDTO
                                return ADReminderRESX.RemindEmailSettingsContractValidToSubject;
                            case 4: // Manual reminder
                                return ADReminderRESX.RemindEmailSettingsContractRemindManualSubject;
                            case 11: // Appointment
                                return ADReminderRESX.RemindEmailSettingsContractAppointmentSubject;
                        }
                        // Each break leaves the outer switch when the subtype has no entry for
                        // this type, so control reaches the empty-string return at the end.
                        break;
                    case 2: // Order
                        switch (reminderSubType)
                        {
                            case 6:  // Order open positions
                                return ADReminderRESX.RemindEmailSettingsOrderSubject;
                            case 7: // Order complaint
                                return ADReminderRESX.RemindEmailSettingsOrderComplaintSubject;
                        }
                        break;
                    case 3: // Device

                        switch (reminderSubType)
                        {
                            case 1: // Warrenty Email
                                return ADReminderRESX.RemindEmailSettingsDeviceWarrantySubject;
                            case 12: // Maintenance
                                return ADReminderRESX.RemindEmailSettingsDeviceMaintenanceSubject;
                            case 7: // Device complaint
                                return ADReminderRESX.RemindEmailSettingsDeviceComplaintSubject;
                        }
                        break;
                    case 4: // Sales

                        switch (reminderSubType)
                        {
                            case 8: // Offer
                                return ADReminderRESX.RemindEmailSettingsSaleOfferSubject;
                            case 9: // Order
                                return ADReminderRESX.RemindEmailSettingsSaleOrderSubject;
                            case 10: // Invoice
                                return ADReminderRESX.RemindEmailSettingsSaleInvoiceSubject;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the caller still receives string.Empty and
                // cannot tell a failed lookup from an unmapped pair.
                LogToFileAssetDeskOptions.LOGFILE._LogToFile(ex);
            }

            return string.Empty;

        }

        /// <summary>
        /// Returns the default body text from the same type and subtype table as
        /// GetDefaultEmailSubject. A pair added to one method needs a matching case in the other,
        /// or a reminder could get a subject but no content.
        /// </summary>
        public static string GetDefaultEmailContent(int reminderType, int? reminderSubType)
        {
            try
            {
                // Unlike the subject lookup, a missing subtype returns null rather than
                // string.Empty. Callers therefore see three outcomes: text, empty for unmapped
                // pairs or errors, and null when no subtype is given.
                if (reminderSubType == null)
                {
                    return null;
                }

                switch (reminderType)
                {
                    case 1: // Contract

                        switch (reminderSubType)
                        {
                            case 1:   //WARRANTY
                                return ADReminderRESX.RemindEmailSettingsContractWarrantyContent;
                            case 2:   //CANCELPERIOD
                                return ADReminderRESX.RemindEmailSettingsContractCancelPeriodContent;
                            case 3:   //VALIDTO
                                return ADReminderRESX.RemindEmailSettingsContractValidToContent;
                            case 4: // Manual reminder
                                return ADReminderRESX.RemindEmailSettingsContractRemindManualContent;
                            case 11: // Appointment
                                return ADReminderRESX.RemindEmailSettingsContractAppointmentContent;
                        }
                        break;
                    case 2: // Order
                        switch (reminderSubType)
                        {
                            case 6:  // Order open positions
                                return ADReminderRESX.RemindEmailSettingsOrderContent;
                            case 7: // Order complaint
                                return ADReminderRESX.RemindEmailSettingsOrderComplaintContent;
                        }
                        break;

                    case 3: // Device

                        switch (reminderSubType)
                        {
                            case 1: // Warrenty Email
                                return ADReminderRESX.RemindEmailSettingsDeviceWarrantyContent;
                            case 12: // Maintenance
                                return ADReminderRESX.RemindEmailSettingsDeviceMaintenanceContent;
                            case 7: // Device complaint
                                return ADReminderRESX.RemindEmailSettingsDeviceComplaintContent;
                        }
                        break;
                    case 4: // Sales

                        switch (reminderSubType)
                        {
                            case 8: // Offer
                                return ADReminderRESX.RemindEmailSettingsSaleOfferContent;
                            case 9: // Order
                                return ADReminderRESX.RemindEmailSettingsSaleOrderContent;
                            case 10: // Invoice
                                return ADReminderRESX.RemindEmailSettingsSaleInvoiceContent;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOptions.LOGFILE._LogToFile(ex);
            }

            // Reached for an unknown type, for a subtype not listed under its type, or after a
            // logged exception. For example, type 2 with subtype 1 has no order entry and ends
            // here.
            return string.Empty;
        }

    }
}
