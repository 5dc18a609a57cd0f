/*
 * Hands out asset numbers from a stored numbering row and advances that row's counter.
 * GetAssetNumberRow selects the active rows of a number type, narrowing by group and device type
 * with fallbacks to rows that leave those fields null. GetNewAssetNumber and ExistAssetNumber both
 * work on the first row it returns. GetNewAssetNumber steps the counter, builds each number from
 * prefix, counter and postfix with date placeholders replaced, and skips inventory and service
 * numbers already held by an active device. Exceptions are caught and their message is kept in
 * ErrorMessage.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Public
{
    internal class AssetNumberHelper
    {
        private readonly IRepository<Model.Entities.GenerateFromClassic.AssetNumber> _assetNumberRepository;
        private readonly IRepository<CommercialDevData> _commercialDevDataRepository;
        /// <summary>
        /// Set only in the catch blocks and never cleared, so after a later successful call it can
        /// still hold an older message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The device data repository is optional; without it, inventory and service numbers are
        /// not checked against the devices.
        /// </summary>
        public AssetNumberHelper(
                IRepository<Model.Entities.GenerateFromClassic.AssetNumber> assetNumberRepository,
                IRepository<CommercialDevData> commercialDevDataRepository = null
            )
        {
            _assetNumberRepository = assetNumberRepository;
            _commercialDevDataRepository = commercialDevDataRepository;
        }

        // Return values 
        // 0 Error
        // 1 All done
        public int GetNewAssetNumber(out List<string> lstAssetNumberResult, TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int count = 1, int? groupID = null, int? deviceTypeID = null)
        {
            // Stays 0 when no numbering row matches or an exception occurs. It becomes 1 whenever
            // a row was found, even if the range was exhausted and fewer than count numbers, or
            // none, were produced.
            int iReturnValue = 0;
            // Assigned before anything can throw, so the caller always receives a non-null list.
            lstAssetNumberResult = new List<string>();

            try
            {
                try
                {

                    // Without a device repository the list starts empty, so every candidate passes
                    // the device check. With one, it stays null so device data is loaded only once
                    // an inventory or service number is actually built.
                    List<CommercialDevData> lstCommercialDevData = _commercialDevDataRepository == null ? new List<CommercialDevData>() : null;
                    List<Model.Entities.GenerateFromClassic.AssetNumber> lstAssetNumber = this.GetAssetNumberRow(assetNumberType, cancellationToken, groupID, deviceTypeID);
                    if (lstAssetNumber.Count > 0)
                    {
                        string strNextNumber;

                        // A count of 0 is treated as 1. A negative count never enters the loop, so
                        // the method returns 1 with an empty list.
                        if (count == 0)
                        {
                            count = 1;
                        }

                        Model.Entities.GenerateFromClassic.AssetNumber assetNumber = lstAssetNumber[0];
                        // A null counter is treated as 0.
                        int currentNumber = assetNumber.CurrentNumber ?? 0;

                        // Runs until count numbers are collected or the range ends. Rejected
                        // candidates do not count, so the loop keeps stepping past numbers that
                        // are taken.
                        while (lstAssetNumberResult.Count < count)
                        {
                            // Raising to NumberFrom covers a fresh counter. For example, with
                            // CurrentNumber null, NumberStep 1 and NumberFrom 1000, the first
                            // candidate 1 becomes 1000 and the next one 1001.
                            int nextNumber = currentNumber + assetNumber.NumberStep;
                            if (nextNumber < assetNumber.NumberFrom)
                            {
                                nextNumber = assetNumber.NumberFrom;
                            }

                            // Once a candidate exceeds NumberTo the loop stops, and the counter
                            // stays at the last value inside the range.
                            if (nextNumber > assetNumber.NumberTo)
                            {
                                // Ende
                                break;
                            }

                            // The counter advances even when the candidate is then rejected as
                            // taken, so a skipped number is not offered again from this row.
                            currentNumber = nextNumber;

                            // AssetNumber zusammensetzen
                            strNextNumber = this.ReplaceVariables(assetNumber.Prefix) + currentNumber.ToString().PreFill(assetNumber.Digits, "0") + this.ReplaceVariables(assetNumber.Postfix);

                            if (assetNumberType == TypeOfAssetNumber.SystemInventoryNumber || assetNumberType == TypeOfAssetNumber.SystemServiceId)
                            {
                                if(lstCommercialDevData == null && _commercialDevDataRepository != null)
                                {
                                    // Loads all device data together with each entry's device,
                                    // blocking on the async query, and reuses the result for every
                                    // later candidate in this call.
                                    lstCommercialDevData = _commercialDevDataRepository.GetAsync(x => true, cancellationToken).Include(x => x.Device).ToListAsync().Result;
                                }

                                if(lstCommercialDevData != null)
                                {
                                    // A candidate is taken only if an entry with the same
                                    // InventoryNo belongs to an active device. Entries of inactive
                                    // devices or with no device do not block it.
                                    var lstCheckCommercialDevData = lstCommercialDevData.Where(x => x.InventoryNo == strNextNumber && x.Device?.AssetLifeStatus == (int)Core.Enums.AssetLifeStatus.Active).ToList();
                                    if (lstCheckCommercialDevData.Count == 0)
                                    {
                                        lstAssetNumberResult.Add(strNextNumber);
                                    }
                                }
                            }
                            else
                            {
                                lstAssetNumberResult.Add(strNextNumber);
                            }
                        }

                        // One update after the loop stores the last counter value used, including
                        // values of skipped candidates. Nothing is written when no number was
                        // stepped to.
                        if (currentNumber != assetNumber.CurrentNumber)
                        {
                            assetNumber.CurrentNumber = currentNumber;
                            _assetNumberRepository.Update(assetNumber, true);
                        }

                        iReturnValue = 1;
                    }
                }
                catch (Exception ex)
                {
                    // An exception before the update leaves the counter unsaved. The method then
                    // returns 0, along with whatever numbers were already collected.
                    this.ErrorMessage = ex.Message;
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessage = ex.Message;
            }

            return iReturnValue;
        }

        /// <summary>
        /// Fills date placeholders with the current local date. Null or empty input is returned
        /// unchanged. %YY% becomes the last two digits of the year, and %M% becomes the unpadded
        /// month, for example 3 in March.
        /// </summary>
        private string ReplaceVariables(string strValue)
        {
            string result = strValue;
            if ((result != null) && (result != ""))
            {
                result = result.Replace("%YYYY%", DateTime.Now.Year.ToString());
                result = result.Replace("%YY%", DateTime.Now.Year.ToString().Substring(2, 2));

                result = result.Replace("%QQ%", STRFunctCommonFunct.GetQuarterOfDate(DateTime.Now).ToString().PreFill(2, "0"));
                result = result.Replace("%Q%", STRFunctCommonFunct.GetQuarterOfDate(DateTime.Now).ToString());

                result = result.Replace("%MM%", DateTime.Now.Month.ToString().PreFill(2, "0"));
                result = result.Replace("%M%", DateTime.Now.Month.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns true when a matching row exists whose counter, raised to NumberFrom, is still
        /// below NumberTo; NumberStep is not considered. For example, CurrentNumber 998 with
        /// NumberTo 999 gives true, and 999 gives false. It also returns false after an exception,
        /// with ErrorMessage set.
        /// </summary>
        public bool ExistAssetNumber(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int? groupID = null, int? deviceTypeID = null)
        {
            try
            {
                List<Model.Entities.GenerateFromClassic.AssetNumber> lstAssetNumber = GetAssetNumberRow(assetNumberType, cancellationToken, groupID, deviceTypeID);

                if (lstAssetNumber.Count > 0)
                {
                    Model.Entities.GenerateFromClassic.AssetNumber assetNumber = lstAssetNumber[0];
                    int currentNumber = assetNumber.CurrentNumber ?? 0;

                    if (currentNumber < assetNumber.NumberFrom)
                    {
                        currentNumber = assetNumber.NumberFrom;
                    }
                    if (currentNumber < assetNumber.NumberTo)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessage = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Picks the numbering rows for a type by trying the most specific match first. It loads
        /// all active rows of the type through a blocking query, then filters them in memory.
        /// </summary>
        private List<Model.Entities.GenerateFromClassic.AssetNumber> GetAssetNumberRow(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int? groupID, int? deviceTypeID)
        {
            List<Model.Entities.GenerateFromClassic.AssetNumber> lstResult = new List<Model.Entities.GenerateFromClassic.AssetNumber>();
            List<Model.Entities.GenerateFromClassic.AssetNumber> lstAssetNumber;

            // Check
            lstAssetNumber = _assetNumberRepository.GetAsync(x => x.IsActive == true && x.AssetNumberType == (int)assetNumberType, cancellationToken).ToListAsync().Result;
            if (lstAssetNumber.Count > 0)
            {
                // Nach Gruppen filtern
                if (assetNumberType == TypeOfAssetNumber.SystemInventoryNumber || assetNumberType == TypeOfAssetNumber.SystemServiceId)
                {
                    // Exact match on both fields. A null groupID or deviceTypeID here matches only
                    // rows whose field is also null.
                    lstResult = lstAssetNumber.Where(x => x.DeviceGroupID == groupID && x.DeviceTypeID == deviceTypeID).ToList();
                }
                else if (assetNumberType == TypeOfAssetNumber.SystemContractNumber)
                {
                    // Contract and article rows are keyed by group only; device type is ignored
                    // for them.
                    lstResult = lstAssetNumber.Where(x => x.ContractGroupID == groupID ).ToList();
                }
                else if (assetNumberType == TypeOfAssetNumber.StockItemArticleNumber)
                {
                    lstResult = lstAssetNumber.Where(x => x.ArticleGroupID == groupID).ToList();
                }
                else
                {
                    // Other types ignore group and device type and take every active row of the
                    // type.
                    lstResult = lstAssetNumber;
                }

                // Wenn Defaults nimmer
                if (lstResult.Count == 0)
                {
                    // Contract and article fall back to rows without a group, meaning rows that
                    // apply to all groups.
                    if (assetNumberType == TypeOfAssetNumber.SystemContractNumber)
                    {
                        lstResult = lstAssetNumber.Where(x => x.ContractGroupID == null).ToList();
                    }
                    else if (assetNumberType == TypeOfAssetNumber.StockItemArticleNumber)
                    {
                        lstResult = lstAssetNumber.Where(x => x.ArticleGroupID == null).ToList();
                    }
                    else if (assetNumberType == TypeOfAssetNumber.SystemInventoryNumber || assetNumberType == TypeOfAssetNumber.SystemServiceId)
                    {
                        // Wenn Device
                        if (deviceTypeID != null)
                        {
                            // First fallback for devices: same device type, any group. For
                            // example, with group 5 and type 7 but no row (5, 7), a row (null, 7)
                            // is chosen.
                            lstResult = lstAssetNumber.Where(x => x.DeviceGroupID == null && x.DeviceTypeID == deviceTypeID).ToList();
                        }

                        // Wenn Gruppe
                        if (lstResult.Count == 0)
                        {
                            if (groupID != null)
                            {
                                // Second fallback: same group, with no device type set.
                                lstResult = lstAssetNumber.Where(x => x.DeviceGroupID == groupID && x.DeviceTypeID == null).ToList();
                            }

                            // ...und nochmal versuchen ohne Gruppe
                            if (lstResult.Count == 0 && assetNumberType == TypeOfAssetNumber.SystemInventoryNumber)
                            {
                                // The last fallback to a row with neither field set applies only
                                // to inventory numbers, so service ids can end with no row.
                                lstResult = lstAssetNumber.Where(x => x.DeviceGroupID == null && x.DeviceTypeID == null).ToList();
                            }
                        }
                    }
                }
            }

            // Empty when nothing matches. Callers use element 0, so when several rows match, the
            // repository's order decides which one is used.
            return lstResult;
        }
    }
}
