-- Stand-in for the ERP's company database on SAP HANA: the ERP tables the add-on reads, in their plainest form, in the
-- company schema "SBO_TEST_DEMO", and the common schema "SBOCOMMON"; a little data a run can use. Re-runnable.
CREATE SCHEMA IF NOT EXISTS "SBOCOMMON";
CREATE SCHEMA IF NOT EXISTS "SBO_TEST_DEMO";
SET search_path TO "SBO_TEST_DEMO", public;

CREATE TABLE IF NOT EXISTS "SBOCOMMON"."SRGC" ("dbName" VARCHAR(100) PRIMARY KEY, "cmpName" VARCHAR(100), "versStr" VARCHAR(20),
  "dbUser" VARCHAR(100), "Loc" VARCHAR(10), "sysLang" INTEGER);
INSERT INTO "SBOCOMMON"."SRGC" VALUES ('SBO_TEST_DEMO', 'DEMO IMOVEIS', '1000190', 'SYSTEM', '19', 29) ON CONFLICT DO NOTHING;

-- Company
CREATE TABLE IF NOT EXISTS "OADM" ("Code" INTEGER PRIMARY KEY, "CompnyName" VARCHAR(100), "CompnyAddr" VARCHAR(254),
  "Country" VARCHAR(3), "Phone1" VARCHAR(20), "E_Mail" VARCHAR(100), "MainCurncy" VARCHAR(3), "SysCurrncy" VARCHAR(3),
  "TaxIdNum" VARCHAR(32), "AliasName" VARCHAR(100), "PrintHeadr" VARCHAR(100), "LawsSet" VARCHAR(2), "MltpBrnchs" CHAR(1),
  "DfltWhs" VARCHAR(8), "SumDec" SMALLINT, "PriceDec" SMALLINT, "QtyDec" SMALLINT, "RateDec" SMALLINT, "PercentDec" SMALLINT);
INSERT INTO "OADM" VALUES (1, 'DEMO IMOVEIS', 'Rua Um, 100', 'BR', '1133334444', 'demo@example.com', 'R$', 'R$', '00.000.000/0001-00',
  'DEMO IMOVEIS', 'DEMO IMOVEIS', 'BR', 'Y', '01', 2, 2, 3, 4, 2) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "ADM1" ("Code" INTEGER PRIMARY KEY, "Street" VARCHAR(100), "City" VARCHAR(100), "State" VARCHAR(3),
  "ZipCode" VARCHAR(20), "Country" VARCHAR(3), "TaxIdNum" VARCHAR(32));
INSERT INTO "ADM1" VALUES (1, 'Rua Um, 100', 'Sao Paulo', 'SP', '01000-000', 'BR', '00.000.000/0001-00') ON CONFLICT DO NOTHING;

-- Users, user groups, employees. PASSWORD holds the lower-case hex SHA-256 of the user's password.
CREATE TABLE IF NOT EXISTS "OUSR" ("USERID" INTEGER PRIMARY KEY, "USER_CODE" VARCHAR(25) UNIQUE, "U_NAME" VARCHAR(155),
  "PASSWORD" VARCHAR(254), "SUPERUSER" CHAR(1) DEFAULT 'N', "E_Mail" VARCHAR(100), "Locked" CHAR(1) DEFAULT 'N',
  "Department" SMALLINT, "Branch" SMALLINT, "GROUPS" INTEGER, "DfltsGroup" VARCHAR(20), "Language" INTEGER, "INTERNAL_K" INTEGER);
INSERT INTO "OUSR" VALUES (1, 'manager', 'Manager', encode(sha256('manager'::bytea), 'hex'), 'Y', 'manager@example.com', 'N', -2, -2, 0, NULL, 29, 1),
  (2, 'buyer', 'Comprador', encode(sha256('buyer'::bytea), 'hex'), 'N', 'buyer@example.com', 'N', -2, -2, 0, NULL, 29, 2)
  ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "USR3" ("UserLink" INTEGER, "PermId" VARCHAR(20), "Permission" CHAR(1));
CREATE TABLE IF NOT EXISTS "USR6" ("UserCode" VARCHAR(25), "BPLId" INTEGER);
INSERT INTO "USR6" SELECT 'manager', 1 WHERE NOT EXISTS (SELECT 1 FROM "USR6");
CREATE TABLE IF NOT EXISTS "USR7" ("UserId" INTEGER, "GroupId" INTEGER);
CREATE TABLE IF NOT EXISTS "OUGR" ("GroupId" INTEGER PRIMARY KEY, "GroupName" VARCHAR(50));
CREATE TABLE IF NOT EXISTS "UGR1" ("GroupId" INTEGER, "PermId" VARCHAR(20), "Permission" CHAR(1));
CREATE TABLE IF NOT EXISTS "OUPT" ("AbsId" INTEGER PRIMARY KEY, "Name" VARCHAR(100), "Father" INTEGER);
CREATE TABLE IF NOT EXISTS "OHEM" ("empID" INTEGER PRIMARY KEY, "firstName" VARCHAR(50), "lastName" VARCHAR(50), "middleName" VARCHAR(50),
  "userId" INTEGER, "email" VARCHAR(100), "Active" CHAR(1) DEFAULT 'Y', "dept" INTEGER, "position" INTEGER, "manager" INTEGER,
  "branch" INTEGER, "BPLId" INTEGER, "salesPrson" INTEGER, "officeTel" VARCHAR(20), "mobile" VARCHAR(20));
INSERT INTO "OHEM" VALUES (1, 'Maria', 'Gerente', NULL, 1, 'manager@example.com', 'Y', -2, NULL, NULL, -2, 1, -1, NULL, NULL),
  (2, 'Joao', 'Comprador', NULL, 2, 'buyer@example.com', 'Y', -2, NULL, 1, -2, 1, -1, NULL, NULL) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OSLP" ("SlpCode" INTEGER PRIMARY KEY, "SlpName" VARCHAR(155), "Active" CHAR(1) DEFAULT 'Y', "Email" VARCHAR(100));
INSERT INTO "OSLP" VALUES (-1, '-Nenhum vendedor-', 'Y', NULL) ON CONFLICT DO NOTHING;

