#!/bin/bash
# Starts the desktop add-on under Mono (and Xvfb when there is no display) against the stand-ins:
# the client (SAPbouiCOM) logs on to the company database stand-in (PostgreSQL on 127.0.0.1:5432).
# Build first: dotnet build 001_ContractOneUI/ContractOne.UI.csproj ; database: bash stubs/db/setup.sh
HERE="$(cd "$(dirname "$0")" && pwd)"
export SBO_SERVER="${SBO_SERVER:-127.0.0.1:5432}"
export SBO_COMPANYDB="${SBO_COMPANYDB:-SBO_TEST_DEMO}"
export SBO_USER="${SBO_USER:-manager}"
export SBO_PASSWORD="${SBO_PASSWORD:-manager}"
export SBO_DBSERVERTYPE="${SBO_DBSERVERTYPE:-dst_HANADB}"
export SBO_DBUSER="${SBO_DBUSER:-SYSTEM}"
export SBO_DBPASSWORD="${SBO_DBPASSWORD:-Manager1}"
export MONO_IOMAP=all
cd "$HERE/bin/Debug/net48"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono ContractOne.UI.exe "$@"
else
  exec mono ContractOne.UI.exe "$@"
fi
