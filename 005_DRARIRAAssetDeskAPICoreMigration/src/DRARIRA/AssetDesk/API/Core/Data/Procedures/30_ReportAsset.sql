-- Asset reports and KPI. A report row is a device node of the tree (LogGroup RefType = TreeNodeRef.Device 3);
-- its place comes from the node's DeviceMDLogGroup, else from the parent node (ConnectedNodeType Room 4,
-- Department 5, Employee 6). Chattels are device group 10. A user reads the rows of the device types on which
-- he holds ObjectRight >= 2 (GetUserDeviceTypeWithObjectRight, 10_Organisation.sql).
-- Filters: "#id#id#" lists; a NULL filter leaves the rows unfiltered.
DROP VIEW IF EXISTS "ADW_RPT_Asset", "ADW_RPT_AssetDisposed" CASCADE;

-- Whole months from a date until now.
CREATE OR REPLACE FUNCTION "ADW_RPT_Months"("Date" timestamp)
RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT (extract(year FROM age(localtimestamp, $1)) * 12 + extract(month FROM age(localtimestamp, $1)))::integer
$$;

-- KPI state of a due date: 0 no data, 1 ok, 2 expired (-1, not relevant, is set by the caller).
CREATE OR REPLACE FUNCTION "ADW_RPT_State"("DueDate" timestamp)
RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN $1 IS NULL THEN 0 WHEN $1 >= localtimestamp THEN 1 ELSE 2 END
$$;

-- The tree node and every node below it; all nodes for NULL or 0.
CREATE OR REPLACE FUNCTION "ADW_RPT_Nodes"("LogGroupID" bigint)
RETURNS SETOF integer LANGUAGE sql STABLE AS $$
    WITH RECURSIVE t AS (
        SELECT g."LogGroupID" FROM "LogGroup" g WHERE g."LogGroupID" = $1 OR coalesce($1, 0) = 0
        UNION SELECT c."LogGroupID" FROM "LogGroup" c JOIN t ON c."ParentLogGroupID" = t."LogGroupID" WHERE coalesce($1, 0) <> 0)
    SELECT "LogGroupID" FROM t
$$;

CREATE VIEW "ADW_RPT_Asset" AS
SELECT n."LogGroupID", d."DeviceID"::bigint AS "AssetID", t."DeviceGroupID" AS "AssetGroupID", g."DeviceGroupName" AS "AssetGroupName",
    d."DeviceTypeID" AS "AssetTypeID", t."TypeName" AS "AssetTypeName", d."AssetLifeStatus" AS "AssetStatusID", d."HostName" AS "AssetName",
    d."DomainName" AS "Domain", d."Model", d."Manufacturer", d."SerialNo", d."SerialNoChassis", d."Descr" AS "Description", d."Notice",
    d."Equipment", d."Type" AS "ChattelModel", d."HeightCM", d."WidthCM", d."LengthCM", d."PrimOwner", d."Monitor", d."MonPlugAndPlayID",
    d."OS", d."OSInstDate", d."PhysMem", d."CPUName", cpu."Count_CPUs", cpu."Count_Cores", cpu."Count_Threads", d."IPAddressForSearch",
    d."IPAddressV6", d."IPv6PrefixLength", d."SubnetMask", d."MACAddress", d."Dimension", d."Resolution", d."Configuration",
    d."Connection", d."UserName" AS "LastLogOnUser",
    (SELECT p."PhoneID" FROM "HWMobilePhone" p WHERE p."DeviceID" = d."DeviceID" ORDER BY 1 LIMIT 1) AS "PhoneID",
    d."ScanTime" AS "ScannedAt", d."ScannedBy", d."ServiceCreateDate" AS "ServiceCreatedAt", d."ServiceVersion", d."ServiceProfileName",
    coalesce(n."IsPhys", true) AS "IsPhysical",
    (SELECT h."HostName" FROM "DeviceVirtual" v JOIN "Device" h ON h."DeviceID" = v."ConnectedDeviceID"
        WHERE v."DeviceID" = d."DeviceID" ORDER BY 1 LIMIT 1) AS "PhysicalAssetName",
    n."IsNWElement", d."IsVirtual", "ADW_RPT_Name"(re."Name", re."Prename") AS "ResponsibleEmployee",
    bios."SMBIOSVersion" AS "SMBiosVersion", bios."ReleaseDate" AS "ManufacturerDate",
    c."InventoryNo", c."Description" AS "CommercialDescription", c."ManuPartNumber", c."FinanceTypeID", ft."FinanceTypeName",
    v."VendorName1" AS "Vendor", n."DevicePercent" AS "Percent", st."ServiceTypeName", c."PurchaseDate" AS "PurchaseAt",
    "ADW_RPT_Months"(c."PurchaseDate") AS "AgeInMonth", "ADW_RPT_Months"(bios."ReleaseDate") AS "AgeHardwareInMonth", c."TaxRate",
    c."OutDate" AS "OutAt", c."PurchasePrice", "ADW_RPT_WithTax"(c."PurchasePrice", c."TaxRate", cc."VATExemptionRate") AS "PurchasePriceWithTax",
    c."MonthlyCosts", "ADW_RPT_WithTax"(c."MonthlyCosts", c."TaxRate", cc."VATExemptionRate") AS "MonthlyCostsWithTax",
    c."WarrantyEnd" AS "WarrantyEndAt", c."WarrantyEndRemindDate" AS "WarrantyEndRemindAt", c."MaintenanceEnd" AS "MaintenanceEndAt",
    c."MaintenanceEndRemindDate" AS "MaintenanceEndRemindAt", cc."CostCenterName", cc."Description" AS "CostCenterDescription",
    co."CompanyCodeID", co."CompanyCodeCode", co."CompanyCodeName", co."Description" AS "CompanyCodeDescription", md."CostUnit",
    c."ExternalNo", c."AssetNo", c."AFAActiv" AS "AfAIsActive", c."LeasingActiv" AS "LeasingIsActive", lv."VendorName1" AS "LeasingVendor",
    c."OrderNumber", c."DeliveryDate", c."DeliveryNote", c."InvoiceNo", c."InvoiceDate" AS "InvoiceAt", c."ExtOrderNumber",
    c."SaleOrderNumber", l."ShortName" AS "Location", b."BuildingName" AS "Building", f."FloorName" AS "Floor", r."RoomName" AS "Room",
    rt."TypeName" AS "RoomType", dp."DepartmentName" AS "Department", "ADW_RPT_Name"(e."Name", e."Prename") AS "Employee",
    e."Personalnumber" AS "EmployeePersonalNumber", d."LastUpdate" AS "AssetLastUpdate", NULL::integer AS "ObjectRight"