-- Countries, currencies, branches, projects, cost centres, accounts
CREATE TABLE IF NOT EXISTS "OCRY" ("Code" VARCHAR(3) PRIMARY KEY, "Name" VARCHAR(100));
INSERT INTO "OCRY" VALUES ('BR', 'Brasil'), ('US', 'Estados Unidos') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OCST" ("Code" VARCHAR(3), "Country" VARCHAR(3), "Name" VARCHAR(100), PRIMARY KEY ("Code", "Country"));
INSERT INTO "OCST" VALUES ('SP', 'BR', 'Sao Paulo'), ('RJ', 'BR', 'Rio de Janeiro') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OCRN" ("CurrCode" VARCHAR(3) PRIMARY KEY, "CurrName" VARCHAR(20), "DocCurrCod" VARCHAR(3), "Locked" CHAR(1) DEFAULT 'N');
INSERT INTO "OCRN" VALUES ('R$', 'Real', 'BRL', 'N'), ('US$', 'Dolar', 'USD', 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "ORTT" ("RateDate" TIMESTAMP, "Currency" VARCHAR(3), "Rate" DECIMAL(19,6), PRIMARY KEY ("RateDate", "Currency"));
CREATE TABLE IF NOT EXISTS "OBPL" ("BPLId" INTEGER PRIMARY KEY, "BPLName" VARCHAR(100), "BPLFrName" VARCHAR(100), "Disabled" CHAR(1) DEFAULT 'N',
  "MainBPL" CHAR(1) DEFAULT 'N', "TaxIdNum" VARCHAR(32), "DflWhs" VARCHAR(8), "DflCust" VARCHAR(15), "DflVendor" VARCHAR(15),
  "Street" VARCHAR(100), "City" VARCHAR(100), "State" VARCHAR(3), "ZipCode" VARCHAR(20), "Country" VARCHAR(3));
INSERT INTO "OBPL" VALUES (1, 'DEMO IMOVEIS MATRIZ', 'DEMO IMOVEIS MATRIZ', 'N', 'Y', '00.000.000/0001-00', '01', 'C0001', 'F0001',
  'Rua Um, 100', 'Sao Paulo', 'SP', '01000-000', 'BR'),
  (3, 'DEMO IMOVEIS FILIAL', 'DEMO IMOVEIS FILIAL', 'N', 'N', '00.000.000/0002-00', '01', 'C0001', 'F0001',
  'Rua Dois, 200', 'Sao Paulo', 'SP', '01000-000', 'BR') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OPRJ" ("PrjCode" VARCHAR(20) PRIMARY KEY, "PrjName" VARCHAR(100), "Active" CHAR(1) DEFAULT 'Y',
  "ValidFrom" TIMESTAMP, "ValidTo" TIMESTAMP, "Locked" CHAR(1) DEFAULT 'N');
INSERT INTO "OPRJ" VALUES ('PRJ01', 'Edificio Central', 'Y', NULL, NULL, 'N'), ('PRJ02', 'Condominio Sul', 'Y', NULL, NULL, 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "ODIM" ("DimCode" INTEGER PRIMARY KEY, "DimName" VARCHAR(20), "DimDesc" VARCHAR(100), "DimActive" CHAR(1));
INSERT INTO "ODIM" VALUES (1, 'Dimensao 1', 'Centro de custo', 'Y'), (2, 'Dimensao 2', 'Dimensao 2', 'N'), (3, 'Dimensao 3', 'Dimensao 3', 'N'),
  (4, 'Dimensao 4', 'Dimensao 4', 'N'), (5, 'Dimensao 5', 'Dimensao 5', 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OOCR" ("OcrCode" VARCHAR(8) PRIMARY KEY, "OcrName" VARCHAR(30), "DimCode" INTEGER, "Active" CHAR(1) DEFAULT 'Y',
  "Direct" CHAR(1) DEFAULT 'Y', "OcrTotal" DECIMAL(19,6));
INSERT INTO "OOCR" VALUES ('ADM', 'Administrativo', 1, 'Y', 'Y', 100), ('OBRA', 'Obras', 1, 'Y', 'Y', 100) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OPRC" ("PrcCode" VARCHAR(8) PRIMARY KEY, "PrcName" VARCHAR(30), "DimCode" INTEGER, "Active" CHAR(1) DEFAULT 'Y');
INSERT INTO "OPRC" VALUES ('ADM', 'Administrativo', 1, 'Y'), ('OBRA', 'Obras', 1, 'Y') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OACT" ("AcctCode" VARCHAR(15) PRIMARY KEY, "AcctName" VARCHAR(100), "FormatCode" VARCHAR(210), "Postable" CHAR(1),
  "ActType" CHAR(1), "Levels" SMALLINT, "FatherNum" VARCHAR(15), "LocManTran" CHAR(1) DEFAULT 'N', "Frozen" CHAR(1) DEFAULT 'N',
  "ActCurr" VARCHAR(3), "CurrTotal" DECIMAL(19,6) DEFAULT 0, "GroupMask" SMALLINT);
INSERT INTO "OACT" VALUES ('1.01.01', 'Caixa', '1.01.01', 'Y', 'N', 3, '1.01', 'N', 'N', 'R$', 0, 1),
  ('2.01.01', 'Fornecedores', '2.01.01', 'Y', 'N', 3, '2.01', 'Y', 'N', 'R$', 0, 2),
  ('3.01.01', 'Receita de alugueis', '3.01.01', 'Y', 'I', 3, '3.01', 'N', 'N', 'R$', 0, 4),
  ('4.01.01', 'Despesas de servicos', '4.01.01', 'Y', 'E', 3, '4.01', 'N', 'N', 'R$', 0, 5) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OFPR" ("AbsEntry" INTEGER PRIMARY KEY, "Code" VARCHAR(20), "Name" VARCHAR(20), "F_RefDate" TIMESTAMP, "T_RefDate" TIMESTAMP,
  "PeriodStat" CHAR(1) DEFAULT 'N', "Category" VARCHAR(10));
INSERT INTO "OFPR" VALUES (1, '2024', '2024', DATE '2024-01-01', DATE '2024-12-31', 'N', '2024'), (2, '2025', '2025', DATE '2025-01-01', DATE '2025-12-31', 'N', '2025'),
  (3, '2026', '2026', DATE '2026-01-01', DATE '2026-12-31', 'N', '2026') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "ODMC" ("DmcId" INTEGER PRIMARY KEY, "DmcAlias" VARCHAR(50), "Active" CHAR(1) DEFAULT 'N', "IsUDF" CHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS "OGAR" ("AbsEntry" INTEGER PRIMARY KEY, "PeriodCat" VARCHAR(10), "ItemCode" VARCHAR(50), "ItmsGrpCod" INTEGER, "CardCode" VARCHAR(15),
  "WhsCode" VARCHAR(8), "BPLId" INTEGER, "DfltExpn" VARCHAR(15), "DfltIncom" VARCHAR(15));
CREATE TABLE IF NOT EXISTS "OCTG" ("GroupNum" INTEGER PRIMARY KEY, "PymntGroup" VARCHAR(100), "ExtraDays" INTEGER DEFAULT 0, "ExtraMonth" INTEGER DEFAULT 0,
  "InstNum" INTEGER DEFAULT 0);
INSERT INTO "OCTG" VALUES (-1, 'A vista', 0, 0, 0), (1, '30 dias', 30, 0, 0) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OPYM" ("PayMethCod" VARCHAR(15) PRIMARY KEY, "Descript" VARCHAR(100), "Type" CHAR(1), "Active" CHAR(1) DEFAULT 'Y');
INSERT INTO "OPYM" VALUES ('BOLETO', 'Boleto bancario', 'O', 'Y'), ('TED', 'Transferencia', 'O', 'Y') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OWHS" ("WhsCode" VARCHAR(8) PRIMARY KEY, "WhsName" VARCHAR(100), "BPLid" INTEGER, "Inactive" CHAR(1) DEFAULT 'N',
  "ExpensesAc" VARCHAR(15), "RevenuesAc" VARCHAR(15));
