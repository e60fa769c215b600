-- Stand-in for SAP HANA's catalog (SYS views, DUMMY) and built-in functions the ERP code calls, over PostgreSQL's catalog.
-- Names are upper case as HANA folds unquoted names; the schema "SYS" is on every connection's search path.
CREATE SCHEMA IF NOT EXISTS "SYS";
SET search_path TO "SYS", public;
DO $$
DECLARE v record;
BEGIN
  FOR v IN SELECT c.relname FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
           WHERE n.nspname = 'SYS' AND c.relkind = 'v' AND c.relname = lower(c.relname) LOOP
    EXECUTE format('DROP VIEW "SYS".%I', v.relname);
  END LOOP;
END$$;

CREATE TABLE IF NOT EXISTS "DUMMY" ("DUMMY" CHAR(1));
INSERT INTO "DUMMY" SELECT 'X' WHERE NOT EXISTS (SELECT 1 FROM "DUMMY");

CREATE OR REPLACE VIEW "SCHEMAS" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", pg_get_userbyid(n.nspowner)::varchar AS "SCHEMA_OWNER"
FROM pg_namespace n WHERE n.nspname NOT LIKE 'pg\_%' AND n.nspname <> 'information_schema';

CREATE OR REPLACE VIEW "TABLES" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", c.relname::varchar AS "TABLE_NAME", 'COLUMN'::varchar AS "TABLE_TYPE"
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'p') AND n.nspname NOT LIKE 'pg\_%' AND n.nspname <> 'information_schema';

CREATE OR REPLACE VIEW "M_CS_TABLES" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", c.relname::varchar AS "TABLE_NAME", c.reltuples::bigint AS "RECORD_COUNT"
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'p') AND n.nspname NOT LIKE 'pg\_%' AND n.nspname <> 'information_schema';

-- COLUMN_ID of a column filled by a sequence (identity) is that sequence's name, so the SEQUENCES row of the
-- column can be found by its COLUMN_ID as on HANA.
CREATE OR REPLACE VIEW "TABLE_COLUMNS" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", c.relname::varchar AS "TABLE_NAME", a.attname::varchar AS "COLUMN_NAME",
       COALESCE((SELECT s.relname::text FROM pg_depend dp JOIN pg_class s ON s.oid = dp.objid
                 WHERE dp.refobjid = c.oid AND dp.refobjsubid = a.attnum AND dp.classid = 'pg_class'::regclass
                   AND s.relkind = 'S' AND dp.deptype IN ('a', 'i') LIMIT 1),
                (c.oid::bigint * 10000 + a.attnum)::text) AS "COLUMN_ID",
       a.attnum::int AS "POSITION", CASE format_type(a.atttypid, NULL) WHEN 'character varying' THEN 'NVARCHAR' WHEN 'character' THEN 'NCHAR'
         WHEN 'text' THEN 'CLOB' WHEN 'numeric' THEN 'DECIMAL' WHEN 'timestamp without time zone' THEN 'TIMESTAMP'
         WHEN 'double precision' THEN 'DOUBLE' WHEN 'bytea' THEN 'BLOB' ELSE upper(format_type(a.atttypid, NULL)) END::varchar AS "DATA_TYPE_NAME",
       CASE WHEN a.atttypmod > 4 AND a.atttypid IN (1043, 1042) THEN a.atttypmod - 4
            WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) >> 16 END AS "LENGTH",
       CASE WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) & 65535 END AS "SCALE",
       CASE WHEN a.attnotnull THEN 'FALSE' ELSE 'TRUE' END::varchar AS "IS_NULLABLE",
       pg_get_expr(d.adbin, d.adrelid)::varchar AS "DEFAULT_VALUE"
FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind IN ('r', 'p', 'v')
  AND n.nspname NOT LIKE 'pg\_%' AND n.nspname <> 'information_schema';

CREATE OR REPLACE VIEW "COLUMNS" AS SELECT * FROM "TABLE_COLUMNS";

CREATE OR REPLACE VIEW "VIEWS" AS
SELECT schemaname::varchar AS "SCHEMA_NAME", viewname::varchar AS "VIEW_NAME", definition::text AS "DEFINITION"
FROM pg_views WHERE schemaname NOT LIKE 'pg\_%' AND schemaname <> 'information_schema';

