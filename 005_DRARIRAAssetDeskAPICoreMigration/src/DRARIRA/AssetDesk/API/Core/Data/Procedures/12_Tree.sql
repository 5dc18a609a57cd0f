-- The tree (LogGroup). A device node has RefType 3 (TreeNodeRef.Device), RefID = DeviceID and RefSubtype = its device
-- type; every other node is a group. A user sees the groups his roles have a right on (UserRoleToLogGroup) and the
-- devices in them, or granted themselves, whose device type he may read (right 2 or more).

CREATE OR REPLACE FUNCTION "ADW_Org_TreeNodes"("UserAdminID" bigint)
RETURNS TABLE("LogGroupID" integer, "ObjectRight" integer) LANGUAGE sql STABLE AS $$
    WITH granted AS (SELECT l."LogGroupID" FROM "UserAdminToUserRole" u
            JOIN "UserRoleToLogGroup" l ON l."UserRoleID" = u."UserRoleID" WHERE u."UserAdminID" = $1),
        rights AS (SELECT * FROM GetUserDeviceTypeWithObjectRight($1))
    SELECT g."LogGroupID", r."ObjectRight" FROM "LogGroup" g
    LEFT JOIN rights r ON g."RefType" = 3 AND r."DeviceTypeID" = g."RefSubtype"
    WHERE CASE WHEN g."RefType" = 3 AND g."RefSubtype" IS NOT NULL
        THEN r."ObjectRight" >= 2 AND (g."LogGroupID" IN (SELECT * FROM granted) OR g."ParentLogGroupID" IN (SELECT * FROM granted))
        ELSE g."LogGroupID" IN (SELECT * FROM granted) END
$$;

-- One node (LogGroupID), the nodes whose name contains GroupName, or else the roots; groups first, then by name.
CREATE OR REPLACE FUNCTION "ADW_TREE"("UserAdminID" bigint, "LogGroupID" bigint DEFAULT NULL, "GroupName" text DEFAULT NULL)
RETURNS TABLE("TreeNodeID" bigint, "ParentNodeID" bigint, "ConnectedNodeType" integer, "DisplayName" text,
    "ConnectedNodeID" bigint, "Status" integer, "IsLocked" boolean, "CanDelete" boolean, "HasChild" boolean, "MovedBy" text,
    "MovedAt" timestamp, "SortOrder" integer, "AssetTypeID" integer, "ObjectRight" integer) LANGUAGE sql STABLE AS $$
    WITH v AS (SELECT * FROM "ADW_Org_TreeNodes"($1))
    SELECT g."LogGroupID", g."ParentLogGroupID", coalesce(g."RefType", 0), g."GroupName", g."RefID", g."RefStatus",
        g."IsLocked", g."CanDelete",
        EXISTS (SELECT 1 FROM "LogGroup" c JOIN v cv ON cv."LogGroupID" = c."LogGroupID" WHERE c."ParentLogGroupID" = g."LogGroupID"),
        g."MovedBy", g."LastMoveDate", (v."ObjectRight" IS NOT NULL)::integer, CASE WHEN v."ObjectRight" IS NOT NULL THEN g."RefSubtype" END,
        v."ObjectRight"
    FROM "LogGroup" g JOIN v ON v."LogGroupID" = g."LogGroupID"
    WHERE CASE WHEN $2 IS NOT NULL THEN g."LogGroupID" = $2
        WHEN $3 IS NOT NULL THEN g."GroupName" ILIKE '%' || $3 || '%'
        ELSE g."ParentLogGroupID" IS NULL END
    ORDER BY 12, 4
$$;

-- Sets a role's groups: the direct ones ('#1#2#') alone, the others with every group under them.
CREATE OR REPLACE FUNCTION "PA_TREE_SETRIGHT"("UserRoleID" bigint, "LogGroupIDsDirectRight" text DEFAULT NULL,
    "LogGroupIDsWithChildRight" text DEFAULT NULL)
RETURNS TABLE("Rights" integer) LANGUAGE sql AS $$
    DELETE FROM "UserRoleToLogGroup" WHERE "UserRoleID" = $1;
    WITH RECURSIVE t AS (
        SELECT g."LogGroupID" FROM "LogGroup" g WHERE g."LogGroupID" = ANY ("ADW_Org_IDList"($3))
        UNION
        SELECT c."LogGroupID" FROM "LogGroup" c JOIN t ON c."ParentLogGroupID" = t."LogGroupID"
        WHERE NOT (c."RefType" = 3 AND c."RefSubtype" IS NOT NULL)),
    ins AS (INSERT INTO "UserRoleToLogGroup"("LogGroupID", "UserRoleID")
        SELECT "LogGroupID", $1 FROM t
        UNION SELECT g."LogGroupID", $1 FROM "LogGroup" g WHERE g."LogGroupID" = ANY ("ADW_Org_IDList"($2))
        RETURNING 1)
    SELECT count(*)::integer FROM ins