INSERT INTO "OWHS" VALUES ('01', 'Deposito geral', 1, 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OSTC" ("Code" VARCHAR(8) PRIMARY KEY, "Name" VARCHAR(100), "Rate" DECIMAL(19,6));
CREATE TABLE IF NOT EXISTS "OWHT" ("WTCode" VARCHAR(4) PRIMARY KEY, "WTName" VARCHAR(100), "Rate" DECIMAL(19,6), "Inactive" CHAR(1) DEFAULT 'N');

-- Business partners
CREATE TABLE IF NOT EXISTS "OCRG" ("GroupCode" INTEGER PRIMARY KEY, "GroupName" VARCHAR(20), "GroupType" CHAR(1));
INSERT INTO "OCRG" VALUES (100, 'Clientes', 'C'), (101, 'Fornecedores', 'S') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OCRD" ("CardCode" VARCHAR(15) PRIMARY KEY, "CardName" VARCHAR(100), "CardFName" VARCHAR(100), "CardType" CHAR(1),
  "GroupCode" INTEGER, "validFor" CHAR(1) DEFAULT 'Y', "frozenFor" CHAR(1) DEFAULT 'N', "Address" VARCHAR(100), "ZipCode" VARCHAR(20),
  "Phone1" VARCHAR(20), "Phone2" VARCHAR(20), "City" VARCHAR(100), "County" VARCHAR(100), "Country" VARCHAR(3), "E_Mail" VARCHAR(100),
  "State1" VARCHAR(3), "Block" VARCHAR(100), "Building" VARCHAR(100), "AddrType" VARCHAR(100), "StreetNo" VARCHAR(100),
  "CmpPrivate" CHAR(1) DEFAULT 'C', "Currency" VARCHAR(3), "ShipToDef" VARCHAR(50), "BillToDef" VARCHAR(50), "PymCode" VARCHAR(15),
  "GroupNum" INTEGER, "SlpCode" INTEGER, "CntctPrsn" VARCHAR(90), "LicTradNum" VARCHAR(32), "Balance" DECIMAL(19,6) DEFAULT 0,
  "DebPayAcct" VARCHAR(15), "ProjectCod" VARCHAR(20), "CreateDate" TIMESTAMP, "UpdateDate" TIMESTAMP);
INSERT INTO "OCRD" ("CardCode", "CardName", "CardFName", "CardType", "GroupCode", "Address", "ZipCode", "Phone1", "City", "Country", "E_Mail",
  "State1", "Currency", "PymCode", "GroupNum", "SlpCode", "LicTradNum", "DebPayAcct", "CreateDate") VALUES
  ('C0001', 'Loja Alfa Ltda', 'Alfa', 'C', 100, 'Rua Tres, 30', '01000-000', '1130001000', 'Sao Paulo', 'BR', 'alfa@example.com', 'SP', 'R$', 'BOLETO', 1, -1, '11.111.111/0001-11', '1.01.01', DATE '2024-01-02'),
  ('C0002', 'Mercado Beta SA', 'Beta', 'C', 100, 'Av. Quatro, 40', '02000-000', '1130002000', 'Sao Paulo', 'BR', 'beta@example.com', 'SP', 'R$', 'BOLETO', 1, -1, '22.222.222/0001-22', '1.01.01', DATE '2024-01-02'),
  ('F0001', 'Construtora Gama Ltda', 'Gama', 'S', 101, 'Rua Cinco, 50', '03000-000', '1130003000', 'Sao Paulo', 'BR', 'gama@example.com', 'SP', 'R$', 'TED', 1, -1, '33.333.333/0001-33', '2.01.01', DATE '2024-01-02'),
  ('F0002', 'Servicos Delta ME', 'Delta', 'S', 101, 'Rua Seis, 60', '04000-000', '1130004000', 'Rio de Janeiro', 'BR', 'delta@example.com', 'RJ', 'R$', 'TED', 1, -1, '44.444.444/0001-44', '2.01.01', DATE '2024-01-02')
  ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "CRD1" ("CardCode" VARCHAR(15), "Address" VARCHAR(50), "AdresType" CHAR(1), "Street" VARCHAR(100), "StreetNo" VARCHAR(100),
  "Block" VARCHAR(100), "City" VARCHAR(100), "State" VARCHAR(3), "ZipCode" VARCHAR(20), "Country" VARCHAR(3), PRIMARY KEY ("CardCode", "Address", "AdresType"));
CREATE TABLE IF NOT EXISTS "CRD2" ("CardCode" VARCHAR(15), "PymCode" VARCHAR(15), PRIMARY KEY ("CardCode", "PymCode"));
CREATE TABLE IF NOT EXISTS "CRD7" ("CardCode" VARCHAR(15), "Address" VARCHAR(50), "TaxId0" VARCHAR(32), "TaxId1" VARCHAR(32), "TaxId4" VARCHAR(32));
CREATE TABLE IF NOT EXISTS "OCPR" ("CntctCode" INTEGER PRIMARY KEY, "CardCode" VARCHAR(15), "Name" VARCHAR(50), "E_MailL" VARCHAR(100), "Tel1" VARCHAR(20), "Active" CHAR(1) DEFAULT 'Y');
INSERT INTO "OCPR" VALUES (1, 'C0001', 'Ana Alfa', 'ana@example.com', '1130001001', 'Y'), (2, 'F0001', 'Carlos Gama', 'carlos@example.com', '1130003001', 'Y') ON CONFLICT DO NOTHING;

-- Items, item groups, units of measure
CREATE TABLE IF NOT EXISTS "OITB" ("ItmsGrpCod" INTEGER PRIMARY KEY, "ItmsGrpNam" VARCHAR(20), "Locked" CHAR(1) DEFAULT 'N',
  "ExpensesAc" VARCHAR(15), "RevenuesAc" VARCHAR(15));
