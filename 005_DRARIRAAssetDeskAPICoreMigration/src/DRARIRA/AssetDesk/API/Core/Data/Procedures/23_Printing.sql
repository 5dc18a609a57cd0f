-- Print data for labels and disposal receipts.

-- Label data of the devices at a tree node: the node itself when it is a device, else its device children
-- (SubordinateObjects: all levels below).
CREATE OR REPLACE FUNCTION "ADW_PRINT_Label"("LogGroupID" bigint, "UserAdminID" bigint, "SubordinateObjects" boolean DEFAULT false)
RETURNS TABLE("LogGroupID" integer, "DeviceID" integer, "InventoryNo" text, "AssetNo" text, "HostName" text,
    "DeviceName" text, "DeviceTypeName" text, "Model" text, "Manufacturer" text, "SerialNo" text, "GroupName" text,
    "Employee" text, "CompanyCodeCode" text, "CompanyCodeName" text, "PurchaseDate" timestamp)
LANGUAGE sql STABLE AS $$
    SELECT n."LogGroupID", d."DeviceID", cd."InventoryNo", cd."AssetNo", d."HostName", d."DeviceName", t."TypeName", d."Model",
        d."Manufacturer", d."SerialNo", pl."GroupName", "ADW_RPT_Name"(e."Name", e."Prename"),
        cp."CompanyCodeCode", cp."CompanyCodeName", cd."PurchaseDate"
    FROM "ADW_LC_DeviceNodes"($1, coalesce($3, false)) n
    JOIN "Device" d ON d."DeviceID" = n."DeviceID"
    LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
    LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
        ORDER BY x."CommercialDevDataID" DESC LIMIT 1) cd ON true
    LEFT JOIN LATERAL "ADW_LC_DevicePlace"(d."DeviceID") pl ON true
    LEFT JOIN "Employee" e ON e."EmployeeID" = pl."EmployeeID"
    LEFT JOIN "CompanyCode" cp ON cp."CompanyCodeID" = pl."CompanyCodeID"
    ORDER BY cd."InventoryNo", d."HostName", d."DeviceID"
$$;

-- The disposal records of the assets in "#id#id#" with the asset's data as the disposal kept it (DisposedObjects).
CREATE OR REPLACE FUNCTION "ADW_PRINT_AssetDisposedData"("AssetIDs" text)
RETURNS TABLE("AssetDisposedDataID" bigint, "AssetID" bigint, "ObjectName" text, "ObjectType" text, "InventoryNo" text,
    "AssetNo" text, "Model" text, "Manufacturer" text, "Descr" text, "SerialNo" text, "SerialNoChassis" text, "Vendor" text,
    "PurchaseDate" timestamp, "PurchasePrice" numeric, "LastLocation" text, "LastBuilding" text, "LastFloor" text,
    "LastDepartment" text, "LastRoom" text, "LastEmployee" text, "EmployeeDisposed" text, "ReceiptPrinted" boolean,
    "DisposalReason" text, "DisposalDate" timestamp, "Consumer" text, "CostCenter" text, "CostUnit" text,
    "AssetValue" numeric, "CompanyCodeID" integer, "CompanyCodeCode" text, "CompanyCodeName" text)
LANGUAGE sql STABLE AS $$
    SELECT a."AssetDisposedDataID", a."AssetID", o."ObjectName", o."ObjectType", o."InventoryNo",
        o."AssetNo", o."Model", o."Manufacturer", o."Descr", o."SerialNo", o."SerialNoChassis", o."Vendor",
        o."PurchaseDate", o."PurchasePrice", a."LastLocation", a."LastBuilding", a."LastFloor", a."LastDepartment",
        a."LastRoom", a."LastEmployee", a."EmployeeDisposed", a."ReceiptPrinted", a."DisposalReason", a."DisposalDate",
        a."Consumer", a."CostCenter", a."CostUnit", a."AssetValue", a."CompanyCodeID", cp."CompanyCodeCode", cp."CompanyCodeName"
    FROM "AssetDisposedData" a
    LEFT JOIN "DisposedObjects" o ON o."AssetID" = a."AssetID"
    LEFT JOIN "CompanyCode" cp ON cp."CompanyCodeID" = a."CompanyCodeID"
    WHERE strpos($1, '#' || a."AssetID" || '#') > 0
    ORDER BY a."DisposalDate", a."AssetID"
$$;
