namespace DRARIRA.License;

/// <summary>
/// Hash versions of the licence files.
/// </summary>
public enum HashType
{
    HashType2025
}

/// <summary>
/// Licensed modules. Names that callers use for one module share its value.
/// </summary>
public enum TypeOfLicenseModuleAssetDesk
{
    AssetDesk,
    LicenseDataModuleAssetDesk = AssetDesk,
    Web = AssetDesk,
    IT,
    LicenseDataModuleAsserDeskDevice = IT,
    Chattels,
    LicenseDataModuleAsserDeskDevicePurchase = Chattels,
    AssetMgmt,
    LmAD_AssetManagement = AssetMgmt,
    LmAD_EmployeeManagement,
    CommercialModule,
    CommercialData = CommercialModule,
    Sadm_Commercial = CommercialModule,
    Localization,
    Sadm_LocalizationView = Localization,
    Contract,
    Contracts = Contract,
    Sadm_Contract = Contract,
    ContractManagement = Contract,
    ResponsibleEmployee,
    EmployeeReferenceModule = ResponsibleEmployee,
    RESPONSIBILITY_MANAGEMENT = ResponsibleEmployee,
    IRPersonal10000 = ResponsibleEmployee,
    Catalog,
    SoftwareCatalog = Catalog,
    Lifecycle,
    LifecycleCommercial,
    LifecycleLocalization,
    Organisation,
    Facility,
    Procurement,
    Budget,
    KPI,
    PAM,
    CloudLoader,
    LicenseManagement,
    ADWBot,
    AssetDeskADLoaderUser,
    Survey_Inventory,
    modSWDistribution
}

/// <summary>
/// Short form of the modules; no caller names one.
/// </summary>
public enum TypeOfLicenseModuleAssetDeskShort
{
}

/// <summary>
/// Properties that a licensed module carries.
/// </summary>
public enum TypeOfLicenseProperty
{
    DateValid,
    Count
}
