/*
 * Converts between persisted records (SWProduct, SWServerFeature, SWWindowsUpdate, TermsOfPayment,
 * TextGroup, Unit, UserAdmin) and their IOModel counterparts, and turns Active Directory user
 * records into response models. Each conversion builds a fresh target object with an object
 * initializer that assigns the source's properties by name, with no field computed, filtered or
 * validated along the way. The List overloads project every element with LINQ Select and
 * materialize it at once with ToList, so output order and count match the input. All methods are
 * static, keep no fields between calls and need no call order, so any one of them can be used on
 * its own.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.ActiveDirectory.Classes;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

    public static partial class Extensions
    {

        /// <summary>
        /// Builds an SWProduct from one SWProductIOModel by copying the 28 listed properties
        /// straight across. The extension method can be called on a null receiver, in which case
        /// the first read of model.SWProductID throws NullReferenceException. Any SWProduct
        /// property not named here keeps whatever its constructor gives it. Because an overload
        /// with the same name takes a List&lt;SWProductIOModel&gt;, the compiler picks between them
        /// by the receiver's static type.
        /// </summary>
        public static SWProduct ToSWProduct(this SWProductIOModel model)
            => new SWProduct
            {
                SWProductID = model.SWProductID,
                DeviceID = model.DeviceID,
                SWProductCatalogID = model.SWProductCatalogID,
                ProductKey = model.ProductKey,
                BuildNo = model.BuildNo,
                SerialNo = model.SerialNo,
                IDNumber = model.IDNumber,
                InstDir = model.InstDir,
                UninstallString = model.UninstallString,
                InstDate = model.InstDate,
                ProductID = model.ProductID,
                OSArchitecture = model.OSArchitecture,
                OSReleaseID = model.OSReleaseID,
                OSDataExecutionProtection = model.OSDataExecutionProtection,
                TimeZone = model.TimeZone,
                CountryName = model.CountryName,
                CodeSet = model.CodeSet,
                Linux_Firmware = model.Linux_Firmware,
                Linux_FirmwareVersion = model.Linux_FirmwareVersion,
                Linux_FirmwareDescription = model.Linux_FirmwareDescription,
                Linux_Kernel = model.Linux_Kernel,
                Linux_KernelVersion = model.Linux_KernelVersion,
                SQLCollation = model.SQLCollation,
                SQLInstanceName = model.SQLInstanceName,
                FileSize = model.FileSize,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

        /// <summary>
        /// Turns a list of SWProduct entities into IO models, one per element. The receiver must be
        /// a List&lt;SWProduct&gt;, so an array or another IEnumerable needs ToList first. A null
        /// list makes Select throw ArgumentNullException, and a null element inside the list throws
        /// NullReferenceException inside the lambda while ToList is enumerating.
        /// </summary>
        public static System.Collections.Generic.List<SWProductIOModel> ToSWProductIOModel(this System.Collections.Generic.List<SWProduct> entity) {
            // The lambda repeats the 28 assignments used by the single-item SWProduct mapper
            // instead of calling a per-item method, so a property added to either type must be
            // added here and in the other mappers by hand. ToList runs the projection immediately,
            // so three entities in give a new list of three IO models in the same order, and an
            // empty list gives an empty list.
            return entity.Select(x => new SWProductIOModel {
                SWProductID = x.SWProductID,
                DeviceID = x.DeviceID,
                SWProductCatalogID = x.SWProductCatalogID,
                ProductKey = x.ProductKey,
                BuildNo = x.BuildNo,
                SerialNo = x.SerialNo,
                IDNumber = x.IDNumber,
                InstDir = x.InstDir,
                UninstallString = x.UninstallString,
                InstDate = x.InstDate,
                ProductID = x.ProductID,
                OSArchitecture = x.OSArchitecture,
                OSReleaseID = x.OSReleaseID,
                OSDataExecutionProtection = x.OSDataExecutionProtection,
                TimeZone = x.TimeZone,
                CountryName = x.CountryName,
                CodeSet = x.CodeSet,
                Linux_Firmware = x.Linux_Firmware,
                Linux_FirmwareVersion = x.Linux_FirmwareVersion,
                Linux_FirmwareDescription = x.Linux_FirmwareDescription,
                Linux_Kernel = x.Linux_Kernel,
                Linux_KernelVersion = x.Linux_KernelVersion,
                SQLCollation = x.SQLCollation,
                SQLInstanceName = x.SQLInstanceName,
                FileSize = x.FileSize,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Reverse of the list mapper above: turns a List&lt;SWProductIOModel&gt; into a new
        /// List&lt;SWProduct&gt;, with the same null and empty-list behaviour.
        /// </summary>
        public static System.Collections.Generic.List<SWProduct> ToSWProduct(this System.Collections.Generic.List<SWProductIOModel> model) {
            // Each element gets the same 28 assignments as the single-item ToSWProduct, so the two
            // bodies must list the same properties to give the same result for one item and for a
            // list holding that item.
            return model.Select(x => new SWProduct{
                SWProductID = x.SWProductID,
                DeviceID = x.DeviceID,
                SWProductCatalogID = x.SWProductCatalogID,
                ProductKey = x.ProductKey,
                BuildNo = x.BuildNo,
                SerialNo = x.SerialNo,
                IDNumber = x.IDNumber,
                InstDir = x.InstDir,
                UninstallString = x.UninstallString,
                InstDate = x.InstDate,
                ProductID = x.ProductID,
                OSArchitecture = x.OSArchitecture,
                OSReleaseID = x.OSReleaseID,
                OSDataExecutionProtection = x.OSDataExecutionProtection,
                TimeZone = x.TimeZone,
                CountryName = x.CountryName,
                CodeSet = x.CodeSet,
                Linux_Firmware = x.Linux_Firmware,
                Linux_FirmwareVersion = x.Linux_FirmwareVersion,
                Linux_FirmwareDescription = x.Linux_FirmwareDescription,
                Linux_Kernel = x.Linux_Kernel,
                Linux_KernelVersion = x.Linux_KernelVersion,
                SQLCollation = x.SQLCollation,
                SQLInstanceName = x.SQLInstanceName,
                FileSize = x.FileSize,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Copies the five properties of one SWServerFeature into a new IO model. FeatureParentID
        /// is passed on unchanged, so any parent link between features stays a plain value and is
        /// not looked up or checked here.
        /// </summary>
        public static SWServerFeatureIOModel ToSWServerFeatureIOModel(this SWServerFeature entity)
            => new SWServerFeatureIOModel
            {
                SWServerFeatureID = entity.SWServerFeatureID,
                DeviceID = entity.DeviceID,
                FeatureID = entity.FeatureID,
                FeatureName = entity.FeatureName,
                FeatureParentID = entity.FeatureParentID
            };

        /// <summary>
        /// Reverse of the previous mapper: the five SWServerFeature properties are taken from the
        /// IO model as they are. A null model throws NullReferenceException on the first property
        /// read.
        /// </summary>
        public static SWServerFeature ToSWServerFeature(this SWServerFeatureIOModel model)
            => new SWServerFeature
            {
                SWServerFeatureID = model.SWServerFeatureID,
                DeviceID = model.DeviceID,
                FeatureID = model.FeatureID,
                FeatureName = model.FeatureName,
                FeatureParentID = model.FeatureParentID
            };

        /// <summary>
        /// Maps a List&lt;SWServerFeature&gt; to IO models element by element; a null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static System.Collections.Generic.List<SWServerFeatureIOModel> ToSWServerFeatureIOModel(this System.Collections.Generic.List<SWServerFeature> entity) {
            // ToList materializes right away, so later changes to the source list do not alter the
            // returned list; two features in give two IO models out, in input order.
            return entity.Select(x => new SWServerFeatureIOModel{
                SWServerFeatureID = x.SWServerFeatureID,
                DeviceID = x.DeviceID,
                FeatureID = x.FeatureID,
                FeatureName = x.FeatureName,
                FeatureParentID = x.FeatureParentID
            }).ToList();
        }

        /// <summary>
        /// List form of ToSWServerFeature, chosen by the compiler when the receiver is a
        /// List&lt;SWServerFeatureIOModel&gt;.
        /// </summary>
        public static System.Collections.Generic.List<SWServerFeature> ToSWServerFeature(this System.Collections.Generic.List<SWServerFeatureIOModel> model) {
            // Repeats the single-item assignments inline; keep both in step when the feature types
            // gain a property.
            return model.Select(x => new SWServerFeature{
                SWServerFeatureID = x.SWServerFeatureID,
                DeviceID = x.DeviceID,
                FeatureID = x.FeatureID,
                FeatureName = x.FeatureName,
                FeatureParentID = x.FeatureParentID
            }).ToList();
        }

        /// <summary>
        /// Copies the Windows Update settings of one device into an IO model. Paired values such as
        /// DetectionFrequencyEnabled with DetectionFrequency, and RebootRelaunchTimeoutEnabled with
        /// RebootRelaunchTimeout, are copied as two separate properties, so a value is passed on
        /// whether or not its flag is set.
        /// </summary>
        public static SWWindowsUpdateIOModel ToSWWindowsUpdateIOModel(this SWWindowsUpdate entity)
            => new SWWindowsUpdateIOModel
            {
                SWWindowsUpdateID = entity.SWWindowsUpdateID,
                DeviceID = entity.DeviceID,
                WUServer = entity.WUServer,
                WUStatusServer = entity.WUStatusServer,
                AUOptions = entity.AUOptions,
                DetectionFrequencyEnabled = entity.DetectionFrequencyEnabled,
                DetectionFrequency = entity.DetectionFrequency,
                NoAutoRebootWithLoggedOnUsers = entity.NoAutoRebootWithLoggedOnUsers,
                NoAutoUpdate = entity.NoAutoUpdate,
                RebootRelaunchTimeoutEnabled = entity.RebootRelaunchTimeoutEnabled,
                RebootRelaunchTimeout = entity.RebootRelaunchTimeout,
                ScheduledInstallDay = entity.ScheduledInstallDay,
                ScheduledInstallTime = entity.ScheduledInstallTime,
                UseWUServer = entity.UseWUServer
            };

        /// <summary>
        /// Reverse mapping for one settings record; the same fourteen properties go back into a new
        /// SWWindowsUpdate, with no check on the scheduled day or time values.
        /// </summary>
        public static SWWindowsUpdate ToSWWindowsUpdate(this SWWindowsUpdateIOModel model)
            => new SWWindowsUpdate
            {
                SWWindowsUpdateID = model.SWWindowsUpdateID,
                DeviceID = model.DeviceID,
                WUServer = model.WUServer,
                WUStatusServer = model.WUStatusServer,
                AUOptions = model.AUOptions,
                DetectionFrequencyEnabled = model.DetectionFrequencyEnabled,
                DetectionFrequency = model.DetectionFrequency,
                NoAutoRebootWithLoggedOnUsers = model.NoAutoRebootWithLoggedOnUsers,
                NoAutoUpdate = model.NoAutoUpdate,
                RebootRelaunchTimeoutEnabled = model.RebootRelaunchTimeoutEnabled,
                RebootRelaunchTimeout = model.RebootRelaunchTimeout,
                ScheduledInstallDay = model.ScheduledInstallDay,
                ScheduledInstallTime = model.ScheduledInstallTime,
                UseWUServer = model.UseWUServer
            };

        /// <summary>
        /// Projects every SWWindowsUpdate in the list; a null element throws NullReferenceException
        /// when ToList reaches it, and no partial list is returned.
        /// </summary>
        public static System.Collections.Generic.List<SWWindowsUpdateIOModel> ToSWWindowsUpdateIOModel(this System.Collections.Generic.List<SWWindowsUpdate> entity) {
            // The lambda carries the same fourteen assignments as the single-item mapper; an empty
            // input list gives an empty output list of count zero.
            return entity.Select(x => new SWWindowsUpdateIOModel{
                SWWindowsUpdateID = x.SWWindowsUpdateID,
                DeviceID = x.DeviceID,
                WUServer = x.WUServer,
                WUStatusServer = x.WUStatusServer,
                AUOptions = x.AUOptions,
                DetectionFrequencyEnabled = x.DetectionFrequencyEnabled,
                DetectionFrequency = x.DetectionFrequency,
                NoAutoRebootWithLoggedOnUsers = x.NoAutoRebootWithLoggedOnUsers,
                NoAutoUpdate = x.NoAutoUpdate,
                RebootRelaunchTimeoutEnabled = x.RebootRelaunchTimeoutEnabled,
                RebootRelaunchTimeout = x.RebootRelaunchTimeout,
                ScheduledInstallDay = x.ScheduledInstallDay,
                ScheduledInstallTime = x.ScheduledInstallTime,
                UseWUServer = x.UseWUServer
            }).ToList();
        }

        /// <summary>
        /// List form of ToSWWindowsUpdate; the receiver must be a
        /// List&lt;SWWindowsUpdateIOModel&gt;, and a null list throws ArgumentNullException from
        /// Select.
        /// </summary>
        public static System.Collections.Generic.List<SWWindowsUpdate> ToSWWindowsUpdate(this System.Collections.Generic.List<SWWindowsUpdateIOModel> model) {
            // Built eagerly by ToList, so the caller gets an independent List that it can add to
            // or remove from without touching the input list.
            return model.Select(x => new SWWindowsUpdate{
                SWWindowsUpdateID = x.SWWindowsUpdateID,
                DeviceID = x.DeviceID,
                WUServer = x.WUServer,
                WUStatusServer = x.WUStatusServer,
                AUOptions = x.AUOptions,
                DetectionFrequencyEnabled = x.DetectionFrequencyEnabled,
                DetectionFrequency = x.DetectionFrequency,
                NoAutoRebootWithLoggedOnUsers = x.NoAutoRebootWithLoggedOnUsers,
                NoAutoUpdate = x.NoAutoUpdate,
                RebootRelaunchTimeoutEnabled = x.RebootRelaunchTimeoutEnabled,
                RebootRelaunchTimeout = x.RebootRelaunchTimeout,
                ScheduledInstallDay = x.ScheduledInstallDay,
                ScheduledInstallTime = x.ScheduledInstallTime,
                UseWUServer = x.UseWUServer
            }).ToList();
        }

        /// <summary>
        /// Copies one TermsOfPayment record, including its three LastUpdate audit properties, into
        /// an IO model unchanged.
        /// </summary>
        public static TermsOfPaymentIOModel ToTermsOfPaymentIOModel(this TermsOfPayment entity)
            => new TermsOfPaymentIOModel
            {
                TermsOfPaymentID = entity.TermsOfPaymentID,
                TermsName = entity.TermsName,
                TermsText = entity.TermsText,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };

        /// <summary>
        /// Rebuilds a TermsOfPayment from its IO model, taking the audit values from the model as
        /// given and not setting them afresh.
        /// </summary>
        public static TermsOfPayment ToTermsOfPayment(this TermsOfPaymentIOModel model)
            => new TermsOfPayment
            {
                TermsOfPaymentID = model.TermsOfPaymentID,
                TermsName = model.TermsName,
                TermsText = model.TermsText,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

        /// <summary>
        /// Projects each TermsOfPayment in the list; output count equals input count, for example
        /// five records in give five IO models out.
        /// </summary>
        public static System.Collections.Generic.List<TermsOfPaymentIOModel> ToTermsOfPaymentIOModel(this System.Collections.Generic.List<TermsOfPayment> entity) {
            // The six assignments repeat those of the single-item mapper and must change together
            // with them.
            return entity.Select(x => new TermsOfPaymentIOModel{
                TermsOfPaymentID = x.TermsOfPaymentID,
                TermsName = x.TermsName,
                TermsText = x.TermsText,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// List form of ToTermsOfPayment with the same null behaviour as the other list overloads:
        /// a null list throws ArgumentNullException and a null element throws
        /// NullReferenceException.
        /// </summary>
        public static System.Collections.Generic.List<TermsOfPayment> ToTermsOfPayment(this System.Collections.Generic.List<TermsOfPaymentIOModel> model) {
            // ToList evaluates the projection once at the call, so the returned list does not
            // re-run the mapping when it is read later.
            return model.Select(x => new TermsOfPayment{
                TermsOfPaymentID = x.TermsOfPaymentID,
                TermsName = x.TermsName,
                TermsText = x.TermsText,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Copies a TextGroup's ID, name and three audit properties into a new IO model.
        /// </summary>
        public static TextGroupIOModel ToTextGroupIOModel(this TextGroup entity)
            => new TextGroupIOModel
            {
                TextGroupID = entity.TextGroupID,
                GroupName = entity.GroupName,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };

        /// <summary>
        /// Reverse of ToTextGroupIOModel; a null model throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public static TextGroup ToTextGroup(this TextGroupIOModel model)
            => new TextGroup
            {
                TextGroupID = model.TextGroupID,
                GroupName = model.GroupName,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

        /// <summary>
        /// Maps a list of text groups element by element, keeping their order.
        /// </summary>
        public static System.Collections.Generic.List<TextGroupIOModel> ToTextGroupIOModel(this System.Collections.Generic.List<TextGroup> entity) {
            // Same five assignments as the single-item mapper, repeated inline.
            return entity.Select(x => new TextGroupIOModel{
                TextGroupID = x.TextGroupID,
                GroupName = x.GroupName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// List form of ToTextGroup, chosen over the single-item overload when the receiver is a
        /// List&lt;TextGroupIOModel&gt;.
        /// </summary>
        public static System.Collections.Generic.List<TextGroup> ToTextGroup(this System.Collections.Generic.List<TextGroupIOModel> model) {
            // An empty input list gives an empty new list rather than null.
            return model.Select(x => new TextGroup{
                TextGroupID = x.TextGroupID,
                GroupName = x.GroupName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Copies a Unit's ID, name, RefType and audit properties into an IO model; RefType passes
        /// through unchanged, with no check on its value.
        /// </summary>
        public static UnitIOModel ToUnitIOModel(this Unit entity)
            => new UnitIOModel
            {
                UnitID = entity.UnitID,
                UnitName = entity.UnitName,
                RefType = entity.RefType,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };

        /// <summary>
        /// Rebuilds a Unit from its IO model with the same six properties.
        /// </summary>
        public static Unit ToUnit(this UnitIOModel model)
            => new Unit
            {
                UnitID = model.UnitID,
                UnitName = model.UnitName,
                RefType = model.RefType,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

        /// <summary>
        /// Projects each Unit in the list; a null list throws ArgumentNullException from Select.
        /// </summary>
        public static System.Collections.Generic.List<UnitIOModel> ToUnitIOModel(this System.Collections.Generic.List<Unit> entity) {
            // The lambda repeats the six single-item assignments; a property added to Unit has to
            // be added here as well.
            return entity.Select(x => new UnitIOModel{
                UnitID = x.UnitID,
                UnitName = x.UnitName,
                RefType = x.RefType,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// List form of ToUnit for a List&lt;UnitIOModel&gt; receiver.
        /// </summary>
        public static System.Collections.Generic.List<Unit> ToUnit(this System.Collections.Generic.List<UnitIOModel> model) {
            // Materialized at once by ToList, so the result is a separate list of the same length
            // as the input.
            return model.Select(x => new Unit{
                UnitID = x.UnitID,
                UnitName = x.UnitName,
                RefType = x.RefType,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Copies the 25 listed UserAdmin properties into an IO model. Of the audit properties,
        /// only LastUpdate appears here, unlike the mappers above that also copy LastUpdateUser and
        /// LastUpdateLogOnUser. Tree, layout and culture settings are carried over exactly as
        /// stored.
        /// </summary>
        public static UserAdminIOModel ToUserAdminIOModel(this UserAdmin entity)
            => new UserAdminIOModel
            {
                UserAdminID = entity.UserAdminID,
                UserName = entity.UserName,
                UserPassword = entity.UserPassword,
                UserFullName = entity.UserFullName,
                Description = entity.Description,
                InActive = entity.InActive,
                MustReloadTree = entity.MustReloadTree,
                LastUpdate = entity.LastUpdate,
                Rank = entity.Rank,
                EmployeeID = entity.EmployeeID,
                TREEObjectViewType = entity.TREEObjectViewType,
                TREEShowType = entity.TREEShowType,
                TREEViewType = entity.TREEViewType,
                TREEExcludeShowType = entity.TREEExcludeShowType,
                TREEShowCompanyCode = entity.TREEShowCompanyCode,
                TREEShowCostCenterAsGroup = entity.TREEShowCostCenterAsGroup,
                TREECurrentCompanyCodeID = entity.TREECurrentCompanyCodeID,
                LayoutSkinName = entity.LayoutSkinName,
                IsHideDomain = entity.IsHideDomain,
                IsPhotoViewActive = entity.IsPhotoViewActive,
                ADguid = entity.ADguid,
                CurrentCultureCodeID = entity.CurrentCultureCodeID,
                Email = entity.Email,
                Phone = entity.Phone,
                UserPasswordForWeb = entity.UserPasswordForWeb
            };

        /// <summary>
        /// Rebuilds a UserAdmin from its IO model with the same 25 properties; any UserAdmin
        /// property outside that set keeps whatever the constructor gives it.
        /// </summary>
        public static UserAdmin ToUserAdmin(this UserAdminIOModel model)
            => new UserAdmin
            {
                UserAdminID = model.UserAdminID,
                UserName = model.UserName,
                UserPassword = model.UserPassword,
                UserFullName = model.UserFullName,
                Description = model.Description,
                InActive = model.InActive,
                MustReloadTree = model.MustReloadTree,
                LastUpdate = model.LastUpdate,
                Rank = model.Rank,
                EmployeeID = model.EmployeeID,
                TREEObjectViewType = model.TREEObjectViewType,
                TREEShowType = model.TREEShowType,
                TREEViewType = model.TREEViewType,
                TREEExcludeShowType = model.TREEExcludeShowType,
                TREEShowCompanyCode = model.TREEShowCompanyCode,
                TREEShowCostCenterAsGroup = model.TREEShowCostCenterAsGroup,
                TREECurrentCompanyCodeID = model.TREECurrentCompanyCodeID,
                LayoutSkinName = model.LayoutSkinName,
                IsHideDomain = model.IsHideDomain,
                IsPhotoViewActive = model.IsPhotoViewActive,
                ADguid = model.ADguid,
                CurrentCultureCodeID = model.CurrentCultureCodeID,
                Email = model.Email,
                Phone = model.Phone,
                UserPasswordForWeb = model.UserPasswordForWeb
            };

        /// <summary>
        /// Maps a list of UserAdmin records one by one; a null element throws
        /// NullReferenceException during ToList.
        /// </summary>
        public static System.Collections.Generic.List<UserAdminIOModel> ToUserAdminIOModel(this System.Collections.Generic.List<UserAdmin> entity) {
            // The 25 assignments repeat the single-item mapper's list and must stay the same so
            // that both paths give equal results.
            return entity.Select(x => new UserAdminIOModel{
                UserAdminID = x.UserAdminID,
                UserName = x.UserName,
                UserPassword = x.UserPassword,
                UserFullName = x.UserFullName,
                Description = x.Description,
                InActive = x.InActive,
                MustReloadTree = x.MustReloadTree,
                LastUpdate = x.LastUpdate,
                Rank = x.Rank,
                EmployeeID = x.EmployeeID,
                TREEObjectViewType = x.TREEObjectViewType,
                TREEShowType = x.TREEShowType,
                TREEViewType = x.TREEViewType,
                TREEExcludeShowType = x.TREEExcludeShowType,
                TREEShowCompanyCode = x.TREEShowCompanyCode,
                TREEShowCostCenterAsGroup = x.TREEShowCostCenterAsGroup,
                TREECurrentCompanyCodeID = x.TREECurrentCompanyCodeID,
                LayoutSkinName = x.LayoutSkinName,
                IsHideDomain = x.IsHideDomain,
                IsPhotoViewActive = x.IsPhotoViewActive,
                ADguid = x.ADguid,
                CurrentCultureCodeID = x.CurrentCultureCodeID,
                Email = x.Email,
                Phone = x.Phone,
                UserPasswordForWeb = x.UserPasswordForWeb
            }).ToList();
        }

        /// <summary>
        /// List form of ToUserAdmin for a List&lt;UserAdminIOModel&gt; receiver; a null list throws
        /// ArgumentNullException.
        /// </summary>
        public static System.Collections.Generic.List<UserAdmin> ToUserAdmin(this System.Collections.Generic.List<UserAdminIOModel> model) {
            // Built eagerly, so three IO models in give a new list of three UserAdmin objects in
            // the same order.
            return model.Select(x => new UserAdmin{
                UserAdminID = x.UserAdminID,
                UserName = x.UserName,
                UserPassword = x.UserPassword,
                UserFullName = x.UserFullName,
                Description = x.Description,
                InActive = x.InActive,
                MustReloadTree = x.MustReloadTree,
                LastUpdate = x.LastUpdate,
                Rank = x.Rank,
                EmployeeID = x.EmployeeID,
                TREEObjectViewType = x.TREEObjectViewType,
                TREEShowType = x.TREEShowType,
                TREEViewType = x.TREEViewType,
                TREEExcludeShowType = x.TREEExcludeShowType,
                TREEShowCompanyCode = x.TREEShowCompanyCode,
                TREEShowCostCenterAsGroup = x.TREEShowCostCenterAsGroup,
                TREECurrentCompanyCodeID = x.TREECurrentCompanyCodeID,
                LayoutSkinName = x.LayoutSkinName,
                IsHideDomain = x.IsHideDomain,
                IsPhotoViewActive = x.IsPhotoViewActive,
                ADguid = x.ADguid,
                CurrentCultureCodeID = x.CurrentCultureCodeID,
                Email = x.Email,
                Phone = x.Phone,
                UserPasswordForWeb = x.UserPasswordForWeb
            }).ToList();
        }

        /// <summary>
        /// Turns Active Directory user records into response models, copying eleven properties
        /// including OU and ADguid. The conversion runs in this direction only. List&lt;&gt; here
        /// is the same System.Collections.Generic type written out in full in the other signatures.
        /// </summary>
        public static List<ActiveDirectoryUserDataResponseModel> ToActiveDirectoryUserDataResponse(this List<ActiveDirectoryUserData> lstADUserObject)
        {
            // Each record maps to exactly one response model; an empty list gives an empty list,
            // and a null element throws NullReferenceException when ToList reaches it.
            return lstADUserObject.Select(x => new ActiveDirectoryUserDataResponseModel
            {
                UserName = x.UserName,
                DisplayName = x.DisplayName,
                Description = x.Description,
                Email = x.Email,
                Name = x.Name,
                Prename = x.Prename,
                Phone = x.Phone,
                Fax = x.Fax,
                Mobile = x.Mobile,
                OU = x.OU,
                ADguid = x.ADguid
            }).ToList();

        }
    }
}
