/*
 * Keeps an in-memory cache of localized values fetched from the API and uses it to swap text
 * fields in report rows, dictionaries and typed objects for the value in the current language, and
 * to store edited values back. Each read path first calls ReadFromDBAsync, which fills the shared
 * LstLocalizationData list once per helper unless a reload is asked for. Lookups in GetValue and
 * ReadLocalization then match entries on table, column, record ID and a culture code taken from
 * the current thread culture. Writes go through SetValue, which updates or extends the same cache
 * and sends each entry to the API through WriteToDBAsync.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Threading.Tasks;


namespace DRARIRA.AssetDesk.Controls
{
	/// <summary>
	/// Holds no per-call state beyond the cache list, so one instance can serve many lookups once
	/// it has been loaded.
	/// </summary>
	public class LocalizationDataHelper
	{
		private ApiHttpClientFactory _apiHttpClient;
		private IJSRuntime _JsRuntime;
		private NavigationManager _Navigation;
		/// <summary>
		/// Cache shared by every method here. ReadFromDBAsync replaces it as a whole and SetValue
		/// appends to it or edits its entries in place. Lookups upper-case the requested table and
		/// column names but not the cached ones, so they match only entries whose stored names are
		/// already upper-case.
		/// </summary>
		private List<LocalizationDataFullInfoIOModel> LstLocalizationData = new List<LocalizationDataFullInfoIOModel>();

		public LocalizationDataHelper(ApiHttpClientFactory apiHttpClient, IJSRuntime JsRuntime, NavigationManager navigation)
		{
			_apiHttpClient = apiHttpClient;
			_JsRuntime = JsRuntime;
			_Navigation = navigation;

		}
		/// <summary>
		/// Loads the whole localization list in one request. With IsReload false, a non-empty cache
		/// is reused. An empty cache, including one left empty by an empty or null server result,
		/// is fetched again on every call.
		/// </summary>
		public async Task ReadFromDBAsync(bool IsReload = false)
		{

			if (LstLocalizationData.Any() && IsReload == false) return;
			if (_apiHttpClient == null) return;

			// The request task is passed to the factory's JSON helper rather than awaited here,
			// and that helper produces the JsonResponse wrapper.
			var httpClient = await _apiHttpClient.GetAuthenticatedClient(false);
			Task<HttpResponseMessage> httpResponseMessage = httpClient.GetAsync("LocalizationData/GetFullInfoList");
			var data = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<LocalizationDataFullInfoIOModel>>>(httpResponseMessage);

			if (data?.IsSuccess == true)
			{
				lock (LstLocalizationData)
				{
					// A successful response with no data becomes an empty list, so later lookups
					// see no entries rather than a null list.
					LstLocalizationData = data.Data ?? new List<LocalizationDataFullInfoIOModel>();
				}
			}
			else if (data?.ErrorCode == HttpStatusCode.Unauthorized)
			{
				// On Unauthorized, the stored access token is removed from browser localStorage.
				// NavigateTo with forceLoad true then reloads the app at the login redirect route.
				// Any other failure leaves the current cache as it was.
				await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
				_Navigation.NavigateTo("/redirectToLogin", true);

			}
		}

		/// <summary>
		/// Sends one entry with PUT. On success it copies the returned table, column and data parts
		/// into the same object. Because SetValue has already put that object into the cache, the
		/// cached entry picks up the server's values.
		/// </summary>
		public async Task WriteToDBAsync(LocalizationDataFullInfoIOModel localizationDataFullInfo)
		{
			if (_apiHttpClient == null) return;

			var httpClient = await _apiHttpClient.GetAuthenticatedClient(false);
			var response = httpClient.PutAsJsonAsync<LocalizationDataFullInfoIOModel>("LocalizationData/StoreFullInfo", localizationDataFullInfo);
			var data = await _apiHttpClient.GetFromJsonAsync<JsonResponse<LocalizationDataFullInfoIOModel>>(response);

			if (data?.IsSuccess == true && data?.Data != null)
			{
				localizationDataFullInfo.TableInfo = data.Data.TableInfo;
				localizationDataFullInfo.ColumnInfo = data.Data.ColumnInfo;
				localizationDataFullInfo.DataInfo = data.Data.DataInfo;

			}

		}

		/// <summary>
		/// Localizes report rows held as dictionaries using a fixed list of name/ID field pairs,
		/// each tied to a table and column. For example, a row {AssetTypeID: 5, AssetTypeName:
		/// "Laptop"} is looked up as DeviceType/TypeName/5, and "Laptop" is kept if no entry
		/// exists. Replaced values are always strings or null.
		/// </summary>
		public async Task ReadLocalizationInListExpandoForReport(List<Dictionary<string, object>> lstDataJson)
		{
			if (lstDataJson != null)
			{
				await ReadFromDBAsync();
				foreach (var item in lstDataJson)
				{
					#region Custom mapping

					//apply localization to contract group name field : ContractGroupName, ContractGroupID
					if (item.ContainsKey("ContractGroupName") && item.ContainsKey("ContractGroupID"))
					{
						item["ContractGroupName"] = GetValue("ContractGroup", "ShortName", item["ContractGroupID"], item["ContractGroupName"]);
					}

					//apply localization to service type name field : ServiceTypeName, ServiceTypeID  
					if (item.ContainsKey("ServiceTypeName") && item.ContainsKey("ServiceTypeID"))
					{
						item["ServiceTypeName"] = GetValue("ServiceType", "ServiceTypeName", item["ServiceTypeID"], item["ServiceTypeName"]);
					}

					//apply localization to asset group name field : AssetGroupName, AssetGroupID  
					if (item.ContainsKey("AssetGroupName") && item.ContainsKey("AssetGroupID"))
					{
						item["AssetGroupName"] = GetValue("DeviceGroup", "DeviceGroupName", item["AssetGroupID"], item["AssetGroupName"]);
					}

					//apply localization to asset type name field : AssetTypeName, AssetTypeID  
					if (item.ContainsKey("AssetTypeName") && item.ContainsKey("AssetTypeID"))
					{
						item["AssetTypeName"] = GetValue("DeviceType", "TypeName", item["AssetTypeID"], item["AssetTypeName"]);
					}
					// localization for license group
					if (item.ContainsKey("LicenseGroupName") && item.ContainsKey("LicenseGroupID"))
					{
						item["LicenseGroupName"] = GetValue("LicenseGroup", "TypeName", item["LicenseGroupID"], item["LicenseGroupName"]);
					}
					// The prefixed license group field uses the same LicenseGroupID key as the
					// plain one.
					if (item.ContainsKey("SWLicenseGroup_LicenseGroupName") && item.ContainsKey("LicenseGroupID"))
					{
						item["SWLicenseGroup_LicenseGroupName"] = GetValue("LicenseGroup", "TypeName", item["LicenseGroupID"], item["SWLicenseGroup_LicenseGroupName"]);
					}
					//localiztion for sw license metrics
					if (item.ContainsKey("SWLicenseMetricName") && item.ContainsKey("SWLicenseMetricID"))
					{
						item["SWLicenseMetricName"] = GetValue("SWLicenseMetric", "SWLicenseMetricName", item["SWLicenseMetricID"], item["SWLicenseMetricName"]);
					}
					if (item.ContainsKey("SWLicenseMetric_SWLicenseMetricName") && item.ContainsKey("SWLicenseMetricID"))
					{
						item["SWLicenseMetric_SWLicenseMetricName"] = GetValue("SWLicenseMetric", "SWLicenseMetricName", item["SWLicenseMetricID"], item["SWLicenseMetric_SWLicenseMetricName"]);
					}
					#endregion
				}

			}

		}
		/// <summary>
		/// Does nothing without a setting. Rows without the PKID key are skipped. When
		/// LstProperties is set, each key is also the column name. LstPropertiesDifferentNames is
		/// used only when LstProperties is null, and it maps a dictionary key to a different column
		/// name.
		/// </summary>
		public async Task ReadLocalizationInListExpando(List<Dictionary<string, object>> lstDataJson, LocalizationDataSetting localizationDataSetting)
		{
			if (localizationDataSetting == null) return;

			if (lstDataJson != null)
			{
				await ReadFromDBAsync();
				foreach (var item in lstDataJson)
				{
					if (item.ContainsKey(localizationDataSetting.PropNamePKID))
					{
						if (localizationDataSetting.LstProperties != null)
						{
							foreach (var propsetting in localizationDataSetting.LstProperties)
							{
								if (item.ContainsKey(propsetting))
								{
									item[propsetting] = GetValue(localizationDataSetting.TableName, propsetting, item[localizationDataSetting.PropNamePKID], item[propsetting]);
								}
							}
						}
						else if (localizationDataSetting.LstPropertiesDifferentNames != null)
						{
							foreach (var propitemdifferentNames in localizationDataSetting.LstPropertiesDifferentNames)
							{
								if (item.ContainsKey(propitemdifferentNames.Key))
								{
									item[propitemdifferentNames.Key] = GetValue(localizationDataSetting.TableName, propitemdifferentNames.Value, item[localizationDataSetting.PropNamePKID], item[propitemdifferentNames.Key]);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Typed version of the report mapping. Properties are read with reflection on T, not on
		/// each item's runtime type, so properties declared only on a subclass are not seen.
		/// </summary>
		public async Task ReadLocalizationInTypedListForReport<T>(IList<T> lstData)
		{
			if (lstData != null)
			{
				await ReadFromDBAsync();
				foreach (var item in lstData)
				{
					#region localization
					// The local functions below capture this type and the current item, so they
					// act on the item of the current iteration.
					Type type = typeof(T);

					// ContractGroupName  - ContractGroup - ContractGroupID
					string sourcefield = "ContractGroupName";
					string IDfield = "ContractGroupID";

					if (type.GetProperty(sourcefield) != null && type.GetProperty(IDfield) != null)
					{
						var dataID = getFieldvalue(IDfield);
						var originalvalue = getFieldvalue(sourcefield);
						var newvaluevalue = GetValue("ContractGroup", "ShortName", dataID, originalvalue);
						setFieldValue(sourcefield, newvaluevalue);
					}
					// ServiceTypeName  - ServiceType - ServiceTypeID
					sourcefield = "ServiceTypeName";
					IDfield = "ServiceTypeID";
					if (type.GetProperty(sourcefield) != null && type.GetProperty(IDfield) != null)
					{
						var dataID = getFieldvalue(IDfield);
						var originalvalue = getFieldvalue(sourcefield);
						var newvaluevalue = GetValue("ServiceType", "ServiceTypeName", dataID, originalvalue);
						setFieldValue(sourcefield, newvaluevalue);
					}
					// AssetGroupName  - DeviceGroup - AssetGroupID
					sourcefield = "AssetGroupName";
					IDfield = "AssetGroupID";
					if (type.GetProperty(sourcefield) != null && type.GetProperty(IDfield) != null)
					{
						var dataID = getFieldvalue(IDfield);
						var originalvalue = getFieldvalue(sourcefield);
						var newvaluevalue = GetValue("DeviceGroup", "DeviceGroupName", dataID, originalvalue);
						setFieldValue(sourcefield, newvaluevalue);
					}
					// AssetTypeName  - DeviceType - AssetTypeID
					sourcefield = "AssetTypeName";
					IDfield = "AssetTypeID";
					if (type.GetProperty(sourcefield) != null && type.GetProperty(IDfield) != null)
					{
						var dataID = getFieldvalue(IDfield);
						var originalvalue = getFieldvalue(sourcefield);
						var newvaluevalue = GetValue("DeviceType", "TypeName", dataID, originalvalue);
						setFieldValue(sourcefield, newvaluevalue);
					}

					// LicenseGroupName  - LicenseGroup - LicenseGroupID
					var fromfield = type.GetProperty("LicenseGroupName");
					var IDfromfield = type.GetProperty("LicenseGroupID");
					if (fromfield != null && IDfromfield != null)
					{
						var originalvalue = fromfield.GetValue(item);
						var dataID = IDfromfield.GetValue(item);
						var newvaluevalue = GetValue("LicenseGroup", "TypeName", dataID, originalvalue);
						fromfield.SetValue(item, newvaluevalue);

					}

					// SWLicenseGroup_LicenseGroupName
					var fromfieldsw = type.GetProperty("SWLicenseGroup_LicenseGroupName");
					// Reads the same LicenseGroupID property as the plain LicenseGroupName mapping
					// above.
					var IDfieldsw = type.GetProperty("LicenseGroupID");
					if (fromfieldsw != null && IDfieldsw != null)
					{
						var originalvalue = fromfieldsw.GetValue(item);
						var dataID = IDfieldsw.GetValue(item);
						var newvaluevalue = GetValue("LicenseGroup", "TypeName", dataID, originalvalue);
						fromfieldsw.SetValue(item, newvaluevalue);
					}
					
					var fromfieldsm = type.GetProperty("SWLicenseMetricName");
					var IDfieldsm = type.GetProperty("SWLicenseMetricID");
					if (IDfieldsm != null&& fromfieldsm != null)
					{
						var dataID = IDfieldsm.GetValue(item);
						var originalvalue = fromfieldsm.GetValue(item);
						var newvaluevalue = GetValue("SWLicenseMetric", "SWLicenseMetricName", dataID, originalvalue);
						fromfieldsm.SetValue(item, newvaluevalue);
					}

					var fromfieldmlicensemetric = type.GetProperty("SWLicenseMetric_SWLicenseMetricName");
					var IDfieldmlicensemetric = type.GetProperty("SWLicenseMetricID");
					if (IDfieldmlicensemetric != null&& fromfieldmlicensemetric != null)
					{
						var dataID = IDfieldmlicensemetric.GetValue(item);
						var originalvalue = fromfieldmlicensemetric.GetValue(item);
						var newvaluevalue = GetValue("SWLicenseMetric", "SWLicenseMetricName", dataID, originalvalue);
						fromfieldmlicensemetric.SetValue(item, newvaluevalue);
					}
					#endregion

					// local function

					object? getFieldvalue(string sourcefield)
					{
						return type.GetProperty(sourcefield)?.GetValue(item);
					}
					void setFieldValue(string sourcefield, object value)
					{
						type.GetProperty(sourcefield)?.SetValue(item, value);
					}
				}

			}

		}

		/// <summary>
		/// Loads the cache once, then applies the setting to each item in turn.
		/// </summary>
		public async Task ReadLocalizationInListTValue<T>(IEnumerable<T> lstData, LocalizationDataSetting localizationDataSetting)
		{
			if (lstData != null)
			{
				await ReadFromDBAsync();
				foreach (var item in lstData)
				{
					ReadLocalization(item, localizationDataSetting);
				}
			}
		}

		/// <summary>
		/// Works only on the cache as it stands and does not load it. It returns early when no
		/// cached entry belongs to the setting's table, or when the item has no PKID property or
		/// its value is null. In that case nested objects are left untouched too.
		/// </summary>
		public void ReadLocalization<T>(T item, LocalizationDataSetting localizationDataSetting)
		{
			if (item == null) return;
			if (localizationDataSetting == null) return;
			var filteredlstLocalizationData = LstLocalizationData?.Where(x => x.TableInfo.TableName == localizationDataSetting.TableName.ToUpper())?.ToList();
			if (filteredlstLocalizationData == null || filteredlstLocalizationData.Count == 0) return;

			var properties = item.GetType().GetProperties();
			// Maps a two-letter language of "en" to culture code 2 and every other language to 1.
			// The same rule is repeated in each method that matches or writes entries.
			int cultureCodeID = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;

			var dataID = properties.Where(x => x.Name == localizationDataSetting.PropNamePKID).FirstOrDefault()?.GetValue(item)?.ToString();
			if (dataID == null) return;


			foreach (var propertyInfo in properties)
			{
				var propInfoType = propertyInfo.PropertyType;
				if (propInfoType.IsGenericType && propInfoType.GetGenericTypeDefinition() == typeof(Nullable<>))
				{
					propInfoType = propInfoType.GetGenericArguments()[0];
				}

				// Class-typed properties other than string and object are localized recursively
				// with the same setting. Each nested object therefore needs its own property named
				// by PropNamePKID, or it is skipped.
				if (propInfoType.IsClass && propInfoType != typeof(string) && propInfoType != typeof(object))
				{
					ReadLocalization(propertyInfo?.GetValue(item), localizationDataSetting);

				}
				else if (propInfoType == typeof(string))
				{
					if (localizationDataSetting.LstProperties != null)
					{
						if (localizationDataSetting.LstProperties.Contains(propertyInfo.Name))
						{
							// The record ID is compared after converting its string form with
							// ConvertToINT. A string property keeps its value when no entry
							// matches.
							var filteredlstLocalizationData2 = filteredlstLocalizationData?.Where(x => x.ColumnInfo.ColumnName == propertyInfo.Name.ToUpper() && x.DataInfo.DataID == STRFunctCommonFunct.ConvertToINT(dataID) && x.DataInfo.CultureCodeID == cultureCodeID)?.FirstOrDefault();
							if (filteredlstLocalizationData2 != null)
							{
								propertyInfo.SetValue(item, filteredlstLocalizationData2.DataInfo.DataValue);
							}
						}
					}
					else if (localizationDataSetting.LstPropertiesDifferentNames != null)
					{
						var propitemdifferentNames = localizationDataSetting.LstPropertiesDifferentNames.Where(x => x.Key == propertyInfo.Name).FirstOrDefault();
						// FirstOrDefault on key/value pairs yields a pair of two nulls when no key
						// matches. Comparing against that default pair is how a missing mapping is
						// detected.
						if (!propitemdifferentNames.Equals(new KeyValuePair<string, string>()))
						{
							var filteredlstLocalizationData3 = filteredlstLocalizationData?.Where(x => x.ColumnInfo.ColumnName == propitemdifferentNames.Value.ToUpper() && x.DataInfo.DataID == STRFunctCommonFunct.ConvertToINT(dataID) && x.DataInfo.CultureCodeID == cultureCodeID)?.FirstOrDefault();
							if (filteredlstLocalizationData3 != null)
							{
								propertyInfo.SetValue(item, filteredlstLocalizationData3.DataInfo.DataValue);
							}

						}

					}

				}

			}
		}
		/// <summary>
		/// Mirrors ReadLocalization for saving, but honours only LstProperties. Each matching
		/// string property is saved through SetValue in turn, awaited one after another. If the
		/// cache has not been loaded, SetValue finds no entry and takes its insert path.
		/// </summary>
		public async Task WriteLocalization<T>(T item, LocalizationDataSetting localizationDataSetting)
		{
			if (item == null) return;
			if (localizationDataSetting == null) return;

			var properties = item.GetType().GetProperties();
			int cultureCodeID = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;

			var dataID = properties.Where(x => x.Name == localizationDataSetting.PropNamePKID).FirstOrDefault()?.GetValue(item)?.ToString();
			if (dataID == null) return;

			foreach (var propertyInfo in properties)
			{
				var propInfoType = propertyInfo.PropertyType;
				if (propInfoType.IsGenericType && propInfoType.GetGenericTypeDefinition() == typeof(Nullable<>))
				{
					propInfoType = propInfoType.GetGenericArguments()[0];
				}

				if (propInfoType.IsClass && propInfoType != typeof(string) && propInfoType != typeof(object))
				{
					await WriteLocalization(propertyInfo.GetValue(item), localizationDataSetting);
				}
				else if (propInfoType == typeof(string))
				{
					if (localizationDataSetting.LstProperties != null)
					{
						if (localizationDataSetting.LstProperties.Contains(propertyInfo.Name))
						{
							await SetValue(localizationDataSetting.TableName, propertyInfo.Name, dataID, propertyInfo.GetValue(item)?.ToString());
						}
					}
				}

			}
		}
		/// <summary>
		/// Returns the cached value for the current culture, or defaultValue as a string when
		/// dataID is null, no entry matches, or the entry's value is null. For example, under
		/// culture "de-DE" the code is 1, and GetValue("DeviceType", "TypeName", 7, "Printer")
		/// searches DEVICETYPE/TYPENAME/7/1, returning "Printer" on a miss.
		/// </summary>
		public string? GetValue(string tableName, string columnName, object dataID, object? defaultValue = null)
		{
			if (dataID == null)
			{
				if (defaultValue == null) return null;
				else return defaultValue.ToString();
			}
			int cultureCodeID = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;
			LocalizationDataFullInfoIOModel? data = LstLocalizationData?.Where(x => x.TableInfo.TableName == tableName.ToUpper() && x.ColumnInfo.ColumnName == columnName.ToUpper() && x.DataInfo.DataID == STRFunctCommonFunct.ConvertToINT(dataID.ToString()) && x.DataInfo.CultureCodeID == cultureCodeID)?.FirstOrDefault();
			string? resValue = data?.DataInfo?.DataValue;
			if (resValue == null)
			{
				if (defaultValue == null) return null;
				else return defaultValue.ToString();
			}

			return resValue;
		}
		//insert or update localization data
		public async Task SetValue(string tableName, string columnName, object dataID, string value = null)
		{
			// On a hit, only DataValue of the cached entry changes before it is saved. On a miss,
			// a new entry for the current culture is cached. Copies for the other of codes 1 and
			// 2, and for code 3, are written first, and only the code 1/2 copy is cached. For
			// example, under "en" the new entry uses code 2, with copies for codes 1 and 3.
			int cultureCodeID = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;

			LocalizationDataFullInfoIOModel? data = LstLocalizationData?.Where(x => x.TableInfo.TableName == tableName.ToUpper() && x.ColumnInfo.ColumnName == columnName.ToUpper() && x.DataInfo.DataID == STRFunctCommonFunct.ConvertToINT(dataID.ToString()) && x.DataInfo.CultureCodeID == cultureCodeID)?.FirstOrDefault();

			var localizationDataFullInfo = data;
			if (localizationDataFullInfo == null)
			{
				localizationDataFullInfo = new LocalizationDataFullInfoIOModel()
				{
					TableInfo = new LocalizationTableIOModel() { TableName = tableName },
					ColumnInfo = new LocalizationColumnIOModel() { ColumnName = columnName },
					DataInfo = new LocalizationDataIOModel() { DataID = STRFunctCommonFunct.ConvertToINT(dataID.ToString()), CultureCodeID = cultureCodeID, DataValue = value }
				};
				LstLocalizationData?.Add(localizationDataFullInfo);

				//in this case we add new localization data we have to insert localization for all cultures whic available in localization database
				var localizationDataFullInfo2 = localizationDataFullInfo.DeepClone();
				// A copy for which DeepClone returns null is skipped, and its culture is then
				// neither cached nor written.
				if (localizationDataFullInfo2 != null)
				{
					localizationDataFullInfo2.DataInfo.CultureCodeID = cultureCodeID == 1 ? 2 : 1;
					LstLocalizationData?.Add(localizationDataFullInfo2);
					await WriteToDBAsync(localizationDataFullInfo2);
				}
				//insert to DB for culture code 3
				var localizationDataFullInfo3 = localizationDataFullInfo.DeepClone();
				if (localizationDataFullInfo3 != null)
				{
					localizationDataFullInfo3.DataInfo.CultureCodeID = 3;
					await WriteToDBAsync(localizationDataFullInfo3);
				}

			}
			else
			{
				localizationDataFullInfo.DataInfo.DataValue = value;
			}
			// Runs for both the update and the insert path, after any copies have been written.
			await WriteToDBAsync(localizationDataFullInfo);
		}
	}
}
