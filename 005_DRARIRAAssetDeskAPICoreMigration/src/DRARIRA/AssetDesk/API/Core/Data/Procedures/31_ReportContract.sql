-- Contract reports. A contract's partner is a vendor (PartnerRefType 1) or a company code (2, as the contract
-- form and the PartnerType texts have it); its responsible employees are the OwnerBusinessUnit (6) assignments.
-- Codes (ContractType, RiskClass, ContractStatus, payment method) are returned as numbers; the report grid adds
-- their texts. A user sees the contracts on which his right is not 0 (ADW_ContractManagement_ContractRight,
-- 20_Contract.sql), as AbstractRight.
DROP VIEW IF EXISTS "ADW_RPT_Contract" CASCADE;

CREATE VIEW "ADW_RPT_Contract" AS
SELECT c."ContractID", c."ContractGroupID", g."ShortName" AS "ContractGroupName", c."InventoryNo", c."ContractNo", c."Description",
    c."ContractType", c."RiskClass", c."ContractStatus", c."PartnerRefType",
    CASE c."PartnerRefType" WHEN 1 THEN v."VendorName1" ELSE concat_ws(' ', pc."CompanyCodeCode", pc."CompanyCodeName") END AS "Partner",
    c."ContractValue", coalesce(c."ContractValueWithTax", "ADW_RPT_WithTax"(c."ContractValue", c."TaxRate", cc."VATExemptionRate"))
        AS "ContractValueWithTax", c."PaymentValueCurrentYear",
    coalesce(c."PaymentValueCurrentYearWithTax", "ADW_RPT_WithTax"(c."PaymentValueCurrentYear", c."TaxRate", cc."VATExemptionRate"))
        AS "PaymentValueCurrentYearWithTax", c."TaxRate" AS "ContractTaxRate",
    (SELECT string_agg("ADW_RPT_Name"(e."Name", e."Prename"), '; ' ORDER BY a."SortNo", a."ContractAssignmentID")
        FROM "ContractAssignment" a JOIN "Employee" e ON e."EmployeeID" = a."AssignRefID"
        WHERE a."ContractID" = c."ContractID" AND a."AssignRefType" = 6) AS "ResponsibleEmployee",
    cc."CostCenterName", cc."Description" AS "CostCenterDescription", cc."VATExemptionRate", co."CompanyCodeID", co."CompanyCodeCode",
    co."CompanyCodeName", co."Description" AS "CompanyCodeDescription", c."SignedAt", c."ValidFrom", c."ValidTo",
    c."ContractPeriod" || '|' || c."PeriodUnit" AS "Contract_ContractDuration",
    c."CurrentExtContractPeriod" || '|' || c."CurrentExtPeriodUnit" AS "Contract_CurrentExtDuration",
    c."LicenseQuantity", c."LicenseModel", c."Licensetype", c."Remark", c."LastUpdate", NULL::integer AS "AbstractRight"
FROM "Contract" c
LEFT JOIN "ContractGroup" g ON g."ContractGroupID" = c."ContractGroupID"
LEFT JOIN "Vendor" v ON v."VendorID" = c."PartnerRefID"
LEFT JOIN "CompanyCode" pc ON pc."CompanyCodeID" = c."PartnerRefID"
LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = c."CostCenterID"
LEFT JOIN "CompanyCode" co ON co."CompanyCodeID" = cc."CompanyCodeID";

-- The rows of a view over "ADW_RPT_Contract" (given by a NULL of its row type) that the user may see.
CREATE OR REPLACE FUNCTION "ADW_RPT_ContractRows"("RowType" anyelement, "UserAdminID" bigint)
RETURNS SETOF anyelement LANGUAGE plpgsql STABLE AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT p.* FROM %s v
        CROSS JOIN LATERAL (SELECT "ADW_ContractManagement_ContractRight"($1, v."ContractID", v."ContractGroupID") AS x) r
        CROSS JOIN LATERAL jsonb_populate_record(v, jsonb_build_object(''AbstractRight'', r.x)) p
        WHERE r.x IS DISTINCT FROM 0 ORDER BY v."InventoryNo", v."ContractID"', pg_typeof("RowType")) USING "UserAdminID";
END $$;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Contract_Partner"("UserAdminID" bigint)
RETURNS SETOF "ADW_RPT_Contract" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_ContractRows"(NULL::"ADW_RPT_Contract", $1) ORDER BY "Partner", "InventoryNo"
$$;

