-- Stand-in for the ERP's DI API (stubs/SAPbobsCOM): the company tables and columns its business objects write that the
-- base schema (10_company.sql) leaves out. Re-runnable.
SET search_path TO "SBO_TEST_DEMO", public;

-- Child tables, find columns and form columns of user-defined objects (UserObjectsMD)
CREATE TABLE IF NOT EXISTS "UDO1" ("Code" VARCHAR(20), "LineNum" INTEGER, "TableName" VARCHAR(20), "ObjectName" VARCHAR(20), PRIMARY KEY ("Code", "LineNum"));
CREATE TABLE IF NOT EXISTS "UDO2" ("Code" VARCHAR(20), "LineNum" INTEGER, "ColumnAlias" VARCHAR(50), "ColumnDescription" VARCHAR(100), PRIMARY KEY ("Code", "LineNum"));
CREATE TABLE IF NOT EXISTS "UDO3" ("Code" VARCHAR(20), "LineNum" INTEGER, "FormColumnAlias" VARCHAR(50), "FormColumnDescription" VARCHAR(100),
  "SonNumber" INTEGER, PRIMARY KEY ("Code", "LineNum"));

-- Service calls and alternative catalogue numbers
CREATE TABLE IF NOT EXISTS "OSCL" ("callID" INTEGER PRIMARY KEY, "customer" VARCHAR(15), "subject" VARCHAR(254), "status" INTEGER,
  "createDate" TIMESTAMP, "itemCode" VARCHAR(50), "descrption" TEXT);
CREATE TABLE IF NOT EXISTS "OSCN" ("ItemCode" VARCHAR(50), "CardCode" VARCHAR(15), "Substitute" VARCHAR(50), "DisplayBP" CHAR(1) DEFAULT 'N',
  PRIMARY KEY ("ItemCode", "CardCode"));

-- User permission tree entries are found by their permission id
ALTER TABLE "OUPT" ADD COLUMN IF NOT EXISTS "PermId" VARCHAR(20);
ALTER TABLE "OUPT" ADD COLUMN IF NOT EXISTS "ParentId" VARCHAR(20);
ALTER TABLE "OUPT" ADD COLUMN IF NOT EXISTS "IsItem" CHAR(1) DEFAULT 'N';
ALTER TABLE "OUPT" ADD COLUMN IF NOT EXISTS "Options" INTEGER;
CREATE SEQUENCE IF NOT EXISTS "OUPT_AbsId_seq" START 1000;
ALTER TABLE "OUPT" ALTER COLUMN "AbsId" SET DEFAULT nextval('"OUPT_AbsId_seq"');

-- Marketing documents the base schema has no tables for, and the header and line columns the documents' properties write
DO $$
DECLARE k text;
BEGIN
  FOREACH k IN ARRAY ARRAY['IGN','IGE','CSI','CSV','CPI','CPV','RRR','PRR'] LOOP
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "ODRF" INCLUDING ALL)', 'O' || k);
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "DRF1" INCLUDING ALL)', k || '1');
  END LOOP;
  FOREACH k IN ARRAY ARRAY['DRF','INV','POR','PCH','RDR','PRQ','PQT','QUT','DPI','DPO','DLN','RDN','RIN','RPC','PDN','RPD','IGN','IGE','CSI','CSV','CPI','CPV','RRR','PRR'] LOOP
    EXECUTE format('ALTER TABLE %I ADD COLUMN IF NOT EXISTS "AtcEntry" INTEGER, ADD COLUMN IF NOT EXISTS "CntctCode" INTEGER,'
      ' ADD COLUMN IF NOT EXISTS "SeqCode" INTEGER, ADD COLUMN IF NOT EXISTS "PayToCode" VARCHAR(50), ADD COLUMN IF NOT EXISTS "ShipToCode" VARCHAR(50),'
      ' ADD COLUMN IF NOT EXISTS "Header" TEXT, ADD COLUMN IF NOT EXISTS "Footer" TEXT, ADD COLUMN IF NOT EXISTS "isIns" CHAR(1) DEFAULT ''N'','
      ' ADD COLUMN IF NOT EXISTS "PickStatus" CHAR(1) DEFAULT ''N'', ADD COLUMN IF NOT EXISTS "DpmType" INTEGER, ADD COLUMN IF NOT EXISTS "Ref2" VARCHAR(11),'
      ' ADD COLUMN IF NOT EXISTS "BPChCntc" INTEGER', 'O' || k);
    EXECUTE format('ALTER TABLE %I ADD COLUMN IF NOT EXISTS "CogsOcrCod" VARCHAR(8), ADD COLUMN IF NOT EXISTS "CogsOcrCo2" VARCHAR(8),'
      ' ADD COLUMN IF NOT EXISTS "CogsOcrCo3" VARCHAR(8), ADD COLUMN IF NOT EXISTS "CogsOcrCo4" VARCHAR(8), ADD COLUMN IF NOT EXISTS "CogsOcrCo5" VARCHAR(8),'
      ' ADD COLUMN IF NOT EXISTS "TreeType" INTEGER DEFAULT 0', k || '1');
  END LOOP;
END $$;

-- Journal entry columns the journal entries' properties write
ALTER TABLE "OJDT" ADD COLUMN IF NOT EXISTS "DueDate" TIMESTAMP, ADD COLUMN IF NOT EXISTS "TaxDate" TIMESTAMP;
ALTER TABLE "JDT1" ADD COLUMN IF NOT EXISTS "OcrCode2" VARCHAR(8), ADD COLUMN IF NOT EXISTS "OcrCode3" VARCHAR(8), ADD COLUMN IF NOT EXISTS "OcrCode4" VARCHAR(8),
  ADD COLUMN IF NOT EXISTS "OcrCode5" VARCHAR(8), ADD COLUMN IF NOT EXISTS "FCDebit" DECIMAL(19,6), ADD COLUMN IF NOT EXISTS "FCCredit" DECIMAL(19,6),
  ADD COLUMN IF NOT EXISTS "FCCurrency" VARCHAR(3), ADD COLUMN IF NOT EXISTS "BPLId" INTEGER, ADD COLUMN IF NOT EXISTS "TaxPostAcc" INTEGER;
