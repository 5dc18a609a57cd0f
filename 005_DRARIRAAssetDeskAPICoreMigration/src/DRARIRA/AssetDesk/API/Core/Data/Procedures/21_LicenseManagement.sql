-- Licence management. SWLicensesToRules."SWLicenseRuleType", in the order of the rule flags: 1 auto-allocate,
-- 2 upgrade, 3 backup, 4 test, 5 secondary use right, 6 server data center, 7 server standard, 8 unlimited,
-- 9 bundle/downgrade, 10 OEM. A bundle licence covers the catalogs listed in SWLicensesDowngradeCatalog.

-- The software of one object as a tree: an installation covered by a bundle hangs under the installation
-- of the bundle licence on the same object.
CREATE OR REPLACE FUNCTION "ADW_LM_Obj_SWCatalogToObject_Tree"("UserAdminID" bigint, "SWCatalogToObjectRefType" integer,
    "SWCatalogToObjectRefID" bigint)
RETURNS TABLE("SWCatalogToObjectID" bigint, "ParentSWCatalogToObjectID" bigint, "SWCatalogID" integer,
    "SWCatalogToObjectRefType" integer, "SWCatalogToObjectRefID" integer, "IsSecondaryUse" boolean,
    "IsCoveredByDataCenter" boolean, "IsCoveredByBundle" boolean, "SWLicensesID" integer, "SWLicenseMetricID" integer,
    "LicenseGroupID" integer, "ProductKey" text, "LicenseNo" text, "Description" text, "ProductNo" text, "Mapping" boolean,
    "InstalledAt" timestamp, "LicRequirement" integer, "LicQuantity" integer, "LicAllocatedAt" timestamp,
    "SWCatalog_ProdName" text, "SWCatalog_ProdVersion" text, "SWCatalog_ProdLanguage" text, "SWCatalog_ProdVendor" text,
    "SWCatalog_SupportTo" timestamp, "SWCatalog_IsLicenseRequired" boolean, "SWCategory_CategoryName" text,
    "SWCategory_Color" integer, "SWLicenses_InventoryNo" text, "SWLicenses_AllocationPeriod" integer,
    "SWLicensesSWCatalog_ProdName" text, "SWLicenseMetric_SWLicenseMetricName" text, "SWLicenseGroup_LicenseGroupName" text,
    "SWLicensesRule_IsAutoallocate" boolean, "SWLicensesRule_IsUpgrade" boolean, "SWLicensesRule_IsBackupLicense" boolean,
    "SWLicensesRule_IsTestLicense" boolean, "SWLicensesRule_IsSecondaryUseRight" boolean,
    "SWLicensesRule_IsServerDataCenterLicense" boolean, "SWLicensesRule_IsServerStandardLicense" boolean,
    "SWLicensesRule_IsUnlimitedLicense" boolean, "SWLicensesRule_IsBundleDowngradeLicense" boolean,
    "SWLicensesRule_IsOEMLicense" boolean)
