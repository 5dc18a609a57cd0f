-- Contract management. Numbers: TypeOfContractAssignRefType (Contract 1, Object 2, SWLicense 3,
-- Employee 5, OwnerBusinessUnit 6), TypeOfUserRoleToAbstract (Contract 1, ContractGroup 2),
-- TypeOfContractPartner (Vendor 1, company code 2), TypeOfReminderType.Contract 1, TreeNodeRef.Device 3,
-- ConnectedNodeType.Employee 6. A right of 0 hides a row; no right set leaves it visible.

-- Device nodes of the tree: the node itself when it is a device, then its children (all levels or the first).
CREATE OR REPLACE FUNCTION "ADW_LC_DeviceNodes"("LogGroupID" bigint, "AllLevels" boolean)
RETURNS TABLE("LogGroupID" integer, "DeviceID" integer) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE t AS (
        SELECT g."LogGroupID", g."RefType", g."RefID", 0 AS depth FROM "LogGroup" g WHERE g."LogGroupID" = $1
        UNION ALL
        SELECT c."LogGroupID", c."RefType", c."RefID", t.depth + 1 FROM "LogGroup" c
        JOIN t ON c."ParentLogGroupID" = t."LogGroupID" WHERE $2 OR t.depth = 0)
    SELECT DISTINCT t."LogGroupID", t."RefID" FROM t WHERE t."RefType" = 3 AND t."RefID" IS NOT NULL
$$;

-- Where a device stands in the tree: its node, the parent's name, the employee node above it, its company code.
CREATE OR REPLACE FUNCTION "ADW_LC_DevicePlace"("DeviceID" integer)
RETURNS TABLE("LogGroupID" integer, "GroupName" text, "EmployeeID" integer, "CompanyCodeID" integer) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT g."LogGroupID", g."ParentLogGroupID", g."RefType", g."RefID", 0 AS depth FROM "LogGroup" g
        WHERE g."RefType" = 3 AND g."RefID" = $1
        UNION ALL
        SELECT p."LogGroupID", p."ParentLogGroupID", p."RefType", p."RefID", up.depth + 1 FROM "LogGroup" p
        JOIN up ON p."LogGroupID" = up."ParentLogGroupID" WHERE up.depth < 100)
    SELECT n."LogGroupID", p."GroupName",
        (SELECT up."RefID" FROM up WHERE up."RefType" = 6 ORDER BY up.depth LIMIT 1), n."CompanyCodeID"
    FROM "LogGroup" n LEFT JOIN "LogGroup" p ON p."LogGroupID" = n."ParentLogGroupID"
    WHERE n."LogGroupID" = (SELECT up."LogGroupID" FROM up WHERE up.depth = 0 ORDER BY 1 LIMIT 1)
$$;

-- The highest right that the user's roles hold on one contract or contract group (null: none set).
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_UserRight"("UserAdminID" bigint, "AbstractRefType" integer, "AbstractRefID" bigint)
RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT max(ra."AbstractRight") FROM "UserAdminToUserRole" ur
    JOIN "UserRoleToAbstract" ra ON ra."UserRoleID" = ur."UserRoleID"
    WHERE ur."UserAdminID" = $1 AND ra."AbstractRefType" = $2 AND ra."AbstractRefID" = $3
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_ContractRight"("UserAdminID" bigint, "ContractID" integer, "ContractGroupID" integer)
RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT coalesce("ADW_ContractManagement_UserRight"($1, 1, $2), "ADW_ContractManagement_UserRight"($1, 2, $3))
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_ContractGroup"("UserAdminID" bigint)
RETURNS TABLE("ContractGroupID" integer, "ContractGroupTypeID" integer, "ContractGroupTypeName" integer, "ShortName" text,
    "Description" text, "SystemEntry" boolean, "LastUpdate" timestamp, "AbstractRight" integer)
