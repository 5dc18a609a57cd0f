/*
 * Converts software inventory records between the business-layer IO model types and the entity
 * types, one property at a time, through static extension methods on a partial class. Nine record
 * kinds appear here. Seven of them (networking result, networking type, online catalog download,
 * OS admin group member, OS local user, page file usage and product catalog) each have four
 * mappers: a single-object mapper in each direction and a list mapper in each direction. Each list
 * mapper applies the same assignments to every element through LINQ Select and collects the
 * results with ToList. SWNetworkingFilter and SWProduct each have one mapper here, in one
 * direction. No state is shared and no call order is needed, because every call only reads its
 * input's properties and returns newly constructed objects.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{
  /// <summary>
  /// Builds a new entity list with the same length and order as the input, one SWNetworkingFilter
  /// per element with ten properties assigned from it. For example, a list of three IO models
  /// yields three entities, and the first is built from the first model. An empty list yields an
  /// empty list. A null list makes Select throw ArgumentNullException, and a null element throws
  /// NullReferenceException when its properties are read.
  /// </summary>
  public static List<SWNetworkingFilter> ToSWNetworkingFilter(this List<SWNetworkingFilterIOModel> model)
  {
    // ToList runs the projection at once, so adding or removing items in the input list afterwards
    // does not change the returned list. Any filter property not named in the initializer keeps
    // whatever the parameterless constructor gives it.
    return model.Select(x => new SWNetworkingFilter
    {
      SWNetworkingFilterID = x.SWNetworkingFilterID,
      SWNetworkingTypeID = x.SWNetworkingTypeID,
      ProdName = x.ProdName,
      IsSystem = x.IsSystem,
      IsActive = x.IsActive,
      IsAlternativeProdName = x.IsAlternativeProdName,
      AlternativeProdName = x.AlternativeProdName,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// Maps one result entity to its IO model by assigning eight properties, including the filter,
  /// type and product catalog IDs and the IsExcluded flag. A null entity throws
  /// NullReferenceException on the first property read.
  /// </summary>
  public static SWNetworkingResultIOModel ToSWNetworkingResultIOModel(this SWNetworkingResult entity)
  {
    return new SWNetworkingResultIOModel
    {
      SWNetworkingResultID = entity.SWNetworkingResultID,
      SWNetworkingFilterID = entity.SWNetworkingFilterID,
      SWNetworkingTypeID = entity.SWNetworkingTypeID,
      SWProductCatalogID = entity.SWProductCatalogID,
      IsExcluded = entity.IsExcluded,
      LastUpdate = entity.LastUpdate,
      LastUpdateUser = entity.LastUpdateUser,
      LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// Reverse of ToSWNetworkingResultIOModel over the same eight properties. An entity taken to an
  /// IO model and back therefore carries the same values for those eight, as long as the properties
  /// store what they are given.
  /// </summary>
  public static SWNetworkingResult ToSWNetworkingResult(this SWNetworkingResultIOModel model)
  {
    return new SWNetworkingResult
    {
      SWNetworkingResultID = model.SWNetworkingResultID,
      SWNetworkingFilterID = model.SWNetworkingFilterID,
      SWNetworkingTypeID = model.SWNetworkingTypeID,
      SWProductCatalogID = model.SWProductCatalogID,
      IsExcluded = model.IsExcluded,
      LastUpdate = model.LastUpdate,
      LastUpdateUser = model.LastUpdateUser,
      LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// Shares its name with the single-object overload, and the compiler picks this one when the
  /// receiver is a List&lt;SWNetworkingResult&gt;. An array or other IEnumerable of results binds
  /// to neither of these overloads and must first be turned into a List.
  /// </summary>
  public static List<SWNetworkingResultIOModel> ToSWNetworkingResultIOModel(this List<SWNetworkingResult> entity)
  {
    // Repeats the single-object assignments inline instead of calling that mapper. A property
    // added to one mapper must also be added here, or single and list results will differ.
    return entity.Select(x => new SWNetworkingResultIOModel
    {
      SWNetworkingResultID = x.SWNetworkingResultID,
      SWNetworkingFilterID = x.SWNetworkingFilterID,
      SWNetworkingTypeID = x.SWNetworkingTypeID,
      SWProductCatalogID = x.SWProductCatalogID,
      IsExcluded = x.IsExcluded,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// Turns IO models into entities element by element, in input order. For example, a list of two
  /// models yields two new SWNetworkingResult objects. A null element throws when its properties
  /// are read, and the exception stops the whole conversion, so no partial list is returned.
  /// </summary>
  public static List<SWNetworkingResult> ToSWNetworkingResult(this List<SWNetworkingResultIOModel> model)
  {
    return model.Select(x => new SWNetworkingResult
    {
      SWNetworkingResultID = x.SWNetworkingResultID,
      SWNetworkingFilterID = x.SWNetworkingFilterID,
      SWNetworkingTypeID = x.SWNetworkingTypeID,
      SWProductCatalogID = x.SWProductCatalogID,
      IsExcluded = x.IsExcluded,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// Carries only two properties for a networking type: its ID and NetworkingTypeName.
  /// </summary>
  public static SWNetworkingTypeIOModel ToSWNetworkingTypeIOModel(this SWNetworkingType entity)
  {
    return new SWNetworkingTypeIOModel
    {
      SWNetworkingTypeID = entity.SWNetworkingTypeID,
      NetworkingTypeName = entity.NetworkingTypeName,
    };
  }

  /// <summary>
  /// Reads the same two properties that ToSWNetworkingTypeIOModel writes, so the two mappers invert
  /// each other for those values.
  /// </summary>
  public static SWNetworkingType ToSWNetworkingType(this SWNetworkingTypeIOModel model)
  {
    return new SWNetworkingType
    {
      SWNetworkingTypeID = model.SWNetworkingTypeID,
      NetworkingTypeName = model.NetworkingTypeName,
    };
  }

  /// <summary>
  /// Returns a new list of IO models in the input's order. An empty input gives an empty list, and
  /// a null input makes Select throw.
  /// </summary>
  public static List<SWNetworkingTypeIOModel> ToSWNetworkingTypeIOModel(this List<SWNetworkingType> entity)
  {
    return entity.Select(x => new SWNetworkingTypeIOModel
    {
      SWNetworkingTypeID = x.SWNetworkingTypeID,
      NetworkingTypeName = x.NetworkingTypeName,
    }).ToList();
  }

  /// <summary>
  /// Each element becomes a separate SWNetworkingType. Two elements with the same
  /// SWNetworkingTypeID therefore produce two distinct entities, with no merging or duplicate
  /// check.
  /// </summary>
  public static List<SWNetworkingType> ToSWNetworkingType(this List<SWNetworkingTypeIOModel> model)
  {
    return model.Select(x => new SWNetworkingType
    {
      SWNetworkingTypeID = x.SWNetworkingTypeID,
      NetworkingTypeName = x.NetworkingTypeName,
    }).ToList();
  }

  /// <summary>
  /// Assigns eight properties of an online catalog download row, among them FCSSWCatalogID and
  /// DownloadDate, without any parsing or validation. For example, a null ProdVersion stays null in
  /// the IO model.
  /// </summary>
  public static SWOnlineCatalogDLIOModel ToSWOnlineCatalogDLIOModel(this SWOnlineCatalogDL entity)
  {
    return new SWOnlineCatalogDLIOModel
    {
      SWOnlineCatalogDLID = entity.SWOnlineCatalogDLID,
      ProdName = entity.ProdName,
      ProdVersion = entity.ProdVersion,
      ProdLanguage = entity.ProdLanguage,
      ProdVendor = entity.ProdVendor,
      CategoryName = entity.CategoryName,
      FCSSWCatalogID = entity.FCSSWCatalogID,
      DownloadDate = entity.DownloadDate,
    };
  }

  /// <summary>
  /// Builds the entity from the same eight properties that ToSWOnlineCatalogDLIOModel reads, so the
  /// two stay in step only while both initializers list the same names.
  /// </summary>
  public static SWOnlineCatalogDL ToSWOnlineCatalogDL(this SWOnlineCatalogDLIOModel model)
  {
    return new SWOnlineCatalogDL
    {
      SWOnlineCatalogDLID = model.SWOnlineCatalogDLID,
      ProdName = model.ProdName,
      ProdVersion = model.ProdVersion,
      ProdLanguage = model.ProdLanguage,
      ProdVendor = model.ProdVendor,
      CategoryName = model.CategoryName,
      FCSSWCatalogID = model.FCSSWCatalogID,
      DownloadDate = model.DownloadDate,
    };
  }

  /// <summary>
  /// Projects each download entity with the same assignments as the single-object mapper. The
  /// output has one IO model per input element, in the same order.
  /// </summary>
  public static List<SWOnlineCatalogDLIOModel> ToSWOnlineCatalogDLIOModel(this List<SWOnlineCatalogDL> entity)
  {
    return entity.Select(x => new SWOnlineCatalogDLIOModel
    {
      SWOnlineCatalogDLID = x.SWOnlineCatalogDLID,
      ProdName = x.ProdName,
      ProdVersion = x.ProdVersion,
      ProdLanguage = x.ProdLanguage,
      ProdVendor = x.ProdVendor,
      CategoryName = x.CategoryName,
      FCSSWCatalogID = x.FCSSWCatalogID,
      DownloadDate = x.DownloadDate,
    }).ToList();
  }

  /// <summary>
  /// A null list throws ArgumentNullException before any element is read. A list of five models
  /// yields five entities.
  /// </summary>
  public static List<SWOnlineCatalogDL> ToSWOnlineCatalogDL(this List<SWOnlineCatalogDLIOModel> model)
  {
    return model.Select(x => new SWOnlineCatalogDL
    {
      SWOnlineCatalogDLID = x.SWOnlineCatalogDLID,
      ProdName = x.ProdName,
      ProdVersion = x.ProdVersion,
      ProdLanguage = x.ProdLanguage,
      ProdVendor = x.ProdVendor,
      CategoryName = x.CategoryName,
      FCSSWCatalogID = x.FCSSWCatalogID,
      DownloadDate = x.DownloadDate,
    }).ToList();
  }

  /// <summary>
  /// Assigns seven properties of an OS admin group membership, tying MemberName and AdminGroupName
  /// to a DeviceID and carrying the three LastUpdate audit fields unchanged.
  /// </summary>
  public static SWOSAdminGroupMemberIOModel ToSWOSAdminGroupMemberIOModel(this SWOSAdminGroupMember entity)
  {
    return new SWOSAdminGroupMemberIOModel
    {
      SWOSAdminGroupMemberID = entity.SWOSAdminGroupMemberID,
      DeviceID = entity.DeviceID,
      MemberName = entity.MemberName,
      AdminGroupName = entity.AdminGroupName,
      LastUpdate = entity.LastUpdate,
      LastUpdateUser = entity.LastUpdateUser,
      LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// No lookup or normalization happens: the names are assigned exactly as the IO model holds them,
  /// so differences in case or spacing survive into the entity.
  /// </summary>
  public static SWOSAdminGroupMember ToSWOSAdminGroupMember(this SWOSAdminGroupMemberIOModel model)
  {
    return new SWOSAdminGroupMember
    {
      SWOSAdminGroupMemberID = model.SWOSAdminGroupMemberID,
      DeviceID = model.DeviceID,
      MemberName = model.MemberName,
      AdminGroupName = model.AdminGroupName,
      LastUpdate = model.LastUpdate,
      LastUpdateUser = model.LastUpdateUser,
      LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// Projects each membership entity to an IO model in order. Repeated memberships for one device
  /// stay as separate elements.
  /// </summary>
  public static List<SWOSAdminGroupMemberIOModel> ToSWOSAdminGroupMemberIOModel(this List<SWOSAdminGroupMember> entity)
  {
    return entity.Select(x => new SWOSAdminGroupMemberIOModel
    {
      SWOSAdminGroupMemberID = x.SWOSAdminGroupMemberID,
      DeviceID = x.DeviceID,
      MemberName = x.MemberName,
      AdminGroupName = x.AdminGroupName,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// Builds one entity per IO model with the same seven assignments used by ToSWOSAdminGroupMember.
  /// </summary>
  public static List<SWOSAdminGroupMember> ToSWOSAdminGroupMember(this List<SWOSAdminGroupMemberIOModel> model)
  {
    return model.Select(x => new SWOSAdminGroupMember
    {
      SWOSAdminGroupMemberID = x.SWOSAdminGroupMemberID,
      DeviceID = x.DeviceID,
      MemberName = x.MemberName,
      AdminGroupName = x.AdminGroupName,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// Assigns ten properties of a local OS account, including the PwdNeverExpires and Disabled flags
  /// and Privileges, alongside the three LastUpdate audit fields.
  /// </summary>
  public static SWOSLocalUserIOModel ToSWOSLocalUserIOModel(this SWOSLocalUser entity)
  {
    return new SWOSLocalUserIOModel
    {
      SWOSLocalUserID = entity.SWOSLocalUserID,
      DeviceID = entity.DeviceID,
      UserName = entity.UserName,
      Comment = entity.Comment,
      PwdNeverExpires = entity.PwdNeverExpires,
      Disabled = entity.Disabled,
      Privileges = entity.Privileges,
      LastUpdate = entity.LastUpdate,
      LastUpdateUser = entity.LastUpdateUser,
      LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// Reverse of ToSWOSLocalUserIOModel over the same ten properties. Comment, Privileges and the
  /// flags reach the entity exactly as given.
  /// </summary>
  public static SWOSLocalUser ToSWOSLocalUser(this SWOSLocalUserIOModel model)
  {
    return new SWOSLocalUser
    {
      SWOSLocalUserID = model.SWOSLocalUserID,
      DeviceID = model.DeviceID,
      UserName = model.UserName,
      Comment = model.Comment,
      PwdNeverExpires = model.PwdNeverExpires,
      Disabled = model.Disabled,
      Privileges = model.Privileges,
      LastUpdate = model.LastUpdate,
      LastUpdateUser = model.LastUpdateUser,
      LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };
  }

  /// <summary>
  /// Output order matches input order, and an empty list of local users gives an empty result list.
  /// </summary>
  public static List<SWOSLocalUserIOModel> ToSWOSLocalUserIOModel(this List<SWOSLocalUser> entity)
  {
    return entity.Select(x => new SWOSLocalUserIOModel
    {
      SWOSLocalUserID = x.SWOSLocalUserID,
      DeviceID = x.DeviceID,
      UserName = x.UserName,
      Comment = x.Comment,
      PwdNeverExpires = x.PwdNeverExpires,
      Disabled = x.Disabled,
      Privileges = x.Privileges,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// A null element stops the conversion with NullReferenceException, and no partial list is
  /// returned.
  /// </summary>
  public static List<SWOSLocalUser> ToSWOSLocalUser(this List<SWOSLocalUserIOModel> model)
  {
    return model.Select(x => new SWOSLocalUser
    {
      SWOSLocalUserID = x.SWOSLocalUserID,
      DeviceID = x.DeviceID,
      UserName = x.UserName,
      Comment = x.Comment,
      PwdNeverExpires = x.PwdNeverExpires,
      Disabled = x.Disabled,
      Privileges = x.Privileges,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
    }).ToList();
  }

  /// <summary>
  /// AllocatedBaseSize, CurrentUsage and PeakUsage are assigned as they are, with no scaling, unit
  /// change or check that current usage stays below peak.
  /// </summary>
  public static SWPageFileUsageIOModel ToSWPageFileUsageIOModel(this SWPageFileUsage entity)
  {
    return new SWPageFileUsageIOModel
    {
      SWPageFileUsageID = entity.SWPageFileUsageID,
      DeviceID = entity.DeviceID,
      PageFileName = entity.PageFileName,
      AllocatedBaseSize = entity.AllocatedBaseSize,
      CurrentUsage = entity.CurrentUsage,
      PeakUsage = entity.PeakUsage,
      InstallDate = entity.InstallDate,
      IsTempPageFile = entity.IsTempPageFile,
    };
  }

  /// <summary>
  /// Builds a page file entity from the same eight properties that the IO model mapper reads,
  /// including InstallDate and the IsTempPageFile flag.
  /// </summary>
  public static SWPageFileUsage ToSWPageFileUsage(this SWPageFileUsageIOModel model)
  {
    return new SWPageFileUsage
    {
      SWPageFileUsageID = model.SWPageFileUsageID,
      DeviceID = model.DeviceID,
      PageFileName = model.PageFileName,
      AllocatedBaseSize = model.AllocatedBaseSize,
      CurrentUsage = model.CurrentUsage,
      PeakUsage = model.PeakUsage,
      InstallDate = model.InstallDate,
      IsTempPageFile = model.IsTempPageFile,
    };
  }

  /// <summary>
  /// One IO model per page file entity, in order. A device with two page files gives two elements
  /// sharing the same DeviceID.
  /// </summary>
  public static List<SWPageFileUsageIOModel> ToSWPageFileUsageIOModel(this List<SWPageFileUsage> entity)
  {
    return entity.Select(x => new SWPageFileUsageIOModel
    {
      SWPageFileUsageID = x.SWPageFileUsageID,
      DeviceID = x.DeviceID,
      PageFileName = x.PageFileName,
      AllocatedBaseSize = x.AllocatedBaseSize,
      CurrentUsage = x.CurrentUsage,
      PeakUsage = x.PeakUsage,
      InstallDate = x.InstallDate,
      IsTempPageFile = x.IsTempPageFile,
    }).ToList();
  }

  /// <summary>
  /// Uses the same eight assignments as ToSWPageFileUsage, repeated inline.
  /// </summary>
  public static List<SWPageFileUsage> ToSWPageFileUsage(this List<SWPageFileUsageIOModel> model)
  {
    return model.Select(x => new SWPageFileUsage
    {
      SWPageFileUsageID = x.SWPageFileUsageID,
      DeviceID = x.DeviceID,
      PageFileName = x.PageFileName,
      AllocatedBaseSize = x.AllocatedBaseSize,
      CurrentUsage = x.CurrentUsage,
      PeakUsage = x.PeakUsage,
      InstallDate = x.InstallDate,
      IsTempPageFile = x.IsTempPageFile,
    }).ToList();
  }

  /// <summary>
  /// Assigns fourteen properties of a product catalog row, from SWProductCatalogID and SWCatalogID
  /// through IsExcluded, the three LastUpdate audit fields and FOCUploaded.
  /// </summary>
  public static SWProductCatalogIOModel ToSWProductCatalogIOModel(this SWProductCatalog entity)
  {
    return new SWProductCatalogIOModel
    {
      SWProductCatalogID = entity.SWProductCatalogID,
      SWCatalogID = entity.SWCatalogID,
      ProdName = entity.ProdName,
      ProdVersion = entity.ProdVersion,
      ProdLanguage = entity.ProdLanguage,
      ProdVendor = entity.ProdVendor,
      CategoryNo = entity.CategoryNo,
      Descr = entity.Descr,
      CreateDate = entity.CreateDate,
      IsExcluded = entity.IsExcluded,
      LastUpdate = entity.LastUpdate,
      LastUpdateUser = entity.LastUpdateUser,
      LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
      FOCUploaded = entity.FOCUploaded,
    };
  }

  /// <summary>
  /// Reverse of ToSWProductCatalogIOModel over the same fourteen properties. CreateDate and
  /// LastUpdate reach the entity unchanged, without being reset to the current time.
  /// </summary>
  public static SWProductCatalog ToSWProductCatalog(this SWProductCatalogIOModel model)
  {
    return new SWProductCatalog
    {
      SWProductCatalogID = model.SWProductCatalogID,
      SWCatalogID = model.SWCatalogID,
      ProdName = model.ProdName,
      ProdVersion = model.ProdVersion,
      ProdLanguage = model.ProdLanguage,
      ProdVendor = model.ProdVendor,
      CategoryNo = model.CategoryNo,
      Descr = model.Descr,
      CreateDate = model.CreateDate,
      IsExcluded = model.IsExcluded,
      LastUpdate = model.LastUpdate,
      LastUpdateUser = model.LastUpdateUser,
      LastUpdateLogOnUser = model.LastUpdateLogOnUser,
      FOCUploaded = model.FOCUploaded,
    };
  }

  /// <summary>
  /// Projects each catalog entity to an IO model. A catalog list of ten entries yields ten models
  /// in the same order.
  /// </summary>
  public static List<SWProductCatalogIOModel> ToSWProductCatalogIOModel(this List<SWProductCatalog> entity)
  {
    return entity.Select(x => new SWProductCatalogIOModel
    {
      SWProductCatalogID = x.SWProductCatalogID,
      SWCatalogID = x.SWCatalogID,
      ProdName = x.ProdName,
      ProdVersion = x.ProdVersion,
      ProdLanguage = x.ProdLanguage,
      ProdVendor = x.ProdVendor,
      CategoryNo = x.CategoryNo,
      Descr = x.Descr,
      CreateDate = x.CreateDate,
      IsExcluded = x.IsExcluded,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
      FOCUploaded = x.FOCUploaded,
    }).ToList();
  }

  /// <summary>
  /// Builds one SWProductCatalog per IO model. Two models with equal SWProductCatalogID values
  /// become two separate entities.
  /// </summary>
  public static List<SWProductCatalog> ToSWProductCatalog(this List<SWProductCatalogIOModel> model)
  {
    return model.Select(x => new SWProductCatalog
    {
      SWProductCatalogID = x.SWProductCatalogID,
      SWCatalogID = x.SWCatalogID,
      ProdName = x.ProdName,
      ProdVersion = x.ProdVersion,
      ProdLanguage = x.ProdLanguage,
      ProdVendor = x.ProdVendor,
      CategoryNo = x.CategoryNo,
      Descr = x.Descr,
      CreateDate = x.CreateDate,
      IsExcluded = x.IsExcluded,
      LastUpdate = x.LastUpdate,
      LastUpdateUser = x.LastUpdateUser,
      LastUpdateLogOnUser = x.LastUpdateLogOnUser,
      FOCUploaded = x.FOCUploaded,
    }).ToList();
  }

  /// <summary>
  /// Assigns twenty-eight properties of an installed product, covering install details, OS fields,
  /// Linux firmware and kernel fields, SQL Server collation and instance name, FileSize and the
  /// audit fields. Every field is assigned regardless of platform, so a Linux or SQL field holds
  /// whatever the entity holds, including null. A null entity throws NullReferenceException on the
  /// first read.
  /// </summary>
  public static SWProductIOModel ToSWProductIOModel(this SWProduct entity)
  {
    return new SWProductIOModel
    {
      SWProductID = entity.SWProductID,
      DeviceID = entity.DeviceID,
      SWProductCatalogID = entity.SWProductCatalogID,
      ProductKey = entity.ProductKey,
      BuildNo = entity.BuildNo,
      SerialNo = entity.SerialNo,
      IDNumber = entity.IDNumber,
      InstDir = entity.InstDir,
      UninstallString = entity.UninstallString,
      InstDate = entity.InstDate,
      ProductID = entity.ProductID,
      OSArchitecture = entity.OSArchitecture,
      OSReleaseID = entity.OSReleaseID,
      OSDataExecutionProtection = entity.OSDataExecutionProtection,
      TimeZone = entity.TimeZone,
      CountryName = entity.CountryName,
      CodeSet = entity.CodeSet,
      Linux_Firmware = entity.Linux_Firmware,
      Linux_FirmwareVersion = entity.Linux_FirmwareVersion,
      Linux_FirmwareDescription = entity.Linux_FirmwareDescription,
      Linux_Kernel = entity.Linux_Kernel,
      Linux_KernelVersion = entity.Linux_KernelVersion,
      SQLCollation = entity.SQLCollation,
      SQLInstanceName = entity.SQLInstanceName,
      FileSize = entity.FileSize,
      LastUpdate = entity.LastUpdate,
      LastUpdateUser = entity.LastUpdateUser,
      LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };
  }
}