-- Contracts with each assigned object (2), placed at its tree nodes.
CREATE VIEW "ADW_RPT_ContractObject" AS
SELECT c.*, c."ContractTaxRate" AS "TaxRate", d."DeviceID" AS "AssetID", a."LogGroupID", d."DomainName", d."HostName",
    a."InventoryNo" AS "DeviceInventoryNo", t."TypeName" AS "AssetTypeName", d."SerialNo", d."SerialNoChassis",
    d."Descr" AS "DeviceDescription", a."CostCenterName" AS "DeviceCostCenterName", a."CostCenterDescription" AS "DeviceCostCenterDescription",
    a."CompanyCodeCode" AS "DeviceCompanyCodeCode", a."CompanyCodeName" AS "DeviceCompanyCodeName",
    a."CompanyCodeDescription" AS "DeviceCompanyCodeDescription", a."PurchasePrice" AS "DevicePurchasePrice",
    a."PurchasePriceWithTax" AS "DevicePurchasePriceWithTax", a."TaxRate" AS "DeviceTaxRate", a."PurchaseAt" AS "PurchaseDate",
    a."Vendor" AS "DeviceVendor", a."Location", a."Building", a."Floor", a."Room", a."Department", a."Employee", a."Percent",
    d."LastUpdate" AS "DeviceLastUpdate"
FROM "ADW_RPT_Contract" c
JOIN "ContractAssignment" ca ON ca."ContractID" = c."ContractID" AND ca."AssignRefType" = 2
JOIN "Device" d ON d."DeviceID" = ca."AssignRefID"
LEFT JOIN "DeviceType" t ON t."DeviceTypeID" = d."DeviceTypeID"
LEFT JOIN "ADW_RPT_Asset" a ON a."AssetID" = d."DeviceID";

CREATE OR REPLACE FUNCTION "ADW_REPORT_Contract_Object"("UserAdminID" bigint)
RETURNS SETOF "ADW_RPT_ContractObject" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_ContractRows"(NULL::"ADW_RPT_ContractObject", $1)
$$;

-- Contracts with each assigned employee (5) and the employee's place and cost center.
CREATE VIEW "ADW_RPT_ContractEmployee" AS
SELECT c.*, c."ContractGroupName" AS "ContractGroup", e."EmployeeID", "ADW_RPT_Name"(e."Name", e."Prename") AS "Employee",
    ec."CostCenterName" AS "EmployeeCostCenterName", ec."Description" AS "EmployeeCostCenterDescription",
    eo."CompanyCodeCode" AS "EmployeeCompanyCodeCode", eo."CompanyCodeName" AS "EmployeeCompanyCodeName",
    eo."Description" AS "EmployeeCompanyCodeDescription", l."ShortName" AS "Location", b."BuildingName" AS "Building",
    f."FloorName" AS "Floor", r."RoomName" AS "Room", dp."DepartmentName" AS "Department", e."LastUpdate" AS "EmployeeLastUpdate"
FROM "ADW_RPT_Contract" c
JOIN "ContractAssignment" ca ON ca."ContractID" = c."ContractID" AND ca."AssignRefType" = 5
JOIN "Employee" e ON e."EmployeeID" = ca."AssignRefID"
LEFT JOIN "CostCenter" ec ON ec."CostCenterID" = e."CostCenterID"
LEFT JOIN "CompanyCode" eo ON eo."CompanyCodeID" = ec."CompanyCodeID"
LEFT JOIN "Room" r ON r."RoomID" = e."RoomID"
LEFT JOIN "Floor" f ON f."FloorID" = coalesce(e."FloorID", r."FloorID")
LEFT JOIN "Building" b ON b."BuildingID" = coalesce(e."BuildingID", r."BuildingID", f."BuildingID")
LEFT JOIN "Location" l ON l."LocationID" = coalesce(e."LocationID", r."LocationID", b."LocationID")
LEFT JOIN "Department" dp ON dp."DepartmentID" = e."DepartmentID";

CREATE OR REPLACE FUNCTION "ADW_REPORT_Contract_Employee"("UserAdminID" bigint)
RETURNS SETOF "ADW_RPT_ContractEmployee" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_ContractRows"(NULL::"ADW_RPT_ContractEmployee", $1)
$$;

