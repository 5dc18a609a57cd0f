-- Handover and return protocols of devices (RefType = TreeNodeRef.Device 3). A return protocol points to its
-- handover protocol through ParentObjectHandoverProtocolID; a handover without a return is open.

-- The latest protocol of each device under a tree node: no parent (a handover) means a return is due,
-- a parent (a return) means the device may be handed over again; a device without any protocol gets -1, as after a return.
CREATE OR REPLACE FUNCTION "ADW_LC_HandoverProtocol_AssetForProtocol"("LogGroupID" bigint, "UserAdminID" bigint)
RETURNS TABLE("RefID" integer, "ParentObjectHandoverProtocolID" integer)
LANGUAGE sql STABLE AS $$
    SELECT n."DeviceID", CASE WHEN p."ObjectHandoverProtocolID" IS NULL THEN -1 ELSE p."ParentObjectHandoverProtocolID" END
    FROM "ADW_LC_DeviceNodes"($1, true) n
    LEFT JOIN LATERAL (SELECT * FROM "ObjectHandoverProtocol" h WHERE h."RefType" = 3 AND h."RefID" = n."DeviceID"
        ORDER BY h."CreateDate" DESC, h."ObjectHandoverProtocolID" DESC LIMIT 1) p ON true
    ORDER BY n."DeviceID"
$$;

-- New protocols for the devices under a tree node and/or in "#id#id#": a return of the open handover where
-- there is one, else a handover to the employee that the device stands under.
CREATE OR REPLACE FUNCTION "ADW_LC_HandoverProtocol_AssetForProtocol_Data"("LogGroupID" bigint, "UserAdminID" bigint,
    "DeviceIDs" text DEFAULT NULL)
RETURNS TABLE("ObjectHandoverProtocolID" integer, "ParentObjectHandoverProtocolID" integer, "RefType" integer, "RefID" integer,
    "RefSubtype" integer, "RefSubtypeName" text, "InventoryNo" text, "RefName" text, "Model" text, "SerialNo" text,
    "SerialNoChassis" text, "GroupName" text, "Department" text, "EmployeeID" integer, "Employee" text, "IsPrinted" boolean,
    "CreateDate" timestamp, "CreateUser" text, "CreateLogOnUser" text)
LANGUAGE sql STABLE AS $$
    SELECT 0, h."ObjectHandoverProtocolID", 3, d."DeviceID", coalesce(d."DeviceTypeID", 0), coalesce(t."TypeName", ''),
        cd."InventoryNo", coalesce(d."DeviceName", d."HostName"), d."Model", d."SerialNo", d."SerialNoChassis", pl."GroupName",
        coalesce(h."Department", dp."DepartmentName"), coalesce(h."EmployeeID", e."EmployeeID"),
        coalesce(h."Employee", "ADW_RPT_Name"(e."Name", e."Prename")), false, now()::timestamp, u."UserName", u."UserName"
    FROM "Device" d
    LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
    LEFT JOIN LATERAL (SELECT x."InventoryNo" FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
        ORDER BY x."CommercialDevDataID" DESC LIMIT 1) cd ON true
    LEFT JOIN LATERAL "ADW_LC_DevicePlace"(d."DeviceID") pl ON true
    LEFT JOIN "Employee" e ON e."EmployeeID" = pl."EmployeeID"
    LEFT JOIN "Department" dp ON dp."DepartmentID" = e."DepartmentID"
    LEFT JOIN LATERAL (SELECT * FROM "ObjectHandoverProtocol" o WHERE o."RefType" = 3 AND o."RefID" = d."DeviceID"
        AND o."ParentObjectHandoverProtocolID" IS NULL AND NOT EXISTS (SELECT 1 FROM "ObjectHandoverProtocol" r
            WHERE r."ParentObjectHandoverProtocolID" = o."ObjectHandoverProtocolID")
        ORDER BY o."CreateDate" DESC, o."ObjectHandoverProtocolID" DESC LIMIT 1) h ON true
    LEFT JOIN "UserAdmin" u ON u."UserAdminID" = $2
    WHERE ($1 IS NOT NULL OR $3 IS NOT NULL)
        AND ($1 IS NULL OR d."DeviceID" IN (SELECT n."DeviceID" FROM "ADW_LC_DeviceNodes"($1, true) n))
        AND "ADW_RPT_InList"($3, d."DeviceID")
        AND (h."ObjectHandoverProtocolID" IS NOT NULL OR e."EmployeeID" IS NOT NULL)
    ORDER BY d."DeviceID"
$$;

-- Protocols for the reports and for printing. With ObjectHandoverProtocolIDs ("#id#id#") exactly those;
-- else handovers (IsReturnProtocol false) or returns (true), OnlyOpenHandover leaving out returned
-- handovers, EmployeeID those of one employee. ConnectedNodeID is the object (the device) that a return of the
-- selected rows takes back.
CREATE OR REPLACE FUNCTION "ADW_LC_REPORT_ObjectHandoverProtocol"("IsReturnProtocol" boolean DEFAULT NULL,
    "OnlyOpenHandover" boolean DEFAULT false, "EmployeeID" bigint DEFAULT NULL, "ObjectHandoverProtocolIDs" text DEFAULT NULL)