FROM "LogGroup" n
JOIN "Device" d ON d."DeviceID" = n."RefID"
LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
LEFT JOIN "DeviceGroup" g ON g."DeviceGroupID" = t."DeviceGroupID"
LEFT JOIN "LogGroup" pn ON pn."LogGroupID" = n."ParentLogGroupID"
LEFT JOIN "DeviceMDLogGroup" md ON md."DeviceMDLogGroupID" = n."DeviceMDLogGroupID"
LEFT JOIN "Employee" e ON e."EmployeeID" = coalesce(md."EmployeeID", CASE WHEN pn."RefType" = 6 THEN pn."RefID" END)
LEFT JOIN "Room" r ON r."RoomID" = coalesce(md."RoomID", CASE WHEN pn."RefType" = 4 THEN pn."RefID" END, e."RoomID")
LEFT JOIN "Floor" f ON f."FloorID" = coalesce(md."FloorID", r."FloorID", e."FloorID")
LEFT JOIN "Building" b ON b."BuildingID" = coalesce(md."BuildingID", r."BuildingID", f."BuildingID", e."BuildingID")
LEFT JOIN "Location" l ON l."LocationID" = coalesce(md."LocationID", r."LocationID", f."LocationID", b."LocationID", e."LocationID")
LEFT JOIN "RoomType" rt ON rt."RoomTypeID" = r."RoomTypeID"
LEFT JOIN "Department" dp ON dp."DepartmentID" = coalesce(md."DepartmentID", CASE WHEN pn."RefType" = 5 THEN pn."RefID" END, e."DepartmentID")
LEFT JOIN "Employee" re ON re."EmployeeID" = md."ResponsibleEmployeeID"
LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
    ORDER BY x."CommercialDevDataID" DESC LIMIT 1) c ON true