INSERT INTO "OITB" VALUES (100, 'Servicos', 'N', '4.01.01', '3.01.01'), (101, 'Materiais', 'N', '4.01.01', '3.01.01') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OUOM" ("UomEntry" INTEGER PRIMARY KEY, "UomCode" VARCHAR(20), "UomName" VARCHAR(100), "Locked" CHAR(1) DEFAULT 'N');
INSERT INTO "OUOM" VALUES (-1, 'Manual', 'Manual', 'N'), (1, 'UN', 'Unidade', 'N'), (2, 'M2', 'Metro quadrado', 'N'), (3, 'H', 'Hora', 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OUGP" ("UgpEntry" INTEGER PRIMARY KEY, "UgpCode" VARCHAR(20), "UgpName" VARCHAR(100), "BaseUom" INTEGER, "Locked" CHAR(1) DEFAULT 'N');
INSERT INTO "OUGP" VALUES (-1, 'Manual', 'Manual', -1, 'N'), (1, 'UN', 'Unidade', 1, 'N') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "UGP1" ("UgpEntry" INTEGER, "UomEntry" INTEGER, "BaseQty" DECIMAL(19,6), "AltQty" DECIMAL(19,6), "LineNum" INTEGER,
  PRIMARY KEY ("UgpEntry", "UomEntry"));
INSERT INTO "UGP1" VALUES (1, 1, 1, 1, 1) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OITM" ("ItemCode" VARCHAR(50) PRIMARY KEY, "ItemName" VARCHAR(200), "FrgnName" VARCHAR(200), "ItmsGrpCod" INTEGER,
  "PrchseItem" CHAR(1) DEFAULT 'Y', "SellItem" CHAR(1) DEFAULT 'Y', "InvntItem" CHAR(1) DEFAULT 'N', "TreeType" CHAR(1) DEFAULT 'N',
  "ItemType" CHAR(1) DEFAULT 'I', "validFor" CHAR(1) DEFAULT 'Y', "frozenFor" CHAR(1) DEFAULT 'N', "UgpEntry" INTEGER DEFAULT -1,
  "PUoMEntry" INTEGER, "SUoMEntry" INTEGER, "IUoMEntry" INTEGER, "BuyUnitMsr" VARCHAR(100), "SalUnitMsr" VARCHAR(100), "InvntryUom" VARCHAR(100),
  "LastPurPrc" DECIMAL(19,6) DEFAULT 0, "AvgPrice" DECIMAL(19,6) DEFAULT 0, "OnHand" DECIMAL(19,6) DEFAULT 0, "DfltWH" VARCHAR(8),
  "NCMCode" INTEGER, "MatType" INTEGER, "GLMethod" CHAR(1) DEFAULT 'C', "ManSerNum" CHAR(1) DEFAULT 'N', "ManBtchNum" CHAR(1) DEFAULT 'N', "CardCode" VARCHAR(15),
  "CreateDate" TIMESTAMP, "UpdateDate" TIMESTAMP);
INSERT INTO "OITM" ("ItemCode", "ItemName", "ItmsGrpCod", "PrchseItem", "SellItem", "InvntItem", "UgpEntry", "PUoMEntry", "SUoMEntry", "IUoMEntry",
  "BuyUnitMsr", "SalUnitMsr", "InvntryUom", "DfltWH", "CreateDate") VALUES
  ('SRV001', 'Servico de manutencao', 100, 'Y', 'Y', 'N', 1, 1, 1, 1, 'UN', 'UN', 'UN', '01', DATE '2024-01-02'),
  ('SRV002', 'Aluguel de sala comercial', 100, 'N', 'Y', 'N', 1, 1, 1, 1, 'UN', 'UN', 'UN', '01', DATE '2024-01-02'),
  ('MAT001', 'Cimento 50kg', 101, 'Y', 'N', 'Y', 1, 1, 1, 1, 'UN', 'UN', 'UN', '01', DATE '2024-01-02'),
  ('MAT002', 'Tinta branca 18L', 101, 'Y', 'N', 'Y', 1, 1, 1, 1, 'UN', 'UN', 'UN', '01', DATE '2024-01-02')
  ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OITW" ("ItemCode" VARCHAR(50), "WhsCode" VARCHAR(8), "OnHand" DECIMAL(19,6) DEFAULT 0, "IsCommited" DECIMAL(19,6) DEFAULT 0,
  "OnOrder" DECIMAL(19,6) DEFAULT 0, "AvgPrice" DECIMAL(19,6) DEFAULT 0, "ExpensesAc" VARCHAR(15), "RevenuesAc" VARCHAR(15),
  PRIMARY KEY ("ItemCode", "WhsCode"));
INSERT INTO "OITW" ("ItemCode", "WhsCode") SELECT "ItemCode", '01' FROM "OITM" ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OITT" ("Code" VARCHAR(50) PRIMARY KEY, "TreeType" CHAR(1), "Qauntity" DECIMAL(19,6));
CREATE TABLE IF NOT EXISTS "ITT1" ("Father" VARCHAR(50), "ChildNum" INTEGER, "Code" VARCHAR(50), "Quantity" DECIMAL(19,6), PRIMARY KEY ("Father", "ChildNum"));
CREATE TABLE IF NOT EXISTS "OIBT" ("ItemCode" VARCHAR(50), "BatchNum" VARCHAR(36), "WhsCode" VARCHAR(8), "Quantity" DECIMAL(19,6));
CREATE TABLE IF NOT EXISTS "OSRN" ("ItemCode" VARCHAR(50), "SysNumber" INTEGER, "DistNumber" VARCHAR(36), "MnfSerial" VARCHAR(36), "AbsEntry" INTEGER PRIMARY KEY);
CREATE TABLE IF NOT EXISTS "OSRI" ("ItemCode" VARCHAR(50), "SysSerial" INTEGER, "IntrSerial" VARCHAR(36), "WhsCode" VARCHAR(8), "Status" SMALLINT);
CREATE TABLE IF NOT EXISTS "OITL" ("LogEntry" INTEGER PRIMARY KEY, "ItemCode" VARCHAR(50), "DocEntry" INTEGER, "DocLine" INTEGER, "DocType" INTEGER,
  "DocQty" DECIMAL(19,6), "ApplyEntry" INTEGER, "ApplyLine" INTEGER, "ApplyType" INTEGER, "BaseType" INTEGER, "BaseEntry" INTEGER, "BaseLine" INTEGER,
  "LocCode" VARCHAR(8), "StockEff" SMALLINT);