LANGUAGE sql STABLE AS $$
    SELECT * FROM (
        SELECT g."ContractGroupID", g."ContractGroupTypeID", g."ContractGroupTypeID", g."ShortName", g."Description",
            coalesce(g."SystemEntry", false), g."LastUpdate", "ADW_ContractManagement_UserRight"($1, 2, g."ContractGroupID") AS r
        FROM "ContractGroup" g) x
    WHERE x.r IS DISTINCT FROM 0
    ORDER BY 4
$$;

-- Deletes a contract with everything that refers to it; returns the number of contracts deleted.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_Delete"("ContractID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE sql AS $$
    DELETE FROM "Reminder" WHERE "ReminderType" = 1 AND "RefID" = $1;
    DELETE FROM "ContractAssignment" WHERE "AssignRefType" = 1 AND "AssignRefID" = $1;
    DELETE FROM "UserRoleToAbstract" WHERE "AbstractRefType" = 1 AND "AbstractRefID" = $1;
    WITH d AS (DELETE FROM "Contract" WHERE "ContractID" = $1 RETURNING 1) SELECT count(*)::integer FROM d
$$;

-- Deletes a contract group that is no system entry, with its contracts; returns the groups deleted.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_ContractGroup_Delete"("ContractGroupID" bigint)
RETURNS TABLE("Deleted" integer) LANGUAGE sql AS $$
    SELECT "ADW_ContractManagement_Contract_Delete"(c."ContractID") FROM "Contract" c
    JOIN "ContractGroup" g ON g."ContractGroupID" = c."ContractGroupID"
    WHERE g."ContractGroupID" = $1 AND g."SystemEntry" IS NOT TRUE;
    DELETE FROM "AssetNumber" a USING "ContractGroup" g
    WHERE a."ContractGroupID" = g."ContractGroupID" AND g."ContractGroupID" = $1 AND g."SystemEntry" IS NOT TRUE;
    DELETE FROM "UserRoleToAbstract" ra USING "ContractGroup" g
    WHERE ra."AbstractRefType" = 2 AND ra."AbstractRefID" = g."ContractGroupID" AND g."ContractGroupID" = $1 AND g."SystemEntry" IS NOT TRUE;
    WITH d AS (DELETE FROM "ContractGroup" WHERE "ContractGroupID" = $1 AND "SystemEntry" IS NOT TRUE RETURNING 1)
    SELECT count(*)::integer FROM d
$$;

-- One row per contract (per SIM card when HideSIMCardData is false) that the user may see.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract"("UserAdminID" bigint, "HideSIMCardData" boolean DEFAULT true)
RETURNS TABLE("ContractID" bigint, "ContractGroupID" integer, "ContractGroupName" text, "ContractGroupTypeID" integer,
    "InventoryNo" text, "ContractNo" text, "BookingNo" text, "Description" text, "PartnerRefType" integer, "Partner" text,
    "PartnerContactName" text, "PartnerContactPhone" text, "SignedAt" timestamp, "ValidFrom" timestamp, "ValidTo" timestamp,
    "EndCancelPeriodDate" timestamp, "EndReminding" boolean, "EndRemindDate" timestamp, "CostCenterName" text,
    "CostCenterDescription" text, "CompanyCodeCode" text, "CompanyCodeName" text, "CompanyCodeDescription" text,
    "ContractTypeName" integer, "ContractRiskClassName" integer, "ContractStatusName" integer, "ResponsibleEmployee" text,
    "WarrantyTo" timestamp, "ContractValue" numeric, "ContractValueWithTax" numeric, "PaymentValueCurrentYear" numeric,
    "PaymentValueCurrentYearWithTax" numeric, "WarrReminding" boolean, "WarrRemindDate" timestamp, "CourtJury" text,
    "Remark" text, "Contract_ContractDuration" text, "AutoExtPeriod" boolean, "Contract_ExtContract" text,
    "Contract_EndRemind" text, "Contract_Warranty" text, "Contract_WarrRemind" text, "SLAResponseTimes" text,
    "FilePlace" text, "UseLimitation" text, "LicenseQuantity" integer, "LicenseModel" text, "Licensetype" integer,
    "LastUpdate" timestamp, "MobileContractType" text, "MobileTariff" text, "MobileProvider" text,
    "Contract_CurrentExtDuration" text, "CountContractMemo" integer, "PersonalizedReminding" boolean, "TaxRate" double precision,
    "AbstractRight" integer, "ContractMobile_MobileNo" text, "ContractMobile_CardNo" text, "ContractMobile_ContractType" text,
    "ContractMobile_Tariff" text, "ContractMobile_Employee_FullName" text)
