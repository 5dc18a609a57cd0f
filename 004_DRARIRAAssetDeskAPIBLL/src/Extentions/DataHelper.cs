namespace DRARIRA.AssetDesk.API.BLL.Extentions {
    public static class DataHelper {

        public static int? MonthDiff(DateTime? d1, DateTime? d2) {
            if (!d1.HasValue || !d2.HasValue) {
                return null;
            }
            // Only calendar year and month count, days are ignored: 2024-03-31 vs 2024-02-01 gives
            // (0*12) - 2 + 3 = 1, while 2024-03-01 vs 2024-02-28 also gives 1.
            int? compareDate = d1?.Year - d2?.Year;
            compareDate = compareDate * 12 - d2?.Month + d1?.Month;
            // A d1 earlier than d2 gives a negative count, which is clamped to 0, so the result is
            // never below zero.
            if (compareDate < 0) {
                return 0;
            }

            return compareDate;
        }

        public static T DeepClone<T>(this T obj) {
            if (obj == null)
                return default(T);

            // The copy goes through a JSON round trip, so only members Newtonsoft.Json serializes
            // survive, and the result's runtime type follows T rather than obj's runtime type.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// This function compares two objects with their public properties and check if any parameter is different.
        /// The types must be the same.
        /// </summary>
        /// <param name="itemCurrent">Fresh object</param>
        /// <param name="itemBefore">Old object</param>
        /// <returns>Return true if any object is different, false if not</returns>
        public static bool HasPropItemChanged(this object itemCurrent, object itemBefore, Type typeForPropCompare = null) {

            // Any exception thrown during the comparison, including reflection or dynamic binding
            // failures, is swallowed and the method falls through to return false, so a failed
            // comparison reads as "not changed".
            try {
                //both is null, return false
                if (itemBefore == null && itemCurrent == null) {
                    return false;
                }
                //return true if any is null
                if (itemBefore == null && itemCurrent != null) {
                    return true;
                }
                if (itemCurrent == null && itemBefore != null) {
                    return true;
                }
                //if the current is null
                if (itemCurrent == null) {
                    return false;
                }

                // The list branch is chosen from the current object's runtime type only, so
                // itemBefore is used through dynamic and must expose Count and an indexer.
                var basePropItemCurrent = itemCurrent.GetType();
                //check if is a list
                if (basePropItemCurrent.IsGenericType && basePropItemCurrent.GetGenericTypeDefinition() == typeof(List<>)) {
                    dynamic lstItemCurrent = itemCurrent;
                    //return true if the list before doesn't exists
                    if (itemBefore == null) {
                        return true;
                    }
                    dynamic lstItemBefore = itemBefore;

                    //return true if the list quantity item change
                    if (lstItemCurrent?.Count != lstItemBefore?.Count) {
                        return true;
                    }
                    if (lstItemCurrent != null) {
                        if (lstItemBefore == null) {
                            return true;
                        }
                        //go through all items to check if any property changed
                        for (int i = 0; i < lstItemCurrent.Count; i++) {
                            var itemListCurrent = lstItemCurrent[i];
                            if (lstItemBefore != null) {
                                var itemListBefore = lstItemBefore.Count > i ? lstItemBefore[i] : null;
                                if (itemListBefore == null) {
                                    return true;
                                }
                                var checkChangedResult = HasPropItemChanged(itemListCurrent, itemListBefore, typeForPropCompare);
                                if (checkChangedResult) {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                }

                //get all the properties that want to be compared
                foreach (var itemPropCurrent in itemCurrent.GetType().GetProperties()) {

                    //get the property type to check if has to validate that property later
                    var itemPropType = itemPropCurrent.PropertyType;

                    //check if the item is nullable or not
                    if (itemPropType.IsGenericType && itemPropType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
                        // Nullable<T> is unwrapped here so int? and int, or a nested nullable
                        // struct, follow the same branch below.
                        itemPropType = itemPropType.GetGenericArguments()[0];
                    }
                    // Check to skip byte[]
                    if (itemPropType == typeof(byte[]))
                        continue;

                    // Without typeForPropCompare every property is compared; with it, only
                    // properties whose unwrapped type equals that type are compared, and that
                    // inner call runs with no filter.
                    if (typeForPropCompare == null) {
                        // Reference types other than string are compared by recursing, so a nested
                        // object or list goes through the null checks and list handling above.
                        if (itemPropType.IsClass && itemPropType != typeof(string)) {
                            //then go deep to other class
                            var item_current = itemPropCurrent.GetValue(itemCurrent);
                            var item_before = itemPropCurrent.GetValue(itemBefore);
                            var result = HasPropItemChanged(item_current, item_before, typeForPropCompare);
                            if (result) {
                                return true;
                            }
                            else {
                                continue;
                            }
                        }

                        //if item before is null no need to check, is a new value
                        if (itemBefore == null) {
                            // A value-type property cannot be compared against a missing old
                            // object, so it is skipped here.
                            continue;
                        }

                        //check if the items is the same, if is the same goes to the next, else check if bool, cause sometimes print 'False' and for db is 0, so need to prepare to compare
                        if (itemPropCurrent.GetValue(itemCurrent)?.ToString() != itemPropCurrent.GetValue(itemBefore)?.ToString()) {

                            if (itemPropCurrent.PropertyType == typeof(bool?)) {
                                // For bool? a null old value is read as false, so null before and
                                // false now is not a change.
                                bool? convertedBeforeValue = (itemPropCurrent.GetValue(itemBefore) ?? false) as bool?;
                                bool? convertedCurrentValue = (itemPropCurrent.GetValue(itemCurrent) == null) ? false : ((bool?)itemPropCurrent.GetValue(itemCurrent));
                                //after the convertion, check if wasn't changed
                                if (convertedBeforeValue == convertedCurrentValue) {
                                    continue;
                                }
                            }

                            if (itemPropCurrent.PropertyType == typeof(Nullable<decimal>)) {
                                // For decimal? a null value on either side is read as 0, so null
                                // before and 0 now is not a change.
                                decimal? convertedBeforeValue = (itemPropCurrent.GetValue(itemBefore) == null) ? default(decimal) : ((decimal?)itemPropCurrent.GetValue(itemBefore));
                                decimal? convertedCurrentValue = (itemPropCurrent.GetValue(itemCurrent) == null) ? default(decimal) : ((decimal?)itemPropCurrent.GetValue(itemCurrent));
                                //after the convertion, check if wasn't changed
                                if (convertedBeforeValue == convertedCurrentValue) {
                                    continue;
                                }
                            }

                            if (itemPropCurrent.PropertyType == typeof(Nullable<double>)) {
                                // The double? case matches null old with 0 the same way as the
                                // decimal? case above.
                                double? convertedBeforeValue = ((double?)itemPropCurrent.GetValue(itemBefore)) ?? 0;
                                double? convertedCurrentValue = (itemPropCurrent.GetValue(itemCurrent) == null) ? 0 : ((double?)itemPropCurrent.GetValue(itemCurrent));
                                //after the convertion, check if wasn't changed
                                if (convertedBeforeValue == convertedCurrentValue) {
                                    continue;
                                }
                            }

                            // decimal and double are not nullable, so the null branches here never
                            // apply; this check is only reached when ToString() texts differ.
                            if (itemPropCurrent.PropertyType == typeof(decimal)) {
                                decimal? convertedBeforeValue = (itemPropCurrent.GetValue(itemBefore) == null) ? default(decimal) : ((decimal?)itemPropCurrent.GetValue(itemBefore));
                                decimal? convertedCurrentValue = (itemPropCurrent.GetValue(itemBefore) == null) ? default(decimal) : ((decimal?)itemPropCurrent.GetValue(itemCurrent));
                                //after the convertion, check if wasn't changed
                                if (convertedBeforeValue == convertedCurrentValue) {
                                    continue;
                                }
                            }

                            if (itemPropCurrent.PropertyType == typeof(double)) {
                                double? convertedBeforeValue = ((double?)itemPropCurrent.GetValue(itemBefore)) ?? 0;
                                double? convertedCurrentValue = (itemPropCurrent.GetValue(itemBefore) == null) ? 0 : ((double?)itemPropCurrent.GetValue(itemCurrent));
                                //after the convertion, check if wasn't changed
                                if (convertedBeforeValue == convertedCurrentValue) {
                                    continue;
                                }
                            }
                            //if arrives here, meas that is something different!
                            return true;
                        }
                    }
                    else {
                        if (itemPropType == typeForPropCompare) {
                            var item_current = itemPropCurrent.GetValue(itemCurrent);
                            var item_before = itemPropCurrent.GetValue(itemBefore);
                            // The filtered comparison recurses without typeForPropCompare, so
                            // everything below the matched property is compared in full.
                            bool resultForDateTime = HasPropItemChanged(item_current, item_before);
                            if (resultForDateTime) {
                                return true;
                            }
                        }
                    }

                }
            }
            catch {
            }
            return false;
        }
    }
}