CREATE TABLE IF NOT EXISTS "ITL1" ("LogEntry" INTEGER, "ItemCode" VARCHAR(50), "SysNumber" INTEGER, "Quantity" DECIMAL(19,6), "MdAbsEntry" INTEGER);
CREATE TABLE IF NOT EXISTS "ONFM" ("AbsEntry" INTEGER PRIMARY KEY, "NfmCode" VARCHAR(20), "NfmName" VARCHAR(100), "NfmDescrip" VARCHAR(100));
INSERT INTO "ONFM" VALUES (39, '55', 'NF-e', 'Nota fiscal eletronica'), (46, 'NFS-e', 'NFS-e', 'Nota fiscal de servico eletronica') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "ONCM" ("AbsEntry" INTEGER PRIMARY KEY, "NcmCode" VARCHAR(20), "Descr" VARCHAR(100));

-- Marketing documents. Every document kind has the same header (Oxxx) and lines (xxx1) as the drafts (ODRF/DRF1).
CREATE TABLE IF NOT EXISTS "ODRF" ("DocEntry" INTEGER PRIMARY KEY, "DocNum" INTEGER, "ObjType" VARCHAR(20), "DocType" CHAR(1) DEFAULT 'I',
  "CANCELED" CHAR(1) DEFAULT 'N', "DocStatus" CHAR(1) DEFAULT 'O', "InvntSttus" CHAR(1) DEFAULT 'O', "Transfered" CHAR(1) DEFAULT 'N',
  "WddStatus" CHAR(1) DEFAULT '-', "Confirmed" CHAR(1) DEFAULT 'Y', "DocDate" TIMESTAMP, "DocDueDate" TIMESTAMP, "TaxDate" TIMESTAMP,
  "ReqDate" TIMESTAMP, "CancelDate" TIMESTAMP, "CardCode" VARCHAR(15), "CardName" VARCHAR(100), "NumAtCard" VARCHAR(100),
  "DocCur" VARCHAR(3), "DocRate" DECIMAL(19,6) DEFAULT 1, "DocTotal" DECIMAL(19,6) DEFAULT 0, "DocTotalFC" DECIMAL(19,6) DEFAULT 0,
  "VatSum" DECIMAL(19,6) DEFAULT 0, "DiscPrcnt" DECIMAL(19,6) DEFAULT 0, "DiscSum" DECIMAL(19,6) DEFAULT 0, "PaidToDate" DECIMAL(19,6) DEFAULT 0,
  "WTSum" DECIMAL(19,6) DEFAULT 0, "Comments" VARCHAR(254), "JrnlMemo" VARCHAR(50), "GroupNum" INTEGER, "PeyMethod" VARCHAR(15),
  "SlpCode" INTEGER DEFAULT -1, "OwnerCode" INTEGER, "UserSign" INTEGER, "UserSign2" INTEGER, "Requester" VARCHAR(25), "ReqName" VARCHAR(155),
  "ReqType" INTEGER, "Branch" SMALLINT, "Department" SMALLINT, "BPLId" INTEGER, "BPLName" VARCHAR(100), "Project" VARCHAR(20),
  "Serial" INTEGER, "SeriesStr" VARCHAR(3), "SubStr" VARCHAR(3), "Model" INTEGER, "Series" INTEGER, "Indicator" VARCHAR(2),
  "Address" VARCHAR(254), "Address2" VARCHAR(254), "TransId" INTEGER, "ReceiptNum" INTEGER, "draftKey" INTEGER, "Ref1" VARCHAR(11),
  "CreateDate" TIMESTAMP, "UpdateDate" TIMESTAMP, "DocTime" SMALLINT, "CtlAccount" VARCHAR(15), "Printed" CHAR(1) DEFAULT 'N',
  "Handwrtten" CHAR(1) DEFAULT 'N', "Instance" SMALLINT DEFAULT 0);
CREATE TABLE IF NOT EXISTS "DRF1" ("DocEntry" INTEGER, "LineNum" INTEGER, "VisOrder" INTEGER, "ObjType" VARCHAR(20), "LineStatus" CHAR(1) DEFAULT 'O',
  "TargetType" INTEGER DEFAULT -1, "TrgetEntry" INTEGER, "BaseType" INTEGER DEFAULT -1, "BaseEntry" INTEGER, "BaseLine" INTEGER, "BaseRef" VARCHAR(16),
  "ItemCode" VARCHAR(50), "Dscription" VARCHAR(200), "Quantity" DECIMAL(19,6) DEFAULT 0, "OpenQty" DECIMAL(19,6) DEFAULT 0,
  "Price" DECIMAL(19,6) DEFAULT 0, "PriceBefDi" DECIMAL(19,6) DEFAULT 0, "DiscPrcnt" DECIMAL(19,6) DEFAULT 0, "LineTotal" DECIMAL(19,6) DEFAULT 0,
  "TotalFrgn" DECIMAL(19,6) DEFAULT 0, "GTotal" DECIMAL(19,6) DEFAULT 0, "VatSum" DECIMAL(19,6) DEFAULT 0, "Currency" VARCHAR(3), "Rate" DECIMAL(19,6) DEFAULT 0,
  "WhsCode" VARCHAR(8), "AcctCode" VARCHAR(15), "TaxCode" VARCHAR(8), "Usage" INTEGER, "CFOPCode" VARCHAR(6), "CSTCode" VARCHAR(6),
  "UomEntry" INTEGER, "UomCode" VARCHAR(20), "unitMsr" VARCHAR(100), "NumPerMsr" DECIMAL(19,6) DEFAULT 1, "Project" VARCHAR(20),
  "OcrCode" VARCHAR(8), "OcrCode2" VARCHAR(8), "OcrCode3" VARCHAR(8), "OcrCode4" VARCHAR(8), "OcrCode5" VARCHAR(8), "SlpCode" INTEGER,
  "ShipDate" TIMESTAMP, "PQTReqDate" TIMESTAMP, "FreeTxt" VARCHAR(100), "Text" VARCHAR(4000), "LineVendor" VARCHAR(15), "ItemType" INTEGER DEFAULT 4,
  "DocDate" TIMESTAMP, "WtLiable" CHAR(1) DEFAULT 'N', PRIMARY KEY ("DocEntry", "LineNum"));
