namespace DRARIRA.License;

/// <summary>
/// Holds the licence data of the modules. This build accepts no licence: the reader refuses every
/// file, so no module data is ever present and every module counts as unlicensed.
/// </summary>
public class LicenseDataManagerAssetDesk
{
    /// <summary>
    /// The modules read from the licence; public so that it survives JSON.
    /// </summary>
    public List<LicenseModuleData> ModuleData { get; set; } = new();

    /// <summary>
    /// Returns 1 for a valid licence, -1 or -2 for a refused one. Every file is refused with -2
    /// (no valid encryption), whatever it holds and whether it exists.
    /// </summary>
    public int ReadLicenseConfig(string strLicenseFile, HashType eHashType)
    {
        ModuleData = new();
        return -2;
    }

    /// <summary>
    /// The module's data, or null when the licence has none for it.
    /// </summary>
    public LicenseModuleData GetModuleData(TypeOfLicenseModuleAssetDesk eModule)
    {
        return ModuleData?.Find(x => x.Module == eModule);
    }

    /// <summary>
    /// The data of a module given in its short form.
    /// </summary>
    public LicenseModuleData GetModuleDataShort(TypeOfLicenseModuleAssetDeskShort eModule)
    {
        return GetModuleData((TypeOfLicenseModuleAssetDesk)eModule);
    }

    /// <summary>
    /// Needs the licence key, which this build does not hold.
    /// </summary>
    public string EncryptData(string strData)
    {
        throw new NotSupportedException("No licence key is held.");
    }
}