-- DEFINITION: the HANA text a procedure was created from (the HANA client stand-in keeps it as the routine's comment).
CREATE OR REPLACE VIEW "PROCEDURES" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", p.proname::varchar AS "PROCEDURE_NAME",
       COALESCE(obj_description(p.oid, 'pg_proc'), CASE WHEN p.prokind IN ('f', 'p') THEN pg_get_functiondef(p.oid) END)::text AS "DEFINITION"
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
WHERE n.nspname NOT LIKE 'pg\_%' AND n.nspname <> 'information_schema';

-- RESET_BY_QUERY names the table the sequence fills, as HANA's identity sequences do.
CREATE OR REPLACE VIEW "SEQUENCES" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", s.relname::varchar AS "SEQUENCE_NAME",
       sq.seqstart AS "START_NUMBER", sq.seqincrement AS "INCREMENT_BY",
       (SELECT 'SELECT MAX("' || a.attname || '") + 1 FROM "' || tn.nspname || '"."' || t.relname || '"'
        FROM pg_depend dp JOIN pg_class t ON t.oid = dp.refobjid JOIN pg_namespace tn ON tn.oid = t.relnamespace
        JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = dp.refobjsubid
        WHERE dp.objid = s.oid AND dp.classid = 'pg_class'::regclass AND dp.refclassid = 'pg_class'::regclass
          AND dp.deptype IN ('a', 'i') LIMIT 1)::varchar AS "RESET_BY_QUERY"
FROM pg_class s JOIN pg_namespace n ON n.oid = s.relnamespace JOIN pg_sequence sq ON sq.seqrelid = s.oid
WHERE s.relkind = 'S';

CREATE OR REPLACE VIEW "CONSTRAINTS" AS
SELECT n.nspname::varchar AS "SCHEMA_NAME", c.relname::varchar AS "TABLE_NAME", k.conname::varchar AS "CONSTRAINT_NAME",
       CASE WHEN k.contype = 'p' THEN 'TRUE' ELSE 'FALSE' END::varchar AS "IS_PRIMARY_KEY"
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace;

CREATE OR REPLACE VIEW "INDEXES" AS
SELECT schemaname::varchar AS "SCHEMA_NAME", tablename::varchar AS "TABLE_NAME", indexname::varchar AS "INDEX_NAME"
FROM pg_indexes WHERE schemaname NOT LIKE 'pg\_%' AND schemaname <> 'information_schema';

CREATE OR REPLACE VIEW "USERS" AS
SELECT rolname::varchar AS "USER_NAME" FROM pg_roles WHERE rolcanlogin;

-- Built-in functions of HANA that PostgreSQL lacks (called unquoted, so lower case here).
CREATE OR REPLACE FUNCTION ifnull(a anycompatible, b anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE(a, b)';
CREATE OR REPLACE FUNCTION isnull(a anycompatible, b anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE(a, b)';
CREATE OR REPLACE FUNCTION add_days(d timestamp, n numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT d + n * interval ''1 day''';
CREATE OR REPLACE FUNCTION add_months(d timestamp, n numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT d + n * interval ''1 month''';
CREATE OR REPLACE FUNCTION add_years(d timestamp, n numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT d + n * interval ''1 year''';
CREATE OR REPLACE FUNCTION add_seconds(d timestamp, n numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT d + n * interval ''1 second''';
CREATE OR REPLACE FUNCTION days_between(a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT b::date - a::date';
CREATE OR REPLACE FUNCTION months_between(a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE
  AS 'SELECT ((extract(year FROM b) - extract(year FROM a)) * 12 + extract(month FROM b) - extract(month FROM a))::int';
CREATE OR REPLACE FUNCTION seconds_between(a timestamp, b timestamp) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT extract(epoch FROM b - a)::bigint';
CREATE OR REPLACE FUNCTION year(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM d)::int';
-- A set operation's column against a bare number in another branch (the translation wraps it): HANA converts a string to a number.
CREATE OR REPLACE FUNCTION hana_set_number(a anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE AS 'SELECT a';
CREATE OR REPLACE FUNCTION hana_set_number(a varchar) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT a::numeric';
CREATE OR REPLACE FUNCTION hana_set_number(a text) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT a::numeric';
CREATE OR REPLACE FUNCTION hana_set_number(a char) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT a::numeric';
CREATE OR REPLACE FUNCTION month(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM d)::int';
CREATE OR REPLACE FUNCTION dayofmonth(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM d)::int';
CREATE OR REPLACE FUNCTION day(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM d)::int';
CREATE OR REPLACE FUNCTION weekday(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT (extract(isodow FROM d)::int - 1)';
CREATE OR REPLACE FUNCTION last_day(d timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT (date_trunc(''month'', d) + interval ''1 month - 1 day'')::date';
CREATE OR REPLACE FUNCTION locate(s text, sub text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos(s, sub)';
CREATE OR REPLACE FUNCTION to_varchar(v anyelement) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT v::varchar';
CREATE OR REPLACE FUNCTION to_varchar(v text) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT v::varchar';
CREATE OR REPLACE FUNCTION to_varchar(v timestamp, f text) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT to_char(v, f)';
CREATE OR REPLACE FUNCTION to_varchar(v timestamptz, f text) RETURNS varchar LANGUAGE sql STABLE AS 'SELECT to_char(v, f)';
CREATE OR REPLACE FUNCTION to_nvarchar(v anyelement) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT v::varchar';
CREATE OR REPLACE FUNCTION to_nvarchar(v text) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT v::varchar';
CREATE OR REPLACE FUNCTION to_nvarchar(v timestamp, f text) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT to_char(v, f)';
CREATE OR REPLACE FUNCTION to_nvarchar(v timestamptz, f text) RETURNS varchar LANGUAGE sql STABLE AS 'SELECT to_char(v, f)';
CREATE OR REPLACE FUNCTION to_date(v text) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT v::date';
CREATE OR REPLACE FUNCTION to_date(v timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT v::date';
CREATE OR REPLACE FUNCTION to_timestamp(v text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT v::timestamp';
CREATE OR REPLACE FUNCTION to_int(v numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::int';
CREATE OR REPLACE FUNCTION to_int(v text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::numeric::int';
CREATE OR REPLACE FUNCTION to_integer(v numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::int';
CREATE OR REPLACE FUNCTION to_integer(v text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::numeric::int';
CREATE OR REPLACE FUNCTION to_bigint(v numeric) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT v::bigint';
CREATE OR REPLACE FUNCTION to_bigint(v text) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT v::numeric::bigint';
CREATE OR REPLACE FUNCTION to_decimal(v numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE OR REPLACE FUNCTION to_decimal(v text) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT v::numeric';
CREATE OR REPLACE FUNCTION to_decimal(v numeric, p int, s int) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT round(v, s)';
CREATE OR REPLACE FUNCTION to_decimal(v text, p int, s int) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT round(v::numeric, s)';
CREATE OR REPLACE FUNCTION to_double(v numeric) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT v::double precision';
CREATE OR REPLACE FUNCTION to_double(v text) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT v::double precision';
CREATE OR REPLACE FUNCTION round(v double precision, d integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT round(v::numeric, d)';
CREATE OR REPLACE FUNCTION current_identity_value() RETURNS bigint LANGUAGE sql VOLATILE AS 'SELECT lastval()';

-- HANA compares a text column with a number by converting the text.
DO $$BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'varchar'::regtype AND casttarget = 'int4'::regtype) THEN
    CREATE CAST (varchar AS integer) WITH INOUT AS IMPLICIT;
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'varchar'::regtype AND casttarget = 'numeric'::regtype) THEN
    CREATE CAST (varchar AS numeric) WITH INOUT AS IMPLICIT;
  END IF;
END$$;

-- Statements that reach PostgreSQL without the client's rewriting (the ODBC path) fold unquoted names to lower case:
-- each view above also answers under its lower-case name, with lower-case columns.
DO $$
DECLARE v record; cols text;
BEGIN
  FOR v IN SELECT c.relname FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
           WHERE n.nspname = 'SYS' AND c.relkind IN ('v', 'r') AND c.relname = upper(c.relname) LOOP
    SELECT string_agg(format('%I AS %I', a.attname, lower(a.attname)), ', ' ORDER BY a.attnum) INTO cols
    FROM pg_attribute a WHERE a.attrelid = format('"SYS".%I', v.relname)::regclass AND a.attnum > 0 AND NOT a.attisdropped;
    EXECUTE format('CREATE OR REPLACE VIEW "SYS".%I AS SELECT %s FROM "SYS".%I', lower(v.relname), cols, v.relname);
  END LOOP;
END$$;

-- The add-on keeps yes/no values in SMALLINT columns and hands them over as booleans: HANA converts between the two.
CREATE OR REPLACE FUNCTION "SYS".boolean_to_smallint(b boolean) RETURNS smallint LANGUAGE sql IMMUTABLE AS 'SELECT (CASE WHEN b THEN 1 ELSE 0 END)::smallint';
CREATE OR REPLACE FUNCTION "SYS".smallint_to_boolean(v smallint) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT v <> 0';
DO $$BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'boolean'::regtype AND casttarget = 'int2'::regtype) THEN
    CREATE CAST (boolean AS smallint) WITH FUNCTION "SYS".boolean_to_smallint(boolean) AS IMPLICIT;
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'int2'::regtype AND casttarget = 'boolean'::regtype) THEN
    CREATE CAST (smallint AS boolean) WITH FUNCTION "SYS".smallint_to_boolean(smallint) AS ASSIGNMENT;
  END IF;
END$$;