CREATE TABLE IF NOT EXISTS "DRF5" ("AbsEntry" INTEGER, "WTCode" VARCHAR(4), "Rate" DECIMAL(19,6), "TaxbleAmnt" DECIMAL(19,6), "WTAmnt" DECIMAL(19,6), "LineNum" INTEGER);
-- the withholding row's account (the withholding code's account, which the retention list groups by)
ALTER TABLE "DRF5" ADD COLUMN IF NOT EXISTS "Account" VARCHAR(15);
CREATE TABLE IF NOT EXISTS "DRF12" ("DocEntry" INTEGER PRIMARY KEY, "TaxId0" VARCHAR(32), "TaxId1" VARCHAR(32), "MainUsage" INTEGER, "Carrier" VARCHAR(15));
DO $$
DECLARE k text;
BEGIN
  -- invoices, purchase orders, purchase invoices, sales orders, purchase requests, purchase quotations, sales quotations,
  -- down payments (in/out), deliveries, returns, credit notes, goods receipts
  FOREACH k IN ARRAY ARRAY['INV','POR','PCH','RDR','PRQ','PQT','QUT','DPI','DPO','DLN','RDN','RIN','RPC','PDN','RPD'] LOOP
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "ODRF" INCLUDING ALL)', 'O' || k);
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "DRF1" INCLUDING ALL)', k || '1');
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "DRF5" INCLUDING ALL)', k || '5');
    EXECUTE format('ALTER TABLE %I ADD COLUMN IF NOT EXISTS "Account" VARCHAR(15)', k || '5');
    EXECUTE format('CREATE TABLE IF NOT EXISTS %I (LIKE "DRF12" INCLUDING ALL)', k || '12');
  END LOOP;
END $$;
INSERT INTO "OINV" ("DocEntry", "DocNum", "ObjType", "DocDate", "DocDueDate", "TaxDate", "CardCode", "CardName", "DocCur", "DocTotal", "BPLId", "Project", "CreateDate")
  VALUES (1, 1, '13', DATE '2024-02-01', DATE '2024-03-01', DATE '2024-02-01', 'C0001', 'Loja Alfa Ltda', 'R$', 1500, 1, 'PRJ01', DATE '2024-02-01') ON CONFLICT DO NOTHING;
INSERT INTO "INV1" ("DocEntry", "LineNum", "VisOrder", "ObjType", "ItemCode", "Dscription", "Quantity", "OpenQty", "Price", "PriceBefDi", "LineTotal", "GTotal", "Currency", "WhsCode", "Project", "DocDate")
  VALUES (1, 0, 0, '13', 'SRV002', 'Aluguel de sala comercial', 1, 0, 1500, 1500, 1500, 1500, 'R$', '01', 'PRJ01', DATE '2024-02-01') ON CONFLICT DO NOTHING;
INSERT INTO "OPOR" ("DocEntry", "DocNum", "ObjType", "DocDate", "DocDueDate", "TaxDate", "CardCode", "CardName", "DocCur", "DocTotal", "BPLId", "Project", "CreateDate")
  VALUES (1, 1, '22', DATE '2024-02-05', DATE '2024-03-05', DATE '2024-02-05', 'F0001', 'Construtora Gama Ltda', 'R$', 2000, 1, 'PRJ01', DATE '2024-02-05') ON CONFLICT DO NOTHING;
INSERT INTO "POR1" ("DocEntry", "LineNum", "VisOrder", "ObjType", "ItemCode", "Dscription", "Quantity", "OpenQty", "Price", "PriceBefDi", "LineTotal", "GTotal", "Currency", "WhsCode", "Project", "DocDate")
  VALUES (1, 0, 0, '22', 'SRV001', 'Servico de manutencao', 10, 10, 200, 200, 2000, 2000, 'R$', '01', 'PRJ01', DATE '2024-02-05') ON CONFLICT DO NOTHING;

-- Approval procedures (templates, stages, requests)
CREATE TABLE IF NOT EXISTS "OWTM" ("WtmCode" INTEGER PRIMARY KEY, "Name" VARCHAR(50), "Remarks" VARCHAR(254), "Active" CHAR(1) DEFAULT 'Y', "MaxReqr" INTEGER, "MaxRejReqr" INTEGER);
CREATE TABLE IF NOT EXISTS "WTM1" ("WtmCode" INTEGER, "UserID" INTEGER);
CREATE TABLE IF NOT EXISTS "WTM2" ("WtmCode" INTEGER, "WstCode" INTEGER, "SortId" INTEGER, "Remarks" VARCHAR(254));
CREATE TABLE IF NOT EXISTS "WTM3" ("WtmCode" INTEGER, "TransType" INTEGER);
CREATE TABLE IF NOT EXISTS "OWST" ("WstCode" INTEGER PRIMARY KEY, "Name" VARCHAR(50), "Remarks" VARCHAR(254), "MaxReqr" INTEGER, "MaxRejReqr" INTEGER);
CREATE TABLE IF NOT EXISTS "WST1" ("WstCode" INTEGER, "UserID" INTEGER, "SortId" INTEGER);
CREATE TABLE IF NOT EXISTS "OWDD" ("WddCode" INTEGER PRIMARY KEY, "WtmCode" INTEGER, "OwnerID" INTEGER, "DocEntry" INTEGER, "ObjType" VARCHAR(20),
  "DocDate" TIMESTAMP, "CurrStep" INTEGER, "Status" CHAR(1) DEFAULT 'W', "Remarks" VARCHAR(254), "UserSign" INTEGER, "CreateDate" TIMESTAMP,
  "CreateTime" SMALLINT, "IsDraft" CHAR(1) DEFAULT 'Y', "MaxReqr" INTEGER, "MaxRejReqr" INTEGER, "ProcesStat" CHAR(1) DEFAULT 'W',
  "DraftEntry" INTEGER, "DraftType" VARCHAR(20));
CREATE TABLE IF NOT EXISTS "WDD1" ("WddCode" INTEGER, "StepCode" INTEGER, "UserID" INTEGER, "Status" CHAR(1) DEFAULT 'W', "Remarks" VARCHAR(254),
  "UserSign" INTEGER, "CreateDate" TIMESTAMP, "CreateTime" SMALLINT, "UpdateDate" TIMESTAMP, "UpdateTime" SMALLINT, "SortId" INTEGER);

-- Other tables the add-on reads
CREATE TABLE IF NOT EXISTS "ONNM" ("ObjectCode" VARCHAR(20) PRIMARY KEY, "AutoKey" INTEGER DEFAULT 1, "DfltSeries" INTEGER);
CREATE TABLE IF NOT EXISTS "NNM1" ("ObjectCode" VARCHAR(20), "Series" INTEGER PRIMARY KEY, "SeriesName" VARCHAR(8), "InitialNum" INTEGER, "NextNumber" INTEGER,
  "LastNum" INTEGER, "Locked" CHAR(1) DEFAULT 'N', "BPLId" INTEGER);