LANGUAGE sql STABLE AS $$
    SELECT c."ContractID", c."ContractGroupID", g."ShortName", g."ContractGroupTypeID", c."InventoryNo", c."ContractNo",
        c."BookingNo", c."Description", c."PartnerRefType",
        CASE c."PartnerRefType" WHEN 1 THEN v."VendorName1" WHEN 2 THEN concat_ws(' ', pe."CompanyCodeCode", pe."CompanyCodeName") END,
        c."PartnerContactName", c."PartnerContactPhone", c."SignedAt", c."ValidFrom", c."ValidTo", c."EndCancelPeriodDate",
        c."EndReminding", c."EndRemindDate", cc."CostCenterName", cc."Description", cp."CompanyCodeCode", cp."CompanyCodeName",
        cp."Description", c."ContractType", c."RiskClass", c."ContractStatus",
        (SELECT string_agg("ADW_RPT_Name"(e."Name", e."Prename"), '; ' ORDER BY a."SortNo", a."ContractAssignmentID")
            FROM "ContractAssignment" a JOIN "Employee" e ON e."EmployeeID" = a."AssignRefID"
            WHERE a."ContractID" = c."ContractID" AND a."AssignRefType" = 6),
        c."WarrantyTo", c."ContractValue", c."ContractValueWithTax", c."PaymentValueCurrentYear",
        c."PaymentValueCurrentYearWithTax", c."WarrReminding", c."WarrRemindDate", c."CourtJury", c."Remark",
        c."ContractPeriod" || '|' || c."PeriodUnit", c."AutoExtPeriod", c."ExtContractPeriod" || '|' || c."ExtPeriodUnit",
        c."EndRemindPeriod" || '|' || c."EndRemindUnit", c."WarrantyPeriod" || '|' || c."WarrantyUnit",
        c."WarrRemindPeriod" || '|' || c."WarrRemindUnit", c."SLAResponseTimes", c."FilePlace", c."UseLimitation",
        c."LicenseQuantity", c."LicenseModel", c."Licensetype", c."LastUpdate", c."MobileContractType", c."MobileTariff",
        c."MobileProvider", c."CurrentExtContractPeriod" || '|' || c."CurrentExtPeriodUnit",
        (SELECT count(*)::integer FROM "ContractMemo" m WHERE m."ContractID" = c."ContractID"),
        c."PersonalizedReminding", c."TaxRate", r.right, sim."MobileNo", sim."CardNo", sim."ContractType", sim."Tariff",
        "ADW_RPT_Name"(se."Name", se."Prename")
    FROM "Contract" c
    JOIN "ContractGroup" g ON g."ContractGroupID" = c."ContractGroupID"
    CROSS JOIN LATERAL (SELECT "ADW_ContractManagement_ContractRight"($1, c."ContractID", c."ContractGroupID") AS right) r
    LEFT JOIN "Vendor" v ON v."VendorID" = c."PartnerRefID"
    LEFT JOIN "CompanyCode" pe ON pe."CompanyCodeID" = c."PartnerRefID"
    LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = c."CostCenterID"
    LEFT JOIN "CompanyCode" cp ON cp."CompanyCodeID" = cc."CompanyCodeID"
    LEFT JOIN "ContractMobile" sim ON $2 IS NOT TRUE AND sim."ContractID" = c."ContractID"
    LEFT JOIN "Employee" se ON se."EmployeeID" = sim."EmployeeID"
    WHERE r.right IS DISTINCT FROM 0
    ORDER BY c."InventoryNo", c."ContractID", sim."ContractMobileID"