$$;

-- Deletes the listed nodes ('5|7|9') that the user sees, with everything under them; with DeleteOnlyUnderGroup 1 the
-- listed groups stay. With DeleteDeviceDataForDispose 1 each device deleted is recorded in DisposedObjects (with its
-- latest AssetDisposedData) and removed with its data.
CREATE OR REPLACE FUNCTION "PA_TREE_DELETE_NODE_MULTI"("LogGroupIDs" text, "UserAdminID" bigint,
    "DeleteDeviceDataForDispose" integer DEFAULT 0, "SelectSuccessOnFinished" boolean DEFAULT false,
    "DeleteOnlyUnderGroup" integer DEFAULT 0)
RETURNS TABLE("Success" boolean, "ErrorMessage" text) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    ids integer[] := "ADW_Org_IDList"($1);
    nodes integer[];
    devices integer[];
    ok boolean := true;
    msg text;
BEGIN
    BEGIN
        IF EXISTS (SELECT 1 FROM "LogGroup" g WHERE g."LogGroupID" = ANY (ids)
                AND g."LogGroupID" NOT IN (SELECT v."LogGroupID" FROM "ADW_Org_TreeNodes"($2) v)) THEN
            RAISE EXCEPTION 'No right on the nodes %', $1;
        END IF;
        WITH RECURSIVE t AS (
            SELECT g."LogGroupID" FROM "LogGroup" g WHERE g."LogGroupID" = ANY (ids)
                AND (coalesce($5, 0) <> 1 OR (g."RefType" = 3 AND g."RefSubtype" IS NOT NULL))
            UNION
            SELECT c."LogGroupID" FROM "LogGroup" c JOIN t ON c."ParentLogGroupID" = t."LogGroupID")
        SELECT array_agg(t."LogGroupID") INTO nodes FROM t;
        SELECT array_agg(DISTINCT g."RefID") INTO devices FROM "LogGroup" g
        WHERE g."LogGroupID" = ANY (nodes) AND g."RefType" = 3 AND g."RefSubtype" IS NOT NULL;
        IF $3 = 1 THEN
            INSERT INTO "DisposedObjects"("ObjectType", "InventoryNo", "ObjectName", "Model", "Manufacturer", "Descr",
                "SerialNo", "SerialNoChassis", "LastLocation", "LastBuilding", "LastFloor", "LastDepartment", "LastRoom",
                "LastEmployee", "EmployeeDisposed", "ReceiptPrinted", "DisposalReason", "PurchaseDate", "FinanceTypeID",
                "PurchasePrice", "TaxRate", "DisposalDate", "Consumer", "AssetValue", "CostCenter", "CompanyCodeID",
                "CostUnit", "AssetNo", "LastUpdateUser", "LastUpdateLogOnUser", "LastUpdate", "AssetID", "Vendor", "LastUsage",
                "CommercialDescription", "InvoiceDate", "InvoiceNo", "ExternalNo", "PurchaseOrderNumber")
            SELECT t."TypeName", c."InventoryNo", coalesce(d."HostName", d."DeviceName"), d."Model", d."Manufacturer",
                d."Descr", d."SerialNo", d."SerialNoChassis", a."LastLocation", a."LastBuilding", a."LastFloor",
                a."LastDepartment", a."LastRoom", a."LastEmployee", a."EmployeeDisposed", coalesce(a."ReceiptPrinted", false),
                a."DisposalReason", c."PurchaseDate", c."FinanceTypeID", c."PurchasePrice", c."TaxRate", coalesce(a."DisposalDate", now()),
                a."Consumer", a."AssetValue", a."CostCenter", a."CompanyCodeID", a."CostUnit", c."AssetNo", u."UserName",
                u."UserName", now(), d."DeviceID", v."VendorName1", du."Groupname", c."Description", c."InvoiceDate", c."InvoiceNo",
                c."ExternalNo", coalesce(po."InventoryNo", c."OrderNumber")
            FROM "Device" d LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
            LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
                ORDER BY x."CommercialDevDataID" DESC LIMIT 1) c ON true
            LEFT JOIN "Vendor" v ON v."VendorID" = c."VendorID"
            LEFT JOIN "PurchaseOrder" po ON po."PurchaseOrderID" = c."PurchaseOrderID"
            LEFT JOIN "DeviceUsage" du ON du."DeviceUsageID" = d."DeviceUsageID1"
            LEFT JOIN LATERAL (SELECT * FROM "AssetDisposedData" x WHERE x."AssetID" = d."DeviceID"
                ORDER BY x."AssetDisposedDataID" DESC LIMIT 1) a ON true
            LEFT JOIN "UserAdmin" u ON u."UserAdminID" = $2
            WHERE d."DeviceID" = ANY (devices);
            nodes := nodes || ARRAY(SELECT g."LogGroupID" FROM "LogGroup" g
                WHERE g."RefType" = 3 AND g."RefSubtype" IS NOT NULL AND g."RefID" = ANY (devices));
        END IF;
        UPDATE "LogGroup" p SET "HasChild" = EXISTS (SELECT 1 FROM "LogGroup" c
            WHERE c."ParentLogGroupID" = p."LogGroupID" AND NOT c."LogGroupID" = ANY (nodes))
        WHERE p."LogGroupID" IN (SELECT g."ParentLogGroupID" FROM "LogGroup" g WHERE g."LogGroupID" = ANY (nodes));
        DELETE FROM "LogGroup" WHERE "LogGroupID" = ANY (nodes);
        IF $3 = 1 THEN
            DELETE FROM "DeviceInv" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "HWUSB" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "DeviceComp" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "Complaint" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "CommercialDevData" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "UserDefInfosDevice" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "UserDefInfosGeneral" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "UserDefInfosChattel" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "UserDefInfosObjectAbstract" WHERE "DeviceID" = ANY (devices);
            DELETE FROM "Device" WHERE "DeviceID" = ANY (devices);
        END IF;
    EXCEPTION WHEN OTHERS THEN
        ok := false;
        msg := SQLERRM;
    END;
    IF $4 THEN
        RETURN QUERY SELECT ok, msg;
    ELSIF NOT ok THEN
        RAISE EXCEPTION '%', msg;
    END IF;