CREATE TABLE IF NOT EXISTS "OBGT" ("AbsId" INTEGER PRIMARY KEY, "AcctCode" VARCHAR(15), "Instance" INTEGER, "FinancYear" TIMESTAMP, "BgdCode" INTEGER,
  "FatherCode" VARCHAR(15), "DebLTotal" DECIMAL(19,6) DEFAULT 0, "CredLTotal" DECIMAL(19,6) DEFAULT 0, "DebSTotal" DECIMAL(19,6) DEFAULT 0,
  "CredSTotal" DECIMAL(19,6) DEFAULT 0, "DebRLTotal" DECIMAL(19,6) DEFAULT 0, "CrdRLTotal" DECIMAL(19,6) DEFAULT 0, "DebRSTotal" DECIMAL(19,6) DEFAULT 0,
  "CrdRSTotal" DECIMAL(19,6) DEFAULT 0, "FtrIDRLSum" DECIMAL(19,6) DEFAULT 0, "FtrIDRSSum" DECIMAL(19,6) DEFAULT 0, "FtrICRLSum" DECIMAL(19,6) DEFAULT 0,
  "FtrICRSSum" DECIMAL(19,6) DEFAULT 0, "FtrODRLSum" DECIMAL(19,6) DEFAULT 0, "FtrOCRLSum" DECIMAL(19,6) DEFAULT 0, "FtrODRSSum" DECIMAL(19,6) DEFAULT 0,
  "FtrOCRSSum" DECIMAL(19,6) DEFAULT 0, "UserSign" INTEGER, "SCNCounter" INTEGER);
CREATE TABLE IF NOT EXISTS "OCLG" ("ClgCode" INTEGER PRIMARY KEY, "CardCode" VARCHAR(15), "CntctCode" INTEGER, "CntctSbjct" INTEGER, "CntctType" INTEGER,
  "Action" CHAR(1), "Recontact" TIMESTAMP, "BeginTime" INTEGER, "RecurPat" CHAR(1) DEFAULT 'N', "Closed" CHAR(1) DEFAULT 'N', "AttendUser" INTEGER,
  "Details" VARCHAR(254), "Notes" VARCHAR(4000));
CREATE TABLE IF NOT EXISTS "OCLT" ("Code" INTEGER PRIMARY KEY, "Name" VARCHAR(100));
CREATE TABLE IF NOT EXISTS "OCLS" ("Code" INTEGER PRIMARY KEY, "Name" VARCHAR(100), "Type" INTEGER);
CREATE TABLE IF NOT EXISTS "OCLA" ("statusID" INTEGER PRIMARY KEY, "name" VARCHAR(100));
CREATE TABLE IF NOT EXISTS "OATC" ("AbsEntry" INTEGER PRIMARY KEY);
CREATE TABLE IF NOT EXISTS "ATC1" ("AbsEntry" INTEGER, "Line" INTEGER, "srcPath" VARCHAR(254), "trgtPath" VARCHAR(254), "FileName" VARCHAR(254),
  "FileExt" VARCHAR(8), "Date" TIMESTAMP, "UsrID" INTEGER, PRIMARY KEY ("AbsEntry", "Line"));
CREATE TABLE IF NOT EXISTS "OJDT" ("TransId" INTEGER PRIMARY KEY, "RefDate" TIMESTAMP, "Memo" VARCHAR(50), "Project" VARCHAR(20), "TransType" VARCHAR(20), "BaseRef" VARCHAR(11));
CREATE TABLE IF NOT EXISTS "JDT1" ("TransId" INTEGER, "Line_ID" INTEGER, "Account" VARCHAR(15), "ShortName" VARCHAR(15), "Debit" DECIMAL(19,6) DEFAULT 0,
  "Credit" DECIMAL(19,6) DEFAULT 0, "RefDate" TIMESTAMP, "Project" VARCHAR(20), "ProfitCode" VARCHAR(8), "LineMemo" VARCHAR(50), PRIMARY KEY ("TransId", "Line_ID"));
CREATE TABLE IF NOT EXISTS "OVPM" ("DocEntry" INTEGER PRIMARY KEY, "DocNum" INTEGER, "DocDate" TIMESTAMP, "CardCode" VARCHAR(15), "DocTotal" DECIMAL(19,6), "Canceled" CHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS "ORCT" ("DocEntry" INTEGER PRIMARY KEY, "DocNum" INTEGER, "DocDate" TIMESTAMP, "CardCode" VARCHAR(15), "DocTotal" DECIMAL(19,6), "Canceled" CHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS "OADP" ("PrintId" VARCHAR(20) PRIMARY KEY, "Descr" VARCHAR(100), "AttachPath" VARCHAR(254));
INSERT INTO "OADP" VALUES ('1', 'Geral', '/tmp/attachments/') ON CONFLICT DO NOTHING;
-- Substitute authorizers of approvals (an earlier shape of this table held other columns and no rows: it is replaced)
DO $$BEGIN
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'OAAR' AND column_name = 'Code') THEN
    DROP TABLE "OAAR";
  END IF;
END$$;
CREATE TABLE IF NOT EXISTS "OAAR" ("AuthrID" INTEGER, "SubsttID" INTEGER, "FromDate" TIMESTAMP, "ToDate" TIMESTAMP, "Active" CHAR(1) DEFAULT 'Y');
CREATE TABLE IF NOT EXISTS "OCNT" ("AbsId" INTEGER PRIMARY KEY, "Code" VARCHAR(20), "Name" VARCHAR(100), "State" VARCHAR(3), "Country" VARCHAR(3), "IbgeCode" VARCHAR(20));
INSERT INTO "OCNT" VALUES (1, '3550308', 'Sao Paulo', 'SP', 'BR', '3550308'), (2, '3304557', 'Rio de Janeiro', 'RJ', 'BR', '3304557') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OCRB" ("CardCode" VARCHAR(15), "BankCode" VARCHAR(30), "Account" VARCHAR(50), "Branch" VARCHAR(50), "AbsEntry" INTEGER PRIMARY KEY);
CREATE TABLE IF NOT EXISTS "OLGT" ("UnitCode" VARCHAR(10) PRIMARY KEY, "UnitName" VARCHAR(100));
CREATE TABLE IF NOT EXISTS "ODMC" ("Code" VARCHAR(20) PRIMARY KEY, "Name" VARCHAR(100));
-- Serial numbers' quantities by warehouse (an earlier shape of this table, and of OCCT, held other columns and no rows)
DO $$BEGIN
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'OSRQ' AND column_name = 'Code') THEN
    DROP TABLE "OSRQ";
  END IF;
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'OCCT' AND column_name = 'Code') THEN
    DROP TABLE "OCCT";
  END IF;
