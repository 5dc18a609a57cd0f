/*
 * Records field-level change history for edited objects and sends it to the API. A public Store
 * call first resets the shared entry list and asks the settings helper whether history is switched
 * on for the current history type. It then walks the new and previous objects by reflection,
 * pairing nested objects and list items by position. Each changed or newly filled scalar property
 * becomes one entry, and the collected entries are posted in a single request. Event type,
 * reference ID and name are instance state read while walking, so they must be set before the walk
 * starts.
 */
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.Controls.Logging;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Resources;

namespace DRARIRA.AssetDesk.Controls
{
	public class UserChangeHistoryWriter
	{
		/// <summary>
		/// Decides the comparison mode for every property visited: Create records filled values
		/// without an old value, and any other event type records only values that differ from the
		/// previous object.
		/// </summary>
		TypeOfUserChangeHistoryHistoryEventType _UserChangeHistoryHistoryEventType { get; set; } = TypeOfUserChangeHistoryHistoryEventType.Create;
		public TypeOfUserChangeHistory UserChangeHistoryType { get; private set; }
		public long? RefID { get; private set; }
		public string RefName { get; private set; }
		/// <summary>
		/// Replaced at the start of each public Store call and filled during the walk, so calls on
		/// one instance must not overlap.
		/// </summary>
		List<UserChangeHistoryIOModel> _LstUserChangeHistoryIOModel { get; set; }
		HttpClient _apiClient = null;
		ADManagerSetHelper _ADManagerSetClassic = null;

		/// <summary>
		/// When no history type is given, UserChangeHistoryType keeps the enum's default value.
		/// RefID must be set before anything can be recorded, because SetValueToChangeHistory drops
		/// every property while it is null.
		/// </summary>
		public UserChangeHistoryWriter(HttpClient apiClient, ADManagerSetHelper ADManagerSetClassic,
									System.Nullable<TypeOfUserChangeHistory> userChangeHistoryType = null,
									string refName = null,
									long? refID = null)
		{
			_apiClient = apiClient;
			_ADManagerSetClassic = ADManagerSetClassic;

			if (userChangeHistoryType != null)
			{
				UserChangeHistoryType = userChangeHistoryType.Value;
			}

			RefName = refName;
			RefID = refID;
		}




		public async Task Store(Object displaymodelitemnew, Object displaymodelitemBefore, TypeOfUserChangeHistoryHistoryEventType userChangeHistoryHistoryEventType = TypeOfUserChangeHistoryHistoryEventType.Create)
		{
			// The event type is stored before the walk because SetValueToChangeHistory reads it
			// from the field rather than from a parameter.
			_UserChangeHistoryHistoryEventType = userChangeHistoryHistoryEventType;

			_LstUserChangeHistoryIOModel = new List<UserChangeHistoryIOModel>();

			bool userChangeHistoryEnabled = await WriteHistoryEnabled();
			if (userChangeHistoryEnabled == false)
			{
				return;
			}

			SaveUserChangeHistory_CheckPropItemClass(displaymodelitemnew, displaymodelitemBefore);
			await SaveUserChangeHistory_StoreToAPI();
		}

		/// <summary>
		/// Items in the two lists are paired by index. A missing or shorter previous list gives a
		/// null partner, so that item is compared as having no previous value.
		/// </summary>
		public async Task StoreUserDefInfos(List<UserDefInfosIOModel> lstDisplaymodelitemnew, List<UserDefInfosIOModel> lstDisplaymodelitemBefore, TypeOfUserChangeHistoryHistoryEventType userChangeHistoryHistoryEventType = TypeOfUserChangeHistoryHistoryEventType.Create)
		{
			_UserChangeHistoryHistoryEventType = userChangeHistoryHistoryEventType;

			_LstUserChangeHistoryIOModel = new List<UserChangeHistoryIOModel>();

			bool userChangeHistoryEnabled = await WriteHistoryEnabled();
			if (userChangeHistoryEnabled == false)
			{
				return;
			}

			// ---
			for (int i = 0; i < lstDisplaymodelitemnew.Count; i++)
			{
				var item = lstDisplaymodelitemnew[i];

				var ibefore = lstDisplaymodelitemBefore != null && lstDisplaymodelitemBefore.Count > i ? lstDisplaymodelitemBefore[i] : null;

				if (item != null)
				{
					// The column caption, or the column name when there is none, replaces the
					// property name as IDValue for every entry taken from this item.
					SaveUserChangeHistory_CheckPropItemClass(item, ibefore, item?.ColumnSetting?.Caption ?? item?.ColumnName);
				}
			}

			// ---
			await SaveUserChangeHistory_StoreToAPI();
		}

