/*
 * Converts helpdesk cost records and six kinds of hardware inventory records between their
 * persistence entities and their IO models, assigning one property at a time. Each record type has
 * four extension methods: entity to IO model, IO model to entity, and list versions of both. The
 * list versions project each element with Select and build the result at once with ToList. The
 * methods share no state and need no call order, and every call builds new objects. The only
 * derived value is the card's SpeedWithMBit text, which is filled only when going from entity to
 * IO model.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{


    /// <summary>
    /// Builds a new IO model from one entity by assigning each of the twenty properties by name,
    /// with no value changed on the way. There is no null check, so a null entity throws
    /// NullReferenceException at the first property read.
    /// </summary>
    public static HelpdeskCostIOModel  ToHelpdeskCostIOModel (this Model.Entities.GenerateFromClassic.HelpdeskCost entity)
    {
        // TotalCost is taken as stored and not recomputed from UnitCost and Amount. A record with
        // UnitCost 5 and Amount 3 therefore keeps whatever TotalCost it already had, even if that
        // is not 15.
        return new HelpdeskCostIOModel
        {
            HelpdeskCostID =entity.HelpdeskCostID 
            ,DateService =entity.DateService 
            ,TicketNumber =entity.TicketNumber 
            ,Description =entity.Description 
            ,CostCenter =entity.CostCenter 
            ,CompanyCodeID =entity.CompanyCodeID 
            ,Note =entity.Note 
            ,UnitCost =entity.UnitCost 
            ,Amount =entity.Amount 
            ,TotalCost =entity.TotalCost 
            ,DeviceID =entity.DeviceID 
            ,DomainName =entity.DomainName 
            ,HostName =entity.HostName 
            ,Status =entity.Status 
            ,CreateDate =entity.CreateDate 
            ,IsDeleted =entity.IsDeleted 
            ,DateProcessed =entity.DateProcessed 
            ,EmployeeID =entity.EmployeeID 
            ,ProcessRemark =entity.ProcessRemark 
            ,DateDeleted =entity.DateDeleted 

        };
    }
    /// <summary>
    /// Reverse of the mapping above, assigning the same twenty properties from the IO model onto a
    /// new entity. A null model throws NullReferenceException, as in the other direction.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HelpdeskCost  ToHelpdeskCost (this HelpdeskCostIOModel model)
    {
        // IsDeleted and DateDeleted pass through unchanged. Neither this method nor the list
        // versions skip, filter or alter records marked as deleted.
        return new Model.Entities.GenerateFromClassic.HelpdeskCost
        {
            HelpdeskCostID =model.HelpdeskCostID 
            ,DateService =model.DateService 
            ,TicketNumber =model.TicketNumber 
            ,Description =model.Description 
            ,CostCenter =model.CostCenter 
            ,CompanyCodeID =model.CompanyCodeID 
            ,Note =model.Note 
            ,UnitCost =model.UnitCost 
            ,Amount =model.Amount 
            ,TotalCost =model.TotalCost 
            ,DeviceID =model.DeviceID 
            ,DomainName =model.DomainName 
            ,HostName =model.HostName 
            ,Status =model.Status 
            ,CreateDate =model.CreateDate 
            ,IsDeleted =model.IsDeleted 
            ,DateProcessed =model.DateProcessed 
            ,EmployeeID =model.EmployeeID 
            ,ProcessRemark =model.ProcessRemark 
            ,DateDeleted =model.DateDeleted 

        };
    }
    /// <summary>
    /// This list overload binds only when the argument's static type is List of the entity, not an
    /// array or another sequence. Its initializer repeats the single-item one instead of calling
    /// it, so a property added to one must also be added to the other.
    /// </summary>
    public static List<HelpdeskCostIOModel>  ToHelpdeskCostIOModel (this List<Model.Entities.GenerateFromClassic.HelpdeskCost> entity)
    {
        // Select is lazy, but ToList runs it immediately, so the returned list is new and fully
        // built, and later adds or removes on the source list do not affect it. An empty list
        // gives an empty list. A null list makes Select throw ArgumentNullException, and a null
        // element throws NullReferenceException when its properties are read.
        return entity.Select(x=>new HelpdeskCostIOModel
        {
            HelpdeskCostID =x.HelpdeskCostID ,
            DateService =x.DateService ,
            TicketNumber =x.TicketNumber ,
            Description =x.Description ,
            CostCenter =x.CostCenter ,
            CompanyCodeID =x.CompanyCodeID ,
            Note =x.Note ,
            UnitCost =x.UnitCost ,
            Amount =x.Amount ,
            TotalCost =x.TotalCost ,
            DeviceID =x.DeviceID ,
            DomainName =x.DomainName ,
            HostName =x.HostName ,
            Status =x.Status ,
            CreateDate =x.CreateDate ,
            IsDeleted =x.IsDeleted ,
            DateProcessed =x.DateProcessed ,
            EmployeeID =x.EmployeeID ,
            ProcessRemark =x.ProcessRemark ,
            DateDeleted =x.DateDeleted 

        }).ToList();
    }
    /// <summary>
    /// Same pattern in the other direction: one new entity for each IO model, built from the same
    /// twenty properties.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HelpdeskCost>  ToHelpdeskCost (this List<HelpdeskCostIOModel> model)
    {
        // Select visits the elements in list order, so element i of the result always comes from
        // element i of the input, and duplicates in the input give duplicates in the output.
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HelpdeskCost
        {
            HelpdeskCostID =x.HelpdeskCostID ,
            DateService =x.DateService ,
            TicketNumber =x.TicketNumber ,
            Description =x.Description ,
            CostCenter =x.CostCenter ,
            CompanyCodeID =x.CompanyCodeID ,
            Note =x.Note ,
            UnitCost =x.UnitCost ,
            Amount =x.Amount ,
            TotalCost =x.TotalCost ,
            DeviceID =x.DeviceID ,
            DomainName =x.DomainName ,
            HostName =x.HostName ,
            Status =x.Status ,
            CreateDate =x.CreateDate ,
            IsDeleted =x.IsDeleted ,
            DateProcessed =x.DateProcessed ,
            EmployeeID =x.EmployeeID ,
            ProcessRemark =x.ProcessRemark ,
            DateDeleted =x.DateDeleted 

        }).ToList();
    }


    /// <summary>
    /// Base board entity to IO model across nineteen properties. The memory slot counts pass
    /// through without any check that the used count fits within the available count.
    /// </summary>
    public static HWBaseBoardIOModel  ToHWBaseBoardIOModel (this Model.Entities.GenerateFromClassic.HWBaseBoard entity)
    {
        // On the left of each assignment the name is looked up as a member of the object being
        // built. So Model here is the board's Model property, not the Model namespace used in the
        // method signature.
        return new HWBaseBoardIOModel
        {
            HWBaseBoardID =entity.HWBaseBoardID 
            ,DeviceID =entity.DeviceID 
            ,Manufacturer =entity.Manufacturer 
            ,Model =entity.Model 
            ,Tag =entity.Tag 
            ,SerialNo =entity.SerialNo 
            ,Version =entity.Version 
            ,Status =entity.Status 
            ,PrimBusType =entity.PrimBusType 
            ,SecBusType =entity.SecBusType 
            ,MothBoardName =entity.MothBoardName 
            ,Revision =entity.Revision 
            ,Product =entity.Product 
            ,MemSlotsAvailable =entity.MemSlotsAvailable 
            ,MemSlotsUsed =entity.MemSlotsUsed 
            ,Replaceable =entity.Replaceable 
            ,Removable =entity.Removable 
            ,HotSwappable =entity.HotSwappable 
            ,HostingBoard =entity.HostingBoard 

        };
    }
    /// <summary>
    /// Reverse base board mapping, carrying the same nineteen properties back onto a new entity.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWBaseBoard  ToHWBaseBoard (this HWBaseBoardIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWBaseBoard
        {
            HWBaseBoardID =model.HWBaseBoardID 
            ,DeviceID =model.DeviceID 
            ,Manufacturer =model.Manufacturer 
            ,Model =model.Model 
            ,Tag =model.Tag 
            ,SerialNo =model.SerialNo 
            ,Version =model.Version 
            ,Status =model.Status 
            ,PrimBusType =model.PrimBusType 
            ,SecBusType =model.SecBusType 
            ,MothBoardName =model.MothBoardName 
            ,Revision =model.Revision 
            ,Product =model.Product 
            ,MemSlotsAvailable =model.MemSlotsAvailable 
            ,MemSlotsUsed =model.MemSlotsUsed 
            ,Replaceable =model.Replaceable 
            ,Removable =model.Removable 
            ,HotSwappable =model.HotSwappable 
            ,HostingBoard =model.HostingBoard 

        };
    }
    /// <summary>
    /// List form of the base board mapping. The initializer is duplicated from the single-item
    /// method, so both must change together.
    /// </summary>
    public static List<HWBaseBoardIOModel>  ToHWBaseBoardIOModel (this List<Model.Entities.GenerateFromClassic.HWBaseBoard> entity)
    {
        // ToList builds the result eagerly. An empty input gives an empty list, and a null input
        // throws from Select.
        return entity.Select(x=>new HWBaseBoardIOModel
        {
            HWBaseBoardID =x.HWBaseBoardID ,
            DeviceID =x.DeviceID ,
            Manufacturer =x.Manufacturer ,
            Model =x.Model ,
            Tag =x.Tag ,
            SerialNo =x.SerialNo ,
            Version =x.Version ,
            Status =x.Status ,
            PrimBusType =x.PrimBusType ,
            SecBusType =x.SecBusType ,
            MothBoardName =x.MothBoardName ,
            Revision =x.Revision ,
            Product =x.Product ,
            MemSlotsAvailable =x.MemSlotsAvailable ,
            MemSlotsUsed =x.MemSlotsUsed ,
            Replaceable =x.Replaceable ,
            Removable =x.Removable ,
            HotSwappable =x.HotSwappable ,
            HostingBoard =x.HostingBoard 

        }).ToList();
    }
    /// <summary>
    /// List form of the reverse base board mapping, keeping input order.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWBaseBoard>  ToHWBaseBoard (this List<HWBaseBoardIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWBaseBoard
        {
            HWBaseBoardID =x.HWBaseBoardID ,
            DeviceID =x.DeviceID ,
            Manufacturer =x.Manufacturer ,
            Model =x.Model ,
            Tag =x.Tag ,
            SerialNo =x.SerialNo ,
            Version =x.Version ,
            Status =x.Status ,
            PrimBusType =x.PrimBusType ,
            SecBusType =x.SecBusType ,
            MothBoardName =x.MothBoardName ,
            Revision =x.Revision ,
            Product =x.Product ,
            MemSlotsAvailable =x.MemSlotsAvailable ,
            MemSlotsUsed =x.MemSlotsUsed ,
            Replaceable =x.Replaceable ,
            Removable =x.Removable ,
            HotSwappable =x.HotSwappable ,
            HostingBoard =x.HostingBoard 

        }).ToList();
    }


    /// <summary>
    /// Battery entity to IO model across thirteen properties. WearLevel is taken as stored and not
    /// derived from DesignedCapacity and FullChargedCapacity, so changing either capacity does not
    /// change WearLevel on the way through.
    /// </summary>
    public static HWBatteryIOModel  ToHWBatteryIOModel (this Model.Entities.GenerateFromClassic.HWBattery entity)
    {
        return new HWBatteryIOModel
        {
            HWBatteryID =entity.HWBatteryID 
            ,DeviceID =entity.DeviceID 
            ,DeviceName =entity.DeviceName 
            ,ManufactureName =entity.ManufactureName 
            ,SerialNumber =entity.SerialNumber 
            ,UniqueID =entity.UniqueID 
            ,Chemistry =entity.Chemistry 
            ,DesignedCapacity =entity.DesignedCapacity 
            ,FullChargedCapacity =entity.FullChargedCapacity 
            ,WearLevel =entity.WearLevel 
            ,PowerState =entity.PowerState 
            ,CurrentCapacity =entity.CurrentCapacity 
            ,CurrentVoltage =entity.CurrentVoltage 

        };
    }
    /// <summary>
    /// Reverse battery mapping across the same thirteen properties. CurrentCapacity, CurrentVoltage
    /// and PowerState are stored exactly as they arrive in the IO model.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWBattery  ToHWBattery (this HWBatteryIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWBattery
        {
            HWBatteryID =model.HWBatteryID 
            ,DeviceID =model.DeviceID 
            ,DeviceName =model.DeviceName 
            ,ManufactureName =model.ManufactureName 
            ,SerialNumber =model.SerialNumber 
            ,UniqueID =model.UniqueID 
            ,Chemistry =model.Chemistry 
            ,DesignedCapacity =model.DesignedCapacity 
            ,FullChargedCapacity =model.FullChargedCapacity 
            ,WearLevel =model.WearLevel 
            ,PowerState =model.PowerState 
            ,CurrentCapacity =model.CurrentCapacity 
            ,CurrentVoltage =model.CurrentVoltage 

        };
    }
    /// <summary>
    /// List form of the battery mapping, with the initializer repeated from the single-item method.
    /// </summary>
    public static List<HWBatteryIOModel>  ToHWBatteryIOModel (this List<Model.Entities.GenerateFromClassic.HWBattery> entity)
    {
        // The result is materialized at once by ToList. Its element order matches the source list.
        return entity.Select(x=>new HWBatteryIOModel
        {
            HWBatteryID =x.HWBatteryID ,
            DeviceID =x.DeviceID ,
            DeviceName =x.DeviceName ,
            ManufactureName =x.ManufactureName ,
            SerialNumber =x.SerialNumber ,
            UniqueID =x.UniqueID ,
            Chemistry =x.Chemistry ,
            DesignedCapacity =x.DesignedCapacity ,
            FullChargedCapacity =x.FullChargedCapacity ,
            WearLevel =x.WearLevel ,
            PowerState =x.PowerState ,
            CurrentCapacity =x.CurrentCapacity ,
            CurrentVoltage =x.CurrentVoltage 

        }).ToList();
    }
    /// <summary>
    /// List form of the reverse battery mapping, one new entity for each IO model.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWBattery>  ToHWBattery (this List<HWBatteryIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWBattery
        {
            HWBatteryID =x.HWBatteryID ,
            DeviceID =x.DeviceID ,
            DeviceName =x.DeviceName ,
            ManufactureName =x.ManufactureName ,
            SerialNumber =x.SerialNumber ,
            UniqueID =x.UniqueID ,
            Chemistry =x.Chemistry ,
            DesignedCapacity =x.DesignedCapacity ,
            FullChargedCapacity =x.FullChargedCapacity ,
            WearLevel =x.WearLevel ,
            PowerState =x.PowerState ,
            CurrentCapacity =x.CurrentCapacity ,
            CurrentVoltage =x.CurrentVoltage 

        }).ToList();
    }


    /// <summary>
    /// Card entity to IO model: nineteen properties are assigned directly, and a twentieth,
    /// SpeedWithMBit, is built from Speed.
    /// </summary>
    public static HWCardIOModel  ToHWCardIOModel (this Model.Entities.GenerateFromClassic.HWCard entity)
    {
        // The null test keeps a missing Speed from producing " MBit/s" and yields an empty string
        // instead. Otherwise Speed is divided by 1000000 and suffixed, so 1000000000 gives "1000
        // MBit/s" and 0 gives "0 MBit/s". If Speed is an integer type, the division drops any
        // fraction, so 1500000 gives "1 MBit/s".
        return new HWCardIOModel
        {
            HWCardID =entity.HWCardID 
            ,DeviceID =entity.DeviceID 
            ,Type =entity.Type 
            ,Model =entity.Model 
            ,Manufacturer =entity.Manufacturer 
            ,SerialNo =entity.SerialNo 
            ,Version =entity.Version 
            ,Location =entity.Location 
            ,Descr =entity.Descr 
            ,MACAddress =entity.MACAddress 
            ,Status =entity.Status 
            ,RAM =entity.RAM 
            ,DriverDate =entity.DriverDate 
            ,Speed =entity.Speed 
            ,CurrentRefreshRate =entity.CurrentRefreshRate 
            ,VideoProcessor =entity.VideoProcessor 
            ,AdapterDACType =entity.AdapterDACType 
            ,InstalledDisplayDrivers =entity.InstalledDisplayDrivers 
            ,TotalNumberOfCores =entity.TotalNumberOfCores 
            ,SpeedWithMBit = entity.Speed is null ? "" : (entity.Speed / 1000000).ToString() + " MBit/s" 
        };
    }
    /// <summary>
    /// IO model to card entity. SpeedWithMBit is never read, so edits to that text are lost. Only
    /// Speed is stored, and the text is rebuilt the next time the entity is mapped to an IO model.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWCard  ToHWCard (this HWCardIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWCard
        {
            HWCardID =model.HWCardID 
            ,DeviceID =model.DeviceID 
            ,Type =model.Type 
            ,Model =model.Model 
            ,Manufacturer =model.Manufacturer 
            ,SerialNo =model.SerialNo 
            ,Version =model.Version 
            ,Location =model.Location 
            ,Descr =model.Descr 
            ,MACAddress =model.MACAddress 
            ,Status =model.Status 
            ,RAM =model.RAM 
            ,DriverDate =model.DriverDate 
            ,Speed =model.Speed 
            ,CurrentRefreshRate =model.CurrentRefreshRate 
            ,VideoProcessor =model.VideoProcessor 
            ,AdapterDACType =model.AdapterDACType 
            ,InstalledDisplayDrivers =model.InstalledDisplayDrivers 
            ,TotalNumberOfCores =model.TotalNumberOfCores 

        };
    }
    /// <summary>
    /// List form of the card mapping. It repeats the SpeedWithMBit expression inline, so a change
    /// to that format must be made both here and in the single-item method.
    /// </summary>
    public static List<HWCardIOModel>  ToHWCardIOModel (this List<Model.Entities.GenerateFromClassic.HWCard> entity)
    {
        // Each element computes its own SpeedWithMBit from its own Speed. In a list where some
        // cards have no Speed, only those entries get an empty string.
        return entity.Select(x=>new HWCardIOModel
        {
            HWCardID =x.HWCardID ,
            DeviceID =x.DeviceID ,
            Type =x.Type ,
            Model =x.Model ,
            Manufacturer =x.Manufacturer ,
            SerialNo =x.SerialNo ,
            Version =x.Version ,
            Location =x.Location ,
            Descr =x.Descr ,
            MACAddress =x.MACAddress ,
            Status =x.Status ,
            RAM =x.RAM ,
            DriverDate =x.DriverDate ,
            Speed =x.Speed ,
            CurrentRefreshRate =x.CurrentRefreshRate ,
            VideoProcessor =x.VideoProcessor ,
            AdapterDACType =x.AdapterDACType ,
            InstalledDisplayDrivers =x.InstalledDisplayDrivers ,
            TotalNumberOfCores =x.TotalNumberOfCores ,
            SpeedWithMBit = x.Speed is null ? "" : (x.Speed / 1000000).ToString() + " MBit/s" 
        }).ToList();
    }
    /// <summary>
    /// List form of the reverse card mapping. Like the single-item version, it ignores
    /// SpeedWithMBit and keeps only Speed.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWCard>  ToHWCard (this List<HWCardIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWCard
        {
            HWCardID =x.HWCardID ,
            DeviceID =x.DeviceID ,
            Type =x.Type ,
            Model =x.Model ,
            Manufacturer =x.Manufacturer ,
            SerialNo =x.SerialNo ,
            Version =x.Version ,
            Location =x.Location ,
            Descr =x.Descr ,
            MACAddress =x.MACAddress ,
            Status =x.Status ,
            RAM =x.RAM ,
            DriverDate =x.DriverDate ,
            Speed =x.Speed ,
            CurrentRefreshRate =x.CurrentRefreshRate ,
            VideoProcessor =x.VideoProcessor ,
            AdapterDACType =x.AdapterDACType ,
            InstalledDisplayDrivers =x.InstalledDisplayDrivers ,
            TotalNumberOfCores =x.TotalNumberOfCores 

        }).ToList();
    }


    /// <summary>
    /// Chassis entity to IO model across seven properties. ChassisType and SMBIOSAssetTag pass
    /// through with no translation or validation.
    /// </summary>
    public static HWChassisIOModel  ToHWChassisIOModel (this Model.Entities.GenerateFromClassic.HWChassis entity)
    {
        return new HWChassisIOModel
        {
            HWChassisID =entity.HWChassisID 
            ,DeviceID =entity.DeviceID 
            ,Manufacturer =entity.Manufacturer 
            ,ChassisType =entity.ChassisType 
            ,Version =entity.Version 
            ,SerialNo =entity.SerialNo 
            ,SMBIOSAssetTag =entity.SMBIOSAssetTag 

        };
    }
    /// <summary>
    /// Reverse chassis mapping, assigning the same seven properties to a new entity.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWChassis  ToHWChassis (this HWChassisIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWChassis
        {
            HWChassisID =model.HWChassisID 
            ,DeviceID =model.DeviceID 
            ,Manufacturer =model.Manufacturer 
            ,ChassisType =model.ChassisType 
            ,Version =model.Version 
            ,SerialNo =model.SerialNo 
            ,SMBIOSAssetTag =model.SMBIOSAssetTag 

        };
    }
    /// <summary>
    /// List form of the chassis mapping, duplicated from the single-item initializer and
    /// materialized with ToList.
    /// </summary>
    public static List<HWChassisIOModel>  ToHWChassisIOModel (this List<Model.Entities.GenerateFromClassic.HWChassis> entity)
    {
        return entity.Select(x=>new HWChassisIOModel
        {
            HWChassisID =x.HWChassisID ,
            DeviceID =x.DeviceID ,
            Manufacturer =x.Manufacturer ,
            ChassisType =x.ChassisType ,
            Version =x.Version ,
            SerialNo =x.SerialNo ,
            SMBIOSAssetTag =x.SMBIOSAssetTag 

        }).ToList();
    }
    /// <summary>
    /// List form of the reverse chassis mapping, one entity for each IO model, in input order.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWChassis>  ToHWChassis (this List<HWChassisIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWChassis
        {
            HWChassisID =x.HWChassisID ,
            DeviceID =x.DeviceID ,
            Manufacturer =x.Manufacturer ,
            ChassisType =x.ChassisType ,
            Version =x.Version ,
            SerialNo =x.SerialNo ,
            SMBIOSAssetTag =x.SMBIOSAssetTag 

        }).ToList();
    }


    /// <summary>
    /// Controller channel entity to IO model. The channel carries both HWControllerID and DeviceID,
    /// and the mapping does not check that they belong together or that the referenced controller
    /// exists.
    /// </summary>
    public static HWControllerChannelIOModel  ToHWControllerChannelIOModel (this Model.Entities.GenerateFromClassic.HWControllerChannel entity)
    {
        return new HWControllerChannelIOModel
        {
            HWControllerChannelID =entity.HWControllerChannelID 
            ,HWControllerID =entity.HWControllerID 
            ,DeviceID =entity.DeviceID 
            ,ChannelName =entity.ChannelName 
            ,Manufacturer =entity.Manufacturer 
            ,ProtocolSupported =entity.ProtocolSupported 
            ,InterfaceType =entity.InterfaceType 
            ,LastUpdate =entity.LastUpdate 

        };
    }
    /// <summary>
    /// Reverse channel mapping. LastUpdate is taken from the IO model as given and is not stamped
    /// with the current time here, so a caller who wants a fresh timestamp must set it first.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWControllerChannel  ToHWControllerChannel (this HWControllerChannelIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWControllerChannel
        {
            HWControllerChannelID =model.HWControllerChannelID 
            ,HWControllerID =model.HWControllerID 
            ,DeviceID =model.DeviceID 
            ,ChannelName =model.ChannelName 
            ,Manufacturer =model.Manufacturer 
            ,ProtocolSupported =model.ProtocolSupported 
            ,InterfaceType =model.InterfaceType 
            ,LastUpdate =model.LastUpdate 

        };
    }
    /// <summary>
    /// List form of the channel mapping. Channels keep their HWControllerID, so a result list can
    /// hold channels of several controllers in their original order.
    /// </summary>
    public static List<HWControllerChannelIOModel>  ToHWControllerChannelIOModel (this List<Model.Entities.GenerateFromClassic.HWControllerChannel> entity)
    {
        return entity.Select(x=>new HWControllerChannelIOModel
        {
            HWControllerChannelID =x.HWControllerChannelID ,
            HWControllerID =x.HWControllerID ,
            DeviceID =x.DeviceID ,
            ChannelName =x.ChannelName ,
            Manufacturer =x.Manufacturer ,
            ProtocolSupported =x.ProtocolSupported ,
            InterfaceType =x.InterfaceType ,
            LastUpdate =x.LastUpdate 

        }).ToList();
    }
    /// <summary>
    /// List form of the reverse channel mapping, building one new entity for each IO model.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWControllerChannel>  ToHWControllerChannel (this List<HWControllerChannelIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWControllerChannel
        {
            HWControllerChannelID =x.HWControllerChannelID ,
            HWControllerID =x.HWControllerID ,
            DeviceID =x.DeviceID ,
            ChannelName =x.ChannelName ,
            Manufacturer =x.Manufacturer ,
            ProtocolSupported =x.ProtocolSupported ,
            InterfaceType =x.InterfaceType ,
            LastUpdate =x.LastUpdate 

        }).ToList();
    }


    /// <summary>
    /// Controller entity to IO model across eight properties. LastUpdate, like every other value,
    /// passes through unchanged.
    /// </summary>
    public static HWControllerIOModel  ToHWControllerIOModel (this Model.Entities.GenerateFromClassic.HWController entity)
    {
        return new HWControllerIOModel
        {
            HWControllerID =entity.HWControllerID 
            ,DeviceID =entity.DeviceID 
            ,ControllerName =entity.ControllerName 
            ,Manufacturer =entity.Manufacturer 
            ,ProtocolSupported =entity.ProtocolSupported 
            ,Revision =entity.Revision 
            ,InterfaceType =entity.InterfaceType 
            ,LastUpdate =entity.LastUpdate 

        };
    }
    /// <summary>
    /// Reverse controller mapping. HWControllerID is assigned from the model, so a model with a
    /// default ID produces an entity with that same ID.
    /// </summary>
    public static Model.Entities.GenerateFromClassic.HWController  ToHWController (this HWControllerIOModel model)
    {
        return new Model.Entities.GenerateFromClassic.HWController
        {
            HWControllerID =model.HWControllerID 
            ,DeviceID =model.DeviceID 
            ,ControllerName =model.ControllerName 
            ,Manufacturer =model.Manufacturer 
            ,ProtocolSupported =model.ProtocolSupported 
            ,Revision =model.Revision 
            ,InterfaceType =model.InterfaceType 
            ,LastUpdate =model.LastUpdate 

        };
    }
    /// <summary>
    /// List form of the controller mapping, repeating the single-item initializer. An empty list
    /// gives an empty list.
    /// </summary>
    public static List<HWControllerIOModel>  ToHWControllerIOModel (this List<Model.Entities.GenerateFromClassic.HWController> entity)
    {
        return entity.Select(x=>new HWControllerIOModel
        {
            HWControllerID =x.HWControllerID ,
            DeviceID =x.DeviceID ,
            ControllerName =x.ControllerName ,
            Manufacturer =x.Manufacturer ,
            ProtocolSupported =x.ProtocolSupported ,
            Revision =x.Revision ,
            InterfaceType =x.InterfaceType ,
            LastUpdate =x.LastUpdate 

        }).ToList();
    }
    /// <summary>
    /// List form of the reverse controller mapping, materialized immediately by ToList and kept in
    /// input order.
    /// </summary>
    public static List<Model.Entities.GenerateFromClassic.HWController>  ToHWController (this List<HWControllerIOModel> model)
    {
        return model.Select(x=>new Model.Entities.GenerateFromClassic.HWController
        {
            HWControllerID =x.HWControllerID ,
            DeviceID =x.DeviceID ,
            ControllerName =x.ControllerName ,
            Manufacturer =x.Manufacturer ,
            ProtocolSupported =x.ProtocolSupported ,
            Revision =x.Revision ,
            InterfaceType =x.InterfaceType ,
            LastUpdate =x.LastUpdate 

        }).ToList();
    }


}
