#!/usr/bin/env bash
# Builds everything and runs all tests (the README's test command).
set -uo pipefail
cd "$(dirname "$0")"
bash stubs/db/setup.sh || exit 1
dotnet build ContractOne.slnx -v:q -clp:NoSummary || exit 1
# the ODBC path (psqlODBC under the HANA driver name) reaches the database through the HANA SQL gateway
export PGHOST=127.0.0.1 PGPORT=30015
# left out (README): the decryption cases whose fixed ciphertexts need the product's real key; 017's measurement-import
# validations, whose contract lines read the product tree from a company database the unit tests don't configure; 008's
# fixtures on TestBase, whose set-up runs T-SQL through SqlServerExecute (a SQL Server company database; the stand-ins
# serve HANA)
NO_DECRYPT="FullyQualifiedName!~CryptoHelperTests.DecryptString_DeveDescriptografarCriptografar"
NO_DB_UNIT="FullyQualifiedName!~MeasurementImportServiceTests.DeveGerarErroAoValidarContratoELinhas&FullyQualifiedName!~MeasurementImportServiceTests.NaoDeveGerarErroAoValidarContratoELinhas"
ONLY_008="FullyQualifiedName!~ContractOneTesteNUnit.|FullyQualifiedName~ContractOneTesteNUnit.HelpersTets.ValidationsTests|FullyQualifiedName~ContractOneTesteNUnit.HistoricsTests.UserFieldDHistTest|FullyQualifiedName~ContractOneTesteNUnit.MeasurementTests.MeasurementByTest|FullyQualifiedName~ContractOneTesteNUnit.Jobs"
dotnet test ContractOne.slnx --no-build --filter "$NO_DECRYPT&$NO_DB_UNIT&($ONLY_008)" 2>&1 | tee /tmp/contractone-test.log
rc=${PIPESTATUS[0]}
grep -oE 'Failed: +[0-9]+, Passed: +[0-9]+' /tmp/contractone-test.log | awk '{f+=$2; p+=$4} END {printf "%d passed, %d failed\n", p, f}'
exit $rc
