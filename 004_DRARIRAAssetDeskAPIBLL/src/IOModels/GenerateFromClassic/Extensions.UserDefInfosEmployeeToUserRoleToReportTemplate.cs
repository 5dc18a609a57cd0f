using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

/// <summary>
/// Field by field copies between entities and their models, as the services call them; list forms map each item.
/// </summary>
public static partial class Extensions
{
    public static List<UserDefInfosEmployeeIOModel> ToUserDefInfosEmployeeIOModel(this List<UserDefInfosEmployee> entity) => entity.Select(x => x.ToUserDefInfosEmployeeIOModel()).ToList();

    public static UserDefInfosFloorIOModel ToUserDefInfosFloorIOModel(this UserDefInfosFloor entity) => new()
    {
        UserDefInfosFloorID = entity.UserDefInfosFloorID,
        FloorID = entity.FloorID,
    };

    public static List<UserDefInfosFloorIOModel> ToUserDefInfosFloorIOModel(this List<UserDefInfosFloor> entity) => entity.Select(x => x.ToUserDefInfosFloorIOModel()).ToList();

    public static UserDefInfosGeneralIOModel ToUserDefInfosGeneralIOModel(this UserDefInfosGeneral entity) => new()
    {
        UserDefInfosGeneralID = entity.UserDefInfosGeneralID,
        DeviceID = entity.DeviceID,
    };

    public static List<UserDefInfosGeneralIOModel> ToUserDefInfosGeneralIOModel(this List<UserDefInfosGeneral> entity) => entity.Select(x => x.ToUserDefInfosGeneralIOModel()).ToList();

    public static UserDefInfosLocationIOModel ToUserDefInfosLocationIOModel(this UserDefInfosLocation entity) => new()
    {
        UserDefInfosLocationID = entity.UserDefInfosLocationID,
        LocationID = entity.LocationID,
    };

    public static List<UserDefInfosLocationIOModel> ToUserDefInfosLocationIOModel(this List<UserDefInfosLocation> entity) => entity.Select(x => x.ToUserDefInfosLocationIOModel()).ToList();

    public static UserDefInfosObjectAbstractIOModel ToUserDefInfosObjectAbstractIOModel(this UserDefInfosObjectAbstract entity) => new()
    {
        UserDefInfosObjectAbstractID = entity.UserDefInfosObjectAbstractID,
        DeviceID = entity.DeviceID,
    };

    public static List<UserDefInfosObjectAbstractIOModel> ToUserDefInfosObjectAbstractIOModel(this List<UserDefInfosObjectAbstract> entity) => entity.Select(x => x.ToUserDefInfosObjectAbstractIOModel()).ToList();

    public static UserDefInfosPurchaseProcessIOModel ToUserDefInfosPurchaseProcessIOModel(this UserDefInfosPurchaseProcess entity) => new()
    {
        UserDefInfosPurchaseProcessID = entity.UserDefInfosPurchaseProcessID,
        PurchaseProcessID = entity.PurchaseProcessID,
    };

    public static List<UserDefInfosPurchaseProcessIOModel> ToUserDefInfosPurchaseProcessIOModel(this List<UserDefInfosPurchaseProcess> entity) => entity.Select(x => x.ToUserDefInfosPurchaseProcessIOModel()).ToList();

    public static UserDefInfosRoomIOModel ToUserDefInfosRoomIOModel(this UserDefInfosRoom entity) => new()
    {
        UserDefInfosRoomID = entity.UserDefInfosRoomID,
        RoomID = entity.RoomID,
    };

    public static List<UserDefInfosRoomIOModel> ToUserDefInfosRoomIOModel(this List<UserDefInfosRoom> entity) => entity.Select(x => x.ToUserDefInfosRoomIOModel()).ToList();

    public static UserDefInfosSWCatToObjectIOModel ToUserDefInfosSWCatToObjectIOModel(this UserDefInfosSWCatToObject entity) => new()
    {
        UserDefInfosSWCatToObjectID = entity.UserDefInfosSWCatToObjectID,
        SWCatalogToObjectID = entity.SWCatalogToObjectID,
    };

    public static List<UserDefInfosSWCatToObjectIOModel> ToUserDefInfosSWCatToObjectIOModel(this List<UserDefInfosSWCatToObject> entity) => entity.Select(x => x.ToUserDefInfosSWCatToObjectIOModel()).ToList();

    public static UserDefInfosSWCatalogIOModel ToUserDefInfosSWCatalogIOModel(this UserDefInfosSWCatalog entity) => new()
    {
        UserDefInfosSWCatalogID = entity.UserDefInfosSWCatalogID,
        SWCatalogID = entity.SWCatalogID,
    };

    public static List<UserDefInfosSWCatalogIOModel> ToUserDefInfosSWCatalogIOModel(this List<UserDefInfosSWCatalog> entity) => entity.Select(x => x.ToUserDefInfosSWCatalogIOModel()).ToList();

