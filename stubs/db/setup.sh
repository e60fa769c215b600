#!/bin/bash
# Stand-in for the ERP's company database server (SAP HANA): PostgreSQL from Debian on 127.0.0.1:5432,
# with the company schema, the common schema and HANA's catalog views; also the HDBODBC ODBC driver name
# (unixODBC + psqlODBC) for the code's ODBC path. Idempotent; run as root: bash stubs/db/setup.sh
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
DB_USER=SYSTEM
DB_PASSWORD=Manager1
DB_NAME=SYSTEM
COMPANY=SBO_TEST_DEMO

need=""
command -v pg_ctlcluster >/dev/null || need="$need postgresql"
[ -e /usr/lib/x86_64-linux-gnu/odbc/psqlodbcw.so ] || ls /usr/lib/*/odbc/psqlodbcw.so >/dev/null 2>&1 || need="$need odbc-postgresql"
command -v isql >/dev/null || need="$need unixodbc"
command -v odbcinst >/dev/null || need="$need odbcinst"
if [ -n "$need" ]; then
  export DEBIAN_FRONTEND=noninteractive
  APT="apt-get -o DPkg::Lock::Timeout=600"
  if ! $APT install -y $need >/dev/null 2>&1; then
    $APT update >/dev/null
    $APT install -y $need >/dev/null
  fi
fi

VER=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | awk '{print $1" "$2}' | grep -qx "$VER main"; then
  pg_createcluster "$VER" main >/dev/null
fi
CONF=/etc/postgresql/$VER/main
grep -q "^listen_addresses = '127.0.0.1'" $CONF/postgresql.conf || echo "listen_addresses = '127.0.0.1'" >> $CONF/postgresql.conf
grep -q "^port = 5432" $CONF/postgresql.conf || sed -i "s/^port = .*/port = 5432/" $CONF/postgresql.conf
# Password login for the company user also over the local socket (the ODBC driver connects there).
grep -q "^local all $DB_USER scram-sha-256" $CONF/pg_hba.conf || sed -i "1i local all $DB_USER scram-sha-256" $CONF/pg_hba.conf
if pg_lsclusters -h | awk -v v="$VER" '$1==v && $2=="main" {print $4}' | grep -q online; then
  pg_ctlcluster "$VER" main reload
else
  pg_ctlcluster "$VER" main start
fi
for i in $(seq 1 30); do runuser -u postgres -- psql -qAtc 'select 1' >/dev/null 2>&1 && break; sleep 1; done

cd /tmp
pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
[ "$(pg -c "SELECT 1 FROM pg_roles WHERE rolname='$DB_USER'")" = 1 ] || pg -c "CREATE ROLE \"$DB_USER\" LOGIN SUPERUSER"
pg -c "ALTER ROLE \"$DB_USER\" PASSWORD '$DB_PASSWORD'"
[ "$(pg -c "SELECT 1 FROM pg_database WHERE datname='$DB_NAME'")" = 1 ] || pg -c "CREATE DATABASE \"$DB_NAME\" OWNER \"$DB_USER\""

for f in "$HERE"/*.sql; do
  PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=$DB_PASSWORD psql -h 127.0.0.1 -p 5432 -U $DB_USER -d $DB_NAME -v ON_ERROR_STOP=1 -q -f "$f" >/dev/null
done

# The code's ODBC connection strings name the driver {HDBODBC} (HDBODBC32 in 32-bit processes).
DRV=$(ls /usr/lib/*/odbc/psqlodbcw.so | head -1)
for d in HDBODBC HDBODBC32; do
  printf '[%s]\nDescription=PostgreSQL ODBC driver under the HANA driver name\nDriver=%s\n' $d "$DRV" > /tmp/odbc_$d.ini
  odbcinst -q -d -n $d >/dev/null 2>&1 || odbcinst -i -d -f /tmp/odbc_$d.ini >/dev/null
done
# psqlODBC reads the missing connection facts (server, port, database) from its default DSN section.
printf '[PostgreSQL35W]\nDriver=HDBODBC\nServername=127.0.0.1\nPort=5432\nDatabase=%s\n' "$DB_NAME" > /tmp/odbc_dsn.ini
odbcinst -q -s -l -n PostgreSQL35W >/dev/null 2>&1 || odbcinst -i -s -l -f /tmp/odbc_dsn.ini >/dev/null

# The HANA server's SQL port for the ODBC path: a gateway that rewrites HANA statements for PostgreSQL
# (stubs/Sap.Data.Hana/Gateway). The ODBC driver reaches it when PGHOST=127.0.0.1 PGPORT=30015 are set.
GW_DIR="$HERE/../Sap.Data.Hana/Gateway"
GW_DLL="$GW_DIR/bin/Debug/net10.0/HanaOdbcGateway.dll"
if ! (exec 3<>/dev/tcp/127.0.0.1/30015) 2>/dev/null; then
  if [ ! -e "$GW_DLL" ] || [ -n "$(find "$GW_DIR/.." -name '*.cs' -not -path '*/obj/*' -newer "$GW_DLL" | head -1)" ]; then
    for i in 1 2 3; do dotnet build "$GW_DIR/HanaOdbcGateway.csproj" -v:q -clp:NoSummary >/tmp/hana-odbc-gateway-build.log 2>&1 && break; sleep 3; done
  fi
  setsid nohup dotnet "$GW_DLL" 30015 127.0.0.1 5432 >/tmp/hana-odbc-gateway.log 2>&1 < /dev/null &
  for i in $(seq 1 30); do (exec 3<>/dev/tcp/127.0.0.1/30015) 2>/dev/null && break; sleep 0.5; done
fi

# The ERP's own procedures of the company schema (hana/<name>.sql, HANA SQLScript), created when missing through the
# HANA client stand-in's translation (the gateway's --translate, built apart from the running gateway).
TR_DIR="$GW_DIR/bin/translate"
if [ ! -e "$TR_DIR/HanaOdbcGateway.dll" ] || [ -n "$(find "$GW_DIR/.." -name '*.cs' -not -path '*/obj/*' -newer "$TR_DIR/HanaOdbcGateway.dll" | head -1)" ]; then
  for i in 1 2 3; do dotnet build "$GW_DIR/HanaOdbcGateway.csproj" -o "$TR_DIR" -v:q -clp:NoSummary >/tmp/hana-translate-build.log 2>&1 && break; sleep 3; done
fi
for f in "$HERE"/hana/*.sql; do
  name=$(basename "$f" .sql)
  [ "$(pg -d $DB_NAME -c "SELECT 1 FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = '$COMPANY' AND p.proname = '$name'")" = 1 ] && continue
  dotnet "$TR_DIR/HanaOdbcGateway.dll" --translate < "$f" | PGOPTIONS="-c client_min_messages=warning -c search_path=\"$COMPANY\",\"SYS\",public" \
    PGPASSWORD=$DB_PASSWORD psql -h 127.0.0.1 -p 5432 -U $DB_USER -d $DB_NAME -v ON_ERROR_STOP=1 -q -f - >/dev/null
done

cat <<EOF
company database ready (PostgreSQL $VER, HANA stand-in)
  host: 127.0.0.1  port: 5432  user: $DB_USER  password: $DB_PASSWORD  database: $DB_NAME
  company schema: $COMPANY  common schema: SBOCOMMON  ERP user: manager / manager
  HANA server string: 127.0.0.1:5432   ODBC driver: {HDBODBC}
  ODBC path through the HANA gateway: export PGHOST=127.0.0.1 PGPORT=30015 (gateway log: /tmp/hana-odbc-gateway.log)
EOF