RETURNS TABLE("ObjectHandoverProtocolID" integer, "ParentObjectHandoverProtocolID" integer, "RefType" integer,
    "ObjectHandoverProtocolTargetTypeName" integer, "RefID" integer, "ConnectedNodeID" integer, "InventoryNo" text,
    "RefName" text, "RefSubtype" integer, "RefSubtypeName" text, "Model" text, "SerialNo" text, "SerialNoChassis" text,
    "GroupName" text, "Department" text, "EmployeeID" integer, "Employee" text, "Reason" text, "ByEmployeeID" integer,
    "ByEmployee" text, "ByEmployeeDepartment" text, "IsPrinted" boolean, "CreateDate" timestamp, "CreateUser" text,
    "LastUpdate" timestamp, "LastUpdateUser" text, "ExistsReceipt" integer, "ReceiptStatusReceipt" integer,
    "ReceiptStatusEmail" integer, "ObjectHandoverProtocolReceiptFileName" text, "ObjectHandoverProtocolReceiptFilePathName" text)
LANGUAGE sql STABLE AS $$
    SELECT h."ObjectHandoverProtocolID", h."ParentObjectHandoverProtocolID", h."RefType", h."RefType", h."RefID", h."RefID",
        h."InventoryNo", h."RefName", h."RefSubtype", h."RefSubtypeName", h."Model", h."SerialNo", h."SerialNoChassis",
        h."GroupName", h."Department", h."EmployeeID", h."Employee", h."Reason", h."ByEmployeeID", h."ByEmployee",
        h."ByEmployeeDepartment", h."IsPrinted", h."CreateDate", h."CreateUser", h."LastUpdate", h."LastUpdateUser",
        (r."ObjectHandoverProtocolReceiptID" IS NOT NULL)::integer, r."StatusReceipt", r."StatusEmail", r."FileName",
        r."FilePathName"
    FROM "ObjectHandoverProtocol" h
    LEFT JOIN LATERAL (SELECT x.* FROM "ObjectHandoverProtocolToReceipt" hr
        JOIN "ObjectHandoverProtocolReceipt" x ON x."ObjectHandoverProtocolReceiptID" = hr."ObjectHandoverProtocolReceiptID"
        WHERE hr."ObjectHandoverProtocolID" = h."ObjectHandoverProtocolID"
        ORDER BY x."CreateDate" DESC, x."ObjectHandoverProtocolReceiptID" DESC LIMIT 1) r ON true
    WHERE CASE WHEN $4 IS NOT NULL THEN strpos($4, '#' || h."ObjectHandoverProtocolID" || '#') > 0
        ELSE ($1 IS NULL OR (h."ParentObjectHandoverProtocolID" IS NOT NULL) = $1)
            AND ($2 IS NOT TRUE OR (h."ParentObjectHandoverProtocolID" IS NULL AND NOT EXISTS (SELECT 1 FROM "ObjectHandoverProtocol" c
                WHERE c."ParentObjectHandoverProtocolID" = h."ObjectHandoverProtocolID")))
            AND ($3 IS NULL OR h."EmployeeID" = $3) END
    ORDER BY h."CreateDate" DESC, h."ObjectHandoverProtocolID" DESC
$$;

-- The print forms of a form type (and culture) for the device types in "#id#id#"; a form given for a device
-- group without a type serves every type of the group.
CREATE OR REPLACE FUNCTION "ADW_LC_HandoverProtocol_DeviceTypeFormFile"("ValidDeviceTypeIDs" text DEFAULT NULL,
    "FormTypeType" integer DEFAULT NULL, "CultureCodeID" integer DEFAULT NULL)
RETURNS TABLE("DeviceTypeID" integer, "FormFileID" integer, "FileName" text, "Description" text, "Directory" text)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT t."DeviceTypeID", f."FormFileID", coalesce(f."FileName", ''), coalesce(f."Description", ''),
        coalesce((SELECT d."Directory" FROM "FormDir" d WHERE d."FormTypeID" = ft."FormTypeID" ORDER BY d."FormDirID" LIMIT 1), '')
    FROM "FormType" ft
    JOIN "FormFile" f ON f."FormTypeID" = ft."FormTypeID" AND f."IsNotInUse" IS NOT TRUE
    JOIN "FormFileToDeviceType" fd ON fd."FormFileID" = f."FormFileID"
    JOIN "DeviceType" t ON t."DeviceTypeID" = fd."DeviceTypeID" OR (fd."DeviceTypeID" IS NULL AND t."DeviceGroupID" = fd."DeviceGroupID")
    WHERE ($2 IS NULL OR ft."FormTypeType" = $2) AND ($3 IS NULL OR ft."CultureCodeID" IS NULL OR ft."CultureCodeID" = $3)
        AND "ADW_RPT_InList"($1, t."DeviceTypeID")
    ORDER BY 1, 2
$$;

-- Marks the protocols in "#id#id#" as printed; returns how many were marked.
CREATE OR REPLACE FUNCTION "ADW_LC_HandoverProtocol_SetIsPrinted"("ObjectHandoverProtocolIDs" text DEFAULT NULL)
RETURNS TABLE("Updated" integer) LANGUAGE sql AS $$
    WITH u AS (UPDATE "ObjectHandoverProtocol" SET "IsPrinted" = true
        WHERE strpos($1, '#' || "ObjectHandoverProtocolID" || '#') > 0 RETURNING 1)
    SELECT count(*)::integer FROM u
$$;