    public static UserDefInfosSWLicensesIOModel ToUserDefInfosSWLicensesIOModel(this UserDefInfosSWLicenses entity) => new()
    {
        UserDefInfosSWLicensesID = entity.UserDefInfosSWLicensesID,
        SWLicensesID = entity.SWLicensesID,
    };

    public static List<UserDefInfosSWLicensesIOModel> ToUserDefInfosSWLicensesIOModel(this List<UserDefInfosSWLicenses> entity) => entity.Select(x => x.ToUserDefInfosSWLicensesIOModel()).ToList();

    public static UserDefInfosServiceTypeIOModel ToUserDefInfosServiceTypeIOModel(this UserDefInfosServiceType entity) => new()
    {
        UserDefInfosServiceTypeID = entity.UserDefInfosServiceTypeID,
        ServiceTypeID = entity.ServiceTypeID,
    };

    public static List<UserDefInfosServiceTypeIOModel> ToUserDefInfosServiceTypeIOModel(this List<UserDefInfosServiceType> entity) => entity.Select(x => x.ToUserDefInfosServiceTypeIOModel()).ToList();

    public static UserDefInfosSettingIOModel ToUserDefInfosSettingIOModel(this UserDefInfosSetting entity) => new()
    {
        UserDefInfosSettingID = entity.UserDefInfosSettingID,
        UserDefInfosTableType = entity.UserDefInfosTableType,
        ColumnName = entity.ColumnName,
        Caption = entity.Caption,
        Description = entity.Description,
        TabCategory = entity.TabCategory,
        TabGroup = entity.TabGroup,
        SortNo = entity.SortNo,
        IsIPAddress = entity.IsIPAddress,
        VerticalHeightFactor = entity.VerticalHeightFactor,
        HorizontalWidthFactor = entity.HorizontalWidthFactor,
        UserDefInfosDisplayType = (TypeOfUserDefInfosDisplay)(entity.UserDefInfosDisplayType ?? 0),
        DisplayTypeValues = entity.DisplayTypeValues,
        ComboAllowMultipleSelection = entity.ComboAllowMultipleSelection,
        SQLScript = entity.SQLScript,
        SQLScriptDisplayMember = entity.SQLScriptDisplayMember,
        SQLScriptValueMember = entity.SQLScriptValueMember,
        IsWriteValueToKomXwork = entity.IsWriteValueToKomXwork,
        KomXworkFieldName = entity.KomXworkFieldName,
        IsCryptValueToDB = entity.IsCryptValueToDB,
        IsDisplayValueInPWEyeField = entity.IsDisplayValueInPWEyeField,
        DefaultValue = entity.DefaultValue,
    };

    public static List<UserDefInfosSettingIOModel> ToUserDefInfosSettingIOModel(this List<UserDefInfosSetting> entity) => entity.Select(x => x.ToUserDefInfosSettingIOModel()).ToList();

    public static UserRoleIOModel ToUserRoleIOModel(this UserRole entity) => new()
    {
        UserRoleID = entity.UserRoleID,
        UserRoleName = entity.UserRoleName,
        Description = entity.Description,
        IsSystem = entity.IsSystem,
        LastUpdate = entity.LastUpdate,
    };

    public static List<UserRoleIOModel> ToUserRoleIOModel(this List<UserRole> entity) => entity.Select(x => x.ToUserRoleIOModel()).ToList();

    public static UserRole ToUserRole(this UserRoleIOModel model) => new()
    {
        UserRoleID = model.UserRoleID,
        UserRoleName = model.UserRoleName,
        Description = model.Description,
        IsSystem = model.IsSystem,
        LastUpdate = model.LastUpdate,
    };

    public static UserRoleToAbstractIOModel ToUserRoleToAbstractIOModel(this UserRoleToAbstract entity) => new()
    {
        UserRoleToAbstractID = entity.UserRoleToAbstractID,
        UserRoleID = entity.UserRoleID,
        AbstractRefType = entity.AbstractRefType,
        AbstractRefID = entity.AbstractRefID,
        AbstractRight = entity.AbstractRight,
    };

    public static List<UserRoleToAbstractIOModel> ToUserRoleToAbstractIOModel(this IEnumerable<UserRoleToAbstract> entity) => entity.Select(x => x.ToUserRoleToAbstractIOModel()).ToList();

    public static UserRoleToAbstract ToUserRoleToAbstract(this UserRoleToAbstractIOModel model) => new()
    {
        UserRoleToAbstractID = model.UserRoleToAbstractID,
        UserRoleID = model.UserRoleID,
        AbstractRefType = model.AbstractRefType,
        AbstractRefID = model.AbstractRefID,
        AbstractRight = model.AbstractRight,
    };

    public static List<UserRoleToAbstract> ToUserRoleToAbstract(this List<UserRoleToAbstractIOModel> model) => model.Select(x => x.ToUserRoleToAbstract()).ToList();

    public static UserRoleToCompanyCodeIOModel ToUserRoleToCompanyCodeIOModel(this UserRoleToCompanyCode entity) => new()
    {
        UserRoleToCompanyCodeID = entity.UserRoleToCompanyCodeID,
        CompanyCodeID = entity.CompanyCodeID,
        UserRoleID = entity.UserRoleID,
        IsReadOnly = entity.IsReadOnly,
    };