END $$;

-- Regenerates the tree from the master data: every location (9), department (5), building (7), floor (16) and room (4)
-- without a node gets one, under the node of its nearest parent (room, floor, building, location; departments at the top);
-- so does each employee (6) marked "create in tree", as "Name, Prename", under the node of his nearest place that has
-- one (room, floor, building, location, department). Nodes that exist keep their place.
CREATE OR REPLACE FUNCTION "PA_TREE_GENERATE"("UserAdminID" bigint DEFAULT NULL, "SelectSuccessOnFinished" boolean DEFAULT true)
RETURNS TABLE("Success" boolean, "ErrorMessage" text) LANGUAGE plpgsql AS $$
BEGIN
    FOR level IN 1..5 LOOP
        INSERT INTO "LogGroup"("GroupName", "RefType", "RefID", "ParentLogGroupID", "CanDelete", "HasChild", "CreateDate", "LastUpdate")
        SELECT m.name, m.t, m.id, (SELECT p."LogGroupID" FROM "LogGroup" p WHERE p."RefType" = m.pt AND p."RefID" = m.pid LIMIT 1),
            true, false, now(), now()
        FROM (SELECT 9 AS t, "LocationID" AS id, "ShortName" AS name, NULL::integer AS pt, NULL::integer AS pid, 1 AS lvl FROM "Location"
            UNION ALL SELECT 7, "BuildingID", "BuildingName", 9, "LocationID", 2 FROM "Building"
            UNION ALL SELECT 16, "FloorID", "FloorName", CASE WHEN "BuildingID" IS NULL THEN 9 ELSE 7 END,
                coalesce("BuildingID", "LocationID"), 3 FROM "Floor"
            UNION ALL SELECT 4, "RoomID", "RoomName",
                CASE WHEN "FloorID" IS NOT NULL THEN 16 WHEN "BuildingID" IS NOT NULL THEN 7 ELSE 9 END,
                coalesce("FloorID", "BuildingID", "LocationID"), 4 FROM "Room"
            UNION ALL SELECT 5, "DepartmentID", "DepartmentName", NULL, NULL, 1 FROM "Department"
            UNION ALL SELECT 6, e."EmployeeID", "ADW_RPT_Name"(e."Name", e."Prename"), n."RefType", n."RefID", 5
                FROM "Employee" e LEFT JOIN LATERAL (SELECT g."RefType", g."RefID" FROM (VALUES (1, 4, e."RoomID"), (2, 16, e."FloorID"),
                    (3, 7, e."BuildingID"), (4, 9, e."LocationID"), (5, 5, e."DepartmentID")) v(o, t, id)
                    JOIN "LogGroup" g ON g."RefType" = v.t AND g."RefID" = v.id ORDER BY v.o LIMIT 1) n ON true
                WHERE e."IsCreateEmployeeInTree") m
        WHERE m.lvl = level AND NOT EXISTS (SELECT 1 FROM "LogGroup" g WHERE g."RefType" = m.t AND g."RefID" = m.id);
    END LOOP;
    UPDATE "LogGroup" p SET "HasChild" = EXISTS (SELECT 1 FROM "LogGroup" c WHERE c."ParentLogGroupID" = p."LogGroupID");
    RETURN QUERY SELECT true, NULL::text;
END $$;
