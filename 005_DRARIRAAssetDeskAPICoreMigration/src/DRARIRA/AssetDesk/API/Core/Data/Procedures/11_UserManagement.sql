-- Users, roles and their rights. UserRoleToAbstract types: TypeOfUserRoleToAbstract (Contract 1, ContractGroup 2);
-- 8 is the right on one user-defined field (AbstractRefID = UserDefInfosSettingID). Lists name at most ten entries.

CREATE OR REPLACE FUNCTION "ADW_Org_QuotedList"("Names" text[])
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT string_agg('"' || n || '"', ', ') FROM (SELECT n FROM unnest($1) n WHERE n IS NOT NULL ORDER BY n LIMIT 10) x
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_UserManagement_UserRole"()
RETURNS TABLE("UserRoleID" integer, "UserRoleName" text, "Description" text, "IsSystem" boolean, "LastUpdate" timestamp,
    "SPECIALCompanyCodeWithout" integer, "AvailableCompanyCodeCodes" text, "AvailableTreeNodeGroupNames" text)
LANGUAGE sql STABLE AS $$
    SELECT r."UserRoleID", r."UserRoleName", r."Description", r."IsSystem", r."LastUpdate",
        (EXISTS (SELECT 1 FROM "RightsToUserRole" s WHERE s."UserRoleID" = r."UserRoleID" AND s."RightAssetDeskID" = 148))::integer,
        "ADW_Org_QuotedList"(ARRAY(SELECT k."CompanyCodeCode" FROM "UserRoleToCompanyCode" c
            JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID" WHERE c."UserRoleID" = r."UserRoleID")),
        -- the topmost groups of the role: those whose parent carries no right of the role
        "ADW_Org_QuotedList"(ARRAY(SELECT g."GroupName" FROM "UserRoleToLogGroup" l
            JOIN "LogGroup" g ON g."LogGroupID" = l."LogGroupID" WHERE l."UserRoleID" = r."UserRoleID"
            AND NOT EXISTS (SELECT 1 FROM "UserRoleToLogGroup" p WHERE p."UserRoleID" = r."UserRoleID"
                AND p."LogGroupID" = g."ParentLogGroupID")))
    FROM "UserRole" r
    ORDER BY r."UserRoleName"
$$;

CREATE OR REPLACE FUNCTION "ADW_Organisation_UserManagement_UserAdmin"()
RETURNS TABLE("UserAdminID" integer, "UserName" text, "UserFullName" text, "Description" text, "InActive" boolean,
    "Email" text, "Phone" text, "EmployeeID" integer, "Employee" text, "ADguid" text, "IsConnectedToAD" boolean,
    "AvailableUserRoleRoleNames" text, "AvailableCompanyCodeCodes" text, "LastUpdate" timestamp) LANGUAGE sql STABLE AS $$
    SELECT u."UserAdminID", u."UserName", u."UserFullName", u."Description", u."InActive", u."Email", u."Phone",
        u."EmployeeID", "ADW_RPT_Name"(e."Name", e."Prename"), u."ADguid", coalesce(u."ADguid", '') <> '',
        "ADW_Org_QuotedList"(ARRAY(SELECT r."UserRoleName" FROM "UserAdminToUserRole" ur
            JOIN "UserRole" r ON r."UserRoleID" = ur."UserRoleID" WHERE ur."UserAdminID" = u."UserAdminID")),
        "ADW_Org_QuotedList"(ARRAY(SELECT DISTINCT k."CompanyCodeCode" FROM "UserAdminToUserRole" ur
            JOIN "UserRoleToCompanyCode" c ON c."UserRoleID" = ur."UserRoleID"
            JOIN "CompanyCode" k ON k."CompanyCodeID" = c."CompanyCodeID" WHERE ur."UserAdminID" = u."UserAdminID")),
        u."LastUpdate"
    FROM "UserAdmin" u LEFT JOIN "Employee" e ON e."EmployeeID" = u."EmployeeID"
    ORDER BY u."UserName"
$$;

-- Every role with its right on one object (null: none set).
CREATE OR REPLACE FUNCTION "ADW_Organisation_UserManagement_AbstrRightToUserRole"("AbstractRefType" integer,
    "AbstractRefID" bigint DEFAULT NULL)
RETURNS TABLE("UserRoleID" integer, "UserRoleName" text, "Description" text, "IsSystem" boolean, "AbstractRight" integer,
    "CssClass" text) LANGUAGE sql STABLE AS $$
    SELECT r."UserRoleID", r."UserRoleName", r."Description", r."IsSystem", a."AbstractRight",
        CASE WHEN a."AbstractRight" IS NULL THEN 'font-medium' ELSE 'font-semibold' END
    FROM "UserRole" r LEFT JOIN "UserRoleToAbstract" a ON a."UserRoleID" = r."UserRoleID"
        AND a."AbstractRefType" = $1 AND a."AbstractRefID" = $2
    ORDER BY r."UserRoleName"
$$;

-- The contract groups (keys G<id>) with their contracts (C<id>) and the role's right on each.
CREATE OR REPLACE FUNCTION "ADW_Organisation_UserManagement_AbstrRightToContract"("UserRoleID" bigint)
RETURNS TABLE("MASTERKEY" text, "PARENTKEY" text, "Caption" text, "ContractGroupID" integer, "ContractID" integer,
    "InventoryNo" text, "ContractNo" text, "AbstractRight" integer, "CssClass" text) LANGUAGE sql STABLE AS $$
    SELECT x.*, CASE WHEN x.r IS NULL THEN 'font-medium' ELSE 'font-semibold' END FROM (
        SELECT 'G' || g."ContractGroupID", NULL::text, g."ShortName", g."ContractGroupID", NULL::integer, NULL::text,
            NULL::text, a."AbstractRight" AS r
        FROM "ContractGroup" g LEFT JOIN "UserRoleToAbstract" a ON a."UserRoleID" = $1 AND a."AbstractRefType" = 2
            AND a."AbstractRefID" = g."ContractGroupID"
        UNION ALL
        SELECT 'C' || c."ContractID", 'G' || c."ContractGroupID", c."Description", c."ContractGroupID", c."ContractID",
            c."InventoryNo", c."ContractNo", a."AbstractRight"
        FROM "Contract" c LEFT JOIN "UserRoleToAbstract" a ON a."UserRoleID" = $1 AND a."AbstractRefType" = 1
            AND a."AbstractRefID" = c."ContractID") x
    ORDER BY 2 NULLS FIRST, 3
$$;

-- The table of each user-defined field kind (TypeOfTableUserDefInfos) and its key column.
CREATE OR REPLACE FUNCTION "ADW_Org_UserDefTable"("UserDefInfosTableType" integer)
RETURNS TABLE("TableName" text, "KeyName" text) LANGUAGE sql IMMUTABLE AS $$
    SELECT 'UserDefInfos' || t, coalesce(k, t || 'ID') FROM (SELECT CASE $1 WHEN 1 THEN 'ObjectAbstract' WHEN 7 THEN 'Building'
        WHEN 8 THEN 'Chattel' WHEN 9 THEN 'Contract' WHEN 10 THEN 'Department' WHEN 11 THEN 'Device' WHEN 13 THEN 'Employee'
        WHEN 18 THEN 'Floor' WHEN 19 THEN 'General' WHEN 21 THEN 'Location' WHEN 23 THEN 'PurchaseProcess' WHEN 24 THEN 'Room'
        WHEN 25 THEN 'SWCatToObject' WHEN 26 THEN 'SWCatalog' WHEN 27 THEN 'SWLicenses' WHEN 29 THEN 'ServiceType' END AS t,
        CASE WHEN $1 IN (1, 8, 11, 19) THEN 'DeviceID' WHEN $1 = 25 THEN 'SWCatalogToObjectID' END AS k) x
    WHERE t IS NOT NULL
$$;

-- The field kinds (keys T<type>) with their fields (F<id>) and the role's right on each field.
CREATE OR REPLACE FUNCTION "ADW_Organisation_UserManagement_AbstrRightToFieldUserdef"("UserRoleID" bigint)
RETURNS TABLE("MASTERKEY" text, "PARENTKEY" text, "Caption" text, "UserDefInfosTableType" integer,
    "UserDefInfosTableCaption" text, "UserDefInfosSettingID" bigint, "ColumnName" text, "ColumnCaption" text,
    "AbstractRight" integer) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT 'T' || s."UserDefInfosTableType", NULL::text, substr(t."TableName", 13), s."UserDefInfosTableType",
        substr(t."TableName", 13), NULL::bigint, NULL::text, NULL::text, NULL::integer
    FROM "UserDefInfosSetting" s JOIN LATERAL "ADW_Org_UserDefTable"(s."UserDefInfosTableType") t ON true
    UNION ALL
    SELECT 'F' || s."UserDefInfosSettingID", 'T' || s."UserDefInfosTableType", coalesce(nullif(s."Caption", ''), s."ColumnName"),
        s."UserDefInfosTableType", substr(t."TableName", 13), s."UserDefInfosSettingID", s."ColumnName", s."Caption",
        a."AbstractRight"
    FROM "UserDefInfosSetting" s JOIN LATERAL "ADW_Org_UserDefTable"(s."UserDefInfosTableType") t ON true
    LEFT JOIN "UserRoleToAbstract" a ON a."UserRoleID" = $1 AND a."AbstractRefType" = 8
        AND a."AbstractRefID" = s."UserDefInfosSettingID"
    ORDER BY 2 NULLS FIRST, 3
$$;

-- The field settings of the given kinds ('#7#13#', null: all) with the user's highest right on each (a role without one
-- writes: 3).
CREATE OR REPLACE FUNCTION "AWD_Organisation_UserDefinedSettingWithRight"("UserAdminID" bigint,
    "UserDefInfosTableTypes" text DEFAULT NULL)
RETURNS TABLE("UserDefInfosSettingID" bigint, "UserDefInfosTableType" integer, "ColumnName" text, "Caption" text,
    "Description" text, "TabCategory" text, "TabGroup" text, "SortNo" integer, "IsIPAddress" boolean,
    "VerticalHeightFactor" integer, "HorizontalWidthFactor" integer, "UserDefInfosDisplayType" integer,
    "DisplayTypeValues" text, "ComboAllowMultipleSelection" boolean, "SQLScript" text, "SQLScriptDisplayMember" text,
    "SQLScriptValueMember" text, "IsWriteValueToKomXwork" boolean, "KomXworkFieldName" text, "IsCryptValueToDB" boolean,
    "IsDisplayValueInPWEyeField" boolean, "DefaultValue" text, "AbstractRight" integer) LANGUAGE sql STABLE AS $$
    SELECT s."UserDefInfosSettingID", s."UserDefInfosTableType", s."ColumnName", s."Caption", s."Description",
        s."TabCategory", s."TabGroup", s."SortNo", s."IsIPAddress", s."VerticalHeightFactor", s."HorizontalWidthFactor",
        s."UserDefInfosDisplayType", s."DisplayTypeValues", s."ComboAllowMultipleSelection", s."SQLScript",
        s."SQLScriptDisplayMember", s."SQLScriptValueMember", s."IsWriteValueToKomXwork", s."KomXworkFieldName",
        s."IsCryptValueToDB", s."IsDisplayValueInPWEyeField", s."DefaultValue",
        coalesce((SELECT max(coalesce(a."AbstractRight", 3)) FROM "UserAdminToUserRole" u LEFT JOIN "UserRoleToAbstract" a
            ON a."UserRoleID" = u."UserRoleID" AND a."AbstractRefType" = 8 AND a."AbstractRefID" = s."UserDefInfosSettingID"
            WHERE u."UserAdminID" = $1), 3)
    FROM "UserDefInfosSetting" s
    WHERE $2 IS NULL OR s."UserDefInfosTableType" = ANY ("ADW_Org_IDList"($2))
    ORDER BY s."UserDefInfosTableType", s."SortNo"
$$;

-- Makes the table of one user-defined field kind meet UserDefInfosService's SQL and returns its field columns: a text
-- column for each field set up that has none yet, and a view under the lower-case names (table, key) that the
-- service's unquoted SQL reaches. Null for a kind without a table.
CREATE OR REPLACE FUNCTION "ADW_USERDEFINED_Prepare"("UserDefInfosTableType" integer)
RETURNS text[] LANGUAGE plpgsql AS $$
DECLARE t record; c text; cols text[];
BEGIN
    SELECT * INTO t FROM "ADW_Org_UserDefTable"($1);
    IF NOT FOUND OR to_regclass(quote_ident(t."TableName")) IS NULL THEN
        RETURN NULL;
    END IF;
    FOR c IN SELECT DISTINCT s."ColumnName" FROM "UserDefInfosSetting" s WHERE s."UserDefInfosTableType" = $1
        AND s."ColumnName" <> '' LOOP
        EXECUTE format('ALTER TABLE %I ADD COLUMN IF NOT EXISTS %I text', t."TableName", c);
    END LOOP;
    SELECT coalesce(array_agg(i.column_name::text ORDER BY i.ordinal_position), '{}') INTO cols
    FROM information_schema.columns i
    WHERE i.table_name = t."TableName" AND i.column_name NOT IN (t."TableName" || 'ID', t."KeyName");
    IF (SELECT count(*) FROM information_schema.columns i WHERE i.table_name = lower(t."TableName")) <> cardinality(cols) + 1 THEN
        EXECUTE format('DROP VIEW IF EXISTS %I', lower(t."TableName"));
        EXECUTE format('CREATE OR REPLACE VIEW %I AS SELECT %I AS %I%s FROM %I', lower(t."TableName"), t."KeyName",
            lower(t."KeyName"), (SELECT string_agg(', ' || quote_ident(f), '') FROM unnest(cols) f), t."TableName");
    END IF;
    RETURN cols;
END $$;

SELECT "ADW_USERDEFINED_Prepare"(k) FROM generate_series(1, 31) k;

-- The stored values of one object: one row (none while nothing is stored) with a column per field, handed back
-- through a cursor that outlasts the call, as a function's result columns are otherwise fixed.
DROP FUNCTION IF EXISTS "ADW_USERDEFINED_TableValue"(integer, bigint);
CREATE FUNCTION "ADW_USERDEFINED_TableValue"("UserDefInfosTableType" integer, "Connectionid" bigint)
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE t record; cols text[] := "ADW_USERDEFINED_Prepare"($1);
BEGIN
    SELECT * INTO t FROM "ADW_Org_UserDefTable"($1);
    IF EXISTS (SELECT 1 FROM pg_cursors WHERE name = 'ADW_USERDEFINED_TableValue') THEN
        EXECUTE 'CLOSE "ADW_USERDEFINED_TableValue"';
    END IF;
    EXECUTE 'DECLARE "ADW_USERDEFINED_TableValue" CURSOR WITH HOLD FOR ' || CASE WHEN cols IS NULL THEN 'SELECT WHERE false'
        ELSE format('SELECT %s FROM %I WHERE %I = $1', array_to_string(ARRAY(SELECT quote_ident(f) FROM unnest(cols) f), ', '),
            t."TableName", t."KeyName") END USING $2;
    RETURN 'ADW_USERDEFINED_TableValue';
END $$;

-- Deletes a role that is no system role, with all its rights.
CREATE OR REPLACE FUNCTION "PA_DELETE_USERROLE_EXEC"("UserRoleID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE n integer;
BEGIN
    IF EXISTS (SELECT 1 FROM "UserRole" WHERE "UserRoleID" = $1 AND "IsSystem") THEN
        RAISE EXCEPTION 'The system role % cannot be deleted', $1;
    END IF;
    DELETE FROM "UserRole" WHERE "UserRoleID" = $1;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN QUERY SELECT n;
END $$;

-- Deletes a user with his roles, settings, apps, grid settings, chats and booking drafts.
CREATE OR REPLACE FUNCTION "PA_DELETE_USER_EXEC"("UserAdminID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE sql AS $$
    DELETE FROM "UserApps" WHERE "UserAdminID" = $1;
    DELETE FROM "ADW_UserGridSetting" WHERE "UserAdminID" = $1;
    DELETE FROM "ADW_BotChatHistory" WHERE "UserAdminID" = $1;
    DELETE FROM "ObjectBookTemp" WHERE "UserAdminID" = $1;
    WITH d AS (DELETE FROM "UserAdmin" WHERE "UserAdminID" = $1 RETURNING 1) SELECT count(*)::integer FROM d
$$;
