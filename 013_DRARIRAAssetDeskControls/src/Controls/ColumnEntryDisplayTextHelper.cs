/*
 * Fills in readable text for coded values in data rows before they are shown. Rows can be
 * dictionaries (as from JSON) or typed objects. Both public methods walk the same field names: ID
 * fields get a companion name field, while duration and unit fields have their value replaced in
 * place. Every text comes from ColumnEntryDic.Current.CorrectDisplayText, called with a lookup key
 * and the raw value. The typed path finds, reads and writes properties by name through reflection,
 * using the three private helpers at the end.
 */
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace DRARIRA.AssetDesk.Controls.Controls;

/// <summary>
/// Holds no state: every member is static, and the shared lookup is reached through
/// ColumnEntryDic.Current on each call.
/// </summary>
public class ColumnEntryDisplayTextHelper
{
    /// <summary>
    /// Mutates each dictionary in place; a null list does nothing, but a null element throws at its
    /// first ContainsKey. Example: a row {"AssetStatusID": 3} gains "AssetStatus" set to
    /// CorrectDisplayText("AssetStatus", 3), while a row that already has "AssetStatus" keeps its
    /// value.
    /// </summary>
    public static void AddDisplayTextInJsonList(List<Dictionary<string, object>>? lstDataJson)
    {
        lstDataJson?.ForEach(x => {
            // The !ContainsKey check leaves existing names untouched and keeps Add from throwing
            // on a duplicate key.
            if (x.ContainsKey("FinanceTypeID") && !x.ContainsKey("FinanceTypeName"))
                x.Add("FinanceTypeName", ColumnEntryDic.Current.CorrectDisplayText("FinanceTypeName", x["FinanceTypeID"]));
            if (x.ContainsKey("AssetStatusID") && !x.ContainsKey("AssetStatus"))
                x.Add("AssetStatus", ColumnEntryDic.Current.CorrectDisplayText("AssetStatus", x["AssetStatusID"]));
            if (x.ContainsKey("DebitorType") && !x.ContainsKey("DebitorTypeName"))
                x.Add("DebitorTypeName", ColumnEntryDic.Current.CorrectDisplayText("DebitorTypeName", x["DebitorType"]));
            if (x.ContainsKey("ContractGroupTypeID") && !x.ContainsKey("ContractGroupTypeName"))
                x.Add("ContractGroupTypeName", ColumnEntryDic.Current.CorrectDisplayText("ContractGroupTypeName", x["ContractGroupTypeID"]));
            if (x.ContainsKey("ContractType") && !x.ContainsKey("ContractTypeName"))
                x.Add("ContractTypeName", ColumnEntryDic.Current.CorrectDisplayText("ContractTypeName", x["ContractType"]));
            // The lookup key here is "RiskClassName" while the entry written is
            // "ContractRiskClassName"; the other pairs use one name for both.
            if (x.ContainsKey("RiskClass") && !x.ContainsKey("ContractRiskClassName"))
                x.Add("ContractRiskClassName", ColumnEntryDic.Current.CorrectDisplayText("RiskClassName", x["RiskClass"]));
            if (x.ContainsKey("ContractStatus") && !x.ContainsKey("ContractStatusName"))
                x.Add("ContractStatusName", ColumnEntryDic.Current.CorrectDisplayText("ContractStatusName", x["ContractStatus"]));
            // From here through EndCancelUnit the raw value is overwritten rather than kept beside
            // the text, so running the method twice on the same rows feeds already-converted text
            // back into CorrectDisplayText.
            if (x.ContainsKey("Contract_ContractDuration")) x["Contract_ContractDuration"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_ContractDuration", x["Contract_ContractDuration"]);
            if (x.ContainsKey("Contract_ExtContract")) x["Contract_ExtContract"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_ExtContract", x["Contract_ExtContract"]);
            if (x.ContainsKey("Contract_EndRemind")) x["Contract_EndRemind"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_EndRemind", x["Contract_EndRemind"]);
            if (x.ContainsKey("Contract_Warranty")) x["Contract_Warranty"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_Warranty", x["Contract_Warranty"]);
            if (x.ContainsKey("Contract_WarrRemind")) x["Contract_WarrRemind"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_WarrRemind", x["Contract_WarrRemind"]);
            if (x.ContainsKey("Contract_CurrentExtDuration")) x["Contract_CurrentExtDuration"] = ColumnEntryDic.Current.CorrectDisplayText("Contract_CurrentExtDuration", x["Contract_CurrentExtDuration"]);
            if (x.ContainsKey("PeriodUnit")) x["PeriodUnit"] = ColumnEntryDic.Current.CorrectDisplayText("PeriodUnit", x["PeriodUnit"]);
            if (x.ContainsKey("CurrentExtPeriodUnit")) x["CurrentExtPeriodUnit"] = ColumnEntryDic.Current.CorrectDisplayText("CurrentExtPeriodUnit", x["CurrentExtPeriodUnit"]);
            if (x.ContainsKey("ExtPeriodUnit")) x["ExtPeriodUnit"] = ColumnEntryDic.Current.CorrectDisplayText("ExtPeriodUnit", x["ExtPeriodUnit"]);
            if (x.ContainsKey("EndRemindUnit")) x["EndRemindUnit"] = ColumnEntryDic.Current.CorrectDisplayText("EndRemindUnit", x["EndRemindUnit"]);
            if (x.ContainsKey("WarrantyUnit")) x["WarrantyUnit"] = ColumnEntryDic.Current.CorrectDisplayText("WarrantyUnit", x["WarrantyUnit"]);
            if (x.ContainsKey("WarrRemindUnit")) x["WarrRemindUnit"] = ColumnEntryDic.Current.CorrectDisplayText("WarrRemindUnit", x["WarrRemindUnit"]);
            if (x.ContainsKey("EndCancelUnit")) x["EndCancelUnit"] = ColumnEntryDic.Current.CorrectDisplayText("EndCancelUnit", x["EndCancelUnit"]);
            // These three pairs follow the same add-if-absent pattern as the ID fields above.
            if (x.ContainsKey("ObjectHandoverProtocolTargetType") && !x.ContainsKey("ObjectHandoverProtocolTargetTypeName"))
                x.Add("ObjectHandoverProtocolTargetTypeName", ColumnEntryDic.Current.CorrectDisplayText("ObjectHandoverProtocolTargetTypeName", x["ObjectHandoverProtocolTargetType"]));
            if (x.ContainsKey("ReminderType") && !x.ContainsKey("ReminderTypeName"))
                x.Add("ReminderTypeName", ColumnEntryDic.Current.CorrectDisplayText("ReminderTypeName", x["ReminderType"]));
            if (x.ContainsKey("ReminderSubType") && !x.ContainsKey("ReminderSubTypeName"))
                x.Add("ReminderSubTypeName", ColumnEntryDic.Current.CorrectDisplayText("ReminderSubTypeName", x["ReminderSubType"]));
        });
    }

    /// <summary>
    /// Reflection-based counterpart of AddDisplayTextInJsonList for typed objects. Unlike the
    /// dictionary version, an existing name property is always overwritten, whether or not it
    /// already held text. Properties are looked up on T, not on each item's runtime type, so
    /// properties declared only on a subclass are ignored.
    /// </summary>
    public static void AddDisplayTextInTypedList<T>(List<T>? lstData)
    {
        if (lstData == null) return;
        foreach (var item in lstData)
        {
            // This value is the same for every item, and each check below queries the properties
            // by name again.
            var type = typeof(T);
            // Both properties must exist; a type with the ID but no name property is skipped
            // without notice.
            if (ExProp("FinanceTypeID", type) && ExProp("FinanceTypeName", type))
            {
                var id = PValue("FinanceTypeID", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("FinanceTypeName", id);
                WValueToProperty("FinanceTypeName", value, item, type);
            }
            if (ExProp("AssetStatusID", type) && ExProp("AssetStatus", type))
            {
                var id = PValue("AssetStatusID", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("AssetStatus", id);
                WValueToProperty("AssetStatus", value, item, type);
            }
            if (ExProp("DebitorType", type) && ExProp("DebitorTypeName", type))
            {
                var id = PValue("DebitorType", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("DebitorTypeName", id);
                WValueToProperty("DebitorTypeName", value, item, type);
            }
            if (ExProp("ContractGroupTypeID", type) && ExProp("ContractGroupTypeName", type))
            {
                var id = PValue("ContractGroupTypeID", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ContractGroupTypeName", id);
                WValueToProperty("ContractGroupTypeName", value, item, type);
            }
            if (ExProp("ContractType", type) && ExProp("ContractTypeName", type))
            {
                var id = PValue("ContractType", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ContractTypeName", id);
                WValueToProperty("ContractTypeName", value, item, type);
            }
            // Same key mismatch as the dictionary path: the lookup uses "RiskClassName" and the
            // result is written to ContractRiskClassName.
            if (ExProp("RiskClass", type) && ExProp("ContractRiskClassName", type))
            {
                var id = PValue("RiskClass", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("RiskClassName", id);
                WValueToProperty("ContractRiskClassName", value, item, type);
            }
            if (ExProp("ContractStatus", type) && ExProp("ContractStatusName", type))
            {
                var id = PValue("ContractStatus", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ContractStatusName", id);
                WValueToProperty("ContractStatusName", value, item, type);
            }
            // These combined duration fields are converted in place: each property's own value is
            // read, looked up under its own name and written back. The property type must be able
            // to hold whatever CorrectDisplayText returns, or SetValue throws.
            string[] combinedNames = { "Contract_ContractDuration", "Contract_ExtContract", "Contract_EndRemind", "Contract_Warranty", "Contract_WarrRemind", "Contract_CurrentExtDuration" };
            foreach(var name in combinedNames) {
                if (ExProp(name, type))
                {
                    var id = PValue(name, item, type);
                    var value = ColumnEntryDic.Current.CorrectDisplayText(name, id);
                    WValueToProperty(name, value, item, type);
                }
            }
            // Unit fields follow the same read, look up and write back pattern as the combined
            // fields.
            string[] UnitNames = { "PeriodUnit", "CurrentExtPeriodUnit", "ExtPeriodUnit", "EndRemindUnit", "WarrantyUnit", "WarrRemindUnit", "EndCancelUnit" };
            foreach (var name in UnitNames)
            {
                if (ExProp(name, type))
                {
                    var id = PValue(name, item, type);
                    var value = ColumnEntryDic.Current.CorrectDisplayText(name, id);
                    WValueToProperty(name, value, item, type);
                }
            }
            if (ExProp("ObjectHandoverProtocolTargetType", type) && ExProp("ObjectHandoverProtocolTargetTypeName", type))
            {
                var id = PValue("ObjectHandoverProtocolTargetType", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ObjectHandoverProtocolTargetTypeName", id);
                WValueToProperty("ObjectHandoverProtocolTargetTypeName", value, item, type);
            }
            if (ExProp("ReminderType", type) && ExProp("ReminderTypeName", type))
            {
                var id = PValue("ReminderType", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ReminderTypeName", id);
                WValueToProperty("ReminderTypeName", value, item, type);
            }
            if (ExProp("ReminderSubType", type) && ExProp("ReminderSubTypeName", type))
            {
                var id = PValue("ReminderSubType", item, type);
                var value = ColumnEntryDic.Current.CorrectDisplayText("ReminderSubTypeName", id);
                WValueToProperty("ReminderSubTypeName", value, item, type);
            }
        }
    }

    /// <summary>
    /// Returns null when T has no public property of that name, so a missing property yields null
    /// rather than an exception. GetProperty throws AmbiguousMatchException when several properties
    /// share the name, such as one hidden with new.
    /// </summary>
    static object? PValue<T>(string name, T item, Type type)
    {
        return type.GetProperty(name)?.GetValue(item);
    }

    /// <summary>
    /// Does nothing when the property is missing; a property without a public setter makes SetValue
    /// throw.
    /// </summary>
    static void WValueToProperty<T>(string name, object? value, T item, Type type)
    {
        type.GetProperty(name)?.SetValue(item, value);
    }

    /// <summary>
    /// This check runs before every read and write; it does not test whether the property can be
    /// read or written.
    /// </summary>
    static bool ExProp(string name, Type type)
    {
        return type.GetProperty(name) != null;
    }

}
