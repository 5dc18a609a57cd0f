/*
 * Copies data between persistence entities and their IOModel counterparts, one property assignment
 * at a time, with no validation, lookup or conversion. For most entity types there are four static
 * extension methods: a single-object conversion in each direction and a list conversion in each
 * direction. The list versions project each element with LINQ Select into a freshly built object
 * and materialise the result with ToList. Property values are assigned as they are, so the
 * converted objects share any reference-typed values with their source. Location is the one type
 * whose property names differ between the two sides.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{
    /// <summary>
    /// Builds a new LocalizationData entity from an IOModel by copying all seven properties. A null
    /// receiver throws NullReferenceException on the first property read, because nothing here
    /// checks for null.
    /// </summary>
    public static LocalizationData ToLocalizationData(this LocalizationDataIOModel model) => new()
    {
        LocalizationDataID = model.LocalizationDataID,
        LocalizationTableID = model.LocalizationTableID,
        LocalizationColumnID = model.LocalizationColumnID,
        CultureCodeID = model.CultureCodeID,
        DataID = model.DataID,
        DataValue = model.DataValue,
        LastUpdate = model.LastUpdate
    };

    /// <summary>
    /// Projects each entity into a new LocalizationDataIOModel and returns a new list in the same
    /// order as the input. An empty list gives an empty list. A null list makes Select throw
    /// ArgumentNullException, and a null element throws NullReferenceException when it is read.
    /// </summary>
    public static List<LocalizationDataIOModel> ToLocalizationDataIOModel(this List<LocalizationData> entity)
        => entity.Select(x => new LocalizationDataIOModel
        {
            LocalizationDataID = x.LocalizationDataID,
            LocalizationTableID = x.LocalizationTableID,
            LocalizationColumnID = x.LocalizationColumnID,
            CultureCodeID = x.CultureCodeID,
            DataID = x.DataID,
            DataValue = x.DataValue,
            LastUpdate = x.LastUpdate
        }).ToList();

    /// <summary>
    /// Resolves separately from the single-object ToLocalizationData because the receiver type
    /// differs, so calling it on a List uses this overload. It returns new entities, so changes
    /// made to them do not reach the IOModels in the source list.
    /// </summary>
    public static List<LocalizationData> ToLocalizationData(this List<LocalizationDataIOModel> model)
        => model.Select(x => new LocalizationData
        {
            LocalizationDataID = x.LocalizationDataID,
            LocalizationTableID = x.LocalizationTableID,
            LocalizationColumnID = x.LocalizationColumnID,
            CultureCodeID = x.CultureCodeID,
            DataID = x.DataID,
            DataValue = x.DataValue,
            LastUpdate = x.LastUpdate
        }).ToList();
    /// <summary>
    /// Copies the three LocalizationTable properties into a new IOModel. If a property is added to
    /// both types, it has to be added here and in the three sibling methods. Otherwise it silently
    /// keeps its default value after conversion.
    /// </summary>
    public static LocalizationTableIOModel ToLocalizationTableIOModel(this LocalizationTable entity) => new()
    {
        LocalizationTableID = entity.LocalizationTableID,
        TableName = entity.TableName,
        LastUpdate = entity.LastUpdate
    };

    /// <summary>
    /// Inverse of ToLocalizationTableIOModel. Because both directions copy the same three
    /// properties, a round trip keeps LocalizationTableID, TableName and LastUpdate unchanged.
    /// </summary>
    public static LocalizationTable ToLocalizationTable(this LocalizationTableIOModel model) => new()
    {
        LocalizationTableID = model.LocalizationTableID,
        TableName = model.TableName,
        LastUpdate = model.LastUpdate
    };

    /// <summary>
    /// Applies the same property mapping as the single-object method, element by element. Order and
    /// count are preserved, so index i of the result corresponds to index i of the input.
    /// </summary>
    public static List<LocalizationTableIOModel> ToLocalizationTableIOModel(this List<LocalizationTable> entity)
        => entity.Select(x => new LocalizationTableIOModel
        {
            LocalizationTableID = x.LocalizationTableID,
            TableName = x.TableName,
            LastUpdate = x.LastUpdate
        }).ToList();

    /// <summary>
    /// List form of ToLocalizationTable. ToList makes the result a new list, so later changes to
    /// the source list do not affect it.
    /// </summary>
    public static List<LocalizationTable> ToLocalizationTable(this List<LocalizationTableIOModel> model)
        => model.Select(x => new LocalizationTable
        {
            LocalizationTableID = x.LocalizationTableID,
            TableName = x.TableName,
            LastUpdate = x.LastUpdate
        }).ToList();
    /// <summary>
    /// Maps the entity's ShortName onto the IOModel's LocationName. All other properties keep their
    /// names. For example, an entity with ShortName "HQ" produces an IOModel whose LocationName is
    /// "HQ".
    /// </summary>
    public static LocationIOModel ToLocationIOModel(this Location entity) => new()
    {
        LocationID = entity.LocationID,
        LocationName = entity.ShortName,
        Name1 = entity.Name1,
        Name2 = entity.Name2,
        Mandator = entity.Mandator,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser
    };

    /// <summary>
    /// Reverses the rename from ToLocationIOModel by writing LocationName back into ShortName. The
    /// "HQ" example therefore returns to ShortName "HQ" after a round trip. Renaming either
    /// property means updating all four Location methods so the pairing stays consistent.
    /// </summary>
    public static Location ToLocation(this LocationIOModel model) => new()
    {
        LocationID = model.LocationID,
        ShortName = model.LocationName,
        Name1 = model.Name1,
        Name2 = model.Name2,
        Mandator = model.Mandator,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser
    };

    /// <summary>
    /// List form of ToLocationIOModel, using the same ShortName to LocationName mapping for each
    /// element. A null element throws NullReferenceException when ShortName is read.
    /// </summary>
    public static List<LocationIOModel> ToLocationIOModel(this List<Location> entity)
        => entity.Select(x => new LocationIOModel
        {
            LocationID = x.LocationID,
            LocationName = x.ShortName,
            Name1 = x.Name1,
            Name2 = x.Name2,
            Mandator = x.Mandator,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();

    /// <summary>
    /// List form of ToLocation. Each IOModel's LocationName lands in ShortName, and the other seven
    /// properties are copied under the same names.
    /// </summary>
    public static List<Location> ToLocation(this List<LocationIOModel> model)
        => model.Select(x => new Location
        {
            LocationID = x.LocationID,
            ShortName = x.LocationName,
            Name1 = x.Name1,
            Name2 = x.Name2,
            Mandator = x.Mandator,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    /// <summary>
    /// Copies all twenty LogGroupHistory properties, including the FromDateTime and ToDateTime
    /// range, as they are. No check is made that FromDateTime precedes ToDateTime, and
    /// DevicePercent is passed through without range checks.
    /// </summary>
    public static LogGroupHistoryIOModel ToLogGroupHistoryIOModel(this LogGroupHistory entity) => new()
    {
        LogGroupHistoryID = entity.LogGroupHistoryID,
        DeviceMDLogGroupID = entity.DeviceMDLogGroupID,
        DeviceID = entity.DeviceID,
        Location = entity.Location,
        Building = entity.Building,
        Floor = entity.Floor,
        Room = entity.Room,
        Department = entity.Department,
        Employee = entity.Employee,
        CostCenter = entity.CostCenter,
        CompanyCodeID = entity.CompanyCodeID,
        FromDateTime = entity.FromDateTime,
        ToDateTime = entity.ToDateTime,
        Description = entity.Description,
        GroupSequence = entity.GroupSequence,
        GroupName = entity.GroupName,
        UserName = entity.UserName,
        DevicePercent = entity.DevicePercent,
        IsPhys = entity.IsPhys,
        LogGroupID = entity.LogGroupID
    };

    /// <summary>
    /// Exact inverse of ToLogGroupHistoryIOModel, property for property. Adding a history column
    /// means editing this method, its mirror and both list variants in step.
    /// </summary>
    public static LogGroupHistory ToLogGroupHistory(this LogGroupHistoryIOModel model) => new()
    {
        LogGroupHistoryID = model.LogGroupHistoryID,
        DeviceMDLogGroupID = model.DeviceMDLogGroupID,
        DeviceID = model.DeviceID,
        Location = model.Location,
        Building = model.Building,
        Floor = model.Floor,
        Room = model.Room,
        Department = model.Department,
        Employee = model.Employee,
        CostCenter = model.CostCenter,
        CompanyCodeID = model.CompanyCodeID,
        FromDateTime = model.FromDateTime,
        ToDateTime = model.ToDateTime,
        Description = model.Description,
        GroupSequence = model.GroupSequence,
        GroupName = model.GroupName,
        UserName = model.UserName,
        DevicePercent = model.DevicePercent,
        IsPhys = model.IsPhys,
        LogGroupID = model.LogGroupID
    };

    /// <summary>
    /// Projects a list of history entities into new IOModels, preserving order. The projection runs
    /// eagerly through ToList, so an exception from a null element surfaces during this call.
    /// </summary>
    public static List<LogGroupHistoryIOModel> ToLogGroupHistoryIOModel(this List<LogGroupHistory> entity)
        => entity.Select(x => new LogGroupHistoryIOModel
        {
            LogGroupHistoryID = x.LogGroupHistoryID,
            DeviceMDLogGroupID = x.DeviceMDLogGroupID,
            DeviceID = x.DeviceID,
            Location = x.Location,
            Building = x.Building,
            Floor = x.Floor,
            Room = x.Room,
            Department = x.Department,
            Employee = x.Employee,
            CostCenter = x.CostCenter,
            CompanyCodeID = x.CompanyCodeID,
            FromDateTime = x.FromDateTime,
            ToDateTime = x.ToDateTime,
            Description = x.Description,
            GroupSequence = x.GroupSequence,
            GroupName = x.GroupName,
            UserName = x.UserName,
            DevicePercent = x.DevicePercent,
            IsPhys = x.IsPhys,
            LogGroupID = x.LogGroupID
        }).ToList();

    /// <summary>
    /// List form of ToLogGroupHistory. It creates one new entity for each IOModel, so duplicate
    /// references in the input become distinct but equal-valued entities in the output.
    /// </summary>
    public static List<LogGroupHistory> ToLogGroupHistory(this List<LogGroupHistoryIOModel> model)
        => model.Select(x => new LogGroupHistory
        {
            LogGroupHistoryID = x.LogGroupHistoryID,
            DeviceMDLogGroupID = x.DeviceMDLogGroupID,
            DeviceID = x.DeviceID,
            Location = x.Location,
            Building = x.Building,
            Floor = x.Floor,
            Room = x.Room,
            Department = x.Department,
            Employee = x.Employee,
            CostCenter = x.CostCenter,
            CompanyCodeID = x.CompanyCodeID,
            FromDateTime = x.FromDateTime,
            ToDateTime = x.ToDateTime,
            Description = x.Description,
            GroupSequence = x.GroupSequence,
            GroupName = x.GroupName,
            UserName = x.UserName,
            DevicePercent = x.DevicePercent,
            IsPhys = x.IsPhys,
            LogGroupID = x.LogGroupID
        }).ToList();
    /// <summary>
    /// Copies the LogGroup's tree-related values (ParentLogGroupID, HasChild) as they are. HasChild
    /// is not recomputed from any children, so the IOModel reports whatever the entity held.
    /// </summary>
    public static LogGroupIOModel ToLogGroupIOModel(this LogGroup entity) => new()
    {
        LogGroupID = entity.LogGroupID,
        ParentLogGroupID = entity.ParentLogGroupID,
        GroupName = entity.GroupName,
        RefID = entity.RefID,
        RefType = entity.RefType,
        IsLocked = entity.IsLocked,
        CanDelete = entity.CanDelete,
        RefSubtype = entity.RefSubtype,
        RefStatus = entity.RefStatus,
        RefSubGrouptype = entity.RefSubGrouptype,
        DeviceMDLogGroupID = entity.DeviceMDLogGroupID,
        CompanyCodeID = entity.CompanyCodeID,
        IsObjectMultiAllocated = entity.IsObjectMultiAllocated,
        DevicePercent = entity.DevicePercent,
        IsPhys = entity.IsPhys,
        IsNWElement = entity.IsNWElement,
        CreateDate = entity.CreateDate,
        CreateBy = entity.CreateBy,
        LastMoveDate = entity.LastMoveDate,
        MovedBy = entity.MovedBy,
        LastUpdate = entity.LastUpdate,
        HasChild = entity.HasChild
    };

    /// <summary>
    /// Inverse of ToLogGroupIOModel over the same twenty-two properties. Flags such as IsLocked and
    /// CanDelete are copied without being enforced, so any rule they imply is left to other code.
    /// </summary>
    public static LogGroup ToLogGroup(this LogGroupIOModel model) => new()
    {
        LogGroupID = model.LogGroupID,
        ParentLogGroupID = model.ParentLogGroupID,
        GroupName = model.GroupName,
        RefID = model.RefID,
        RefType = model.RefType,
        IsLocked = model.IsLocked,
        CanDelete = model.CanDelete,
        RefSubtype = model.RefSubtype,
        RefStatus = model.RefStatus,
        RefSubGrouptype = model.RefSubGrouptype,
        DeviceMDLogGroupID = model.DeviceMDLogGroupID,
        CompanyCodeID = model.CompanyCodeID,
        IsObjectMultiAllocated = model.IsObjectMultiAllocated,
        DevicePercent = model.DevicePercent,
        IsPhys = model.IsPhys,
        IsNWElement = model.IsNWElement,
        CreateDate = model.CreateDate,
        CreateBy = model.CreateBy,
        LastMoveDate = model.LastMoveDate,
        MovedBy = model.MovedBy,
        LastUpdate = model.LastUpdate,
        HasChild = model.HasChild
    };

    /// <summary>
    /// Converts each LogGroup into a new IOModel with the same mapping as the single-object method.
    /// Parent and child relations survive only as ID values, not as object links.
    /// </summary>
    public static List<LogGroupIOModel> ToLogGroupIOModel(this List<LogGroup> entity)
        => entity.Select(x => new LogGroupIOModel
        {
            LogGroupID = x.LogGroupID,
            ParentLogGroupID = x.ParentLogGroupID,
            GroupName = x.GroupName,
            RefID = x.RefID,
            RefType = x.RefType,
            IsLocked = x.IsLocked,
            CanDelete = x.CanDelete,
            RefSubtype = x.RefSubtype,
            RefStatus = x.RefStatus,
            RefSubGrouptype = x.RefSubGrouptype,
            DeviceMDLogGroupID = x.DeviceMDLogGroupID,
            CompanyCodeID = x.CompanyCodeID,
            IsObjectMultiAllocated = x.IsObjectMultiAllocated,
            DevicePercent = x.DevicePercent,
            IsPhys = x.IsPhys,
            IsNWElement = x.IsNWElement,
            CreateDate = x.CreateDate,
            CreateBy = x.CreateBy,
            LastMoveDate = x.LastMoveDate,
            MovedBy = x.MovedBy,
            LastUpdate = x.LastUpdate,
            HasChild = x.HasChild
        }).ToList();

    /// <summary>
    /// List form of ToLogGroup. It returns a new list of new entities in input order and makes no
    /// check for duplicate LogGroupID values.
    /// </summary>
    public static List<LogGroup> ToLogGroup(this List<LogGroupIOModel> model)
        => model.Select(x => new LogGroup
        {
            LogGroupID = x.LogGroupID,
            ParentLogGroupID = x.ParentLogGroupID,
            GroupName = x.GroupName,
            RefID = x.RefID,
            RefType = x.RefType,
            IsLocked = x.IsLocked,
            CanDelete = x.CanDelete,
            RefSubtype = x.RefSubtype,
            RefStatus = x.RefStatus,
            RefSubGrouptype = x.RefSubGrouptype,
            DeviceMDLogGroupID = x.DeviceMDLogGroupID,
            CompanyCodeID = x.CompanyCodeID,
            IsObjectMultiAllocated = x.IsObjectMultiAllocated,
            DevicePercent = x.DevicePercent,
            IsPhys = x.IsPhys,
            IsNWElement = x.IsNWElement,
            CreateDate = x.CreateDate,
            CreateBy = x.CreateBy,
            LastMoveDate = x.LastMoveDate,
            MovedBy = x.MovedBy,
            LastUpdate = x.LastUpdate,
            HasChild = x.HasChild
        }).ToList();
    /// <summary>
    /// Copies the job's status values Processed, ProcessedAt and LastError alongside its
    /// identifiers. Whatever state the entity is in, including a processed job with an error, is
    /// passed through unchanged.
    /// </summary>
    public static LogGroupJobIOModel ToLogGroupJobIOModel(this LogGroupJob entity) => new()
    {
        LogGroupJobID = entity.LogGroupJobID,
        LogGroupID = entity.LogGroupID,
        TargetLogGroupID = entity.TargetLogGroupID,
        HistoryDescription = entity.HistoryDescription,
        CreateDate = entity.CreateDate,
        CreateUser = entity.CreateUser,
        CreateLogOnUser = entity.CreateLogOnUser,
        Processed = entity.Processed,
        ProcessedAt = entity.ProcessedAt,
        LastError = entity.LastError
    };

    /// <summary>
    /// Inverse of ToLogGroupJobIOModel across the same ten properties, so LogGroupID and
    /// TargetLogGroupID keep their distinct meanings after a round trip.
    /// </summary>
    public static LogGroupJob ToLogGroupJob(this LogGroupJobIOModel model) => new()
    {
        LogGroupJobID = model.LogGroupJobID,
        LogGroupID = model.LogGroupID,
        TargetLogGroupID = model.TargetLogGroupID,
        HistoryDescription = model.HistoryDescription,
        CreateDate = model.CreateDate,
        CreateUser = model.CreateUser,
        CreateLogOnUser = model.CreateLogOnUser,
        Processed = model.Processed,
        ProcessedAt = model.ProcessedAt,
        LastError = model.LastError
    };

    /// <summary>
    /// Projects each LogGroupJob into a new IOModel and keeps the input order. For example, a list
    /// of three jobs yields exactly three IOModels.
    /// </summary>
    public static List<LogGroupJobIOModel> ToLogGroupJobIOModel(this List<LogGroupJob> entity)
        => entity.Select(x => new LogGroupJobIOModel
        {
            LogGroupJobID = x.LogGroupJobID,
            LogGroupID = x.LogGroupID,
            TargetLogGroupID = x.TargetLogGroupID,
            HistoryDescription = x.HistoryDescription,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,
            CreateLogOnUser = x.CreateLogOnUser,
            Processed = x.Processed,
            ProcessedAt = x.ProcessedAt,
            LastError = x.LastError
        }).ToList();

    /// <summary>
    /// List form of ToLogGroupJob. A null list makes Select throw ArgumentNullException before any
    /// element is converted.
    /// </summary>
    public static List<LogGroupJob> ToLogGroupJob(this List<LogGroupJobIOModel> model)
        => model.Select(x => new LogGroupJob
        {
            LogGroupJobID = x.LogGroupJobID,
            LogGroupID = x.LogGroupID,
            TargetLogGroupID = x.TargetLogGroupID,
            HistoryDescription = x.HistoryDescription,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,
            CreateLogOnUser = x.CreateLogOnUser,
            Processed = x.Processed,
            ProcessedAt = x.ProcessedAt,
            LastError = x.LastError
        }).ToList();
    /// <summary>
    /// Copies the four country-code properties into a new IOModel. TAPITelephoneCode is assigned as
    /// it is, without any formatting.
    /// </summary>
    public static MSCountryCodeIOModel ToMSCountryCodeIOModel(this MSCountryCode entity) => new()
    {
        MSCountryCodeID = entity.MSCountryCodeID,
        CountryName = entity.CountryName,
        TAPITelephoneCode = entity.TAPITelephoneCode,
        LastUpdate = entity.LastUpdate
    };

    /// <summary>
    /// Inverse of ToMSCountryCodeIOModel. The same four properties copied back mean a round trip
    /// reproduces the original values.
    /// </summary>
    public static MSCountryCode ToMSCountryCode(this MSCountryCodeIOModel model) => new()
    {
        MSCountryCodeID = model.MSCountryCodeID,
        CountryName = model.CountryName,
        TAPITelephoneCode = model.TAPITelephoneCode,
        LastUpdate = model.LastUpdate
    };

    /// <summary>
    /// List form of ToMSCountryCodeIOModel. An empty input list returns an empty list rather than
    /// null.
    /// </summary>
    public static List<MSCountryCodeIOModel> ToMSCountryCodeIOModel(this List<MSCountryCode> entity)
        => entity.Select(x => new MSCountryCodeIOModel
        {
            MSCountryCodeID = x.MSCountryCodeID,
            CountryName = x.CountryName,
            TAPITelephoneCode = x.TAPITelephoneCode,
            LastUpdate = x.LastUpdate
        }).ToList();

    /// <summary>
    /// List form of ToMSCountryCode, returning new entities in input order, with one entity for
    /// each IOModel.
    /// </summary>
    public static List<MSCountryCode> ToMSCountryCode(this List<MSCountryCodeIOModel> model)
        => model.Select(x => new MSCountryCode
        {
            MSCountryCodeID = x.MSCountryCodeID,
            CountryName = x.CountryName,
            TAPITelephoneCode = x.TAPITelephoneCode,
            LastUpdate = x.LastUpdate
        }).ToList();
    /// <summary>
    /// Copies the four language-code properties into a new IOModel. LanguageName and LanguageCode
    /// are copied as separate values and are not derived from each other.
    /// </summary>
    public static MSLanguageCodeIOModel ToMSLanguageCodeIOModel(this MSLanguageCode entity) => new()
    {
        MSLanguageCodeID = entity.MSLanguageCodeID,
        LanguageName = entity.LanguageName,
        LanguageCode = entity.LanguageCode,
        LastUpdate = entity.LastUpdate
    };

    /// <summary>
    /// Inverse of ToMSLanguageCodeIOModel over the same four properties.
    /// </summary>
    public static MSLanguageCode ToMSLanguageCode(this MSLanguageCodeIOModel model) => new()
    {
        MSLanguageCodeID = model.MSLanguageCodeID,
        LanguageName = model.LanguageName,
        LanguageCode = model.LanguageCode,
        LastUpdate = model.LastUpdate
    };

    /// <summary>
    /// Projects each MSLanguageCode into a new IOModel with the same four-property mapping and
    /// preserves the order.
    /// </summary>
    public static List<MSLanguageCodeIOModel> ToMSLanguageCodeIOModel(this List<MSLanguageCode> entity)
        => entity.Select(x => new MSLanguageCodeIOModel
        {
            MSLanguageCodeID = x.MSLanguageCodeID,
            LanguageName = x.LanguageName,
            LanguageCode = x.LanguageCode,
            LastUpdate = x.LastUpdate
        }).ToList();

    /// <summary>
    /// List form of ToMSLanguageCode. A null element in the list throws NullReferenceException
    /// during the eager ToList.
    /// </summary>
    public static List<MSLanguageCode> ToMSLanguageCode(this List<MSLanguageCodeIOModel> model)
        => model.Select(x => new MSLanguageCode
        {
            MSLanguageCodeID = x.MSLanguageCodeID,
            LanguageName = x.LanguageName,
            LanguageCode = x.LanguageCode,
            LastUpdate = x.LastUpdate
        }).ToList();
    /// <summary>
    /// Copies the seventeen network-access properties, including the DHCP lease values and the DNS
    /// server and suffix lists. Each list-like value is assigned as one property, not parsed or
    /// split.
    /// </summary>
    public static NWAccessIOModel ToNWAccessIOModel(this NWAccess entity) => new()
    {
        NWAccessID = entity.NWAccessID,
        DeviceID = entity.DeviceID,
        MACAddress = entity.MACAddress,
        DNSHost = entity.DNSHost,
        DNSDomain = entity.DNSDomain,
        WINS1 = entity.WINS1,
        WINS2 = entity.WINS2,
        Gateway = entity.Gateway,
        Descr = entity.Descr,
        DHCPEnabled = entity.DHCPEnabled,
        DHCPLeaseExpires = entity.DHCPLeaseExpires,
        DHCPLeaseObtained = entity.DHCPLeaseObtained,
        DHCPServer = entity.DHCPServer,
        NodeType = entity.NodeType,
        DNSSuffixlist = entity.DNSSuffixlist,
        DNSServerlist = entity.DNSServerlist,
        DHCPClassID = entity.DHCPClassID
    };

    /// <summary>
    /// Inverse of ToNWAccessIOModel over the same seventeen properties, keeping DeviceID so the
    /// access record stays tied to its device after conversion.
    /// </summary>
    public static NWAccess ToNWAccess(this NWAccessIOModel model) => new()
    {
        NWAccessID = model.NWAccessID,
        DeviceID = model.DeviceID,
        MACAddress = model.MACAddress,
        DNSHost = model.DNSHost,
        DNSDomain = model.DNSDomain,
        WINS1 = model.WINS1,
        WINS2 = model.WINS2,
        Gateway = model.Gateway,
        Descr = model.Descr,
        DHCPEnabled = model.DHCPEnabled,
        DHCPLeaseExpires = model.DHCPLeaseExpires,
        DHCPLeaseObtained = model.DHCPLeaseObtained,
        DHCPServer = model.DHCPServer,
        NodeType = model.NodeType,
        DNSSuffixlist = model.DNSSuffixlist,
        DNSServerlist = model.DNSServerlist,
        DHCPClassID = model.DHCPClassID
    };
}
