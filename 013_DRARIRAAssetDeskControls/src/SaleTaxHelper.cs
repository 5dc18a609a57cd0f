/*
 * Caches sales-tax records fetched from the "SaleTax" API endpoint and answers which tax rate is
 * in force for a country, tax key and date. When no country is given, the default country is
 * resolved by fetching the "Country" list and matching its key against the "CountryCode" setting.
 * A lookup fills the cache on a miss, then scans that key's list, ordered newest ValidFrom first,
 * and returns the first record whose validity window contains the date. ResetStaticDic clears
 * everything so the next lookup reloads it. An Unauthorized response removes the stored access
 * token and forces a reload to the login redirect.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Controls
{
    public class SaleTaxHelper
    {       
        private readonly Controllers.ApiHttpClientFactory _apiHttpClient;
        private readonly IJSRuntime _JsRuntime;
        private readonly NavigationManager _Navigation;
        private readonly ADManagerSetHelper _ADManagerSetClassic;
        /// <summary>
        /// Keyed by country ID, an underscore and the tax key; each list keeps the descending
        /// ValidFrom, then ValidTo, order in which FillDicTaxByCountryID added it.
        /// </summary>
        private Dictionary<string, List<SaleTaxIOModel>> m_oDicTaxByCountryID = new Dictionary<string, List<SaleTaxIOModel>>();
        /// <summary>
        /// Indexed by SaleTaxID; a duplicate ID makes Add throw, which is logged and leaves both
        /// dictionaries only partly rebuilt.
        /// </summary>
        private Dictionary<int, SaleTaxIOModel> m_oDicSaleTaxByID = new Dictionary<int, SaleTaxIOModel>();
        /// <summary>
        /// Held while FillDicTaxByCountryID replaces and repopulates both dictionaries.
        /// </summary>
        private readonly object m_oSaleTaxByIDLockHelper = new object();

        /// <summary>
        /// Null means not resolved; it also stays null when no country matches, so
        /// ReadDefaultCountry runs again on every lookup without a country.
        /// </summary>
        private Int32? DefaultCountryID = null;

        public SaleTaxHelper(Controllers.ApiHttpClientFactory apiHttpClient, IJSRuntime JsRuntime, NavigationManager Navigation, ADManagerSetHelper ADManagerSetClassic)
        {
            this._apiHttpClient = apiHttpClient;
            this._JsRuntime = JsRuntime;
            this._Navigation = Navigation;
            this._ADManagerSetClassic = ADManagerSetClassic;           
        }

        /// <summary>
        /// Also forgets the default country, so the next lookup refetches both the tax list and, if
        /// needed, the country list.
        /// </summary>
        public void ResetStaticDic()
        {
            m_oDicTaxByCountryID.Clear();
            m_oDicSaleTaxByID.Clear();
            DefaultCountryID = null;
        }

        /// <summary>
        /// Uses the current local time and the SalesTax key.
        /// </summary>
        public async Task<Double?> GetCurrentTaxByCountryID(Int32? countryID)
        {
            return await this.GetTaxByCountryID(countryID, DateTime.Now, TypeOfSaleTaxKey.SalesTax);
        }

        /// <summary>
        /// Yields 0.0 when no record applies or the lookup failed, so a missing rate reads as zero
        /// tax.
        /// </summary>
        public async Task<Double?> GetTaxByCountryID(Int32? countryID, DateTime? dtDateOfTax, TypeOfSaleTaxKey oSaleTaxKey = TypeOfSaleTaxKey.SalesTax)
        {
            SaleTaxIOModel? saleTax = await GetSaleTaxByCountryID(countryID, dtDateOfTax, oSaleTaxKey);
            if (saleTax != null)
            {
                return saleTax.TaxPercent;
            }            
            return 0.0;
        }

        public async Task<SaleTaxIOModel?> GetSaleTaxByCountryID(Int32? countryID, DateTime? dtDateOfTax, TypeOfSaleTaxKey oSaleTaxKey = TypeOfSaleTaxKey.SalesTax)
        {
            SaleTaxIOModel? saleTaxReturn = null;
            try
            {
                if (!countryID.HasValue)
                {
                    if (!DefaultCountryID.HasValue)
                    {
                        await ReadDefaultCountry();
                    }
                    // An unresolved default falls back to country 0, so the key becomes "0_"
                    // followed by the tax key's number.
                    countryID = DefaultCountryID ?? default(Int32);
                }

                // For example, country 12 with a tax key whose numeric value is 1 gives "12_1".
                string strKey = countryID.ToString() + "_" + ((int)oSaleTaxKey).ToString();
                //CHECK IF DIC HAS DATA, IS NOT FILL THEM
                if (!m_oDicTaxByCountryID.ContainsKey(strKey))
                {
                    // A miss reloads every tax record, so a key the server never returns causes a
                    // fetch on every call.
                    await FillDicTaxByCountryID();
                }

                // Checked again because the fill may fail or not contain the key; then the result
                // stays null.
                if (m_oDicTaxByCountryID.ContainsKey(strKey))
                {
                    if (!dtDateOfTax.HasValue)
                    {
                        dtDateOfTax = DateTime.Now;
                    }

                    saleTaxReturn = null;

                    // The list is newest-first, so given records valid from A and a later B, both
                    // open-ended, a date after B returns B, while a date between A and B skips B
                    // and returns A.
                    foreach (SaleTaxIOModel saleTaxTmp in m_oDicTaxByCountryID[strKey])
                    {
                        // Both bounds are inclusive and a missing bound is open, so a record
                        // starting exactly on the date still matches.
                        if (saleTaxTmp.ValidFrom.HasValue && (saleTaxTmp.ValidFrom.Value > dtDateOfTax.Value))
                        {
                            continue;
                        }

                        if (saleTaxTmp.ValidTo.HasValue && (saleTaxTmp.ValidTo.Value < dtDateOfTax.Value))
                        {
                            continue;
                        }

                        saleTaxReturn = saleTaxTmp;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
            return saleTaxReturn;
        }

        private async Task FillDicTaxByCountryID()
        {
            try
            {
                if (this._apiHttpClient != null)
                {
                    HttpClient? authenticatedClient = await this._apiHttpClient.GetAuthenticatedClient();

                    var urlWithParameters = $"SaleTax";

                    // The unawaited request task is handed to the factory's GetFromJsonAsync,
                    // which yields the response envelope.
                    Task<HttpResponseMessage> httpResponse = authenticatedClient.GetAsync(urlWithParameters);
                    JsonResponse<List<SaleTaxIOModel>>? httpResponse2 = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<SaleTaxIOModel>>>(httpResponse);

                    if (httpResponse2?.IsSuccess == true)
                    {
                        lock (m_oSaleTaxByIDLockHelper)
                        {
                            // New dictionaries replace the old ones, so records no longer returned
                            // by the server drop out of the cache.
                            m_oDicSaleTaxByID = new Dictionary<int, SaleTaxIOModel>();
                            m_oDicTaxByCountryID = new Dictionary<string, List<SaleTaxIOModel>>();
                            if (httpResponse2.Data != null)
                            {
                                //LOAD THE TAX DESC IN ORDER TO GET THE NEWEST TAX ON TOP
                                foreach (SaleTaxIOModel saleTaxTmp in httpResponse2.Data.OrderByDescending(x => x.ValidFrom).ThenByDescending(x => x.ValidTo))
                                {
                                    m_oDicSaleTaxByID.Add(saleTaxTmp.SaleTaxID, saleTaxTmp);
                                    // Both dictionaries are rebuilt fresh on each successful fill.
                                    if (!m_oDicTaxByCountryID.ContainsKey(saleTaxTmp.CountryID + "_" + saleTaxTmp.TaxKey))
                                    {
                                        // Sorting before grouping is what gives each list the
                                        // newest-first order the lookup loop relies on.
                                        m_oDicTaxByCountryID.Add(saleTaxTmp.CountryID + "_" + saleTaxTmp.TaxKey, new List<SaleTaxIOModel>() { saleTaxTmp });
                                    }
                                    else
                                    {
                                        m_oDicTaxByCountryID[saleTaxTmp.CountryID + "_" + saleTaxTmp.TaxKey].Add(saleTaxTmp);
                                    }
                                }
                            }
                        }
                    }
                    else if (httpResponse2?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        // The cached data is left as is; only the browser's token is dropped
                        // before the full-page redirect.
                        await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        _Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            } 
        }

        private async Task ReadDefaultCountry()
        {           
            try
            {
                if (this._apiHttpClient != null)
                {
                    HttpClient? authenticatedClient = await this._apiHttpClient.GetAuthenticatedClient();

                    var urlWithParameters = $"Country";

                    Task<HttpResponseMessage> httpResponse = authenticatedClient.GetAsync(urlWithParameters);
                    JsonResponse<List<CountryIOModel>>? httpResponse2 = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<CountryIOModel>>>(httpResponse);

                    if (httpResponse2?.IsSuccess == true)
                    {
                        if (httpResponse2.Data != null && this._ADManagerSetClassic != null)
                        {
                            // The setting defaults to an empty string; its value is compared with
                            // each country's CountryKey.
                            string? countryCode = await this._ADManagerSetClassic.GetValueString("CountryCode", "");
                            if (countryCode != null)
                            {
                                var countryForDefault = httpResponse2.Data.Where(x => x.CountryKey == countryCode);
                                if (countryForDefault != null && countryForDefault.Any())
                                {
                                    // With several matching countries the first in the returned
                                    // list wins.
                                    this.DefaultCountryID = countryForDefault.FirstOrDefault()?.CountryID;
                                }
                            }
                        }
                    }
                    else if (httpResponse2?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        _Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }

                }
            }
            catch (Exception ex)
            {
                // After a failure DefaultCountryID keeps its previous value, so the caller falls
                // back to country 0.
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }
    }
}
