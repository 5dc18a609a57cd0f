/*
 * Converts in both directions between tree node IO models and the LogGroup and DeviceMDLogGroup
 * entities. Reading a LogGroup widens IDs to long and turns a null name, type or reference into an
 * empty string or 0. Writing one narrows IDs to int and stamps the times. The cost center mapping
 * writes into a passed-in entity when it is given one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
    public static class Extensions
    {

        public static TreeNodeIOModel ToTreeNodeIOModel(this DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LogGroup model)
        {
            // A null RefType or RefID becomes 0, so an unlinked group reports ConnectedNodeID 0; a
            // null ParentLogGroupID stays null.
            TreeNodeIOModel result = new TreeNodeIOModel
            {
                DisplayName = model.GroupName ?? string.Empty,
                ParentNodeID = model.ParentLogGroupID == null ? null : (long?)model.ParentLogGroupID,
                CanDelete = model.CanDelete,
                ConnectedNodeType = model.RefType ?? 0,
                ConnectedNodeID = model.RefID ?? 0,
                IsLocked = model.IsLocked,
                MovedAt = model.LastMoveDate,
                MovedBy = model.MovedBy,
                TreeNodeID = model.LogGroupID,
                Status = model.RefStatus,
                HasChild = model.HasChild,
            };
            return result;
        }

    public static List<TreeNodeIOModel> ToTreeNodeIOModel(this List<LogGroup> model)
    {
        // Same mapping as the single-item overload, written inline, so edits must go to both. An
        // empty list gives an empty list.
        return model.Select(x => new TreeNodeIOModel
        {
           DisplayName=x.GroupName ?? string.Empty,
           ParentNodeID= x.ParentLogGroupID == null ? null : (long?)x.ParentLogGroupID,
           CanDelete= x.CanDelete,
           ConnectedNodeType= x.RefType ?? 0,
           ConnectedNodeID= x.RefID ?? 0,
           IsLocked= x.IsLocked,
           MovedAt=    x.LastMoveDate,
           MovedBy=    x.MovedBy,
           TreeNodeID= x.LogGroupID,
           Status=     x.RefStatus,
           HasChild=x.HasChild
        }).ToList();
    }

        public static LogGroup ToLogGroup(this TreeNodeIOModel model)
        {
            // Both timestamps get local DateTime.Now on each call, and a null CanDelete becomes
            // true. A group read with RefID null comes back as ConnectedNodeID 0 and is written as
            // RefID 0.
            var result = new LogGroup
            {
                GroupName = model.DisplayName,
                RefID = model.ConnectedNodeID == null ? null : (int?)model.ConnectedNodeID,
                RefType = model.ConnectedNodeType,
                LastMoveDate = model.MovedAt,
                MovedBy = model?.MovedBy,
                ParentLogGroupID = model?.ParentNodeID == null ? null : (int?)model.ParentNodeID,
                RefStatus = model?.Status,
                IsLocked = model?.IsLocked,
                CanDelete = model?.CanDelete ?? true,
                CreateDate = DateTime.Now,
                LastUpdate = DateTime.Now,


            };
            return result;
        }


    public static TreeNodeToCostCenterIOModel ToTreeNodeToCostCenterIOModel(this DeviceMDLogGroup model)
    {
        // The full-name and VAT fields are not set here, so they stay null.
        return new TreeNodeToCostCenterIOModel
        {
            TreeNodeToCostCenterID= model.DeviceMDLogGroupID,
            AssetID= model.DeviceID,
            CostCenterID=model?.CostCenterID,
            CostUnit=model?.CostUnit
        };
    }


    public static DeviceMDLogGroup ToTreeNodeToCostCenter(this TreeNodeToCostCenterIOModel model, DeviceMDLogGroup deviceMDLogGroupUpdate)
    {
       // Reuses the given entity when it is non-null, otherwise starts a new one, so any field not
       // set below keeps its existing value.
       var result = deviceMDLogGroupUpdate ?? new DeviceMDLogGroup();
       // A null TreeNodeToCostCenterID becomes 0 before the long is cast to int.
       result.DeviceMDLogGroupID = (int)(model.TreeNodeToCostCenterID ?? 0);
        // A null AssetID leaves DeviceID as it was, so an existing entity with DeviceID 42 keeps
        // 42.
        if (model.AssetID!=null)
        {
            result.DeviceID = (int)model.AssetID;
        }
        // These two are always overwritten, so a null in the model clears them on the entity.
        result.CostCenterID = model.CostCenterID;
        result.CostUnit = model.CostUnit;

        return result;
    }


}