$$;

-- Contracts assigned to one target (AssignRefType/AssignRefID); the lists are "#id#id#" strings.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_AssignedContract"("AssignRefType" integer, "AssignRefID" bigint,
    "UserAdminID" bigint, "ContractNo" text DEFAULT NULL, "ValidContractGroupTypes" text DEFAULT NULL,
    "ValidContractStatus" text DEFAULT NULL)
RETURNS TABLE("ContractID" integer, "ContractGroupID" integer, "ContractGroupName" text, "ContractGroupTypeID" integer,
    "InventoryNo" text, "ContractNo" text, "ResponsibleEmployee" text, "Description" text, "Partner" text,
    "Contract_Warranty" text, "ValidFrom" timestamp, "ValidTo" timestamp, "ContractStatusName" integer, "LicenseQuantity" integer, "CostCenterName" text, "ContractValue" numeric,
    "ContractValueWithTax" numeric, "WarrantyTo" timestamp, "AbstractRight" integer)
LANGUAGE sql STABLE AS $$
    SELECT l."ContractID"::integer, l."ContractGroupID", l."ContractGroupName", l."ContractGroupTypeID",
        l."InventoryNo", l."ContractNo", l."ResponsibleEmployee", l."Description", l."Partner", l."Contract_Warranty",
        l."ValidFrom", l."ValidTo", l."ContractStatusName", l."LicenseQuantity", l."CostCenterName",
        l."ContractValue", l."ContractValueWithTax", l."WarrantyTo", l."AbstractRight"
    FROM "ContractAssignment" a
    JOIN "ADW_ContractManagement_Contract"($3) l ON l."ContractID" = a."ContractID"
    WHERE a."AssignRefType" = $1 AND a."AssignRefID" = $2
        AND ($4 IS NULL OR l."ContractNo" ILIKE '%' || $4 || '%')
        AND "ADW_RPT_InList"($5, l."ContractGroupTypeID")
        AND "ADW_RPT_InList"($6, l."ContractStatusName")
    ORDER BY l."InventoryNo", l."ContractID"
$$;

-- Assign* lists: with IsSet 1 the targets assigned to the contract, else the targets not yet assigned.
-- Employees (5) and, through AssignRefType 6, the responsible employees.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_AssignEmployee"("ContractID" bigint, "UserAdminID" bigint,
    "IsSet" integer, "AssignRefType" integer DEFAULT 5)
RETURNS TABLE("ContractAssignmentID" integer, "EmployeeID" integer, "Name" text, "Prename" text, "Phone" text, "Mobile" text,
    "EMail" text, "IsADDeactivated" boolean, "Department" text, "CompanyCodeCode" text, "SortNo" integer)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(a."ContractAssignmentID", 0), e."EmployeeID", e."Name", e."Prename", e."Phone", e."Mobile", e."Email",
        coalesce(e."IsADDeactivated", false), d."DepartmentName", cp."CompanyCodeCode", a."SortNo"
    FROM "Employee" e
    LEFT JOIN "ContractAssignment" a ON a."ContractID" = $1 AND a."AssignRefType" = $4 AND a."AssignRefID" = e."EmployeeID"
    LEFT JOIN "Department" d ON d."DepartmentID" = e."DepartmentID"
    LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = e."CostCenterID"
    LEFT JOIN "CompanyCode" cp ON cp."CompanyCodeID" = cc."CompanyCodeID"
    WHERE (a."ContractAssignmentID" IS NOT NULL) = ($3 = 1)
    ORDER BY a."SortNo", e."Name", e."Prename"
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_AssignResponsible"("ContractID" bigint, "UserAdminID" bigint, "IsSet" integer)
RETURNS TABLE("ContractAssignmentID" integer, "EmployeeID" integer, "Name" text, "Prename" text, "Phone" text, "Mobile" text,
    "EMail" text, "IsADDeactivated" boolean, "Department" text, "CompanyCodeCode" text, "SortNo" integer)
LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_ContractManagement_Contract_AssignEmployee"($1, $2, $3, 6)
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_AssignObject"("ContractID" bigint, "UserAdminID" bigint, "IsSet" integer)
RETURNS TABLE("ContractAssignmentID" integer, "AssetID" integer, "AssetName" text, "AssetTypeID" integer, "AssetTypeName" text,
    "Model" text, "Manufacturer" text, "SerialNo" text, "Type" text, "InventoryNo" text, "DeliveryNote" text,
    "PurchaseDate" timestamp, "PurchasePrice" numeric, "PurchasePriceWithTax" numeric, "Employee" text)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(a."ContractAssignmentID", 0), d."DeviceID", coalesce(d."DeviceName", d."HostName"), d."DeviceTypeID",
        t."TypeName", d."Model", d."Manufacturer", d."SerialNo", d."Type", cd."InventoryNo", cd."DeliveryNote",
        cd."PurchaseDate", cd."PurchasePrice", "ADW_RPT_WithTax"(cd."PurchasePrice", cd."TaxRate", ec."VATExemptionRate"),
        "ADW_RPT_Name"(e."Name", e."Prename")
    FROM "Device" d
    LEFT JOIN "ContractAssignment" a ON a."ContractID" = $1 AND a."AssignRefType" = 2 AND a."AssignRefID" = d."DeviceID"
    LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
    LEFT JOIN LATERAL (SELECT * FROM "CommercialDevData" x WHERE x."DeviceID" = d."DeviceID"
        ORDER BY x."CommercialDevDataID" DESC LIMIT 1) cd ON true
    LEFT JOIN LATERAL "ADW_LC_DevicePlace"(d."DeviceID") pl ON true
    LEFT JOIN "Employee" e ON e."EmployeeID" = pl."EmployeeID"
    LEFT JOIN "CostCenter" ec ON ec."CostCenterID" = e."CostCenterID"
    WHERE (a."ContractAssignmentID" IS NOT NULL) = ($3 = 1)
    ORDER BY a."SortNo", cd."InventoryNo", d."DeviceID"
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_AssignContract"("ContractID" bigint, "UserAdminID" bigint, "IsSet" integer)
RETURNS TABLE("ContractAssignmentID" integer, "ContractID" integer, "InventoryNo" text, "ContractNo" text,
    "ContractGroupID" integer, "ContractGroupName" text, "Description" text, "Partner" text, "ContractType" integer,
    "ContractTypeName" integer, "RiskClass" integer, "ContractRiskClassName" integer, "ContractStatus" integer,
    "ContractStatusName" integer, "ContractValue" numeric, "ContractValueWithTax" numeric, "TaxRate" double precision,
    "CompanyCodeCode" text, "CompanyCodeName" text, "CompanyCodeDescription" text, "AbstractRight" integer)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(a."ContractAssignmentID", 0), l."ContractID"::integer, l."InventoryNo", l."ContractNo", l."ContractGroupID",
        l."ContractGroupName", l."Description", l."Partner", l."ContractTypeName", l."ContractTypeName",
        l."ContractRiskClassName", l."ContractRiskClassName", l."ContractStatusName", l."ContractStatusName", l."ContractValue",
        l."ContractValueWithTax", l."TaxRate", l."CompanyCodeCode", l."CompanyCodeName", l."CompanyCodeDescription",
        l."AbstractRight"
    FROM "ADW_ContractManagement_Contract"($2) l
    LEFT JOIN "ContractAssignment" a ON a."ContractID" = $1 AND a."AssignRefType" = 1 AND a."AssignRefID" = l."ContractID"
    WHERE (a."ContractAssignmentID" IS NOT NULL) = ($3 = 1) AND l."ContractID" IS DISTINCT FROM $1
    ORDER BY a."SortNo", l."InventoryNo", l."ContractID"
$$;

CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_AssignSWLicense"("ContractID" bigint, "UserAdminID" bigint, "IsSet" integer)
RETURNS TABLE("ContractAssignmentID" integer, "SWLicensesID" integer, "CatCatalogNo" text, "CatProdName" text,
    "CatProdVersion" text, "CatProdLanguage" text, "CatProdVendor" text, "CatIsLicenseRequired" boolean,
    "CatSupportTo" timestamp, "CategoryName" text, "SWCategoryID" integer, "Color" integer, "InventoryNo" text, "Descr" text,
    "LicenseNo" text, "LicenseGroupID" integer, "LicenseGroupName" text, "SWLicenseMetricID" integer,
    "SWLicenseMetricName" text, "AllocationPeriod" integer, "Setupmedia" text, "IsActivated" boolean, "Quantity" integer,
    "Usable" integer, "AllocatedLicenses" integer, "Department" text, "CostCenterName" text, "CostCenterDescription" text,
    "CompanyCodeCode" text, "CompanyCodeName" text, "CompanyCodeDescription" text, "RegionName" text,
    "ResponsibleEmployee" text, "Vendor" text, "PurchaseDate" text, "SWValue" numeric, "SWValueWithTax" numeric,
    "TaxRate" double precision, "ExtOrderNumber" text, "DeliveryNote" text, "InvoiceNo" text, "InvoiceDate" timestamp)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(a."ContractAssignmentID", 0), l."SWLicensesID", c."CatalogNo", c."ProdName", c."ProdVersion",
        c."ProdLanguage", c."ProdVendor", c."IsLicenseRequired", c."SupportTo", k."CategoryName", c."SWCategoryID", k."Color",
        l."InventoryNo", l."Descr",
        (SELECT n."LicenseNo" FROM "SWLicensesLicenseNo" n WHERE n."SWLicensesID" = l."SWLicensesID"
            ORDER BY n."SWLicensesLicenseNoID" LIMIT 1),
        l."LicenseGroupID", lg."TypeName", l."SWLicenseMetricID", m."SWLicenseMetricName", l."AllocationPeriod", l."Setupmedia",
        l."IsDeactivated" IS NOT TRUE, l."Quantity", l."Usable",
        (SELECT sum(coalesce(o."LicQuantity", 0))::integer FROM "SWCatalogToObject" o
            WHERE o."SWLicensesID" = l."SWLicensesID" AND NOT o."IsSecondaryUse"),
        dp."DepartmentName", cc."CostCenterName", cc."Description", cp."CompanyCodeCode", cp."CompanyCodeName",
        cp."Description", rg."RegionName", "ADW_RPT_Name"(e."Name", e."Prename"), v."VendorName1",
        to_char(l."PurchaseDate", 'YYYY-MM-DD'), l."SWValue",
        "ADW_RPT_WithTax"(l."SWValue", l."TaxRate", cc."VATExemptionRate"), l."TaxRate", l."ExtOrderNumber",
        l."DeliveryNote", l."InvoiceNo", l."InvoiceDate"
    FROM "SWLicenses" l
    JOIN "SWCatalog" c ON c."SWCatalogID" = l."SWCatalogID"
    LEFT JOIN "ContractAssignment" a ON a."ContractID" = $1 AND a."AssignRefType" = 3 AND a."AssignRefID" = l."SWLicensesID"
    LEFT JOIN "SWCategory" k ON k."SWCategoryID" = c."SWCategoryID"
    LEFT JOIN "LicenseGroup" lg ON lg."LicenseGroupID" = l."LicenseGroupID"
    LEFT JOIN "SWLicenseMetric" m ON m."SWLicenseMetricID" = l."SWLicenseMetricID"
    LEFT JOIN "Department" dp ON dp."DepartmentID" = l."DepartmentID"
    LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = l."CostCenterID"
    LEFT JOIN "CompanyCode" cp ON cp."CompanyCodeID" = cc."CompanyCodeID"
    LEFT JOIN "Region" rg ON rg."RegionID" = cp."RegionID"
    LEFT JOIN "Employee" e ON e."EmployeeID" = l."EmployeeID"
    LEFT JOIN "Vendor" v ON v."VendorID" = l."VendorID"
    WHERE (a."ContractAssignmentID" IS NOT NULL) = ($3 = 1)
    ORDER BY a."SortNo", c."ProdName", l."InventoryNo", l."SWLicensesID"