END$$;
CREATE TABLE IF NOT EXISTS "OSRQ" ("AbsEntry" INTEGER PRIMARY KEY, "ItemCode" VARCHAR(50), "SysNumber" INTEGER, "WhsCode" VARCHAR(8),
  "Quantity" DECIMAL(19,6) DEFAULT 0, "CommitQty" DECIMAL(19,6) DEFAULT 0, "CountQty" DECIMAL(19,6) DEFAULT 0);
-- Cost centre types
CREATE TABLE IF NOT EXISTS "OCCT" ("CctCode" VARCHAR(8) PRIMARY KEY, "CctName" VARCHAR(30));
CREATE TABLE IF NOT EXISTS "SINF" ("Code" INTEGER PRIMARY KEY, "Name" VARCHAR(100));
-- Withholding taxes: rates by date (WHT1) and value ranges (WHT3). An earlier shape of these tables (and of OUSG) held
-- other columns and no rows: it is replaced.
DO $$BEGIN
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'WHT1' AND column_name = 'CardCode') THEN
    DROP TABLE "WHT1";
  END IF;
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'WHT3' AND column_name = 'Type') THEN
    DROP TABLE "WHT3";
  END IF;
  IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND table_name = 'OUSG' AND column_name = 'USERID') THEN
    DROP TABLE "OUSG";
  END IF;
END$$;
CREATE TABLE IF NOT EXISTS "WHT1" ("WTCode" VARCHAR(4), "LineNum" INTEGER, "EffecDate" TIMESTAMP, "Rate" DECIMAL(19,6), "LogInstanc" INTEGER DEFAULT 0,
  PRIMARY KEY ("WTCode", "LineNum"));
CREATE TABLE IF NOT EXISTS "WHT3" ("AbsId" INTEGER PRIMARY KEY, "WTCode" VARCHAR(4), "LineNum" INTEGER, "SeqNum" INTEGER, "EfctFrom" TIMESTAMP,
  "ValueFrom" DECIMAL(19,6), "Deduct" DECIMAL(19,6), "Rate" DECIMAL(19,6), "WTCur" VARCHAR(3), "LogInstanc" INTEGER DEFAULT 0);
-- Usages of document lines (the fiscal purpose of a line: sale, purchase, service...)
CREATE TABLE IF NOT EXISTS "OUSG" ("ID" INTEGER PRIMARY KEY, "Usage" VARCHAR(100), "Descr" VARCHAR(254));
INSERT INTO "OUSG" VALUES (9, 'Venda', 'Venda de mercadorias'), (12, 'Compra', 'Compra de mercadorias'), (16, 'Servico', 'Prestacao de servicos')
  ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "NFN1" ("ObjectCode" VARCHAR(20), "DocSubType" VARCHAR(2), "SeqCode" INTEGER, "SeqName" VARCHAR(20), "Model" INTEGER,
  "InitialNum" INTEGER, "NextNum" INTEGER, "LastNum" INTEGER, "Locked" CHAR(1) DEFAULT 'N', "SeriesStr" VARCHAR(3), "EnvTypeNFe" INTEGER, "IsDigital" CHAR(1) DEFAULT 'N',
  PRIMARY KEY ("ObjectCode", "DocSubType", "SeqCode"));
CREATE TABLE IF NOT EXISTS "NFN3" ("SeqCode" INTEGER, "BPLId" INTEGER, "ObjectCode" VARCHAR(20), PRIMARY KEY ("SeqCode", "BPLId"));
-- One electronic service NF sequence for outgoing invoices (13) and one for incoming ones (18), both of the main branch.
INSERT INTO "NFN1" VALUES ('13', '--', 1, 'NFS-e Saida', 46, 1, 1, 999999, 'N', '1', 2, 'Y'),
  ('18', '--', 2, 'NFS-e Entrada', 46, 1, 1, 999999, 'N', '1', 2, 'Y') ON CONFLICT DO NOTHING;
INSERT INTO "NFN3" VALUES (1, 1, '13'), (2, 1, '18') ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS "OUQR" ("IntrnalKey" INTEGER PRIMARY KEY, "QCategory" INTEGER, "QName" VARCHAR(100), "QString" TEXT);
CREATE TABLE IF NOT EXISTS "OQCN" ("CategoryId" INTEGER PRIMARY KEY, "CatName" VARCHAR(100));
CREATE TABLE IF NOT EXISTS "CSHS" ("IndexID" INTEGER PRIMARY KEY, "FormID" VARCHAR(20), "ItemID" VARCHAR(50), "ColID" VARCHAR(50), "QueryId" INTEGER,
  "Refresh" CHAR(1), "FieldID" VARCHAR(50), "FrceRfrsh" CHAR(1), "ByField" CHAR(1), "ActionT" INTEGER);

-- User-defined tables, fields and objects (filled by the DI API's UserTablesMD / UserFieldsMD / UserObjectsMD)
CREATE TABLE IF NOT EXISTS "OUTB" ("TableName" VARCHAR(20) PRIMARY KEY, "Descr" VARCHAR(100), "ObjectType" INTEGER);
CREATE TABLE IF NOT EXISTS "CUFD" ("TableID" VARCHAR(20), "FieldID" INTEGER, "AliasID" VARCHAR(50), "Descr" VARCHAR(80), "TypeID" CHAR(1),
  "EditType" CHAR(1), "SizeID" INTEGER, "EditSize" INTEGER, "Dflt" VARCHAR(254), "NotNull" CHAR(1) DEFAULT 'N', "RTable" VARCHAR(20),
  PRIMARY KEY ("TableID", "FieldID"));
CREATE TABLE IF NOT EXISTS "UFD1" ("TableID" VARCHAR(20), "FieldID" INTEGER, "IndexID" INTEGER, "FldValue" VARCHAR(254), "Descr" VARCHAR(254),
  PRIMARY KEY ("TableID", "FieldID", "IndexID"));
CREATE TABLE IF NOT EXISTS "OUDO" ("Code" VARCHAR(20) PRIMARY KEY, "Name" VARCHAR(100), "TableName" VARCHAR(20), "TYPE" CHAR(1));
CREATE TABLE IF NOT EXISTS "OUDP" ("Code" INTEGER PRIMARY KEY, "Name" VARCHAR(20), "Remarks" VARCHAR(254));
INSERT INTO "OUDP" VALUES (-2, 'Geral', 'Geral') ON CONFLICT DO NOTHING;

-- A session without a chosen schema works in the company schema, with HANA's catalog views at hand.
ALTER ROLE CURRENT_USER SET search_path = "SBO_TEST_DEMO", "SYS", public;
