-- Organisation master data. Node types: ConnectedNodeType (Location 9, Building 7, Floor 16, Room 4, Department 5,
-- Employee 6); device nodes have TreeNodeRef.Device 3. Rights: 2 reads, 3 writes.
-- Company codes a user sees: those of his roles (UserRoleToCompanyCode); rows without one need right 148.

-- A person's name as every script shows it: "Name, Prename".
CREATE OR REPLACE FUNCTION "ADW_RPT_Name"("Name" text, "Prename" text)
RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT nullif(concat_ws(', ', $1, nullif($2, '')), '') $$;

-- A value with its tax, less the VAT exemption of the cost center (as ValueWithTaxHelper).
CREATE OR REPLACE FUNCTION "ADW_RPT_WithTax"("Value" numeric, "TaxRate" double precision, "VATExemptionRate" double precision)
RETURNS numeric LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, 0) = 0 THEN $1
        ELSE trim_scale(round($1 * (1 + coalesce($2, 0)::numeric * (100 - coalesce($3, 0)::numeric) / 10000), 6)) END
$$;

CREATE OR REPLACE FUNCTION "ADW_Org_MasterDataTable"("NodeType" integer)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1 WHEN 9 THEN 'Location' WHEN 7 THEN 'Building' WHEN 16 THEN 'Floor' WHEN 4 THEN 'Room'
        WHEN 5 THEN 'Department' WHEN 6 THEN 'Employee' END
$$;

-- The ids of a list such as '#1#2#' or '5|7|9'.
CREATE OR REPLACE FUNCTION "ADW_Org_IDList"("IDs" text)
RETURNS integer[] LANGUAGE sql IMMUTABLE AS $$
    SELECT array_remove(regexp_split_to_array($1, '[#|]'), '')::integer[]
$$;

-- Whether an id stands in a "#1#2#" list; no list means every id.
CREATE OR REPLACE FUNCTION "ADW_RPT_InList"("List" text, "ID" bigint)
RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 IS NULL OR strpos($1, '#' || $2 || '#') > 0 $$;

CREATE OR REPLACE FUNCTION "ADW_Org_CompanyCodeVisible"("UserAdminID" bigint, "CompanyCodeID" integer)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM "UserAdminToUserRole" u
        LEFT JOIN "UserRoleToCompanyCode" c ON c."UserRoleID" = u."UserRoleID" AND c."CompanyCodeID" = $2
        LEFT JOIN "RightsToUserRole" r ON r."UserRoleID" = u."UserRoleID" AND r."RightAssetDeskID" = 148 AND $2 IS NULL
        WHERE u."UserAdminID" = $1 AND (c."UserRoleToCompanyCodeID" IS NOT NULL OR r."RightsToUserRoleID" IS NOT NULL))
$$;

-- The preferred address of a master data row.
CREATE OR REPLACE FUNCTION "ADW_Org_Address"("ConnectedNodeType" integer, "ConnectedNodeID" integer)
RETURNS TABLE("Street" text, "ZipCode" text, "City" text, "Postbox" text, "Phone" text, "Fax" text, "EMail" text,
    "Country_CountryName" text) LANGUAGE sql STABLE AS $$
    SELECT a."Street", a."ZipCode", a."City", a."Postbox", a."Phone", a."Fax", a."EMail", c."CountryName"
    FROM "Address" a LEFT JOIN "Country" c ON c."CountryID" = a."CountryID"
    WHERE a."ConnectedNodeType" = $1 AND a."ConnectedNodeID" = $2
    ORDER BY a."IsPreferred" IS TRUE DESC, a."AddressID" LIMIT 1
$$;

-- A location's, building's, floor's or room's row names its tree node (ConnectedNodeType, ConnectedNodeID) for the list's
-- "Open in tree".
CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Location"("UserAdminID" bigint)
RETURNS TABLE("LocationID" integer, "LocationName" text, "FullName" text, "Name1" text, "Name2" text, "Mandator" text,
    "Street" text, "ZipCode" text, "City" text, "Postbox" text, "Phone" text, "Fax" text, "EMail" text,
    "Country_CountryName" text, "LastUpdate" timestamp, "ConnectedNodeType" integer, "ConnectedNodeID" integer)
