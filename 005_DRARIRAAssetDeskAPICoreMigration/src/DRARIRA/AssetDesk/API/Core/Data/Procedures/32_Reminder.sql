-- Reminders (table Reminder) with the data of what they remind of. ReminderType: 1 contract, 2 purchase, 3 device,
-- 4 sale; RefID is the contract (the appointment for subtype 11), the purchase order (the offer for subtype 5),
-- the device, or the sale document. Filters: RemindDate from DateFrom to DateTo, IsRead.
DROP VIEW IF EXISTS "ADW_RPT_Reminder" CASCADE;

CREATE VIEW "ADW_RPT_Reminder" AS
SELECT r."ReminderID", r."ReminderType", r."ReminderSubType" AS "ReminderSubtype", r."PartnerName", r."Content" AS "Reason",
    coalesce(c."Remark", a."Notice", po."OrderNotice", pf."OfferNotice") AS "Remark",
    coalesce(c."Description", a."Description", po."OrderText", pf."OfferText") AS "Description", r."ExpDate", r."RemindDate",
    r."IsRead", r."RefID", c."ContractNo", c."ResponsibleEmployee", c."ValidFrom", c."ValidTo", c."Contract_ContractDuration",
    c."ContractID", c."ContractGroupID", c."ContractGroupName", r."Content" AS "ContentDescription",
    coalesce(r."ReferenceNo", c."InventoryNo", a."InventoryNo", po."InventoryNo", pf."InventoryNo") AS "ReferenceNo",
    a."AssetName" AS "Hostname", a."AssetTypeID", coalesce(a."PurchaseAt", po."OrderDate", pf."OfferDate") AS "PurchaseDate",
    CASE WHEN r."ReminderType" = 4 THEN r."PartnerName" END AS "Debitor", coalesce(a."Vendor", pv."VendorName1") AS "Vendor",
    coalesce(a."Employee", "ADW_RPT_Name"(pe."Name", pe."Prename")) AS "Employee"
FROM "Reminder" r
LEFT JOIN "ContractAppointment" ap ON r."ReminderType" = 1 AND r."ReminderSubType" = 11 AND ap."ContractAppointmentID" = r."RefID"
LEFT JOIN "ADW_RPT_Contract" c ON r."ReminderType" = 1 AND c."ContractID" = coalesce(ap."ContractID", r."RefID")
LEFT JOIN LATERAL (SELECT * FROM "ADW_RPT_Asset" x WHERE r."ReminderType" = 3 AND x."AssetID" = r."RefID"
    ORDER BY x."LogGroupID" LIMIT 1) a ON true
LEFT JOIN "PurchaseOffer" pf ON r."ReminderType" = 2 AND r."ReminderSubType" = 5 AND pf."PurchaseOfferID" = r."RefID"
LEFT JOIN "PurchaseOrder" po ON r."ReminderType" = 2 AND r."ReminderSubType" IS DISTINCT FROM 5 AND po."PurchaseOrderID" = r."RefID"
LEFT JOIN "Vendor" pv ON pv."VendorID" = po."VendorID"
LEFT JOIN "Employee" pe ON pe."EmployeeID" = coalesce(po."EmployeeID", pf."EmployeeID");

-- The reminders of one type that the user may see: contracts by their right, devices by the device type's right.
CREATE OR REPLACE FUNCTION "ADW_RPT_Reminders"("ReminderType" integer, "UserAdminID" bigint, "DateFrom" timestamp,
    "DateTo" timestamp, "IsRead" boolean)
RETURNS SETOF "ADW_RPT_Reminder" LANGUAGE sql STABLE AS $$
    SELECT v.* FROM "ADW_RPT_Reminder" v
    WHERE v."ReminderType" = $1 AND ($3 IS NULL OR v."RemindDate" >= $3) AND ($4 IS NULL OR v."RemindDate" <= $4)
        AND ($5 IS NULL OR v."IsRead" = $5)
        AND (v."ContractID" IS NULL OR "ADW_ContractManagement_ContractRight"($2, v."ContractID", v."ContractGroupID") IS DISTINCT FROM 0)
        AND (v."AssetTypeID" IS NULL OR v."AssetTypeID" IN (SELECT r."DeviceTypeID" FROM GetUserDeviceTypeWithObjectRight($2) r
            WHERE r."ObjectRight" >= 2))
    ORDER BY v."RemindDate", v."ReminderID"
$$;

CREATE OR REPLACE FUNCTION "PA_REMINDER_Contract_SelectCommand"("UserAdminID" bigint, "DateFrom" timestamp DEFAULT NULL,
    "DateTo" timestamp DEFAULT NULL, "IsRead" boolean DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Reminder" LANGUAGE sql STABLE AS $$ SELECT * FROM "ADW_RPT_Reminders"(1, $1, $2, $3, $4) $$;

CREATE OR REPLACE FUNCTION "PA_REMINDER_Purchase_SelectCommand"("UserAdminID" bigint, "DateFrom" timestamp DEFAULT NULL,
    "DateTo" timestamp DEFAULT NULL, "IsRead" boolean DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Reminder" LANGUAGE sql STABLE AS $$ SELECT * FROM "ADW_RPT_Reminders"(2, $1, $2, $3, $4) $$;

CREATE OR REPLACE FUNCTION "PA_REMINDER_Device_SelectCommand"("UserAdminID" bigint, "DateFrom" timestamp DEFAULT NULL,
    "DateTo" timestamp DEFAULT NULL, "IsRead" boolean DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Reminder" LANGUAGE sql STABLE AS $$ SELECT * FROM "ADW_RPT_Reminders"(3, $1, $2, $3, $4) $$;

CREATE OR REPLACE FUNCTION "PA_REMINDER_Sale_SelectCommand"("UserAdminID" bigint, "DateFrom" timestamp DEFAULT NULL,
    "DateTo" timestamp DEFAULT NULL, "IsRead" boolean DEFAULT NULL)
RETURNS SETOF "ADW_RPT_Reminder" LANGUAGE sql STABLE AS $$ SELECT * FROM "ADW_RPT_Reminders"(4, $1, $2, $3, $4) $$;
