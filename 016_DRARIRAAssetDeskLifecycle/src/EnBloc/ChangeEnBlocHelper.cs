/*
 * Merges a list of objects that share one type into a single display object, and later writes that
 * object's edited values back into every item of the list. Loading walks each item's properties by
 * reflection, nested objects included, and keeps one name-to-value dictionary per runtime type. A
 * field keeps its value only while every item agrees on it, and fields that differ are recorded by
 * name. Saving walks the display object, puts its non-null values into the same dictionaries, then
 * pushes those values into each item. The dictionaries are instance state, so save must run on the
 * helper that performed the load.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc
{
    public class ChangeEnBlocHelper
    {
        #region members

        /// <summary>
        /// Holds one field dictionary per type. All nested objects of the same type share a single
        /// entry, and a type's dictionary is only replaced when a first item with that type is
        /// loaded.
        /// </summary>
        private Dictionary<Type, Dictionary<string, object>> m_DicValuesByType = new Dictionary<Type, Dictionary<string, object>>();

        /// <summary>
        /// Field names whose values differed between loaded items. This class never clears it, so
        /// names collect across every load on the same instance.
        /// </summary>
        private List<string> m_LstFieldsWithDiffentValues = new List<string>();
        
        #endregion

        /// <summary>
        /// Matches by property name only, not by type, so a name that differed in any nested type
        /// counts here.
        /// </summary>
        public bool ExistFieldNameWithDiffValues(string strFieldName)
        {
            return m_LstFieldsWithDiffentValues.Contains(strFieldName);
        }

        /// <summary>
        /// set the items of DBModel to DisplayModel
        /// </summary>
        /// <param name="lstDBModelItems">- first item: overwrite all dic values
        ///                               - further items: when value is not equal then existing dic value, then remove this item from dic</param>
        public T LoadDisplayModel<T>(List<T> lstDBModelItems)
        {
            // The first item (index 0) rebuilds the dictionaries and the later items only narrow
            // them. For example, with Name values "A", "A", "B", the third item removes Name. The
            // result is a new T, which needs a public parameterless constructor. For an empty list
            // the new T is filled from whatever earlier loads left behind.
            int index = 0;
            foreach (T item in lstDBModelItems)
            {
                LoadDisplayModel_SetListItemClassToDic(item, index == 0);
                index++;
            }

            T displaymodelitem = (T)Activator.CreateInstance(typeof(T));
            LoadDisplayModel_SetDicValuesToDisplayModel(displaymodelitem);
            return displaymodelitem;
        }

        /// <summary>
        /// Order matters: the display values must go into the dictionaries before they are copied
        /// to the items. A null list returns before the dictionaries are touched.
        /// </summary>
        public void SaveDisplayModelToDBModels<T>(List<T> lstDBModelItems, T displaymodelitem)
        {
            if (lstDBModelItems == null)
            {
                return;
            }
            SaveDisplayModel_SetDisplayModelValuesToDic(displaymodelitem);

            foreach (T item in lstDBModelItems)
            {
                SaveDisplayModel_SetDicValueToListItemClass(item);
            }
        }

        // load
        
        private void LoadDisplayModel_SetListItemClassToDic(object item, bool bOverwrite)
        {
            // Each recursion level has its own catch. A failure is logged and stops only the
            // remaining properties of that object, while the outer levels go on.
            try
            {
                if (item == null) return;

                Type itemType = item.GetType();
                // The dictionary is only created on overwrite. A type first seen in a later item
                // has no entry, so its fields are never collected.
                if (bOverwrite)
                {
                    if (m_DicValuesByType.ContainsKey(itemType))
                    {
                        m_DicValuesByType[itemType] = new Dictionary<string, object>();
                    }
                    else
                    {
                        m_DicValuesByType.Add(itemType, new Dictionary<string, object>());
                    }
                }
                    
                System.Reflection.PropertyInfo[] propertyInfos = itemType.GetProperties();
                foreach (System.Reflection.PropertyInfo propertyInfo in propertyInfos)
                {
                    // Reference-type properties other than string are walked as nested objects. A
                    // byte[] property is neither walked nor stored.
                    if (propertyInfo.PropertyType.IsClass && propertyInfo.PropertyType != typeof(string))
                    {
                        Type proptype = propertyInfo.PropertyType;
                        if (proptype.IsGenericType && proptype.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            proptype = proptype.GetGenericArguments()[0];
                        }

                        if (proptype != typeof(byte[]))
                        {
                            LoadDisplayModel_SetListItemClassToDic(propertyInfo.GetValue(item), bOverwrite);
                        }
                    }
                    else
                    {
                        // Strings and value types are stored under the item's runtime type, keyed
                        // by property name.
                        LoadDisplayModel_SetListItemValueToDic(itemType, propertyInfo.Name, propertyInfo.GetValue(item), bOverwrite);
                    }
                }
            }
            catch (Exception err)
            {
                Logging.LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(err);
            }
        }

        private void LoadDisplayModel_SetListItemValueToDic(Type itemType, string strFieldName, object oValue, bool bOverwrite)
        {
            // Returns quietly for later items whose type had no entry, for example a nested object
            // that was null in the first item.
            if (!m_DicValuesByType.ContainsKey(itemType))
            {
                return;
            }
            var dicValues = m_DicValuesByType[itemType];

            // Checks only that the key is present, so a stored null still counts as an existing
            // value.
            if (ExistFieldName(dicValues, strFieldName, false))
            {
                if (bOverwrite)
                {
                    dicValues[strFieldName] = oValue;
                }
                else
                {
                    object oDicValue = dicValues[strFieldName];
                    // Values are compared by their ToString text. Two nulls are equal, but null
                    // and "" differ. Once a field is removed, later items see no key and leave it
                    // out for good.
                    if (oDicValue?.ToString() != oValue?.ToString())
                    {
                        dicValues.Remove(strFieldName);
                        if (!m_LstFieldsWithDiffentValues.Contains(strFieldName))
                        {
                            m_LstFieldsWithDiffentValues.Add(strFieldName);
                        }
                    }
                }
            }
            else if (bOverwrite)
            {
                dicValues.Add(strFieldName, oValue);
            }
        }

        /// <summary>
        /// When myPropertyInfo is given, a fresh instance of the property's declared type is
        /// created and attached before any dictionary lookup. A nested object is therefore created
        /// even if no values exist for its type, and it is only filled when the declared type
        /// matches the runtime type seen during load.
        /// </summary>
        private void LoadDisplayModel_SetDicValuesToDisplayModel(object parentdisplaymodelitem, PropertyInfo myPropertyInfo = null)
        {
            try
            {
                if (parentdisplaymodelitem == null) return;

                Type parentType = myPropertyInfo == null ? parentdisplaymodelitem.GetType() : myPropertyInfo.PropertyType;
                object parentdisplaytypeItem = myPropertyInfo == null ? parentdisplaymodelitem : Activator.CreateInstance(parentType);
                if (parentdisplaytypeItem == null) return;

                if (myPropertyInfo != null)
                {
                    myPropertyInfo.SetValue(parentdisplaymodelitem, parentdisplaytypeItem);
                }

                // Without an entry for this type, the object keeps its default property values.
                if (!m_DicValuesByType.ContainsKey(parentType)) return;
                var dicValues = m_DicValuesByType[parentType];
                
                PropertyInfo[] propertyInfos = parentType.GetProperties();
                foreach (PropertyInfo propertyInfoInner in propertyInfos)
                {
                    if (propertyInfoInner.PropertyType.IsClass && propertyInfoInner.PropertyType != typeof(string))
                    {
                        Type proptype = propertyInfoInner.PropertyType;
                        if (proptype.IsGenericType && proptype.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            proptype = proptype.GetGenericArguments()[0];
                        }
                        if (proptype != typeof(byte[]))
                        {
                            LoadDisplayModel_SetDicValuesToDisplayModel(parentdisplaytypeItem, propertyInfoInner);
                        }
                    }
                    else if (ExistFieldName(dicValues, propertyInfoInner.Name, true))
                    {
                        // Only non-null stored values are written here, because the check is
                        // called with checkForNullValue true.
                        propertyInfoInner.SetValue(parentdisplaytypeItem, dicValues[propertyInfoInner.Name]);
                    }
                    else if (propertyInfoInner.PropertyType == typeof(string) ||
                             (propertyInfoInner.PropertyType.IsGenericType && propertyInfoInner.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                    {
                        // A string or Nullable field that is missing because items differed, or
                        // whose stored value is null, is cleared to null. Non-nullable value types
                        // keep their default, for example 0.
                        propertyInfoInner.SetValue(parentdisplaytypeItem, null);
                    }
                }
            }
            catch (Exception err)
            {
                Logging.LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(err);
            }
        }

        // save

        private void SaveDisplayModel_SetDisplayModelValuesToDic(object parentdisplaymodelitem, PropertyInfo myPropertyInfo = null)
        {
            try
            {
                if (parentdisplaymodelitem == null) return;

                // Nested objects are read from the existing display instance rather than created,
                // so a nested property that is null on the display object is skipped entirely.
                Type parentType = myPropertyInfo == null ? parentdisplaymodelitem.GetType() : myPropertyInfo.PropertyType;
                object parentdisplaytypeItem = myPropertyInfo == null ? parentdisplaymodelitem : myPropertyInfo.GetValue(parentdisplaymodelitem);
                if (parentdisplaytypeItem == null) return;

                if (!m_DicValuesByType.ContainsKey(parentType)) return;
                var dicValues = m_DicValuesByType[parentType];

                PropertyInfo[] propertyInfos = parentType.GetProperties();
                foreach (PropertyInfo propertyInfoInner in propertyInfos)
                {
                    if (propertyInfoInner.PropertyType.IsClass && propertyInfoInner.PropertyType != typeof(string))
                    {
                        Type proptype = propertyInfoInner.PropertyType;
                        if (proptype.IsGenericType && proptype.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            proptype = proptype.GetGenericArguments()[0];
                        }
                        if (proptype != typeof(byte[]))
                        {
                            SaveDisplayModel_SetDisplayModelValuesToDic(parentdisplaytypeItem, propertyInfoInner);
                        }
                    }
                    else
                    {
                        object oValue = propertyInfoInner.GetValue(parentdisplaytypeItem);
                        
                        // For these two types, a DeviceID or DeviceMDLogGroupID that is null or
                        // converts to 0 is left out, so the ID values gathered at load stay in
                        // place.
                        if (parentType == typeof(API.BLL.IOModels.GenerateFromClassic.DeviceIOModel) ||
                            parentType == typeof(API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel))
                        {
                            if ((propertyInfoInner.Name == "DeviceMDLogGroupID" || propertyInfoInner.Name == "DeviceID") && (oValue == null || Convert.ToInt64(oValue) == 0))
                            {
                                // ignore this case
                            }
                            else if (oValue != null)
                            {
                                if (ExistFieldName(dicValues, propertyInfoInner.Name, false))
                                {
                                    dicValues[propertyInfoInner.Name] = oValue;
                                }
                                else
                                {
                                    dicValues.Add(propertyInfoInner.Name, oValue);
                                }
                            }
                        }
                        else if (oValue != null)
                        {
                            // Null display values are skipped. A field that differed at load stays
                            // out of the dictionary unless the user entered a value, so the items
                            // keep their own differing values.
                            if (ExistFieldName(dicValues, propertyInfoInner.Name, false))
                            {
                                dicValues[propertyInfoInner.Name] = oValue;
                            }
                            else
                            {
                                dicValues.Add(propertyInfoInner.Name, oValue);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logging.LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(err);
            }
        }

        /// <summary>
        /// Walks each item the same way as loading does, nested objects included, and passes every
        /// leaf property on to be written.
        /// </summary>
        private void SaveDisplayModel_SetDicValueToListItemClass(object item)
        {
            try
            {
                if (item == null) return;

                System.Reflection.PropertyInfo[] propertyInfos = item.GetType().GetProperties();
                foreach (System.Reflection.PropertyInfo propertyInfo in propertyInfos)
                {
                    if (propertyInfo.PropertyType.IsClass && propertyInfo.PropertyType != typeof(string))
                    {
                        Type proptype = propertyInfo.PropertyType;
                        if (proptype.IsGenericType && proptype.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            proptype = proptype.GetGenericArguments()[0];
                        }
                        if (proptype != typeof(byte[]))
                        {
                            SaveDisplayModel_SetDicValueToListItemClass(propertyInfo.GetValue(item));
                        }
                    }
                    else
                    {
                        SaveDisplayModel_SetDicValueToListItem(item, propertyInfo);
                    }
                }
            }
            catch (Exception err)
            {
                Logging.LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(err);
            }
        }

        /// <summary>
        /// Looks up the dictionary by the item's runtime type. Fields with no key are left
        /// untouched.
        /// </summary>
        private void SaveDisplayModel_SetDicValueToListItem(object item, System.Reflection.PropertyInfo propertyInfo)
        {
            if (item == null) return;
            if (!m_DicValuesByType.ContainsKey(item.GetType())) return;
            var dicValues = m_DicValuesByType[item.GetType()];

            if (ExistFieldName(dicValues, propertyInfo.Name, false))
            {
                // Writes only when the ToString text differs. For example, an item holding "A"
                // with "C" stored gets "C", and one already holding "C" is left as it is.
                if (propertyInfo.GetValue(item)?.ToString() != dicValues[propertyInfo.Name]?.ToString())
                {
                    propertyInfo.SetValue(item, dicValues[propertyInfo.Name]);
                }
            }
        }

        /// <summary>
        /// With checkForNullValue false, a key that holds null still returns true. Any exception,
        /// such as a null dictionary, gives false.
        /// </summary>
        private bool ExistFieldName(Dictionary<string, object> dicValues, string strFieldName, bool checkForNullValue = true)
        {
            bool bRet = false;
            try
            {
                if (strFieldName != null && dicValues.ContainsKey(strFieldName))
                {
                    object oValue = dicValues[strFieldName];

                    if (!checkForNullValue || oValue != null)
                    {
                        bRet = true;
                    }

                }
            }
            catch { }
            return bRet;
        }
    }
}