LANGUAGE sql STABLE AS $$
    SELECT o."SWCatalogToObjectID",
        CASE WHEN o."IsCoveredByBundle" THEN (SELECT min(b."SWCatalogToObjectID") FROM "SWCatalogToObject" b
            JOIN "SWLicensesDowngradeCatalog" dc ON dc."SWLicensesID" = b."SWLicensesID" AND dc."SWCatalogID" = o."SWCatalogID"
            WHERE b."RefType" = o."RefType" AND b."RefID" = o."RefID" AND b."SWCatalogToObjectID" <> o."SWCatalogToObjectID") END,
        o."SWCatalogID", o."RefType", o."RefID", o."IsSecondaryUse", o."IsCoveredByDataCenter", o."IsCoveredByBundle",
        o."SWLicensesID", o."SWLicenseMetricID", coalesce(l."LicenseGroupID", 0), o."ProductKey", o."LicenseNo", o."Descr",
        o."ProductNo", o."Mapping", o."InstalledAt", o."LicRequirement", o."LicQuantity", o."LicAllocatedAt", c."ProdName",
        c."ProdVersion", c."ProdLanguage", c."ProdVendor", c."SupportTo", c."IsLicenseRequired", k."CategoryName", k."Color",
        l."InventoryNo", l."AllocationPeriod", lc."ProdName", m."SWLicenseMetricName", lg."TypeName",
        coalesce(1 = ANY(r.types), false), coalesce(2 = ANY(r.types), false), coalesce(3 = ANY(r.types), false),
        coalesce(4 = ANY(r.types), false), coalesce(5 = ANY(r.types), false), coalesce(6 = ANY(r.types), false),
        coalesce(7 = ANY(r.types), false), coalesce(8 = ANY(r.types), false), coalesce(9 = ANY(r.types), false),
        coalesce(10 = ANY(r.types), false)
    FROM "SWCatalogToObject" o
    JOIN "SWCatalog" c ON c."SWCatalogID" = o."SWCatalogID"
    LEFT JOIN "SWCategory" k ON k."SWCategoryID" = c."SWCategoryID"
    LEFT JOIN "SWLicenses" l ON l."SWLicensesID" = o."SWLicensesID"
    LEFT JOIN "SWCatalog" lc ON lc."SWCatalogID" = l."SWCatalogID"
    LEFT JOIN "LicenseGroup" lg ON lg."LicenseGroupID" = l."LicenseGroupID"
    LEFT JOIN "SWLicenseMetric" m ON m."SWLicenseMetricID" = o."SWLicenseMetricID"
    LEFT JOIN LATERAL (SELECT array_agg(x."SWLicenseRuleType") AS types FROM "SWLicensesToRules" x
        WHERE x."SWLicensesID" = o."SWLicensesID") r ON true
    WHERE o."RefType" = $2 AND o."RefID" = $3
    ORDER BY c."ProdName", c."ProdVersion", o."SWCatalogToObjectID"
$$;

-- Licence figures per catalog that has objects or licences; only licence-required catalogs unless
-- IsShowSWCatWithoutLic. Counts only objects and licences of the company codes in "#id#id#" (all when null;
-- 0 stands for none): objects take the company code of their device node (RefType 3), licences that of their cost center.
CREATE OR REPLACE FUNCTION "ADW_LM_SWLicenseAllocationOverview"("UserAdminID" bigint, "CompanyCodeIDs" text DEFAULT NULL,
    "IsShowSWCatWithoutLic" boolean DEFAULT false)
RETURNS TABLE("SWCatalogID" integer, "CatalogNo" text, "ProdName" text, "ProdVersion" text, "ProdVendor" text,
    "UpdatedAt" timestamp, "IsLicenseRequired" boolean, "SupportTo" timestamp, "CategoryName" text, "Color" integer,
    "Affected" integer, "SWLicenseMetricName" text, "LicensesRequirement" integer, "LicensesAllocated" integer,
    "LicensesUsed" integer, "LicensesDifference" integer, "LicensesBought" integer, "LicensesUsable" integer,
    "LicensesFree" integer, "LicensesPlusMinus" integer, "Threshold" integer, "LicensesValuePotential" numeric,
    "LicensesValueRisk" numeric)