LEFT JOIN "FinanceType" ft ON ft."FinanceTypeID" = c."FinanceTypeID"
LEFT JOIN "ServiceType" st ON st."ServiceTypeID" = c."ServiceTypeID"
LEFT JOIN "Vendor" v ON v."VendorID" = c."VendorID"
LEFT JOIN "Vendor" lv ON lv."VendorID" = c."LeasingVendorID"
LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = coalesce(md."CostCenterID", e."CostCenterID")
LEFT JOIN "CompanyCode" co ON co."CompanyCodeID" = coalesce(cc."CompanyCodeID", n."CompanyCodeID")
LEFT JOIN LATERAL (SELECT nullif(count(*), 0)::integer AS "Count_CPUs", sum(h."NumberOfCores")::integer AS "Count_Cores",
    sum(h."NumberOfLogicalProcessors")::integer AS "Count_Threads" FROM "HWCPU" h WHERE h."DeviceID" = d."DeviceID") cpu ON true
LEFT JOIN LATERAL (SELECT * FROM "SWBios" x WHERE x."DeviceID" = d."DeviceID" ORDER BY x."SWBiosID" LIMIT 1) bios ON true
WHERE n."RefType" = 3;

-- The rows of a view over "ADW_RPT_Asset" (given by a NULL of its row type) under a tree node that the user may
-- read, each with the user's ObjectRight.
CREATE OR REPLACE FUNCTION "ADW_RPT_AssetRows"("RowType" anyelement, "UserAdminID" bigint, "LogGroupID" bigint)
RETURNS SETOF anyelement LANGUAGE plpgsql STABLE AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT (jsonb_populate_record(v, jsonb_build_object(''ObjectRight'', r."ObjectRight"))).*
        FROM %s v JOIN GetUserDeviceTypeWithObjectRight($1) r ON r."DeviceTypeID" = v."AssetTypeID" AND r."ObjectRight" >= 2
        WHERE v."LogGroupID" IN (SELECT "ADW_RPT_Nodes"($2)) ORDER BY v."AssetName", v."LogGroupID"', pg_typeof("RowType"))
        USING "UserAdminID", "LogGroupID";
END $$;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_DeviceOverview"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Asset" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_Asset", $1, $2) WHERE "AssetGroupID" IS DISTINCT FROM 10
$$;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_ChattelOverview"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Asset" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_Asset", $1, $2) WHERE "AssetGroupID" = 10
$$;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_EnterpriseAssetOverview"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Asset" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_Asset", $1, $2)
$$;

-- Installed software: the products of a device that are no operating system (as SWProductService).
CREATE VIEW "ADW_RPT_AssetSoftware" AS
SELECT a.*, a."Domain" AS "DomainName", pc."ProdName", pc."ProdVersion", pc."ProdVendor", pc."ProdLanguage", p."InstDate" AS "InstallDate",
    p."ProductKey", p."OSArchitecture", pc."Descr", p."InstDir", p."UninstallString", p."FileSize", p."SQLInstanceName", p."SQLCollation"
FROM "ADW_RPT_Asset" a
JOIN "SWProduct" p ON p."DeviceID" = a."AssetID" AND p."OSArchitecture" IS NULL AND p."Linux_Kernel" IS NULL
JOIN "SWProductCatalog" pc ON pc."SWProductCatalogID" = p."SWProductCatalogID";

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_InstalledSoftware"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_AssetSoftware" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_AssetSoftware", $1, $2)
$$;

-- Operating systems: each non-chattel device with its operating system product, if scanned.
CREATE VIEW "ADW_RPT_AssetOS" AS
SELECT a.*, coalesce(pc."ProdName", a."OS") AS "ProdName", pc."ProdVendor", pc."ProdVersion", pc."ProdLanguage", p."BuildNo",
    p."OSReleaseID", p."OSArchitecture", p."CountryName", p."TimeZone", p."CodeSet", p."ProductKey", p."SerialNo" AS "SWProductSerialNo",
    p."Linux_Firmware", p."Linux_FirmwareVersion", p."Linux_FirmwareDescription", p."Linux_Kernel", p."Linux_KernelVersion",
    p."ProductID", p."OSDataExecutionProtection"
FROM "ADW_RPT_Asset" a
LEFT JOIN LATERAL (SELECT * FROM "SWProduct" x WHERE x."DeviceID" = a."AssetID"
    AND (x."OSArchitecture" IS NOT NULL OR x."Linux_Kernel" IS NOT NULL) ORDER BY x."SWProductID" DESC LIMIT 1) p ON true
LEFT JOIN "SWProductCatalog" pc ON pc."SWProductCatalogID" = p."SWProductCatalogID"
WHERE a."AssetGroupID" IS DISTINCT FROM 10;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_OperatingSystemOverview"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_AssetOS" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_AssetOS", $1, $2)
$$;