LANGUAGE sql STABLE AS $$
    SELECT l."LocationID", l."ShortName", concat_ws(' ', l."Name1", l."Name2"), l."Name1", l."Name2", l."Mandator",
        a."Street", a."ZipCode", a."City", a."Postbox", a."Phone", a."Fax", a."EMail", a."Country_CountryName", l."LastUpdate",
        9, l."LocationID"
    FROM "Location" l LEFT JOIN LATERAL "ADW_Org_Address"(9, l."LocationID") a ON true
    ORDER BY l."ShortName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Building"("UserAdminID" bigint)
RETURNS TABLE("BuildingID" integer, "BuildingName" text, "Description" text, "Space" double precision, "LocationID" integer,
    "Location" text, "Street" text, "ZipCode" text, "City" text, "Postbox" text, "Phone" text, "Fax" text, "EMail" text,
    "Country_CountryName" text, "LastUpdate" timestamp, "ConnectedNodeType" integer, "ConnectedNodeID" integer)
LANGUAGE sql STABLE AS $$
    SELECT b."BuildingID", b."BuildingName", b."Description", b."Space", b."LocationID", l."ShortName",
        a."Street", a."ZipCode", a."City", a."Postbox", a."Phone", a."Fax", a."EMail", a."Country_CountryName", b."LastUpdate",
        7, b."BuildingID"
    FROM "Building" b LEFT JOIN "Location" l ON l."LocationID" = b."LocationID"
    LEFT JOIN LATERAL "ADW_Org_Address"(7, b."BuildingID") a ON true
    ORDER BY l."ShortName", b."BuildingName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Floor"("UserAdminID" bigint)
RETURNS TABLE("FloorID" integer, "FloorName" text, "Description" text, "Space" double precision, "LocationID" integer,
    "BuildingID" integer, "Location" text, "Building" text, "LastUpdate" timestamp, "ConnectedNodeType" integer,
    "ConnectedNodeID" integer) LANGUAGE sql STABLE AS $$
    SELECT f."FloorID", f."FloorName", f."Description", f."Space", f."LocationID", f."BuildingID", l."ShortName",
        b."BuildingName", f."LastUpdate", 16, f."FloorID"
    FROM "Floor" f LEFT JOIN "Location" l ON l."LocationID" = f."LocationID"
    LEFT JOIN "Building" b ON b."BuildingID" = f."BuildingID"
    ORDER BY l."ShortName", b."BuildingName", f."FloorName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Room"("UserAdminID" bigint)
RETURNS TABLE("RoomID" integer, "RoomName" text, "Description" text, "LocationID" integer, "BuildingID" integer,
    "FloorID" integer, "Location" text, "Building" text, "Floor" text, "RoomTypeID" integer, "RoomType_Name" text,
    "Width" double precision, "Length" double precision, "Height" double precision, "Space" double precision,
    "NrOfPower" integer, "NrOfNetwork" integer, "NrOfTelephone" integer, "SystemEntry" boolean, "LastUpdate" timestamp,
    "ConnectedNodeType" integer, "ConnectedNodeID" integer)
LANGUAGE sql STABLE AS $$
    SELECT r."RoomID", r."RoomName", r."Description", r."LocationID", r."BuildingID", r."FloorID", l."ShortName",
        b."BuildingName", f."FloorName", r."RoomTypeID", t."TypeName", r."Width", r."Length", r."Height", r."Space",
        r."NrOfPower", r."NrOfNetwork", r."NrOfTelephone", r."SystemEntry", r."LastUpdate", 4, r."RoomID"
    FROM "Room" r LEFT JOIN "Location" l ON l."LocationID" = r."LocationID"
    LEFT JOIN "Building" b ON b."BuildingID" = r."BuildingID" LEFT JOIN "Floor" f ON f."FloorID" = r."FloorID"
    LEFT JOIN "RoomType" t ON t."RoomTypeID" = r."RoomTypeID"
    ORDER BY l."ShortName", b."BuildingName", f."FloorName", r."RoomName"
$$;

