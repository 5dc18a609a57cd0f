/*
 * Finds an AssetDesk license file in the application folder and reads it through
 * LicenseDataManagerAssetDesk. The constructor checks a fixed list of file names, newest first,
 * and keeps the first match in m_strLicenseFile and IsExistLicense, but reads nothing. Decrypt
 * then checks the year in that name, reads the file and turns the reader's result into an
 * ErrorCodes value, replacing the shared manager instance. IsLicenseExpired and LicenseDataManager
 * use whichever manager Decrypt last created, so Decrypt has to run first for them to see data
 * from the file. Failures are logged rather than thrown.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.License.Logging;
using DRARIRA.AssetDesk.License.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using System;
using System.IO;

namespace DRARIRA.AssetDesk.License.DRARIRALicenseAssetDesk;
/// <summary>
/// Class DRARIRALicenseAssetDesk.
/// </summary>
public class DRARIRALicenseAssetDesk
{
    /// <summary>
    /// The m_o LicenseDataManager.
    /// </summary>
    private LicenseDataManagerAssetDesk m_oLicenseDataManager = new();

    /// <summary>
    /// The M string license file.
    /// </summary>
    private string m_strLicenseFile = string.Empty;

    /// <summary>
    /// The M string encrpyted company name for foc.
    /// </summary>
    private string m_strEncrpytedCompanyNameForFOC = string.Empty;
    /// <summary>
    /// Gets a value indicating whether this instance is exist license.
    /// </summary>
    /// <value><c>true</c> if this instance is exist license; otherwise, <c>false</c>.</value>
    public bool IsExistLicense
    { get; private set; } = false;

    /// <summary>
    /// Initializes a new instance of the <see cref="DRARIRALicenseAssetDesk"/> class.
    /// </summary>
    public DRARIRALicenseAssetDesk()
    {
        // An empty path makes StartDRARIRALicense fall back to the application path, so a new
        // instance always searches the program folder.
        StartDRARIRALicense(string.Empty);
    }//DRARIRALicense
    /// <summary>
    /// Decrypts this instance.
    /// </summary>
    /// <returns>ErrorCodes.</returns>
    public ErrorCodes Decrypt()
    {
        // This value is returned when no file exists, when an exception is caught, or when the
        // reader returns anything other than 1.
        ErrorCodes oErrorCodes = ErrorCodes.CompanyLicenseFileError;

        try
        {
            // m_strLicenseFile is only set when the constructor's search finds a match, so with no
            // match the result stays CompanyLicenseFileError.
            if (File.Exists(m_strLicenseFile))
            {
                try
                {
                    // The year is taken from the file name by dropping "AssetDesk" and cutting at
                    // the dot. Only "2025" and "2023" get past the next check.
                    string strYear = STRFunctCommonFunct.GetStringByCharFROMRight(m_strLicenseFile, @"\").Replace("AssetDesk", "");
                    strYear = STRFunctCommonFunct.GetStringByCharFROMLeft(strYear, ".");

                    //now read license   
                    if (strYear != "2025" && strYear != "2023")
                    {
                        LogToFileAssetDeskLicense.LOGFILE._LogToFile(ADLicenseRESX.LicenseVersionInvalid + " - File: \"" + m_strLicenseFile + "\"", true);
                        // Returns before the manager is replaced, so LicenseDataManager still
                        // exposes the previous instance after a version error.
                        return ErrorCodes.CompanyLicenseVersionError;
                    }

                    // A fresh manager is created for each call, so data from an earlier Decrypt
                    // does not carry over, and callers that kept the old instance from
                    // LicenseDataManager still hold the stale one.
                    m_oLicenseDataManager = new LicenseDataManagerAssetDesk();
                    // The 2025 hash type is passed for both accepted years.
                    int intResult = m_oLicenseDataManager.ReadLicenseConfig(m_strLicenseFile, HashType.HashType2025);

                    switch (intResult)
                    {
                        // Only a result of 1 produces ErrorCodes.OK. Results -1 and -2 are logged
                        // with fixed messages, other values are not logged, and all of them leave
                        // CompanyLicenseFileError in place.
                        case 1:
                            oErrorCodes = ErrorCodes.OK;

                            // A missing AssetDesk module or a null company name both become an
                            // empty string.
                            string strLicCompanyName = m_oLicenseDataManager.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDesk)?.CompanyName ?? string.Empty;

                            if (strLicCompanyName != string.Empty)
                            {
                                // Only a non-empty name is encrypted. Otherwise the field keeps
                                // its earlier value, which is empty on a new instance.
                                m_strEncrpytedCompanyNameForFOC = m_oLicenseDataManager.EncryptData(strLicCompanyName);
                            }//if

                            if (!IsExistLicense)
                            {
                                //Then write short license, but in the worst case we must use memory
                                foreach (TypeOfLicenseModuleAssetDeskShort LicenseModule in Enum.GetValues(typeof(TypeOfLicenseModuleAssetDeskShort)))
                                {
                                    m_oLicenseDataManager.GetModuleDataShort(LicenseModule);
                                }//foreach
                            }//if

                            break;
                        case -1:
                            LogToFileAssetDeskLicense.LOGFILE._LogToFile("Verschlüsselung vorn mit hinten nicht identisch", true);
                            break;
                        case -2:
                            LogToFileAssetDeskLicense.LOGFILE._LogToFile("Verschlüsselung nicht vorhanden", true);
                            break;
                    }//switch
                }
                catch (Exception ex)
                {
                    // Errors from reading are logged and swallowed. oErrorCodes keeps its value at
                    // that point, so a failure after OK was set in case 1 still returns OK.
                    LogToFileAssetDeskLicense.LOGFILE._LogToFile(ex);
                }
            }//if
        }
        catch (Exception ex)
        {
            // The outer catch covers the File.Exists check, which sits outside the inner try.
            LogToFileAssetDeskLicense.LOGFILE._LogToFile(ex);
        }//catch

        return oErrorCodes;
    }//Decrypt
    /// <summary>
    /// Determines whether [is license expired].
    /// </summary>
    /// <returns><c>true</c> if [is license expired]; otherwise, <c>false</c>.</returns>
    public bool IsLicenseExpired()
    {
        try
        {
            // The validity date is read from the current manager. If the AssetDesk module or its
            // DateValid property is missing, this gives null.
            DateTime? dtmLicenseDate = m_oLicenseDataManager.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDesk)?.GetPropertyValueDateTime(TypeOfLicenseProperty.DateValid);

            if (dtmLicenseDate != null)
            {
                // The date is compared with local time. For example, a DateValid of yesterday
                // returns true, and one of tomorrow returns false.
                if (dtmLicenseDate < DateTime.Now)
                {
                    LogToFileAssetDeskLicense.LOGFILE._LogToFile(ADLicenseRESX.LicenseExpired, true);
                    return true;//license is expired
                }//if
            }//if

            // A null date counts as not expired, so a manager without AssetDesk module data
            // reports false here.
            return false;//license not expired
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskLicense.LOGFILE._LogToFile(ex);
        }//try
        // Only reached after an exception, which is treated as expired.
        return true;//license is expired
    }
    /// <summary>
    /// Gets the license data manager.
    /// </summary>
    /// <value>The license data manager.</value>
    public LicenseDataManagerAssetDesk LicenseDataManager
    {
        // Returns the instance that Decrypt last assigned. Before any Decrypt call, this is the
        // one from the field initializer.
        get { return m_oLicenseDataManager; }
    }//LicenseDataManager
    /// <summary>
    /// Starts the drarira license.
    /// </summary>
    private void StartDRARIRALicense(string strProgrammPath)
    {
        if (strProgrammPath == "")
        {
            // A null application path becomes an empty string, which is then passed to every file
            // search.
            strProgrammPath = STRFunctCommonFunct.AppPath() ?? string.Empty;
        }//if

        // Reset so the property only reflects this search; a successful ExistLicenseFile call sets
        // it back to true.
        IsExistLicense = false;

        // The names are tried from the 2025 patterns down to the old .dat names, and the first
        // match stops the chain. Wildcard patterns are tried before the plain name of the same
        // year, and each AssetDesk .dat name comes before the InventoryDesk name with the same
        // number.
        if (!ExistLicenseFile(strProgrammPath, "AssetDesk2025.*.lic"))
        {
            if (!ExistLicenseFile(strProgrammPath, "AssetDesk2025.lic"))
            {
                if (!ExistLicenseFile(strProgrammPath, "AssetDesk2023.*.lic"))
                {
                    if (!ExistLicenseFile(strProgrammPath, "AssetDesk2023.lic"))
                    {
                        if (!ExistLicenseFile(strProgrammPath, "AssetDesk2021.*.lic"))
                        {
                            if (!ExistLicenseFile(strProgrammPath, "AssetDesk2021.lic"))
                            {
                                if (!ExistLicenseFile(strProgrammPath, "AssetDesk2019.lic"))
                                {
                                    if (!ExistLicenseFile(strProgrammPath, "AssetDesk2017.lic"))
                                    {
                                        // 2000 ..2016
                                        if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic8.dat"))
                                        {
                                            // Files from both the AssetDesk and the InventoryDesk
                                            // family are accepted. Any .dat match still fails the
                                            // year check in Decrypt unless its name happens to
                                            // yield "2025" or "2023".
                                            if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic8.dat"))
                                            {
                                                if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic7.dat"))
                                                {
                                                    if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic7.dat"))
                                                    {
                                                        if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic6.dat"))
                                                        {
                                                            if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic6.dat"))
                                                            {
                                                                if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic5.dat"))
                                                                {
                                                                    if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic5.dat"))
                                                                    {
                                                                        if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic4.dat"))
                                                                        {
                                                                            if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic4.dat"))
                                                                            {
                                                                                if (!ExistLicenseFile(strProgrammPath, "AssetDeskLic.dat"))
                                                                                {
                                                                                    // If even this last name is not found,
                                                                                    // m_strLicenseFile keeps its empty initial value on
                                                                                    // a new instance.
                                                                                    if (!ExistLicenseFile(strProgrammPath, "InventoryDeskLic.dat"))
                                                                                    {
                                                                                        IsExistLicense = false;
                                                                                    }//if
                                                                                }//if
                                                                            }//if
                                                                        }//if
                                                                    }//if
                                                                }//if
                                                            }//if
                                                        }//if
                                                    }//if
                                                }//if
                                            }//if
                                        }//if
                                    }//if
                                }//if
                            }//if
                        }//if
                    }//if
                }//if
            }//if
        }//if
    }//StartDRARIRALicense

    /// <summary>
    /// Existses the license file.
    /// </summary>
    /// <param name="strProgrammPath">The string programm path.</param>
    /// <param name="strFileName">Name of the string file.</param>
    /// <returns>System.Boolean.</returns>
    private bool ExistLicenseFile(string strProgrammPath, string strFileName)
    {
        bool blnOK = false;

        // strFileName is passed by ref, so after a match it holds whatever name the helper writes
        // back, which may differ from the pattern passed in.
        if (STRFunctCommonFunct.ExistsFileNameInDir(ref strFileName, strProgrammPath))
        {
            // Setting the file and the flag together means that any non-empty m_strLicenseFile
            // comes with IsExistLicense being true.
            m_strLicenseFile = strFileName;
            IsExistLicense = true;
            blnOK = true;
        }//if

        return blnOK;
    }//ExistLicenseFile
}