-- The devices under a tree node offered for disposal, with their value (the purchase price).
CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_LifeDataForDisposing"("LogGroupID" bigint, "UserAdminID" bigint)
RETURNS TABLE("DeviceID" integer, "HostName" text, "DeviceTypeID" integer, "DeviceGroupID" integer, "LogGroupID" integer,
    "Location" text, "Building" text, "Floor" text, "RoomType" text, "Room" text, "Department" text, "Employee" text,
    "CostUnit" text, "CompanyCodeID" integer, "CompanyCodeCode" text, "CompanyCodeName" text, "CompanyCodeDescription" text,
    "CostCenterName" text, "CostCenterDescription" text, "AssetValue" numeric) LANGUAGE sql STABLE AS $$
    SELECT a."AssetID"::integer, a."AssetName", a."AssetTypeID", a."AssetGroupID", a."LogGroupID", a."Location", a."Building", a."Floor",
        a."RoomType", a."Room", a."Department", a."Employee", a."CostUnit", a."CompanyCodeID", a."CompanyCodeCode", a."CompanyCodeName",
        a."CompanyCodeDescription", a."CostCenterName", a."CostCenterDescription", a."PurchasePrice"
    FROM "ADW_RPT_AssetRows"(NULL::"ADW_RPT_Asset", $2, $1) a
$$;

-- Disposal records with the data of their asset as the disposal kept it (DisposedObjects: the device is deleted); the
-- service type and delivery, which it doesn't keep, only while the device still exists.
CREATE VIEW "ADW_RPT_AssetDisposed" AS
SELECT x."AssetDisposedDataID", x."AssetID", d."DeviceTypeID" AS "AssetTypeID", o."ObjectName" AS "AssetName", o."ObjectType" AS "AssetTypeName",
    o."LastUsage", o."Model", o."Manufacturer", o."SerialNo", o."SerialNoChassis", o."Descr" AS "Description",
    x."DisposalReason", x."Consumer", x."DisposalDate", x."EmployeeDisposed", x."ReceiptPrinted", x."LastUpdate", x."LastUpdateUser",
    o."InventoryNo", o."CommercialDescription", ft."FinanceTypeName", o."Vendor", st."ServiceTypeName",
    o."PurchaseDate" AS "PurchaseAt", o."TaxRate", o."PurchasePrice",
    "ADW_RPT_WithTax"(o."PurchasePrice", o."TaxRate", cc."VATExemptionRate") AS "PurchasePriceWithTax", x."CostCenter",
    x."CompanyCodeID", co."CompanyCodeCode", co."CompanyCodeName", co."Description" AS "CompanyCodeDescription", x."CostUnit",
    o."ExternalNo", o."AssetNo", c."DeliveryDate", c."DeliveryNote", o."InvoiceNo", o."InvoiceDate" AS "InvoiceAt",
    o."PurchaseOrderNumber", x."AssetValue",
    "ADW_RPT_WithTax"(x."AssetValue", o."TaxRate", cc."VATExemptionRate") AS "AssetValueWithTax", x."LastLocation", x."LastBuilding",
    x."LastFloor", x."LastRoom", x."LastDepartment", x."LastEmployee"
FROM "AssetDisposedData" x
LEFT JOIN "DisposedObjects" o ON o."AssetID" = x."AssetID"
LEFT JOIN "Device" d ON d."DeviceID" = x."AssetID"
LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" y WHERE y."DeviceID" = d."DeviceID"
    ORDER BY y."CommercialDevDataID" DESC LIMIT 1) c ON true
LEFT JOIN "FinanceType" ft ON ft."FinanceTypeID" = o."FinanceTypeID"
LEFT JOIN "ServiceType" st ON st."ServiceTypeID" = c."ServiceTypeID"
LEFT JOIN "CompanyCode" co ON co."CompanyCodeID" = x."CompanyCodeID"
LEFT JOIN LATERAL (SELECT * FROM "CostCenter" y WHERE y."CostCenterName" = x."CostCenter"
    ORDER BY y."CompanyCodeID" IS NOT DISTINCT FROM x."CompanyCodeID" DESC, y."CostCenterID" LIMIT 1) cc ON true;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_AssetDisposedData"("UserAdminID" bigint)
RETURNS SETOF "ADW_RPT_AssetDisposed" LANGUAGE sql STABLE AS $$
    SELECT x.* FROM "ADW_RPT_AssetDisposed" x
    WHERE x."AssetTypeID" IS NULL
        OR x."AssetTypeID" IN (SELECT r."DeviceTypeID" FROM GetUserDeviceTypeWithObjectRight($1) r WHERE r."ObjectRight" >= 2)
    ORDER BY x."DisposalDate" DESC, x."AssetDisposedDataID"
