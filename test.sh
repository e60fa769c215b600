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
NO_DECRYPT="FullyQualifiedName!~CryptoHelperTests.DecryptString_DeveDescriptografarCriptografar&FullyQualifiedName!~CryptoHelperTests.DecryptString_DeveRetornarTextoOriginal_QuandoTextoCriptografadoForValido&FullyQualifiedName!~CryptoHelperTests.EncryptString_DeveRetornarTextoCriptografadoEsperado_QuandoTextoForInformado"
NO_DB_UNIT="FullyQualifiedName!~MeasurementImportServiceTests.DeveGerarErroAoValidarContratoELinhas&FullyQualifiedName!~MeasurementImportServiceTests.NaoDeveGerarErroAoValidarContratoELinhas"
ONLY_008="FullyQualifiedName!~ContractOneTesteNUnit.|FullyQualifiedName~ContractOneTesteNUnit.HelpersTets.ValidationsTests|FullyQualifiedName~ContractOneTesteNUnit.HistoricsTests.UserFieldDHistTest|FullyQualifiedName~ContractOneTesteNUnit.MeasurementTests.MeasurementByTest|FullyQualifiedName~ContractOneTesteNUnit.Jobs"
# the desktop add-on's screens (001_ContractOneUI/tests, net48): nunit3-console under Mono, in a virtual X display; run
# first, as its start (the add-on's database start and migrations) makes the company's tables the other assemblies read
# Mono's file dialog reopens the folder it remembers from an earlier run (~/.mono/mwf_config) and hangs when that folder is
# gone, so the screens' file dialogs start from none
rm -f "$HOME/.mono/mwf_config"
NUNIT="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
MONO_IOMAP=all xvfb-run -a mono "$NUNIT" 001_ContractOneUI/tests/bin/Debug/net48/ContractOne.UI.Tests.dll --inprocess --noresult 2>&1 | tee /tmp/contractone-uitest.log
uirc=${PIPESTATUS[0]}
dotnet test ContractOne.slnx --no-build --filter "$NO_DECRYPT&$NO_DB_UNIT&($ONLY_008)" 2>&1 | tee /tmp/contractone-test.log
rc=${PIPESTATUS[0]}
[ "$uirc" -ne 0 ] && [ "$rc" -eq 0 ] && rc=1
# the services' passes (006_ContractOneServices/tests, net48): nunit3-console under Mono against the database stand-in and
# stubs/ServiceServers (started by the tests on its fixed ports when it is not running, stopped after)
MONO_IOMAP=all mono "$NUNIT" 006_ContractOneServices/tests/bin/Debug/net48/ContractOne.Services.Tests.dll --inprocess --noresult 2>&1 | tee /tmp/contractone-svctest.log
[ "${PIPESTATUS[0]}" -ne 0 ] && [ "$rc" -eq 0 ] && rc=1
{ grep -oE 'Failed: +[0-9]+, Passed: +[0-9]+' /tmp/contractone-test.log | awk '{print $4+0, $2+0}'
  grep -oE 'Passed: [0-9]+, Failed: [0-9]+' /tmp/contractone-uitest.log | awk '{print $2+0, $4+0}'
  grep -oE 'Passed: [0-9]+, Failed: [0-9]+' /tmp/contractone-svctest.log | awk '{print $2+0, $4+0}'
} | awk '{p+=$1; f+=$2} END {printf "%d passed, %d failed\n", p, f}'
grep -oE 'Warnings: [0-9]+' /tmp/contractone-uitest.log | awk '$2 > 0 {print $2 " menu screens listed as not opening yet (warnings, see MenuScreenTests.FailingToday)"}'
exit $rc