    public static List<UserRoleToCompanyCodeIOModel> ToUserRoleToCompanyCodeIOModel(this List<UserRoleToCompanyCode> entity) => entity.Select(x => x.ToUserRoleToCompanyCodeIOModel()).ToList();

    public static UserRoleToCompanyCode ToUserRoleToCompanyCode(this UserRoleToCompanyCodeIOModel model) => new()
    {
        UserRoleToCompanyCodeID = model.UserRoleToCompanyCodeID,
        CompanyCodeID = model.CompanyCodeID,
        UserRoleID = model.UserRoleID,
        IsReadOnly = model.IsReadOnly,
    };

    public static UserRoleToDeviceGroupIOModel ToUserRoleToDeviceGroupIOModel(this UserRoleToDeviceGroup entity) => new()
    {
        UserRoleToDeviceGroupID = entity.UserRoleToDeviceGroupID,
        UserRoleID = entity.UserRoleID,
        DeviceGroupID = entity.DeviceGroupID,
        ObjectRight = entity.ObjectRight,
    };

    public static List<UserRoleToDeviceGroupIOModel> ToUserRoleToDeviceGroupIOModel(this List<UserRoleToDeviceGroup> entity) => entity.Select(x => x.ToUserRoleToDeviceGroupIOModel()).ToList();

    public static UserRoleToDeviceGroup ToUserRoleToDeviceGroup(this UserRoleToDeviceGroupIOModel model) => new()
    {
        UserRoleToDeviceGroupID = model.UserRoleToDeviceGroupID,
        UserRoleID = model.UserRoleID,
        DeviceGroupID = model.DeviceGroupID,
        ObjectRight = model.ObjectRight,
    };

    public static List<UserRoleToDeviceGroup> ToUserRoleToDeviceGroup(this List<UserRoleToDeviceGroupIOModel> model) => model.Select(x => x.ToUserRoleToDeviceGroup()).ToList();

    public static UserRoleToDeviceTypeIOModel ToUserRoleToDeviceTypeIOModel(this UserRoleToDeviceType entity) => new()
    {
        UserRoleToDeviceTypeID = entity.UserRoleToDeviceTypeID,
        UserRoleID = entity.UserRoleID,
        DeviceTypeID = entity.DeviceTypeID,
        ObjectRight = entity.ObjectRight,
    };

    public static List<UserRoleToDeviceTypeIOModel> ToUserRoleToDeviceTypeIOModel(this List<UserRoleToDeviceType> entity) => entity.Select(x => x.ToUserRoleToDeviceTypeIOModel()).ToList();

    public static UserRoleToDeviceType ToUserRoleToDeviceType(this UserRoleToDeviceTypeIOModel model) => new()
    {
        UserRoleToDeviceTypeID = model.UserRoleToDeviceTypeID,
        UserRoleID = model.UserRoleID,
        DeviceTypeID = model.DeviceTypeID,
        ObjectRight = model.ObjectRight,
    };

    public static List<UserRoleToDeviceType> ToUserRoleToDeviceType(this List<UserRoleToDeviceTypeIOModel> model) => model.Select(x => x.ToUserRoleToDeviceType()).ToList();

    public static UserRoleToLogGroupIOModel ToUserRoleToLogGroupIOModel(this UserRoleToLogGroup entity) => new()
    {
        UserRoleToLogGroupID = entity.UserRoleToLogGroupID,
        LogGroupID = entity.LogGroupID,
        UserRoleID = entity.UserRoleID,
    };

    public static List<UserRoleToLogGroupIOModel> ToUserRoleToLogGroupIOModel(this List<UserRoleToLogGroup> entity) => entity.Select(x => x.ToUserRoleToLogGroupIOModel()).ToList();

    public static UserRoleToLogGroup ToUserRoleToLogGroup(this UserRoleToLogGroupIOModel model) => new()
    {
        UserRoleToLogGroupID = model.UserRoleToLogGroupID,
        LogGroupID = model.LogGroupID,
        UserRoleID = model.UserRoleID,
    };

    public static UserRoleToReportTemplateIOModel ToUserRoleToReportTemplateIOModel(this UserRoleToReportTemplate entity) => new()
    {
        UserRoleToReportTemplateID = entity.UserRoleToReportTemplateID,
        UserRoleID = entity.UserRoleID,
        ReportTemplateID = entity.ReportTemplateID,
    };

    public static List<UserRoleToReportTemplateIOModel> ToUserRoleToReportTemplateIOModel(this List<UserRoleToReportTemplate> entity) => entity.Select(x => x.ToUserRoleToReportTemplateIOModel()).ToList();

    public static UserRoleToReportTemplate ToUserRoleToReportTemplate(this UserRoleToReportTemplateIOModel model) => new()
    {
        UserRoleToReportTemplateID = model.UserRoleToReportTemplateID,
        UserRoleID = model.UserRoleID,
        ReportTemplateID = model.ReportTemplateID,
    };
}