$$;

-- KPI of every device, placed at its first tree node. States (ADW_RPT_State): warranty and maintenance by their end,
-- inventory within a year of the last one, audit (scan) within 90 days; chattels are never scanned (-1).
-- KPI_AVGAgeInMonth averages the ages of the device's type.
CREATE VIEW "ADW_RPT_KPI" AS
SELECT d."DeviceID" AS "AssetID", d."DeviceTypeID" AS "AssetTypeID", t."TypeName" AS "AssetTypeName", a."CostCenterName",
    a."CostCenterDescription", a."CompanyCodeCode", a."CompanyCodeName", a."Location",
    (d."AssetLifeStatus" = 1)::integer AS "KPI_StateActive",
    CASE WHEN t."DeviceGroupID" = 10 THEN -1 ELSE "ADW_RPT_State"(d."ScanTime" + interval '90 days') END AS "KPI_StateAudit",
    "ADW_RPT_State"(d."LastInventoryDate" + interval '1 year') AS "KPI_StateInventory",
    "ADW_RPT_State"(c."WarrantyEnd") AS "KPI_StateWarranty", "ADW_RPT_State"(c."MaintenanceEnd") AS "KPI_StateMaintenance",
    "ADW_RPT_Months"(c."PurchaseDate") AS "KPI_AgeInMonth",
    coalesce(round(avg("ADW_RPT_Months"(c."PurchaseDate")) OVER (PARTITION BY d."DeviceTypeID")), 0)::integer AS "KPI_AVGAgeInMonth",
    localtimestamp::timestamp AS "CreateDate"
FROM "Device" d
LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
    ORDER BY x."CommercialDevDataID" DESC LIMIT 1) c ON true
LEFT JOIN LATERAL (SELECT * FROM "ADW_RPT_Asset" x WHERE x."AssetID" = d."DeviceID" ORDER BY x."LogGroupID" LIMIT 1) a ON true;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_KPI"("DeviceID" bigint DEFAULT NULL)
RETURNS SETOF "ADW_RPT_KPI" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_KPI" k WHERE $1 IS NULL OR k."AssetID" = $1 ORDER BY k."AssetID"
$$;

-- The stored KPI snapshots (KPIHistory), in the columns of the current KPI.
CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_KPI_History"()
RETURNS SETOF "ADW_RPT_KPI" LANGUAGE sql STABLE AS $$
    SELECT h."DeviceID"::integer, h."ObjectTypeID"::integer, t."TypeName", cc."CostCenterName", cc."Description", co."CompanyCodeCode",
        co."CompanyCodeName", l."ShortName", 1, h."AuditState", h."InventoryState", h."WarrantyState", h."MaintenanceState", h."Age",
        coalesce(round(avg(h."Age") OVER (PARTITION BY h."ObjectTypeID", h."CreateDate")), 0)::integer, h."CreateDate"
    FROM "KPIHistory" h
    LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = h."ObjectTypeID"
    LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = h."CostCenterID"
    LEFT JOIN "CompanyCode" co ON co."CompanyCodeID" = coalesce(h."CompanyCodeID", cc."CompanyCodeID")
    LEFT JOIN "Location" l ON l."LocationID" = h."LocationID"
    ORDER BY h."CreateDate", h."DeviceID"
$$;

-- Change history: RefID one object, DateFrom/DateTo the change time, UserChangeHistoryTypes its object kinds.
CREATE OR REPLACE FUNCTION "ADW_REPORT_Asset_UserChangeHistory"("UserAdminID" bigint, "RefID" bigint DEFAULT NULL,
    "DateFrom" timestamp DEFAULT NULL, "DateTo" timestamp DEFAULT NULL, "UserChangeHistoryTypes" text DEFAULT NULL)
RETURNS SETOF "UserChangeHistory" LANGUAGE sql STABLE AS $$
    SELECT h.* FROM "UserChangeHistory" h
    WHERE ($2 IS NULL OR h."RefID" = $2) AND ($3 IS NULL OR h."LastUpdate" >= $3) AND ($4 IS NULL OR h."LastUpdate" <= $4)
        AND "ADW_RPT_InList"($5, h."RefType")
    ORDER BY h."LastUpdate" DESC, h."UserChangeHistoryID" DESC
$$;