-- Contracts with each assigned software licence (3); the contract's columns carry the prefix "Con".
CREATE VIEW "ADW_RPT_ContractSWLicense" AS
SELECT c."ContractID", c."ContractGroupID", c."InventoryNo" AS "ConInventoryNo", c."ContractNo", c."ContractGroupName", c."ContractType",
    c."RiskClass", c."ContractStatus", c."LicenseQuantity", c."LicenseModel", c."Licensetype", c."ContractValue", c."ContractValueWithTax",
    c."ContractTaxRate" AS "ConTaxRate", c."PaymentValueCurrentYear", c."PaymentValueCurrentYearWithTax",
    c."ResponsibleEmployee" AS "ConResponsibleEmployee", c."CostCenterName" AS "ConCostCenterName",
    c."CostCenterDescription" AS "ConCostCenterDescription", c."CompanyCodeCode" AS "ConCompanyCodeCode",
    c."CompanyCodeName" AS "ConCompanyCodeName", c."CompanyCodeDescription" AS "ConCompanyCodeDescription", c."Description",
    c."Partner" AS "ConPartner", c."SignedAt", c."ValidFrom", c."ValidTo", c."LastUpdate" AS "ConLastUpdate",
    s."SWLicensesID", k."CategoryName", sc."CatalogNo" AS "CatCatalogNo", sc."ProdName" AS "CatProdName", sc."SupportTo" AS "CatSupportTo",
    sc."IsLicenseRequired" AS "CatIsLicenseRequired", sc."ProdVersion" AS "CatProdVersion", sc."ProdLanguage" AS "CatProdLanguage",
    sc."ProdVendor" AS "CatProdVendor", s."Descr",
    (SELECT string_agg(n."LicenseNo", '; ' ORDER BY n."SWLicensesLicenseNoID") FROM "SWLicensesLicenseNo" n
        WHERE n."SWLicensesID" = s."SWLicensesID") AS "LicenseNo",
    s."InventoryNo", lg."TypeName" AS "SWLicenseGroup_LicenseGroupName", m."SWLicenseMetricName" AS "SWLicenseMetric_SWLicenseMetricName",
    s."AllocationPeriod", s."Setupmedia", s."IsDeactivated" IS NOT TRUE AS "IsActivated", s."LastUpdate", s."Quantity", s."Usable",
    (SELECT coalesce(sum(coalesce(o."LicQuantity", 1)), 0)::integer FROM "SWCatalogToObject" o
        WHERE o."SWLicensesID" = s."SWLicensesID" AND NOT o."IsSecondaryUse") AS "AllocatedLicenses",
    dp."DepartmentName" AS "Department", sco."CostCenterName", sco."Description" AS "CostCenterDescription", so."CompanyCodeCode",
    so."CompanyCodeName", so."Description" AS "CompanyCodeDescription", "ADW_RPT_Name"(e."Name", e."Prename") AS "ResponsibleEmployee",
    sv."VendorName1" AS "Vendor", s."PurchaseDate", s."ExtOrderNumber", s."SWValue",
    "ADW_RPT_WithTax"(s."SWValue", s."TaxRate", sco."VATExemptionRate") AS "SWValueWithTax", s."TaxRate", s."InvoiceNo", s."DeliveryNote",
    NULL::integer AS "AbstractRight"
FROM "ADW_RPT_Contract" c
JOIN "ContractAssignment" ca ON ca."ContractID" = c."ContractID" AND ca."AssignRefType" = 3
JOIN "SWLicenses" s ON s."SWLicensesID" = ca."AssignRefID"
LEFT JOIN "SWCatalog" sc ON sc."SWCatalogID" = s."SWCatalogID"
LEFT JOIN "SWCategory" k ON k."SWCategoryID" = sc."SWCategoryID"
LEFT JOIN "LicenseGroup" lg ON lg."LicenseGroupID" = s."LicenseGroupID"
LEFT JOIN "SWLicenseMetric" m ON m."SWLicenseMetricID" = s."SWLicenseMetricID"
LEFT JOIN "Department" dp ON dp."DepartmentID" = s."DepartmentID"
LEFT JOIN "CostCenter" sco ON sco."CostCenterID" = s."CostCenterID"
LEFT JOIN "CompanyCode" so ON so."CompanyCodeID" = sco."CompanyCodeID"
LEFT JOIN "Employee" e ON e."EmployeeID" = s."EmployeeID"
LEFT JOIN "Vendor" sv ON sv."VendorID" = s."VendorID";

