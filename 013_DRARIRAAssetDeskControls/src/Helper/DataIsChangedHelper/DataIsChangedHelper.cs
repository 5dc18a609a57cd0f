/*
 * Decides whether an object graph differs from an earlier snapshot, returning true as soon as one
 * difference is found. The single static method chooses a strategy from the runtime type of the
 * current value: null checks, generic lists, arrays, a fixed set of scalar types and enums, and
 * finally any other object through its public properties. It recurses into class-typed properties
 * and into list or array entries. Scalars are compared by their ToString text, with a few numeric
 * and bool cases treated leniently. Any exception is logged and the result falls back to false.
 */
using DRARIRA.AssetDesk.Controls.Logging;
using System;
using System.Collections;
using System.Data;

namespace DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper
{
    /// <summary>
    /// Stateless holder whose only member is static, so it is never instantiated for use.
    /// </summary>
    public class DataIsChangedHelper
    {
        #region Implementation



        /// <summary>
        /// Returns true when itemCurrent differs from itemBefore. Only the runtime type of
        /// itemCurrent picks the strategy, so itemBefore is expected to have the same shape.
        /// </summary>
        public static bool HasPropItemChanged(object itemCurrent, object itemBefore)
        {
            try
            {
                // If both values are null
                if (itemBefore == null && itemCurrent == null)
                {
                    return false;
                }

                // Otherwise, say that the items are changed
                if (itemBefore == null && itemCurrent != null)
                {
                    return true;
                }
                // Otherwise, say that the items are changed
                if (itemCurrent == null && itemBefore != null)
                {
                    return true;
                }
                if (itemCurrent == null)
                {
                    return false;
                }

                Type targetTypeItemCurrent = itemCurrent.GetType();
                if (targetTypeItemCurrent.IsGenericType)
                {
                    Type genericDef = targetTypeItemCurrent.GetGenericTypeDefinition();
                    string genericDefFullName = targetTypeItemCurrent.GetGenericTypeDefinition().FullName;
                    // Dictionaries are matched by type name and are never reported as changed,
                    // whatever their contents.
                    if (genericDefFullName != null && genericDefFullName.StartsWith("System.Collections.Generic.Dictionary"))
                    {
                        return false;
                    }
                    // Lists are compared by Count and then entry by entry in index order through
                    // dynamic access, recursing for each pair. For example, [1, 2] against [1, 3]
                    // has equal counts, so index 1 compares "2" with "3" and returns true.
                    if (genericDef == typeof(System.Collections.Generic.List<>) || genericDef == typeof(System.Collections.Generic.IEnumerable<>))
                    {
                        dynamic itemCurrentList = (itemCurrent as dynamic);
                        if (itemBefore == null)
                        {
                            return true;
                        }
                        dynamic itemBeforeList = (itemBefore as dynamic);

                        // Different number of items means change.
                        if (itemCurrentList?.Count != itemBeforeList?.Count)
                        {
                            return true;
                        }

                        if (itemCurrentList != null)
                        {
                            if (itemBeforeList == null)
                            {
                                return true;
                            }

                            for (int i = 0; i < itemCurrentList.Count; i++)
                            {
                                dynamic itemCurrentEntry = itemCurrentList[i];
                                if (itemBeforeList != null)
                                {
                                    dynamic itemBeforeEntry = itemBeforeList.Count > i ? itemBeforeList[i] : null;
                                    // A null entry in the earlier list counts as a change here,
                                    // even when the current entry is also null.
                                    if (itemBeforeEntry == null)
                                    {
                                        return true;
                                    }
                                    if (HasPropItemChanged(itemCurrentEntry, itemBeforeEntry))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        // Say that the object was not been changed.
                        return false;
                    }
                }

                if (targetTypeItemCurrent.IsGenericType && targetTypeItemCurrent.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    targetTypeItemCurrent = targetTypeItemCurrent.GetGenericArguments()[0];
                }
                // Arrays are compared entry by entry in order.
                if (targetTypeItemCurrent.IsArray)
                {
                    Array currentArray = (Array)itemCurrent;
                    Array beforeArray = itemBefore as Array;
                    // A missing earlier array or a different length is a change. Otherwise entries
                    // are paired in enumeration order, which for a multi-dimensional array walks
                    // every element.
                    if (beforeArray == null || currentArray.Length != beforeArray.Length)
                    {
                        return true;
                    }
                    IEnumerator currentEnumerator = currentArray.GetEnumerator();
                    IEnumerator beforeEnumerator = beforeArray.GetEnumerator();
                    while (currentEnumerator.MoveNext() && beforeEnumerator.MoveNext())
                    {
                        if (HasPropItemChanged(currentEnumerator.Current, beforeEnumerator.Current))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                // Scalars and enums compare by text, so the two values need not share a type: int
                // 5 against long 5 gives "5" both times and counts as unchanged.
                if (targetTypeItemCurrent == typeof(string) ||
                    targetTypeItemCurrent == typeof(Int32) ||
                    targetTypeItemCurrent == typeof(long) ||
                    targetTypeItemCurrent == typeof(bool) ||
                    targetTypeItemCurrent == typeof(decimal) ||
                    targetTypeItemCurrent == typeof(double) ||
                    targetTypeItemCurrent.IsEnum)
                {
                    if (itemBefore?.ToString() != itemCurrent?.ToString())
                    {
                        return true;
                    }

                    return false;
                }

                // Any other type, including structs such as DateTime, is compared through its
                // public properties; the first differing property ends the method with true.
                System.Reflection.PropertyInfo[] properties = itemCurrent.GetType().GetProperties();
                foreach (System.Reflection.PropertyInfo property in properties)
                {
                    Type itemType = property.PropertyType;
                    if (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        itemType = itemType.GetGenericArguments()[0];
                    }
                    // Byte arrays and the two listed model types are skipped, so differences in
                    // them never count.
                    if (itemType == typeof(byte[]) ||
                        itemType == typeof(DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel) ||
                        itemType == typeof(DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosReportSQLExpandoDataResponseModel))

                    {
                        continue;
                    }

                    // A property declared as object takes the runtime type of the current value,
                    // so a class value inside it is recursed into. When that value is null it
                    // stays object and falls to the text comparison below.
                    if (itemType == typeof(Object))
                    {
                        var value = property.GetValue(itemCurrent);
                        if (value != null)
                        {
                            itemType = value.GetType();
                        }
                    }
                    if (itemType.IsClass &&
                        itemType != typeof(string) &&
                        itemType != typeof(Object))
                    {
                        // Reference-typed properties, lists included, recurse. The null checks at
                        // the top then decide the result when one side is missing.
                        if (HasPropItemChanged(property.GetValue(itemCurrent), property.GetValue(itemBefore)))
                        {
                            return true;
                        }
                    }
                    else
                    {


                        if (itemBefore != null)
                        {
                            if (property.GetValue(itemCurrent)?.ToString() != property.GetValue(itemBefore)?.ToString())
                            {
                                // The texts differ, but the values may still match. A null bool?
                                // counts as false, and a null decimal? or double? counts as 0, so
                                // null against false or 0 is unchanged. For a plain decimal, 1.0m
                                // against 1.00m differs as text but is equal in value, so it is
                                // also unchanged.
                                if (property.PropertyType == typeof(bool?) &&
                                    ((bool?)property.GetValue(itemBefore) ?? false) == (((bool?)property.GetValue(itemCurrent)) ?? false))
                                {
                                    // Say that the object was not been changed.
                                    continue;
                                }
                                else
                                    if (property.PropertyType == typeof(decimal?) &&
                                    (((decimal?)property.GetValue(itemBefore)) ?? 0) ==
                                    (((decimal?)property.GetValue(itemCurrent)) ?? 0))
                                {
                                    // Say that the object was not been changed.
                                    continue;
                                }
                                else
                                    if (property.PropertyType == typeof(double?) &&
                                    ((double?)property.GetValue(itemBefore) ?? 0d) ==
                                    (((double?)property.GetValue(itemCurrent)) ?? 0d) == true)
                                {
                                    // Say that the object was not been changed.
                                    continue;
                                }
                                else
                                    if (property.PropertyType == typeof(decimal) &&
                                    ((decimal?)property.GetValue(itemBefore) ?? 0) ==
                                    (((decimal?)property.GetValue(itemCurrent)) ?? 0) == true)
                                {
                                    // Say that the object was not been changed.
                                    continue;
                                }
                                else
                                    if (property.PropertyType == typeof(double) &&
                                    ((double?)property.GetValue(itemBefore) ?? 0d) ==
                                    (((double?)property.GetValue(itemCurrent)) ?? 0d) == true)
                                {
                                    // Say that the object was not been changed.
                                    continue;
                                }
                                else
                                {
                                    // Any other difference in text is a change.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from reflection or dynamic access are logged and the method then
                // returns false. These include a throwing getter or an itemBefore of another type
                // whose properties cannot be read.
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }

            // Reached when no property differed, and also after any logged exception.
            return false;
        }

        #endregion Implementation
    }
}
