-- Stand-in for the ERP's company database (SAP HANA), continued: the ERP tables and columns that the data framework's
-- mappings (Obberel.DI.B1 TableAdapters, 010's ERP mappings) and the licence library read, which 10_company.sql leaves
-- out. Re-runnable.
SET search_path TO "SBO_TEST_DEMO", public;

ALTER TABLE "OCRD" ADD COLUMN IF NOT EXISTS "ListNum" INTEGER;
ALTER TABLE "OCPR" ADD COLUMN IF NOT EXISTS "FirstName" VARCHAR(50), ADD COLUMN IF NOT EXISTS "LastName" VARCHAR(50),
  ADD COLUMN IF NOT EXISTS "Title" VARCHAR(10), ADD COLUMN IF NOT EXISTS "Address" VARCHAR(100), ADD COLUMN IF NOT EXISTS "Tel2" VARCHAR(20),
  ADD COLUMN IF NOT EXISTS "Cellolar" VARCHAR(50);
ALTER TABLE "CRD1" ADD COLUMN IF NOT EXISTS "AddrType" VARCHAR(100), ADD COLUMN IF NOT EXISTS "Building" VARCHAR(100),
  ADD COLUMN IF NOT EXISTS "County" VARCHAR(100);
ALTER TABLE "CRD7" ADD COLUMN IF NOT EXISTS "AddrType" CHAR(1), ADD COLUMN IF NOT EXISTS "TaxId5" VARCHAR(32);
ALTER TABLE "OITM" ADD COLUMN IF NOT EXISTS "ItemClass" CHAR(1), ADD COLUMN IF NOT EXISTS "MatGrp" INTEGER;
ALTER TABLE "OWHS" ADD COLUMN IF NOT EXISTS "BinActivat" CHAR(1) DEFAULT 'N';
ALTER TABLE "OBPL" ADD COLUMN IF NOT EXISTS "Address" VARCHAR(254);
ALTER TABLE "OWHT" ADD COLUMN IF NOT EXISTS "Category" CHAR(1), ADD COLUMN IF NOT EXISTS "Account" VARCHAR(15);
ALTER TABLE "OACT" ADD COLUMN IF NOT EXISTS "BPLId" INTEGER;
ALTER TABLE "OJDT" ADD COLUMN IF NOT EXISTS "Number" INTEGER, ADD COLUMN IF NOT EXISTS "Ref1" VARCHAR(100),
  ADD COLUMN IF NOT EXISTS "BtfStatus" CHAR(1) DEFAULT 'O';
ALTER TABLE "JDT1" ADD COLUMN IF NOT EXISTS "BalDueDeb" DECIMAL(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS "BalDueCred" DECIMAL(19,6) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS "DueDate" TIMESTAMP, ADD COLUMN IF NOT EXISTS "Closed" CHAR(1) DEFAULT 'N';

-- Price lists and item prices
CREATE TABLE IF NOT EXISTS "OPLN" ("ListNum" INTEGER PRIMARY KEY, "ListName" VARCHAR(32));
INSERT INTO "OPLN" VALUES (1, 'Lista de precos 01') ON CONFLICT DO NOTHING;
UPDATE "OCRD" SET "ListNum" = 1 WHERE "ListNum" IS NULL;
CREATE TABLE IF NOT EXISTS "ITM1" ("ItemCode" VARCHAR(50), "PriceList" INTEGER, "Price" DECIMAL(19,6), PRIMARY KEY ("ItemCode", "PriceList"));
INSERT INTO "ITM1" SELECT "ItemCode", 1, 0 FROM "OITM" ON CONFLICT DO NOTHING;

-- Nota fiscal sequences, financial report templates and their categories
CREATE TABLE IF NOT EXISTS "ONFN" ("SeqCode" INTEGER PRIMARY KEY, "SeqName" VARCHAR(100), "BPLId" INTEGER);
CREATE TABLE IF NOT EXISTS "OFRT" ("AbsId" INTEGER PRIMARY KEY, "Name" VARCHAR(100));
CREATE TABLE IF NOT EXISTS "OFRC" ("CatId" INTEGER, "Name" VARCHAR(100), "TemplateId" INTEGER, PRIMARY KEY ("CatId", "TemplateId"));

-- The ERP's version: in the common schema (SINF, read by the add-on) and in the company (CINF, read by the licence library);
-- the licence servers' list (SLIC) has no rows here.
CREATE TABLE IF NOT EXISTS "SBOCOMMON"."SINF" ("Version" VARCHAR(200));
INSERT INTO "SBOCOMMON"."SINF" SELECT "versStr" FROM "SBOCOMMON"."SRGC" WHERE "dbName" = 'SBO_TEST_DEMO'
  AND NOT EXISTS (SELECT 1 FROM "SBOCOMMON"."SINF");
CREATE TABLE IF NOT EXISTS "CINF" ("Version" INTEGER);
INSERT INTO "CINF" SELECT "versStr"::int FROM "SBOCOMMON"."SRGC" WHERE "dbName" = 'SBO_TEST_DEMO' AND NOT EXISTS (SELECT 1 FROM "CINF");
CREATE TABLE IF NOT EXISTS "SBOCOMMON"."SLIC" ("LSRV" VARCHAR(254));

-- HANA's system view of the database (its name and the server's version)
CREATE OR REPLACE VIEW "SYS"."M_DATABASE" AS
SELECT current_database()::varchar AS "DATABASE_NAME", current_setting('server_version')::varchar AS "VERSION";
CREATE OR REPLACE VIEW "SYS"."m_database" AS SELECT "DATABASE_NAME" AS database_name, "VERSION" AS version FROM "SYS"."M_DATABASE";

-- Attachment lines' remarks, additional expenses, and the down payments' drawn amounts (DPI15 incoming, DPO15 outgoing)
ALTER TABLE "ATC1" ADD COLUMN IF NOT EXISTS "FreeText" VARCHAR(254);
CREATE TABLE IF NOT EXISTS "OEXD" ("ExpnsCode" INTEGER PRIMARY KEY, "ExpnsName" VARCHAR(20));
INSERT INTO "OEXD" VALUES (1, 'Frete') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "DPI15" ("DocEntry" INTEGER PRIMARY KEY, "PaidNet" DECIMAL(19,6) DEFAULT 0, "PaidNetFc" DECIMAL(19,6) DEFAULT 0,
  "DpApplNet" DECIMAL(19,6) DEFAULT 0, "DpApplNetF" DECIMAL(19,6) DEFAULT 0);
CREATE TABLE IF NOT EXISTS "DPO15" (LIKE "DPI15" INCLUDING ALL);

-- The user's group column is GROUPS, as the licence library, the users' repositories and the user mapping read it;
-- "Groups" follows it for the data framework's user adapter, which names it so.
DO $$BEGIN
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'OUSR' AND column_name = 'Groups'
             AND is_generated = 'NEVER') THEN
    ALTER TABLE "OUSR" RENAME COLUMN "Groups" TO "GROUPS";
  END IF;
END$$;
ALTER TABLE "OUSR" ADD COLUMN IF NOT EXISTS "Groups" INTEGER GENERATED ALWAYS AS ("GROUPS") STORED;

-- The county (OCNT.Code) of the company's and the branches' addresses
ALTER TABLE "ADM1" ADD COLUMN IF NOT EXISTS "County" VARCHAR(100);
ALTER TABLE "OBPL" ADD COLUMN IF NOT EXISTS "County" VARCHAR(100);
UPDATE "ADM1" SET "County" = '3550308' WHERE "County" IS NULL AND "City" = 'Sao Paulo';
UPDATE "OBPL" SET "County" = '3550308' WHERE "County" IS NULL AND "City" = 'Sao Paulo';
