-- Stand-in for the ERP's company database (SAP HANA), continued: columns the framework's B1 mappings
-- (016 Obberel.DI.B1) read that the earlier files leave out. Re-runnable.
SET search_path TO "SBO_TEST_DEMO", public;

ALTER TABLE "OADM" ADD COLUMN IF NOT EXISTS "TreePricOn" CHAR(1) DEFAULT 'N';