-- Cost centers, departments and employees go by the company code of their cost center; a department's or employee's
-- row names its tree node (ConnectedNodeType, ConnectedNodeID) for the list's "Open in tree".
CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_CostCenter"("UserAdminID" bigint)
RETURNS TABLE("CostCenterID" integer, "CostCenterName" text, "CostCenterDescription" text, "VATExemptionRate" double precision,
    "CompanyCodeID" integer, "CompanyCodeCode" text, "CompanyCodeName" text, "CompanyCodeDescription" text,
    "EmployeeID" integer, "Leader" text, "UpdatedAt" timestamp) LANGUAGE sql STABLE AS $$
    SELECT c."CostCenterID", c."CostCenterName", c."Description", c."VATExemptionRate", c."CompanyCodeID",
        k."CompanyCodeCode", k."CompanyCodeName", k."Description", c."EmployeeID", "ADW_RPT_Name"(e."Name", e."Prename"),
        c."LastUpdate"
    FROM "CostCenter" c LEFT JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID"
    LEFT JOIN "Employee" e ON e."EmployeeID" = c."EmployeeID"
    WHERE "ADW_Org_CompanyCodeVisible"($1, c."CompanyCodeID")
    ORDER BY c."CostCenterName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Department"("UserAdminID" bigint)
RETURNS TABLE("DepartmentID" integer, "DepartmentName" text, "Description" text, "CostCenterID" integer,
    "CostCenterName" text, "CostCenterDescription" text, "CompanyCodeID" integer, "CompanyCodeCode" text,
    "CompanyCodeName" text, "CompanyCodeDescription" text, "EmployeeID" integer, "Leader" text, "LastUpdate" timestamp,
    "ConnectedNodeType" integer, "ConnectedNodeID" integer)
LANGUAGE sql STABLE AS $$
    SELECT d."DepartmentID", d."DepartmentName", d."Description", d."CostCenterID", c."CostCenterName", c."Description",
        c."CompanyCodeID", k."CompanyCodeCode", k."CompanyCodeName", k."Description", d."EmployeeID",
        "ADW_RPT_Name"(e."Name", e."Prename"), d."LastUpdate", 5, d."DepartmentID"
    FROM "Department" d LEFT JOIN "CostCenter" c ON c."CostCenterID" = d."CostCenterID"
    LEFT JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID"
    LEFT JOIN "Employee" e ON e."EmployeeID" = d."EmployeeID"
    WHERE "ADW_Org_CompanyCodeVisible"($1, c."CompanyCodeID")
    ORDER BY d."DepartmentName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterData_Employee"("UserAdminID" bigint)
RETURNS TABLE("EmployeeID" integer, "Name" text, "Prename" text, "PrenameName" text, "UserName" text,
    "Personalnumber" text, "Company" text, "Phone" text, "Fax" text, "Mobile" text, "Email" text, "Remark" text,
    "DateIn" timestamp, "DateOut" timestamp, "IsADDeactivated" boolean, "LastUpdateADL" timestamp, "LocationID" integer,
    "BuildingID" integer, "FloorID" integer, "RoomID" integer, "DepartmentID" integer, "Location" text, "Building" text,
    "Floor" text, "Room" text, "Department" text, "CostCenterID" integer, "CostCenterName" text,
    "CostCenterDescription" text, "CompanyCodeID" integer, "CompanyCodeCode" text, "CompanyCodeName" text,
    "CompanyCodeDescription" text, "ServiceTypeName" text, "LastUpdate" timestamp, "ConnectedNodeType" integer,
    "ConnectedNodeID" integer) LANGUAGE sql STABLE AS $$
    SELECT e."EmployeeID", e."Name", e."Prename", concat_ws(' ', e."Prename", e."Name"), e."UserName", e."Personalnumber",
        e."Company", e."Phone", e."Fax", e."Mobile", e."Email", e."Remark", e."DateIn", e."DateOut", e."IsADDeactivated",
        e."LastUpdateADL", e."LocationID", e."BuildingID", e."FloorID", e."RoomID", e."DepartmentID", l."ShortName",
        b."BuildingName", f."FloorName", r."RoomName", d."DepartmentName", e."CostCenterID", c."CostCenterName",
        c."Description", c."CompanyCodeID", k."CompanyCodeCode", k."CompanyCodeName", k."Description", s."ServiceTypeName",
        e."LastUpdate", 6, e."EmployeeID"
    FROM "Employee" e LEFT JOIN "Location" l ON l."LocationID" = e."LocationID"
    LEFT JOIN "Building" b ON b."BuildingID" = e."BuildingID" LEFT JOIN "Floor" f ON f."FloorID" = e."FloorID"
    LEFT JOIN "Room" r ON r."RoomID" = e."RoomID" LEFT JOIN "Department" d ON d."DepartmentID" = e."DepartmentID"
    LEFT JOIN "CostCenter" c ON c."CostCenterID" = e."CostCenterID"
    LEFT JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID"
    LEFT JOIN "ServiceType" s ON s."ServiceTypeID" = e."ServiceTypeID"
    WHERE "ADW_Org_CompanyCodeVisible"($1, c."CompanyCodeID")
    ORDER BY e."Name", e."Prename"
