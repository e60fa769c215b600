-- Stand-in for the ERP's company database (SAP HANA), continued: columns the framework's B1 mappings
-- (016 Obberel.DI.B1) read that the earlier files leave out. Re-runnable.
SET search_path TO "SBO_TEST_DEMO", public;

ALTER TABLE "OADM" ADD COLUMN IF NOT EXISTS "TreePricOn" CHAR(1) DEFAULT 'N';
-- Document (Obberel.DI.B1.Documents) reads these columns of every document header table.
ALTER TABLE "OIGN" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OIGE" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OCPI" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OCPV" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OCSI" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OCSV" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "OPRR" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "ORRR" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0;
ALTER TABLE "ORCT" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS "DocTotalFC" NUMERIC(19,6) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS "DiscSum" NUMERIC(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS "SeqCode" INTEGER, ADD COLUMN IF NOT EXISTS "SeriesStr" VARCHAR(3),
  ADD COLUMN IF NOT EXISTS "Serial" INTEGER, ADD COLUMN IF NOT EXISTS "ShipToCode" VARCHAR(50), ADD COLUMN IF NOT EXISTS "Model" INTEGER;
ALTER TABLE "OVPM" ADD COLUMN IF NOT EXISTS "PaidSum" NUMERIC(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS "DocTotalFC" NUMERIC(19,6) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS "DiscSum" NUMERIC(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS "SeqCode" INTEGER, ADD COLUMN IF NOT EXISTS "SeriesStr" VARCHAR(3),
  ADD COLUMN IF NOT EXISTS "Serial" INTEGER, ADD COLUMN IF NOT EXISTS "ShipToCode" VARCHAR(50), ADD COLUMN IF NOT EXISTS "Model" INTEGER;
-- Profit centers (Obberel.DI.B1.ProfitCenters) and item material groups (Obberel.DI.B1.Itens.ItemMaterialGroup).
ALTER TABLE "OPRC" ADD COLUMN IF NOT EXISTS "ValidTo" TIMESTAMP;
CREATE TABLE IF NOT EXISTS "OMGP" ("AbsEntry" INTEGER PRIMARY KEY, "Descrip" VARCHAR(100));
-- Withholding taxes (Obberel.DI.B1.WithholdingTaxes): effective date and the percentage of the base amount.
ALTER TABLE "OWHT" ADD COLUMN IF NOT EXISTS "EffecDate" TIMESTAMP, ADD COLUMN IF NOT EXISTS "PrctBsAmnt" DECIMAL(19,6) DEFAULT 100;
-- Tax code and CFOP determinations (Obberel.DI.B1.Documents.TaxCodeDetermination, CfopDetermination): an empty criterion
-- stands for any value; TransType 2 is sales, 3 purchase. One row each side as a default.
CREATE TABLE IF NOT EXISTS "OTCD" ("Code" INTEGER PRIMARY KEY, "TransType" INTEGER, "Usage" INTEGER, "CardCode" VARCHAR(15), "ItemCode" VARCHAR(50),
  "State" VARCHAR(3), "WhsCode" VARCHAR(8), "BPLId" INTEGER, "TaxCode" VARCHAR(8));
CREATE TABLE IF NOT EXISTS "OCFD" ("Code" INTEGER PRIMARY KEY, "TransType" INTEGER, "Usage" INTEGER, "TaxCode" VARCHAR(8), "ItemCode" VARCHAR(50),
  "CFOPCode" VARCHAR(6), "CstForIcms" VARCHAR(6));
INSERT INTO "OSTC" ("Code", "Name", "Rate") VALUES ('ISENTO', 'Isento', 0) ON CONFLICT DO NOTHING;
INSERT INTO "OTCD" ("Code", "TransType", "TaxCode") VALUES (1, 2, 'ISENTO'), (2, 3, 'ISENTO') ON CONFLICT DO NOTHING;
INSERT INTO "OCFD" ("Code", "TransType", "CFOPCode", "CstForIcms") VALUES (1, 2, '5102', '00'), (2, 3, '1102', '00') ON CONFLICT DO NOTHING;
-- Branches a business partner is assigned to (Obberel.DI.B1.BusinessPartners.BusinessPartnerBranchAssignmentItem): every partner to every branch.
CREATE TABLE IF NOT EXISTS "CRD8" ("CardCode" VARCHAR(15), "BPLId" INTEGER, "DisabledBP" CHAR(1) DEFAULT 'N', PRIMARY KEY ("CardCode", "BPLId"));
INSERT INTO "CRD8" ("CardCode", "BPLId") SELECT "CardCode", "BPLId" FROM "OCRD" CROSS JOIN "OBPL" ON CONFLICT DO NOTHING;