LANGUAGE sql STABLE AS $$
    WITH o AS (
        SELECT o.* FROM "SWCatalogToObject" o
        LEFT JOIN "LogGroup" g ON g."RefType" = 3 AND g."RefID" = o."RefID"
        WHERE "ADW_RPT_InList"($2, coalesce(g."CompanyCodeID", 0))),
    inst AS (
        SELECT o."SWCatalogID", count(DISTINCT (o."RefType", o."RefID"))::integer AS affected,
            coalesce(sum(o."LicRequirement") FILTER (WHERE NOT (o."IsSecondaryUse" OR o."IsCoveredByBundle" OR o."IsCoveredByDataCenter")), 0)::integer AS req,
            coalesce(sum(o."LicQuantity") FILTER (WHERE o."SWLicensesID" IS NOT NULL AND NOT o."IsSecondaryUse"), 0)::integer AS alloc,
            (count(*) FILTER (WHERE o."SWLicensesID" IS NOT NULL))::integer AS used
        FROM o GROUP BY o."SWCatalogID"),
    lic AS (
        SELECT l."SWCatalogID", coalesce(sum(l."Quantity"), 0)::integer AS bought,
            coalesce(sum(coalesce(l."Usable", l."Quantity")), 0)::integer AS usable,
            sum(l."SWValue") / nullif(sum(l."Quantity"), 0) AS price,
            string_agg(DISTINCT m."SWLicenseMetricName", ', ') AS metrics
        FROM "SWLicenses" l
        LEFT JOIN "CostCenter" cc ON cc."CostCenterID" = l."CostCenterID"
        LEFT JOIN "SWLicenseMetric" m ON m."SWLicenseMetricID" = l."SWLicenseMetricID"
        WHERE l."IsDeactivated" IS NOT TRUE
            AND "ADW_RPT_InList"($2, coalesce(cc."CompanyCodeID", 0))
        GROUP BY l."SWCatalogID")
    SELECT c."SWCatalogID", c."CatalogNo", c."ProdName", c."ProdVersion", c."ProdVendor", c."LastUpdate", c."IsLicenseRequired",
        c."SupportTo", k."CategoryName", k."Color", coalesce(i.affected, 0), lic.metrics, coalesce(i.req, 0),
        coalesce(i.alloc, 0), coalesce(i.used, 0), coalesce(i.req, 0) - coalesce(i.alloc, 0), coalesce(lic.bought, 0),
        coalesce(lic.usable, 0), coalesce(lic.usable, 0) - coalesce(i.alloc, 0), coalesce(lic.usable, 0) - coalesce(i.req, 0),
        coalesce(c."Threshold", 0), round(greatest(coalesce(lic.usable, 0) - coalesce(i.req, 0), 0) * lic.price, 2),
        round(greatest(coalesce(i.req, 0) - coalesce(lic.usable, 0), 0) * lic.price, 2)
    FROM "SWCatalog" c
    LEFT JOIN "SWCategory" k ON k."SWCategoryID" = c."SWCategoryID"
    LEFT JOIN inst i ON i."SWCatalogID" = c."SWCatalogID"
    LEFT JOIN lic ON lic."SWCatalogID" = c."SWCatalogID"
    WHERE (i."SWCatalogID" IS NOT NULL OR lic."SWCatalogID" IS NOT NULL) AND (c."IsLicenseRequired" OR $3)
    ORDER BY c."ProdName", c."ProdVersion", c."SWCatalogID"
$$;

-- The catalogs that bundle licences cover, with their figures, under the bundle licence's catalog.
CREATE OR REPLACE FUNCTION "ADW_LM_SWLicenseAllocationOverview_ChildsOfBundle"("UserAdminID" bigint, "CompanyCodeIDs" text DEFAULT NULL)
RETURNS TABLE("BundleSWCatalogID" integer, "SWCatalogID" integer, "CatalogNo" text, "ProdName" text, "ProdVersion" text,
    "ProdVendor" text, "UpdatedAt" timestamp, "IsLicenseRequired" boolean, "SupportTo" timestamp, "CategoryName" text, "Color" integer,
    "Affected" integer, "SWLicenseMetricName" text, "LicensesRequirement" integer, "LicensesAllocated" integer,
    "LicensesUsed" integer, "LicensesDifference" integer, "LicensesBought" integer, "LicensesUsable" integer,
    "LicensesFree" integer, "LicensesPlusMinus" integer, "Threshold" integer, "LicensesValuePotential" numeric,
    "LicensesValueRisk" numeric)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT l."SWCatalogID", f.* FROM "SWLicenses" l
    JOIN "SWLicensesDowngradeCatalog" dc ON dc."SWLicensesID" = l."SWLicensesID"
    JOIN "ADW_LM_SWLicenseAllocationOverview"($1, $2, true) f ON f."SWCatalogID" = dc."SWCatalogID"
    ORDER BY 1, 4, 5
$$;
