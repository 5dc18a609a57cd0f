-- The form rows that point at the templates shipped beside this file: the label (form type 1, as the label printing
-- asks for it), the disposal document (5) and the handover (9) and return (8) receipts (TypeOfFormType), for both
-- culture codes the printing asks for (1 German, 2 English). The folder is a psql variable, ending in a separator:
--   psql -h 127.0.0.1 -U postgres -d assetdesk -v dir="$PWD/021_DRARIRAAssetDeskPrinting/Templates/" -f 021_DRARIRAAssetDeskPrinting/Templates/FormFiles.sql
-- Handover and return templates are offered per device type: link them to device types in "FormFileToDeviceType".
INSERT INTO "CultureCode" ("CultureCodeID", "CultureCodeCode", "LastUpdate")
SELECT v.id, v.code, now() FROM (VALUES (1, 'de-DE'), (2, 'en-US')) v(id, code)
WHERE NOT EXISTS (SELECT 1 FROM "CultureCode" c WHERE c."CultureCodeID" = v.id);

CREATE TEMP TABLE shipped_forms (type integer, text text, file text);
INSERT INTO shipped_forms VALUES (1, 'Label', 'Label.repx'), (5, 'Asset disposal', 'AssetDisposal.repx'),
    (9, 'Handover receipt', 'HandoverProtocol.repx'), (8, 'Return receipt', 'ReturnProtocol.repx');

INSERT INTO "FormType" ("FormTypeType", "FormTypeText", "CultureCodeID", "LastUpdate")
SELECT f.type, f.text, c.id, now() FROM shipped_forms f CROSS JOIN (VALUES (1), (2)) c(id)
WHERE NOT EXISTS (SELECT 1 FROM "FormType" t WHERE t."FormTypeType" = f.type AND t."CultureCodeID" = c.id);

INSERT INTO "FormDir" ("FormTypeID", "Directory", "LastUpdate")
SELECT t."FormTypeID", :'dir', now() FROM "FormType" t JOIN shipped_forms f ON f.type = t."FormTypeType"
WHERE NOT EXISTS (SELECT 1 FROM "FormDir" d WHERE d."FormTypeID" = t."FormTypeID");

INSERT INTO "FormFile" ("FormTypeID", "FileName", "Description", "IsNotInUse", "LastUpdate")
SELECT t."FormTypeID", f.file, f.text, false, now() FROM "FormType" t JOIN shipped_forms f ON f.type = t."FormTypeType"
WHERE NOT EXISTS (SELECT 1 FROM "FormFile" x WHERE x."FormTypeID" = t."FormTypeID" AND x."FileName" = f.file);

DROP TABLE shipped_forms;