$$;

-- The payment plan of a contract, with the taxed value, the method code as its name and the budget's data.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_Contract_ContractPaymentPlan_SelectCommand"("ContractID" bigint)
RETURNS TABLE("ContractPaymentPlanID" integer, "ContractID" integer, "BudgetID" bigint, "BudgetIsCostsReserved" boolean,
    "SortNo" integer, "Description" text, "DateFrom" timestamp, "DateTo" timestamp, "DateFirstPayment" timestamp,
    "PaymentDueDay" integer, "PaymentLastOfMonth" boolean, "PaymentMethod" integer, "PaymentMethodName" integer,
    "PaymentValue" numeric, "PaymentValueWithTax" numeric, "PaymentTotalValue" numeric, "PaymentTotalValueWithTax" numeric,
    "TaxRate" double precision, "LockAutoTaxRate" boolean, "LastUpdate" timestamp, "LastUpdateUser" text,
    "LastUpdateLogOnUser" text, "BudgetCaption" text, "BudgetDescription" text, "BudgetInvestmentNumber" text,
    "BudgetOrderNumber" text, "BudgetOrderNumberCurrent" text)
LANGUAGE sql STABLE AS $$
    SELECT p."ContractPaymentPlanID", p."ContractID", p."BudgetID", p."BudgetIsCostsReserved", p."SortNo", p."Description",
        p."DateFrom", p."DateTo", p."DateFirstPayment", p."PaymentDueDay", p."PaymentLastOfMonth", p."PaymentMethod",
        p."PaymentMethod", p."PaymentValue", round(p."PaymentValue" * (1 + p."TaxRate" / 100)::numeric, 2),
        p."PaymentTotalValue", coalesce(p."PaymentTotalValueWithTax", round(p."PaymentTotalValue" * (1 + p."TaxRate" / 100)::numeric, 2)),
        p."TaxRate", p."LockAutoTaxRate", p."LastUpdate", p."LastUpdateUser", p."LastUpdateLogOnUser", b."Caption",
        b."Description", b."InvestmentNumber",
        (SELECT bv."OrderNumber" FROM "BudgetValue" bv WHERE bv."BudgetID" = p."BudgetID"
            AND coalesce(bv."ValidFrom", '-infinity') <= coalesce(p."DateFrom", now())
            AND coalesce(bv."ValidTo", 'infinity') >= coalesce(p."DateFrom", now()) ORDER BY bv."ValidFrom" DESC NULLS LAST LIMIT 1),
        (SELECT bv."OrderNumber" FROM "BudgetValue" bv WHERE bv."BudgetID" = p."BudgetID"
            AND coalesce(bv."ValidFrom", '-infinity') <= now() AND coalesce(bv."ValidTo", 'infinity') >= now()
            ORDER BY bv."ValidFrom" DESC NULLS LAST LIMIT 1)
    FROM "ContractPaymentPlan" p LEFT JOIN "Budget" b ON b."BudgetID" = p."BudgetID"
    WHERE p."ContractID" = $1
    ORDER BY p."SortNo", p."DateFrom", p."ContractPaymentPlanID"
$$;

-- Assets under a tree node (all levels) that are assigned to a contract valid today.
CREATE OR REPLACE FUNCTION "ADW_ContractManagement_AssetWithValidContract"("LogGroupID" bigint)
RETURNS TABLE("AssetID" integer) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT n."DeviceID" FROM "ADW_LC_DeviceNodes"($1, true) n
    JOIN "ContractAssignment" a ON a."AssignRefType" = 2 AND a."AssignRefID" = n."DeviceID"
    JOIN "Contract" c ON c."ContractID" = a."ContractID"
    WHERE c."ValidFrom" <= now() AND (c."ValidTo" IS NULL OR c."ValidTo" >= current_date)
    ORDER BY 1
$$;