		/// <summary>
		/// Each list element sets the type, event, RefID and name before its own walk, so entries
		/// from different references go into one batch and are posted together at the end.
		/// </summary>
		public async Task Store(List<UserChangeHistoryListIOModel> model)
        {
			_LstUserChangeHistoryIOModel = new List<UserChangeHistoryIOModel>();

			foreach (var item in model)
			{
				UserChangeHistoryType = item.TypeOfUserChangeHistory;
                _UserChangeHistoryHistoryEventType = item.Type;
                RefID = item.RefID;
				RefName = item.RefName;

				// If history is disabled for any element's type, the call returns here, and
				// entries already collected from earlier elements are not posted.
				bool userChangeHistoryEnabled = await WriteHistoryEnabled();
				if (userChangeHistoryEnabled == false)
				{
					return;
				}

				SaveUserChangeHistory_CheckPropItemClass(item.CurrentData, item.BeforChangeData);
			}

            
            await SaveUserChangeHistory_StoreToAPI();
        }

        /// <summary>
        /// Works recursively. Collections are split into items and objects into properties, and
        /// only scalar properties reach SetValueToChangeHistory. Exceptions are logged and
        /// swallowed at each level, so a failure skips the rest of that object but not its callers.
        /// </summary>
        private void SaveUserChangeHistory_CheckPropItemClass(object itemCurrent, Object itemBefore, string propertyCaption = null)
        {
            try
            {
                if (itemCurrent == null)
                {
                    return;
                }

				// -------
				var type = itemCurrent.GetType();


                // -------
                if (type.IsGenericType)
                {
                    var genericTypeDefinition = type.GetGenericTypeDefinition();


                    // Dictionary instances are never compared.
                    if (type.GetGenericTypeDefinition().FullName != null && type.GetGenericTypeDefinition().FullName.StartsWith("System.Collections.Generic.Dictionary"))
                    {
                        return;
                    }

                    // List-Generic
                    if (genericTypeDefinition == typeof(List<>) || genericTypeDefinition == typeof(IEnumerable<>))
                    {
                        dynamic listCurrent = itemCurrent;

                        if (itemBefore == null)
                        {
                            return;
                        }

                        dynamic listBefore = itemBefore;

                        if (listCurrent != null)
                        {
                            if (listBefore == null)
                            {
                                return;
                            }

                            for (int l = 0; l < listCurrent.Count; l++)
                            {
                                var itemCurrentOfList = listCurrent[l];

                                if (listBefore != null)
                                {
                                    var itemBeforeOfList = listBefore.Count > l ? listBefore[l] : null;

                                    if (itemBeforeOfList == null)
                                    {
                                        return;
                                    }

                                    SaveUserChangeHistory_CheckPropItemClass(itemCurrentOfList, itemBeforeOfList, propertyCaption);
                                }
                            }
                        }

                        return;
                    }
                }

                // A boxed Nullable value reports its underlying type, so this unwrap mainly
                // matters for consistency with the property check below.
                if (type.IsGenericType)
                {
                    if (type.GetGenericTypeDefinition() != null && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        type = type.GetGenericArguments()[0];
                    }
                }

                // A bare string or number has no properties worth comparing, so it is ignored when
                // reached as a list item.
                if (type == typeof(string) || type == typeof(int) || type == typeof(long))
				{
					return;
				}

				// -------
                var runtimeType = itemCurrent.GetType();
                var propertyInfo = runtimeType.GetProperties();

                foreach(var pi in propertyInfo)
                {
                    var pType = pi.PropertyType;

                    // Nullable property types are unwrapped here, so a property of type int? is
                    // classified the same way as int.
                    if (pType.IsGenericType)
                    {
                        if (pType.GetGenericTypeDefinition() != null && pType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            pType = pType.GetGenericArguments()[0];
                        }
                    }

                    // Binary data and the two settings/report model types are never compared or
                    // recursed into.
                    if (pType == typeof(byte[]))
                    {
                        continue;
                    }

                    if (pType == typeof(UserDefInfosSettingIOModel))
                    {
                        continue;
                    }

                    if (pType == typeof(UserDefInfosReportSQLExpandoDataResponseModel))
                    {
                        continue;
                    }

                    // For properties declared as object, the runtime type of the current value
                    // decides whether the property is recursed into. When the value is null, it
                    // stays object and is recorded as a scalar.
                    if (pType == typeof(Object))
                    {
                        var checkTypeObj = pi.GetValue(itemCurrent);

                        if (checkTypeObj != null)
                        {
                            pType = checkTypeObj.GetType();
                        }
                    }


                    if (pType.IsClass // Class
                        && pType != typeof(string) && pType != typeof(object)
                        )
                    {
                        // Nested class instances are compared against the same property of the
                        // previous object, or against null when there is no previous object.
                        SaveUserChangeHistory_CheckPropItemClass(pi.GetValue(itemCurrent), itemBefore == null ? null : pi.GetValue(itemBefore), propertyCaption);
                        continue;
                    }

                    SaveUserChangeHistory_SetValueToChangeHistory(itemCurrent, itemBefore, pi, propertyCaption);                    
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Appends at most one entry for one property. It returns early when there is no reference
        /// ID, for integer key properties, for values that did not change, and, on Create, for
        /// values that are empty.
        /// </summary>
        private void SaveUserChangeHistory_SetValueToChangeHistory(Object itemCurrent, Object itemBefore, System.Reflection.PropertyInfo propertyInfo, string propertyCaption)
		{
			if (itemCurrent == null)
			{
				return;
			}

			if (RefID == null)
			{
				return;
			}

            if (RefName == null || RefName == string.Empty)
            {
                if (RefID == null)
                {
                    return;
                }
            }

            // Integer properties whose name ends in "ID" in any casing, such as DeviceId of type
            // long, are treated as keys and never recorded.
            if (propertyInfo.Name.ToUpper().EndsWith("ID"))
			{
				if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?) ||
					propertyInfo.PropertyType == typeof(long) || propertyInfo.PropertyType == typeof(long?)
					)
				{
					return;
				}
			}

			// ***--------------
			if (_UserChangeHistoryHistoryEventType != TypeOfUserChangeHistoryHistoryEventType.Create) // Create
			{
                // Only a textual difference leads on to the type-specific checks below. Equal text
                // with a previous object present ends the method, while a missing previous object
                // falls through and is recorded with no old value.
                if (itemBefore != null && propertyInfo.GetValue(itemCurrent)?.ToString() != propertyInfo.GetValue(itemBefore)?.ToString())
				{
					if (propertyInfo.PropertyType == typeof(bool?))
					{
						// A null bool? counts as false, so a change from null to false does not
						// produce an entry.
						var v1 = propertyInfo.GetValue(itemBefore) == null ? false : (bool?)propertyInfo.GetValue(itemBefore);
						var v2 = propertyInfo.GetValue(itemCurrent) == null ? false : (bool?)propertyInfo.GetValue(itemCurrent);

						if (v1 == v2)
						{
							return;
						}
					}

					if (propertyInfo.PropertyType == typeof(decimal?))
					{
						// A null decimal? counts as 0, so null to 0 is not a change, while 0 to
						// 1.5 is.
						var v1 = ((decimal?)propertyInfo.GetValue(itemBefore)) == null ? ((decimal?)new decimal(0)) : ((decimal?)propertyInfo.GetValue(itemBefore));
						var v2 = ((decimal?)propertyInfo.GetValue(itemCurrent)) == null ? ((decimal?)new decimal(0)) : ((decimal?)propertyInfo.GetValue(itemCurrent));

						if (v1 == v2)
						{
							return;
						}
					}

					if (propertyInfo.PropertyType == typeof(double?))
					{
						var v1 = ((double?)propertyInfo.GetValue(itemBefore)) == null ? ((double?)0) : ((double?)propertyInfo.GetValue(itemBefore));
						var v2 = ((double?)propertyInfo.GetValue(itemCurrent)) == null ? ((double?)0) : ((double?)propertyInfo.GetValue(itemCurrent));

						if (v1 == v2)
						{
							return;
						}
					}

					if (propertyInfo.PropertyType == typeof(decimal))
					{
						var v1 = ((decimal?)propertyInfo.GetValue(itemBefore)) == null ? ((decimal?)new decimal(0)) : ((decimal?)propertyInfo.GetValue(itemBefore));
						var v2 = ((decimal?)propertyInfo.GetValue(itemBefore)) == null ? ((decimal?)new decimal(0)) : ((decimal?)propertyInfo.GetValue(itemCurrent));

						if (v1 == v2)
						{
							return;
						}
					}

					if (propertyInfo.PropertyType == typeof(double))
					{
						var v1 = ((double?)propertyInfo.GetValue(itemBefore)) == null ? ((double?)0) : ((double?)propertyInfo.GetValue(itemBefore));
						var v2 = ((double?)propertyInfo.GetValue(itemBefore)) == null ? ((double?)0) : ((double?)propertyInfo.GetValue(itemCurrent));

						if (v1 == v2)
						{
							return;
						}
					}
				}
				else if (itemBefore != null)
					return;
			}

			// ***--------------
			if (_UserChangeHistoryHistoryEventType == TypeOfUserChangeHistoryHistoryEventType.Create)				
			{
				if (propertyInfo.GetValue(itemCurrent) == null)
				{
					return;
				}

				if (propertyInfo.GetValue(itemCurrent)?.ToString() == string.Empty)
				{
					return;
				}

				if (propertyInfo.PropertyType == typeof(DateTime))
				{
					var val = ((DateTime?)propertyInfo.GetValue(itemCurrent));
					var vDef = ((DateTime?)DateTime.MinValue);

					if (val == vDef)
					{
						return;
					}
				}
			}


			// ***--------------
			string oldvalue = _UserChangeHistoryHistoryEventType == TypeOfUserChangeHistoryHistoryEventType.Create || itemBefore == null ? null : propertyInfo.GetValue(itemBefore)?.ToString();
			string newvalue = propertyInfo.GetValue(itemCurrent)?.ToString();

			// ***--------------
			if (propertyInfo.PropertyType == typeof(DateTime) || propertyInfo.PropertyType == typeof(DateTime?))
			{
				var dt1 = ((DateTime?)(itemBefore == null ? null : propertyInfo.GetValue(itemBefore)));
				if (dt1 != null)
				{
					oldvalue = dt1.Value.ToShortDateString();
				}

				var dt2 = ((DateTime?)propertyInfo.GetValue(itemCurrent));
				if (dt2 != null)
				{
					newvalue = dt2.Value.ToShortDateString();
				}
			}
			else if (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(bool?))
			{
				var dt1 = ((bool?)(itemBefore == null ? null : propertyInfo.GetValue(itemBefore)));
				if (dt1 != null)
				{
					// Booleans are shown as localized resource texts instead of True or False.
					oldvalue = dt1.Value ? ADControlsRESX.BOOL_true : ADControlsRESX.BOOL_false;
				}

				var dt2 = ((bool?)(itemCurrent == null ? null : propertyInfo.GetValue(itemCurrent)));
				if (dt2 != null)
				{
					newvalue = dt2.Value ? ADControlsRESX.BOOL_true : ADControlsRESX.BOOL_false;
				}
			}
			else if (propertyInfo.PropertyType == typeof(decimal) || propertyInfo.PropertyType == typeof(decimal?))
			{
				// Decimal text is normalised to two places while the separator the culture
				// produced is kept. For example, "12,5" contains no dot, so the comma is swapped
				// for parsing, 12.5 becomes "12.50", and the result is returned as "12,50". A
				// value with no separator, such as "12", is left unchanged.
				decimal? dt1 = (decimal?)(itemBefore == null ? null : propertyInfo.GetValue(itemBefore));
				if (dt1 != null)
				{
					var x1 = dt1?.ToString() ?? "";

					string[] texts1 = x1.Split('.');
					bool dezToComma = false;
					if (texts1.Length == 1)
					{
						texts1 = x1.Split(',');
						if (texts1 != null && texts1.Length > 1)
						{
							dezToComma = true;
							x1 = x1.Replace(',', '.');
						}
					}

					if (texts1 != null && texts1.Length > 1)
					{
						if (decimal.TryParse(x1, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal decimalValue1))
						{
							// Math.Round with no mode rounds half to even, so 1.005 becomes 1.00.
							var x1_dec = Math.Round(decimalValue1, 2);
							var newString = x1_dec.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

							if (dezToComma)
							{
								oldvalue = newString.Replace('.', ',');
							}
							else
							{
								oldvalue = newString;
							}
						}
					}
				}

				decimal? dt2 = (decimal?)(itemCurrent == null ? null : propertyInfo.GetValue(itemCurrent));
				if (dt2 != null)
				{
					var x1 = dt2?.ToString() ?? "";


					string[] texts1 = x1.Split('.');
					bool dezToComma = false;
					if (texts1.Length == 1)
					{
						texts1 = x1.Split(',');
						if (texts1 != null && texts1.Length > 1)
						{
							dezToComma = true;
							x1 = x1.Replace(',', '.');
						}
					}

					if (texts1 != null && texts1.Length > 1)
					{
						if (decimal.TryParse(x1, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal decimalValue1))
						{
							var x1_dec = Math.Round(decimalValue1, 2);
							var newString = x1_dec.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

							if (dezToComma)
							{
								newvalue = newString.Replace('.', ',');
							}
							else
							{
								newvalue = newString;
							}
						}
					}
				}
			}




			// RefID has already been checked for null above. IDValue is the caller's caption when
			// one was given, otherwise the property name.
			UserChangeHistoryIOModel userChangeHistoryItem = new UserChangeHistoryIOModel()
			{
				RefType = (int)UserChangeHistoryType,
				RefID = (long)RefID,
				Name = RefName,
				IDValue = propertyCaption ?? propertyInfo.Name,
				OldValue = oldvalue,
				NewValue = newvalue,
				EventType = (int)_UserChangeHistoryHistoryEventType
			};

			if (_LstUserChangeHistoryIOModel != null)
			{
				_LstUserChangeHistoryIOModel.Add(userChangeHistoryItem);
			}
		}

		/// <summary>
		/// Posts all collected entries as one JSON array to a path relative to the client's base
		/// address. Nothing is sent when there is no client or no entries. A failed status is
		/// written to the log file and never thrown.
		/// </summary>
		private async Task SaveUserChangeHistory_StoreToAPI()
		{
			if (_apiClient == null)
			{
				return;
			}

			if (_LstUserChangeHistoryIOModel == null || _LstUserChangeHistoryIOModel.Count == 0)
			{
				return;
			}


			var jObj = await _apiClient.PostAsJsonAsync("UserChangeHistory/StoreAsList", _LstUserChangeHistoryIOModel);

			if (jObj.IsSuccessStatusCode == false)
			{
				LogToFileControls.LOGFILE._LogToFile("ERROR: " + jObj.ReasonPhrase, true, false);
				return;
			}
		}

		/// <summary>
		/// Reads one boolean setting per history type, defaulting to false, so history is written
		/// only when that setting is switched on. Person, Device and Department all share the
		/// device setting, and any other type is always treated as disabled.
		/// </summary>
		private async Task<bool> WriteHistoryEnabled()
		{
			switch (UserChangeHistoryType)
			{
				case TypeOfUserChangeHistory.Contract:
					return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_Contract", false);
                case TypeOfUserChangeHistory.ServiceType:
                    return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_ServiceType", false);

                case TypeOfUserChangeHistory.SWCatalog:
					return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_SWCatalog", false);

				case TypeOfUserChangeHistory.SWLicenses:
					return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_SWLicenses", false);
				
				case TypeOfUserChangeHistory.SWCatalogToObject:
					return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_SWCatalogToObject", false);
				
				case TypeOfUserChangeHistory.Person:
				case TypeOfUserChangeHistory.Device:
				case TypeOfUserChangeHistory.Department:
					return await _ADManagerSetClassic.GetValueBool("UHIST_IsActive_Device", false);


				default:
					return false;
			}

		}

	}
}
