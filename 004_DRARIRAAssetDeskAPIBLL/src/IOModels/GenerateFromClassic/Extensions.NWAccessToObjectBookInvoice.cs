/*
 * Converts between the classic-generation entity types and their IO model counterparts, in both
 * directions, as extension methods grouped into one region per entity type. Each conversion builds
 * a new target object with an object initializer that assigns each listed source property to the
 * target property of the same name, with no conversion, validation or lookup in between. The list
 * overloads run the same initializer through LINQ Select and then ToList, so the result is a new
 * list with the same length and order as the input. No state is shared between calls and no call
 * order is needed; each method depends only on its argument.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System;
using System.Linq;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region NWAccess

        /// <summary>
        /// Maps a whole list of NWAccess entities, copying all 17 listed properties per item.
        /// ToList runs the projection at once, so later changes to the source list do not reach the
        /// result. For example, three entities give three models in the same order, and an empty
        /// list gives an empty list, not null. A null list makes Select throw
        /// ArgumentNullException, and a null item throws NullReferenceException when its first
        /// property is read.
        /// </summary>
        public static List<NWAccessIOModel> ToNWAccessIOModel(this List<NWAccess> entity)
            => entity.Select(x => new NWAccessIOModel
            {
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                MACAddress = x.MACAddress,
                DNSHost = x.DNSHost,
                DNSDomain = x.DNSDomain,
                WINS1 = x.WINS1,
                WINS2 = x.WINS2,
                Gateway = x.Gateway,
                Descr = x.Descr,
                DHCPEnabled = x.DHCPEnabled,
                DHCPLeaseExpires = x.DHCPLeaseExpires,
                DHCPLeaseObtained = x.DHCPLeaseObtained,
                DHCPServer = x.DHCPServer,
                NodeType = x.NodeType,
                DNSSuffixlist = x.DNSSuffixlist,
                DNSServerlist = x.DNSServerlist,
                DHCPClassID = x.DHCPClassID
            }).ToList();

        /// <summary>
        /// Reverse of the list mapping above, over the same 17 properties, so mapping to IO models
        /// and back gives entities with the same values in those properties. A property named in
        /// neither initializer keeps whatever the target's constructor gives it. When a property is
        /// added to one side, it has to be added to both directions here or it is silently dropped
        /// on the way through.
        /// </summary>
        public static List<NWAccess> ToNWAccess(this List<NWAccessIOModel> model)
            => model.Select(x => new NWAccess
            {
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                MACAddress = x.MACAddress,
                DNSHost = x.DNSHost,
                DNSDomain = x.DNSDomain,
                WINS1 = x.WINS1,
                WINS2 = x.WINS2,
                Gateway = x.Gateway,
                Descr = x.Descr,
                DHCPEnabled = x.DHCPEnabled,
                DHCPLeaseExpires = x.DHCPLeaseExpires,
                DHCPLeaseObtained = x.DHCPLeaseObtained,
                DHCPServer = x.DHCPServer,
                NodeType = x.NodeType,
                DNSSuffixlist = x.DNSSuffixlist,
                DNSServerlist = x.DNSServerlist,
                DHCPClassID = x.DHCPClassID
            }).ToList();
        #endregion

        #region NWAccessIPAddress

        /// <summary>
        /// Maps one IPv4 address record. NWAccessID and DeviceID are copied as plain values and are
        /// not checked against any NWAccess or device record, so a wrong parent link passes through
        /// unchanged. A null entity throws NullReferenceException at the first property read.
        /// </summary>
        public static NWAccessIPAddressIOModel ToNWAccessIPAddressIOModel(this NWAccessIPAddress entity)
            => new NWAccessIPAddressIOModel
            {
                NWAccessIPAddressID = entity.NWAccessIPAddressID,
                NWAccessID = entity.NWAccessID,
                DeviceID = entity.DeviceID,
                IPAddress = entity.IPAddress,
                SubnetMask = entity.SubnetMask
            };

        /// <summary>
        /// Inverse of the single-item mapping above over the same five properties, so a round trip
        /// keeps IPAddress and SubnetMask as they were, with no parsing or format check on either.
        /// </summary>
        public static NWAccessIPAddress ToNWAccessIPAddress(this NWAccessIPAddressIOModel model)
            => new NWAccessIPAddress
            {
                NWAccessIPAddressID = model.NWAccessIPAddressID,
                NWAccessID = model.NWAccessID,
                DeviceID = model.DeviceID,
                IPAddress = model.IPAddress,
                SubnetMask = model.SubnetMask
            };

        /// <summary>
        /// Repeats the single-item initializer inline instead of calling ToNWAccessIPAddressIOModel
        /// per item, so a change to the property set has to be made in both places. A List argument
        /// binds to this overload, since a List is not an NWAccessIPAddress. The result is a new
        /// list, one model per input item, in input order.
        /// </summary>
        public static List<NWAccessIPAddressIOModel> ToNWAccessIPAddressIOModel(this List<NWAccessIPAddress> entity)
            => entity.Select(x => new NWAccessIPAddressIOModel
            {
                NWAccessIPAddressID = x.NWAccessIPAddressID,
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                IPAddress = x.IPAddress,
                SubnetMask = x.SubnetMask
            }).ToList();

        /// <summary>
        /// List form of the model-to-entity mapping; like the other list overloads it throws on a
        /// null list and keeps the count and order of its input.
        /// </summary>
        public static List<NWAccessIPAddress> ToNWAccessIPAddress(this List<NWAccessIPAddressIOModel> model)
            => model.Select(x => new NWAccessIPAddress
            {
                NWAccessIPAddressID = x.NWAccessIPAddressID,
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                IPAddress = x.IPAddress,
                SubnetMask = x.SubnetMask
            }).ToList();

        #endregion

        #region NWAccessIPAddressV6

        /// <summary>
        /// Maps one IPv6 address record. PrefixLength is copied without a range check, so any value
        /// the entity holds reaches the model as is. The IDs that link the record to its NWAccess
        /// and device are copied as plain values.
        /// </summary>
        public static NWAccessIPAddressV6IOModel ToNWAccessIPAddressV6IOModel(this NWAccessIPAddressV6 entity)
           => new NWAccessIPAddressV6IOModel
           {
               NWAccessIPAddressV6ID = entity.NWAccessIPAddressV6ID,
               NWAccessID = entity.NWAccessID,
               DeviceID = entity.DeviceID,
               IPAddress = entity.IPAddress,
               PrefixLength = entity.PrefixLength
           };

        /// <summary>
        /// Inverse of the IPv6 mapping above, over the same five properties, so a round trip leaves
        /// IPAddress and PrefixLength unchanged.
        /// </summary>
        public static NWAccessIPAddressV6 ToNWAccessIPAddressV6(this NWAccessIPAddressV6IOModel model)
            => new NWAccessIPAddressV6
            {
                NWAccessIPAddressV6ID = model.NWAccessIPAddressV6ID,
                NWAccessID = model.NWAccessID,
                DeviceID = model.DeviceID,
                IPAddress = model.IPAddress,
                PrefixLength = model.PrefixLength
            };

        /// <summary>
        /// List form of the IPv6 entity-to-model mapping, with its own copy of the initializer. A
        /// change to one of the four IPv6 mappers has to be repeated in the other three.
        /// </summary>
        public static List<NWAccessIPAddressV6IOModel> ToNWAccessIPAddressV6IOModel(this List<NWAccessIPAddressV6> entity)
            => entity.Select(x => new NWAccessIPAddressV6IOModel
            {
                NWAccessIPAddressV6ID = x.NWAccessIPAddressV6ID,
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                IPAddress = x.IPAddress,
                PrefixLength = x.PrefixLength
            }).ToList();

        /// <summary>
        /// List form of the IPv6 model-to-entity mapping; an empty input gives an empty list and a
        /// null item throws NullReferenceException during ToList.
        /// </summary>
        public static List<NWAccessIPAddressV6> ToNWAccessIPAddressV6(this List<NWAccessIPAddressV6IOModel> model)
            => model.Select(x => new NWAccessIPAddressV6
            {
                NWAccessIPAddressV6ID = x.NWAccessIPAddressV6ID,
                NWAccessID = x.NWAccessID,
                DeviceID = x.DeviceID,
                IPAddress = x.IPAddress,
                PrefixLength = x.PrefixLength
            }).ToList();

        #endregion

        #region NWConnection

        /// <summary>
        /// Maps one network connection record property for property. Status, UserName and
        /// MountPoint pass through with no interpretation, so any meaning given to Status values is
        /// left to the caller.
        /// </summary>
        public static NWConnectionIOModel ToNWConnectionIOModel(this NWConnection entity)
            => new NWConnectionIOModel
            {
                NWConnectionID = entity.NWConnectionID,
                DeviceID = entity.DeviceID,
                LocalName = entity.LocalName,
                RemoteName = entity.RemoteName,
                ProviderName = entity.ProviderName,
                Status = entity.Status,
                UserName = entity.UserName,
                MountPoint = entity.MountPoint
            };

        /// <summary>
        /// Inverse of the connection mapping above over the same eight properties, so a round trip
        /// gives an entity with the same values in them.
        /// </summary>
        public static NWConnection ToNWConnection(this NWConnectionIOModel model)
            => new NWConnection
            {
                NWConnectionID = model.NWConnectionID,
                DeviceID = model.DeviceID,
                LocalName = model.LocalName,
                RemoteName = model.RemoteName,
                ProviderName = model.ProviderName,
                Status = model.Status,
                UserName = model.UserName,
                MountPoint = model.MountPoint
            };

        /// <summary>
        /// List form of the connection entity-to-model mapping. The projection runs immediately
        /// because of ToList, and one model is produced for each entity, including duplicates.
        /// </summary>
        public static List<NWConnectionIOModel> ToNWConnectionIOModel(this List<NWConnection> entity)
            => entity.Select(x => new NWConnectionIOModel
            {
                NWConnectionID = x.NWConnectionID,
                DeviceID = x.DeviceID,
                LocalName = x.LocalName,
                RemoteName = x.RemoteName,
                ProviderName = x.ProviderName,
                Status = x.Status,
                UserName = x.UserName,
                MountPoint = x.MountPoint
            }).ToList();
        /// <summary>
        /// List form of the connection model-to-entity mapping; it throws ArgumentNullException
        /// from Select when the list itself is null.
        /// </summary>
        public static List<NWConnection> ToNWConnection(this List<NWConnectionIOModel> model)
            => model.Select(x => new NWConnection
            {
                NWConnectionID = x.NWConnectionID,
                DeviceID = x.DeviceID,
                LocalName = x.LocalName,
                RemoteName = x.RemoteName,
                ProviderName = x.ProviderName,
                Status = x.Status,
                UserName = x.UserName,
                MountPoint = x.MountPoint
            }).ToList();
        #endregion

        #region NWShare

        /// <summary>
        /// Maps one network share record over seven properties. Path and Type are copied as they
        /// are, with no normalisation of the path or check on the type value.
        /// </summary>
        public static NWShareIOModel ToNWShareIOModel(this NWShare entity)
            => new NWShareIOModel
            {
                NWShareID = entity.NWShareID,
                DeviceID = entity.DeviceID,
                ShareName = entity.ShareName,
                Path = entity.Path,
                Caption = entity.Caption,
                Status = entity.Status,
                Type = entity.Type
            };

        /// <summary>
        /// Inverse of the share mapping above, keeping the same seven properties so values survive
        /// a round trip.
        /// </summary>
        public static NWShare ToNWShare(this NWShareIOModel model)
            => new NWShare
            {
                NWShareID = model.NWShareID,
                DeviceID = model.DeviceID,
                ShareName = model.ShareName,
                Path = model.Path,
                Caption = model.Caption,
                Status = model.Status,
                Type = model.Type
            };

        /// <summary>
        /// List form of the share entity-to-model mapping, with the initializer repeated inline; a
        /// property added to the single-item form has to be added here too.
        /// </summary>
        public static List<NWShareIOModel> ToNWShareIOModel(this List<NWShare> entity)
            => entity.Select(x => new NWShareIOModel
            {
                NWShareID = x.NWShareID,
                DeviceID = x.DeviceID,
                ShareName = x.ShareName,
                Path = x.Path,
                Caption = x.Caption,
                Status = x.Status,
                Type = x.Type
            }).ToList();

        /// <summary>
        /// List form of the share model-to-entity mapping; input order is kept, so callers can pair
        /// results with inputs by index.
        /// </summary>
        public static List<NWShare> ToNWShare(this List<NWShareIOModel> model)
            => model.Select(x => new NWShare
            {
                NWShareID = x.NWShareID,
                DeviceID = x.DeviceID,
                ShareName = x.ShareName,
                Path = x.Path,
                Caption = x.Caption,
                Status = x.Status,
                Type = x.Type
            }).ToList();
        #endregion

        #region ObjectBookDistributionKey

        /// <summary>
        /// Maps a distribution key header. The audit fields LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser are copied from the source, not refreshed, so mapping a record does
        /// not stamp a new update time or user.
        /// </summary>
        public static ObjectBookDistributionKeyIOModel ToObjectBookDistributionKeyIOModel(this ObjectBookDistributionKey entity)
            => new ObjectBookDistributionKeyIOModel
            {
                ObjectBookDistributionKeyID = entity.ObjectBookDistributionKeyID,
                Caption = entity.Caption,
                Description = entity.Description,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };

        /// <summary>
        /// Inverse of the key mapping above. The audit fields come from the model as sent, so any
        /// stamping of update time or user has to happen elsewhere before the entity is saved.
        /// </summary>
        public static ObjectBookDistributionKey ToObjectBookDistributionKey(this ObjectBookDistributionKeyIOModel model)
            => new ObjectBookDistributionKey
            {
                ObjectBookDistributionKeyID = model.ObjectBookDistributionKeyID,
                Caption = model.Caption,
                Description = model.Description,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

        /// <summary>
        /// List form of the key entity-to-model mapping; three keys give three models in the same
        /// order, and an empty list gives an empty list.
        /// </summary>
        public static List<ObjectBookDistributionKeyIOModel> ToObjectBookDistributionKeyIOModel(this List<ObjectBookDistributionKey> entity)
            => entity.Select(x => new ObjectBookDistributionKeyIOModel
            {
                ObjectBookDistributionKeyID = x.ObjectBookDistributionKeyID,
                Caption = x.Caption,
                Description = x.Description,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();

        /// <summary>
        /// List form of the key model-to-entity mapping, with the same six properties as the
        /// single-item version.
        /// </summary>
        public static List<ObjectBookDistributionKey> ToObjectBookDistributionKey(this List<ObjectBookDistributionKeyIOModel> model)
            => model.Select(x => new ObjectBookDistributionKey
            {
                ObjectBookDistributionKeyID = x.ObjectBookDistributionKeyID,
                Caption = x.Caption,
                Description = x.Description,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        #endregion

        #region ObjectBookDistributionKeyPercent

        /// <summary>
        /// Maps one percentage line of a distribution key, linked to its key by
        /// ObjectBookDistributionKeyID and to a cost center and budget by ID. Percentage is copied
        /// unchanged; nothing here checks that the lines of one key add up to any total.
        /// </summary>
        public static ObjectBookDistributionKeyPercentIOModel ToObjectBookDistributionKeyPercentIOModel(this ObjectBookDistributionKeyPercent entity)
            => new ObjectBookDistributionKeyPercentIOModel
            {
                ObjectBookDistributionKeyPercentID = entity.ObjectBookDistributionKeyPercentID,
                ObjectBookDistributionKeyID = entity.ObjectBookDistributionKeyID,
                CostCenterID = entity.CostCenterID,
                BudgetID = entity.BudgetID,
                Percentage = entity.Percentage
            };

        /// <summary>
        /// Inverse of the percentage mapping above. Because the values are not scaled or rounded, a
        /// line holding 25 on the model holds 25 on the entity.
        /// </summary>
        public static ObjectBookDistributionKeyPercent ToObjectBookDistributionKeyPercent(this ObjectBookDistributionKeyPercentIOModel model)
            => new ObjectBookDistributionKeyPercent
            {
                ObjectBookDistributionKeyPercentID = model.ObjectBookDistributionKeyPercentID,
                ObjectBookDistributionKeyID = model.ObjectBookDistributionKeyID,
                CostCenterID = model.CostCenterID,
                BudgetID = model.BudgetID,
                Percentage = model.Percentage
            };

        /// <summary>
        /// List form of the percentage entity-to-model mapping. The lines are mapped one by one, so
        /// a set of lines keeps its count and order but is not grouped by key.
        /// </summary>
        public static List<ObjectBookDistributionKeyPercentIOModel> ToObjectBookDistributionKeyPercentIOModel(this List<ObjectBookDistributionKeyPercent> entity)
            => entity.Select(x => new ObjectBookDistributionKeyPercentIOModel
            {
                ObjectBookDistributionKeyPercentID = x.ObjectBookDistributionKeyPercentID,
                ObjectBookDistributionKeyID = x.ObjectBookDistributionKeyID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,
                Percentage = x.Percentage
            }).ToList();

        /// <summary>
        /// List form of the percentage model-to-entity mapping; a null line throws
        /// NullReferenceException during ToList.
        /// </summary>
        public static List<ObjectBookDistributionKeyPercent> ToObjectBookDistributionKeyPercent(this List<ObjectBookDistributionKeyPercentIOModel> model)
            => model.Select(x => new ObjectBookDistributionKeyPercent
            {
                ObjectBookDistributionKeyPercentID = x.ObjectBookDistributionKeyPercentID,
                ObjectBookDistributionKeyID = x.ObjectBookDistributionKeyID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,
                Percentage = x.Percentage
            }).ToList();
        #endregion

        #region ObjectBookEmployee

        /// <summary>
        /// Maps one employee assignment of an object book entry. Employee, Location, Building,
        /// Floor, Room and Department are copied as stored values, with no lookup into other
        /// tables.
        /// </summary>
        public static ObjectBookEmployeeIOModel ToObjectBookEmployeeIOModel(this ObjectBookEmployee entity)
            => new ObjectBookEmployeeIOModel
            {
                ObjectBookEmployeeID = entity.ObjectBookEmployeeID,
                ObjectBookID = entity.ObjectBookID,
                Employee = entity.Employee,
                Location = entity.Location,
                Building = entity.Building,
                Floor = entity.Floor,
                Room = entity.Room,
                Department = entity.Department
            };

        /// <summary>
        /// Inverse of the employee mapping above, over the same eight properties, so ObjectBookID
        /// links survive a round trip.
        /// </summary>
        public static ObjectBookEmployee ToObjectBookEmployee(this ObjectBookEmployeeIOModel model)
            => new ObjectBookEmployee
            {
                ObjectBookEmployeeID = model.ObjectBookEmployeeID,
                ObjectBookID = model.ObjectBookID,
                Employee = model.Employee,
                Location = model.Location,
                Building = model.Building,
                Floor = model.Floor,
                Room = model.Room,
                Department = model.Department
            };

        /// <summary>
        /// List form of the employee entity-to-model mapping, repeating the single-item initializer
        /// inline.
        /// </summary>
        public static List<ObjectBookEmployeeIOModel> ToObjectBookEmployeeIOModel(this List<ObjectBookEmployee> entity)
            => entity.Select(x => new ObjectBookEmployeeIOModel
            {
                ObjectBookEmployeeID = x.ObjectBookEmployeeID,
                ObjectBookID = x.ObjectBookID,
                Employee = x.Employee,
                Location = x.Location,
                Building = x.Building,
                Floor = x.Floor,
                Room = x.Room,
                Department = x.Department
            }).ToList();

        /// <summary>
        /// List form of the employee model-to-entity mapping; one entity per model, in input order.
        /// </summary>
        public static List<ObjectBookEmployee> ToObjectBookEmployee(this List<ObjectBookEmployeeIOModel> model)
            => model.Select(x => new ObjectBookEmployee
            {
                ObjectBookEmployeeID = x.ObjectBookEmployeeID,
                ObjectBookID = x.ObjectBookID,
                Employee = x.Employee,
                Location = x.Location,
                Building = x.Building,
                Floor = x.Floor,
                Room = x.Room,
                Department = x.Department
            }).ToList();
        #endregion

        #region ObjectBookInvoice
        /// <summary>
        /// Maps one invoice header over 21 properties. TaxRate, InvoiceNo, ReversalInvoiceNo and
        /// ObjectBookInvoiceStatus are copied as stored; no tax amount is computed and no status
        /// rule is enforced here. CreateDate, CreateUser and CreateLogOnUser come from the source,
        /// so the model shows the original creation data.
        /// </summary>
        public static ObjectBookInvoiceIOModel ToObjectBookInvoiceIOModel(this ObjectBookInvoice entity)
            => new ObjectBookInvoiceIOModel
            {
                ObjectBookInvoiceID = entity.ObjectBookInvoiceID,
                CompanyCodeID = entity.CompanyCodeID,
                CompanyCodeName = entity.CompanyCodeName,
                CompanyCodeIBAN = entity.CompanyCodeIBAN,
                CompanyName = entity.CompanyName,
                Street = entity.Street,
                ZipCode = entity.ZipCode,
                City = entity.City,
                AdditionalAddressInfo = entity.AdditionalAddressInfo,
                EMail = entity.EMail,
                InvoiceNo = entity.InvoiceNo,
                ReversalInvoiceNo = entity.ReversalInvoiceNo,
                TaxRate = entity.TaxRate,
                DateFrom = entity.DateFrom,
                DateTo = entity.DateTo,
                InvoiceDate = entity.InvoiceDate,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                CreateLogOnUser = entity.CreateLogOnUser,
                ObjectBookInvoiceStatus = entity.ObjectBookInvoiceStatus,
                DebitorNumber = entity.DebitorNumber
            };

        /// <summary>
        /// Inverse of the invoice mapping above, over the same 21 properties. Creation fields and
        /// status are taken from the model as sent, so any setting of them, or any check of
        /// DateFrom against DateTo, has to happen before or after this call.
        /// </summary>
        public static ObjectBookInvoice ToObjectBookInvoice(this ObjectBookInvoiceIOModel model)
            => new ObjectBookInvoice
            {
                ObjectBookInvoiceID = model.ObjectBookInvoiceID,
                CompanyCodeID = model.CompanyCodeID,
                CompanyCodeName = model.CompanyCodeName,
                CompanyCodeIBAN = model.CompanyCodeIBAN,
                CompanyName = model.CompanyName,
                Street = model.Street,
                ZipCode = model.ZipCode,
                City = model.City,
                AdditionalAddressInfo = model.AdditionalAddressInfo,
                EMail = model.EMail,
                InvoiceNo = model.InvoiceNo,
                ReversalInvoiceNo = model.ReversalInvoiceNo,
                TaxRate = model.TaxRate,
                DateFrom = model.DateFrom,
                DateTo = model.DateTo,
                InvoiceDate = model.InvoiceDate,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                CreateLogOnUser = model.CreateLogOnUser,
                ObjectBookInvoiceStatus = model.ObjectBookInvoiceStatus,
                DebitorNumber = model.DebitorNumber
            };

        /// <summary>
        /// List form of the invoice entity-to-model mapping, with its own copy of the 21
        /// assignments. A property added to the invoice types has to be added here and in both
        /// single-item mappers, or it is dropped when lists are mapped.
        /// </summary>
        public static List<ObjectBookInvoiceIOModel> ToObjectBookInvoiceIOModel(this List<ObjectBookInvoice> entity)
            => entity.Select(x => new ObjectBookInvoiceIOModel
            {
                ObjectBookInvoiceID = x.ObjectBookInvoiceID,
                CompanyCodeID = x.CompanyCodeID,
                CompanyCodeName = x.CompanyCodeName,
                CompanyCodeIBAN = x.CompanyCodeIBAN,
                CompanyName = x.CompanyName,
                Street = x.Street,
                ZipCode = x.ZipCode,
                City = x.City,
                AdditionalAddressInfo = x.AdditionalAddressInfo,
                EMail = x.EMail,
                InvoiceNo = x.InvoiceNo,
                ReversalInvoiceNo = x.ReversalInvoiceNo,
                TaxRate = x.TaxRate,
                DateFrom = x.DateFrom,
                DateTo = x.DateTo,
                InvoiceDate = x.InvoiceDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                ObjectBookInvoiceStatus = x.ObjectBookInvoiceStatus,
                DebitorNumber = x.DebitorNumber
            }).ToList();
        #endregion
    }
}