$$;

-- Carries a master data row that changed its place (building, floor, room, employee) along: its tree node goes under
-- the node of its nearest place (room, floor, building, location, department), the floors and rooms in it and the
-- employees and devices placed at it take its place, and each device gets a new history entry with the reason (its open
-- one ends), as a device moved in the tree does.
CREATE OR REPLACE FUNCTION "ADW_Organisation_MasterDataUpdateLogGroupHistoryDescr"("ConnectedNodeType" integer,
    "ConnectedNodeID" bigint, "Description" text)
RETURNS TABLE("Updated" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    tbl text := "ADW_Org_MasterDataTable"($1);
    r jsonb;
    places text;
    ids integer[];
BEGIN
    IF tbl IS NOT NULL THEN
        EXECUTE format('SELECT to_jsonb(t) FROM %I t WHERE %I = $1', tbl, tbl || 'ID') INTO r USING $2;
        UPDATE "LogGroup" g SET "ParentLogGroupID" = p."LogGroupID", "LastMoveDate" = now(), "MovedBy" = r ->> 'LastUpdateUser',
            "LastUpdate" = now()
        FROM (SELECT n."LogGroupID" FROM (VALUES (1, 4, 'RoomID'), (2, 16, 'FloorID'), (3, 7, 'BuildingID'), (4, 9, 'LocationID'),
            (5, 5, 'DepartmentID')) v(o, t, c) JOIN "LogGroup" n ON n."RefType" = v.t AND n."RefID" = (r ->> v.c)::integer
            WHERE v.t <> $1 ORDER BY v.o LIMIT 1) p
        WHERE g."RefType" = $1 AND g."RefID" = $2;
        UPDATE "Floor" f SET "LocationID" = (r ->> 'LocationID')::integer WHERE $1 = 7 AND f."BuildingID" = $2;
        UPDATE "Room" m SET "LocationID" = (r ->> 'LocationID')::integer,
            "BuildingID" = CASE WHEN $1 = 16 THEN (r ->> 'BuildingID')::integer ELSE m."BuildingID" END
        WHERE CASE $1 WHEN 7 THEN m."BuildingID" = $2 WHEN 16 THEN m."FloorID" = $2 ELSE false END;
        SELECT string_agg(format('%I = t.%I', c, c), ', ') INTO places
        FROM unnest(ARRAY['LocationID', 'BuildingID', 'FloorID', 'RoomID', 'DepartmentID']) c WHERE r ? c;
        -- The employees placed in a moved building, floor or room take its place, as the devices placed there do.
        IF $1 IN (7, 16, 4) THEN
            EXECUTE format('UPDATE "Employee" e SET %s FROM %I t WHERE t.%I = $1 AND e.%3$I = $1', places, tbl, tbl || 'ID') USING $2;
        END IF;
        EXECUTE format('WITH u AS (UPDATE "DeviceMDLogGroup" m SET %s, "LastUpdate" = now() FROM %I t WHERE t.%I = $1
            AND m.%3$I = $1 RETURNING m."DeviceMDLogGroupID") SELECT array_agg("DeviceMDLogGroupID") FROM u', places, tbl, tbl || 'ID')
            INTO ids USING $2;
        UPDATE "LogGroupHistory" h SET "ToDateTime" = now() FROM "DeviceMDLogGroup" m
        WHERE m."DeviceMDLogGroupID" = ANY (ids) AND h."DeviceID" = m."DeviceID" AND h."ToDateTime" IS NULL;
        INSERT INTO "LogGroupHistory"("LogGroupID", "DeviceMDLogGroupID", "DeviceID", "GroupName", "CompanyCodeID", "DevicePercent",
            "IsPhys", "FromDateTime", "Description", "UserName")
        SELECT d."LogGroupID", m."DeviceMDLogGroupID", m."DeviceID", p."GroupName", d."CompanyCodeID", d."DevicePercent", d."IsPhys",
            now(), $3, r ->> 'LastUpdateUser'
        FROM "DeviceMDLogGroup" m LEFT JOIN "LogGroup" d ON d."DeviceMDLogGroupID" = m."DeviceMDLogGroupID" AND d."RefType" = 3
        LEFT JOIN "LogGroup" p ON p."LogGroupID" = d."ParentLogGroupID" WHERE m."DeviceMDLogGroupID" = ANY (ids);
    END IF;
    RETURN QUERY SELECT coalesce(cardinality(ids), 0);
END $$;

-- Kinds of documents that still name an employee (Contract 1, PurchaseOffer 2, PurchaseOrder 3); ids as '#1#2#'.
-- Contracts name him as assigned (TypeOfContractAssignRefType.Employee 5) or responsible (6) employee, or on a SIM card.
CREATE OR REPLACE FUNCTION "gp_MASTERDATA_Employee_SelectEmployeeWithImportantReferences"("EmployeeIDs" text)
RETURNS TABLE("EmployeeID" integer, "RefType" integer) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT x."EmployeeID", x."RefType" FROM (
        SELECT a."AssignRefID"::integer AS "EmployeeID", 1 AS "RefType" FROM "ContractAssignment" a WHERE a."AssignRefType" IN (5, 6)
        UNION ALL SELECT m."EmployeeID", 1 FROM "ContractMobile" m
        UNION ALL SELECT o."EmployeeID", 2 FROM "PurchaseOffer" o WHERE o."IsDeleted" IS NOT TRUE
        UNION ALL SELECT o."EmployeeID", 3 FROM "PurchaseOrder" o WHERE o."IsDeleted" IS NOT TRUE) x
    WHERE x."EmployeeID" = ANY ("ADW_Org_IDList"($1))
    ORDER BY 1, 2
$$;

-- Deletes a master data row with its address, user-defined row and tree node; 0 when a device is placed there,
-- its tree node has children, an employee is named in documents, or other rows refer to it (then nothing is deleted).
CREATE OR REPLACE FUNCTION "PA_DELETE_MASTERDATA"("RefType" integer, "RefID" bigint, "SelectSuccessOnFinished" boolean DEFAULT false)
RETURNS TABLE("Success" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    tbl text := "ADW_Org_MasterDataTable"($1);
    ok integer := 0;
    free boolean;
    parents integer[];
BEGIN
    IF tbl IS NULL THEN
        RAISE EXCEPTION 'Unknown master data type %', $1;
    END IF;
    EXECUTE format('SELECT NOT EXISTS (SELECT 1 FROM "DeviceMDLogGroup" WHERE %I = $1)', tbl || 'ID') INTO free USING $2;
    free := free AND NOT ($1 = 6 AND EXISTS (SELECT 1 FROM
        "gp_MASTERDATA_Employee_SelectEmployeeWithImportantReferences"('#' || $2 || '#')));
    IF free AND NOT EXISTS (SELECT 1 FROM "LogGroup" g JOIN "LogGroup" c ON c."ParentLogGroupID" = g."LogGroupID"
            WHERE g."RefType" = $1 AND g."RefID" = $2 AND g."RefSubtype" IS NULL) THEN
        BEGIN
            EXECUTE format('DELETE FROM %I WHERE %I = $1', 'UserDefInfos' || tbl, tbl || 'ID') USING $2;
            DELETE FROM "Address" WHERE "ConnectedNodeType" = $1 AND "ConnectedNodeID" = $2;
            WITH d AS (DELETE FROM "LogGroup" WHERE "RefType" = $1 AND "RefID" = $2 AND "RefSubtype" IS NULL
                RETURNING "ParentLogGroupID") SELECT array_agg("ParentLogGroupID") INTO parents FROM d;
            UPDATE "LogGroup" p SET "HasChild" = EXISTS (SELECT 1 FROM "LogGroup" c WHERE c."ParentLogGroupID" = p."LogGroupID")
            WHERE p."LogGroupID" = ANY (parents);
            EXECUTE format('DELETE FROM %I WHERE %I = $1', tbl, tbl || 'ID') USING $2;
            ok := 1;
        EXCEPTION WHEN foreign_key_violation THEN
            ok := 0;
        END;
    END IF;
    IF $3 THEN
        RETURN QUERY SELECT ok;
    END IF;
END $$;

-- The user's right on each device type: the type's own right of a role, else the role's right on the group
-- (4 = inherited), else 3; the highest over his roles. A user without roles gets no rows.
CREATE OR REPLACE FUNCTION GetUserDeviceTypeWithObjectRight("UserAdminID" bigint)
RETURNS TABLE("DeviceTypeID" integer, "ObjectRight" integer) LANGUAGE sql STABLE AS $$
    SELECT t."DeviceTypeID", max(coalesce(nullif(rt."ObjectRight", 4), rg."ObjectRight", 3))::integer
    FROM "DeviceType" t JOIN "UserAdminToUserRole" u ON u."UserAdminID" = $1
    LEFT JOIN "UserRoleToDeviceType" rt ON rt."UserRoleID" = u."UserRoleID" AND rt."DeviceTypeID" = t."DeviceTypeID"
    LEFT JOIN "UserRoleToDeviceGroup" rg ON rg."UserRoleID" = u."UserRoleID" AND rg."DeviceGroupID" = t."DeviceGroupID"
    GROUP BY t."DeviceTypeID"
$$;

-- Device types on which the user holds at least ObjectRight; chattels are device group 10.
CREATE OR REPLACE FUNCTION "ADW_Organisation_Orga_DeviceType"("UserAdminID" bigint, "ObjectRight" integer DEFAULT 2,
    "HideNonChattels" boolean DEFAULT false, "HideChattels" boolean DEFAULT false)
RETURNS TABLE("DeviceTypeID" integer, "TypeName" text, "DeviceGroupID" integer, "AssetGroupName" text,
    "IsDefaultOfObjectGroup" boolean, "IsNWElementByDefault" boolean, "IsSystemEntry" boolean, "RefType" integer,
    "RoomObjectType" integer, "ObjectRight" integer, "LastUpdate" timestamp) LANGUAGE sql STABLE AS $$
    SELECT t."DeviceTypeID", t."TypeName", t."DeviceGroupID", g."DeviceGroupName", t."IsDefaultOfObjectGroup",
        t."IsNWElementByDefault", t."IsSystemEntry", t."RefType", t."RoomObjectType", r."ObjectRight", t."LastUpdate"
    FROM "DeviceType" t JOIN "DeviceGroup" g ON g."DeviceGroupID" = t."DeviceGroupID"
    JOIN GetUserDeviceTypeWithObjectRight($1) r ON r."DeviceTypeID" = t."DeviceTypeID"
    WHERE r."ObjectRight" >= coalesce($2, 2) AND NOT ($3 AND t."DeviceGroupID" <> 10) AND NOT ($4 AND t."DeviceGroupID" = 10)
    ORDER BY g."DeviceGroupName", t."TypeName"
$$;

-- Deletes a device type that is no system entry and that no device, service type or numbering uses.
CREATE OR REPLACE FUNCTION "ADW_Organisation_Orga_DeviceType_Delete"("DeviceTypeID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE n integer := 0;
BEGIN
    IF EXISTS (SELECT 1 FROM "DeviceType" WHERE "DeviceTypeID" = $1 AND "IsSystemEntry" IS NOT TRUE) THEN
        BEGIN
            DELETE FROM "FormFileToDeviceType" WHERE "DeviceTypeID" = $1;
            DELETE FROM "HandoverCheckListToDeviceType" WHERE "DeviceTypeID" = $1;
            DELETE FROM "FormHostDesigner" WHERE "DeviceTypeID" = $1;
            DELETE FROM "DeviceType" WHERE "DeviceTypeID" = $1;
            n := 1;
        EXCEPTION WHEN foreign_key_violation THEN
            n := 0;
        END;
    END IF;
    RETURN QUERY SELECT n;
END $$;

-- Carries a device type's new group over to its settings and to the tree nodes of its devices.
CREATE OR REPLACE FUNCTION "ADW_Organisation_Orga_DeviceType_UpdateDeviceGroup"("DeviceTypeID" bigint,
    "DeviceGroupID" bigint, "NewDeviceGroupID" bigint)
RETURNS TABLE("Updated" integer) LANGUAGE sql AS $$
    UPDATE "FormFileToDeviceType" SET "DeviceGroupID" = $3 WHERE "DeviceTypeID" = $1;
    UPDATE "HandoverCheckListToDeviceType" SET "DeviceGroupID" = $3 WHERE "DeviceTypeID" = $1;
    UPDATE "FormHostDesigner" SET "DeviceGroupID" = $3 WHERE "DeviceTypeID" = $1;
    UPDATE "AssetNumber" SET "DeviceGroupID" = $3 WHERE "DeviceTypeID" = $1;
    WITH u AS (UPDATE "LogGroup" SET "RefSubGrouptype" = $3 WHERE "RefType" = 3 AND "RefSubtype" = $1 RETURNING 1)
    SELECT count(*)::integer FROM u
$$;

-- The service types with their user-defined fields (ADW_USERDEFINED_Prepare, kind 29) as further columns, through a
-- cursor (see ADW_USERDEFINED_TableValue).
DROP FUNCTION IF EXISTS "ADW_Commercial_II_ServiceType"();
CREATE FUNCTION "ADW_Commercial_II_ServiceType"()
RETURNS refcursor LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM pg_cursors WHERE name = 'ADW_Commercial_II_ServiceType') THEN
        EXECUTE 'CLOSE "ADW_Commercial_II_ServiceType"';
    END IF;
    EXECUTE format('DECLARE "ADW_Commercial_II_ServiceType" CURSOR WITH HOLD FOR
    SELECT s."ServiceTypeID", s."ServiceTypeName", s."Description", s."Costs", s."CostsNotDeductible",
        round(s."Costs" * (1 + coalesce(s."TaxRate", 0)::numeric / 100), 4) AS "CostsWithTax", s."TaxRate", s."DeviceTypeID",
        t."TypeName" AS "AssetTypeName", s."RefType", s."SystemEntry", s."LastUpdate"%s
    FROM "ServiceType" s LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = s."DeviceTypeID"
    LEFT JOIN "UserDefInfosServiceType" u ON u."ServiceTypeID" = s."ServiceTypeID"
    ORDER BY s."ServiceTypeName"', (SELECT string_agg(', u.' || quote_ident(f), '') FROM unnest("ADW_USERDEFINED_Prepare"(29)) f));
    RETURN 'ADW_Commercial_II_ServiceType';
END $$;

-- Deletes a service type that is no system entry and that no employee or asset uses.
CREATE OR REPLACE FUNCTION "ADW_Commercial_II_ServiceType_Delete"("ServiceTypeID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE n integer := 0;
BEGIN
    BEGIN
        DELETE FROM "ServiceType" WHERE "ServiceTypeID" = $1 AND "SystemEntry" IS NOT TRUE;
        GET DIAGNOSTICS n = ROW_COUNT;
    EXCEPTION WHEN foreign_key_violation THEN
        n := 0;
    END;
    RETURN QUERY SELECT n;
END $$;

-- Devices of the given device groups ('#1#2#') that the user may read, with the cost center of their placement.
CREATE OR REPLACE FUNCTION "ADW_Device_List"("UserAdminID" bigint, "ValidObjectGroupIDs" text DEFAULT NULL)
RETURNS TABLE("AssetID" integer, "AssetName" text, "AssetTypeID" integer, "AssetTypeName" text, "DeviceGroupID" integer,
    "CostCenterID" integer, "CostCenterName" text, "CostCenterDescription" text, "CompanyCodeCode" text,
    "CompanyCodeName" text) LANGUAGE sql STABLE AS $$
    SELECT d."DeviceID", coalesce(d."HostName", d."DeviceName"), t."DeviceTypeID", t."TypeName", t."DeviceGroupID",
        c."CostCenterID", c."CostCenterName", c."Description", k."CompanyCodeCode", k."CompanyCodeName"
    FROM "Device" d JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
    JOIN GetUserDeviceTypeWithObjectRight($1) r ON r."DeviceTypeID" = t."DeviceTypeID" AND r."ObjectRight" >= 2
    LEFT JOIN LATERAL (SELECT m."CostCenterID" FROM "DeviceMDLogGroup" m WHERE m."DeviceID" = d."DeviceID"
        ORDER BY m."DeviceMDLogGroupID" DESC LIMIT 1) m ON true
    LEFT JOIN "CostCenter" c ON c."CostCenterID" = m."CostCenterID"
    LEFT JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID"
    WHERE $2 IS NULL OR t."DeviceGroupID" = ANY ("ADW_Org_IDList"($2))
    ORDER BY 2
$$;