CREATE OR REPLACE FUNCTION "ADW_REPORT_Contract_SWLicenses"("UserAdminID" bigint)
RETURNS SETOF "ADW_RPT_ContractSWLicense" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_ContractRows"(NULL::"ADW_RPT_ContractSWLicense", $1)
$$;

-- Cash flow: the payments of the payment plans, one row per due date, counted from the first payment (else
-- DateFrom) by the payment method (1 once, 2 monthly, 3 quarterly, 4 half-yearly, 5 yearly) up to the plan's
-- end, else the contract's, else ten years from now. Costs are positive, revenues (outgoing contracts, type 2)
-- negative; a plan booked on its budget as reserved costs fills ObjectBook_CostsReserved.
CREATE VIEW "ADW_RPT_ContractCashFlow" AS
SELECT c.*, s.due AS "ObjectBook_DateService",
    CASE WHEN NOT p."BudgetIsCostsReserved" THEN sg.x * p."PaymentValue" END AS "ObjectBook_Costs",
    CASE WHEN p."BudgetIsCostsReserved" THEN sg.x * p."PaymentValue" END AS "ObjectBook_CostsReserved",
    p."TaxRate" AS "ObjectBook_TaxRate", c."VATExemptionRate" AS "ObjectBook_VATExemptionRate", p."Description" AS "ObjectBook_Description",
    s.due AS "ObjectBook_StartService",
    CASE WHEN p."PaymentMethod" = 1 THEN s.due ELSE s.due + step.x - interval '1 day' END AS "ObjectBook_EndService",
    p."PaymentMethod" AS "ObjectBook_ContractPaymentPlanPaymentMethod", b."InvestmentNumber" AS "Budget_InvestmentNumber",
    b."Caption" AS "Budget_Caption", b."Description" AS "Budget_Description", bv."Value" AS "Budget_BudgetValue_Value",
    bv."TaxRate" AS "Budget_BudgetValue_TaxRate"
FROM "ADW_RPT_Contract" c
JOIN "ContractPaymentPlan" p ON p."ContractID" = c."ContractID"
CROSS JOIN LATERAL (SELECT CASE WHEN c."ContractType" = 2 THEN -1 ELSE 1 END AS x) sg
CROSS JOIN LATERAL (SELECT make_interval(months => CASE p."PaymentMethod" WHEN 3 THEN 3 WHEN 4 THEN 6 WHEN 5 THEN 12 ELSE 1 END) AS x) step
CROSS JOIN LATERAL generate_series(coalesce(p."DateFirstPayment", p."DateFrom"),
    CASE WHEN p."PaymentMethod" = 1 THEN coalesce(p."DateFirstPayment", p."DateFrom")
        ELSE coalesce(p."DateTo", c."ValidTo", localtimestamp + interval '10 years') END, step.x) s(due)
LEFT JOIN "Budget" b ON b."BudgetID" = p."BudgetID"
LEFT JOIN LATERAL (SELECT * FROM "BudgetValue" x WHERE x."BudgetID" = b."BudgetID" AND coalesce(x."ValidFrom" <= s.due, true)
    AND coalesce(x."ValidTo" >= s.due, true) ORDER BY x."ValidFrom" DESC NULLS LAST LIMIT 1) bv ON true;

CREATE OR REPLACE FUNCTION "ADW_REPORT_Contract_CashFlow"("UserAdminID" bigint, "CompanyCodeIDs" text DEFAULT NULL,
    "DateFrom" timestamp DEFAULT NULL, "DateTo" timestamp DEFAULT NULL)
RETURNS SETOF "ADW_RPT_ContractCashFlow" LANGUAGE sql STABLE AS $$
    SELECT * FROM "ADW_RPT_ContractRows"(NULL::"ADW_RPT_ContractCashFlow", $1) v
    WHERE "ADW_RPT_InList"($2, coalesce(v."CompanyCodeID", 0)) AND ($3 IS NULL OR v."ObjectBook_DateService" >= $3)
        AND ($4 IS NULL OR v."ObjectBook_DateService" <= $4)
    ORDER BY v."ObjectBook_DateService", v."InventoryNo", v."ContractID"
$$;
