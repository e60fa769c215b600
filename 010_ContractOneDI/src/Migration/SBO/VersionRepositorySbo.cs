/*
 * Reads and writes the rows of the version-tracking user table described by VersionTableMetadata,
 * using the ISboRepository for recordsets and company access. GetAll runs a SELECT over the table
 * and maps each row's version and apply date into VersionRow objects, while Add writes one row
 * through the company's UserTables object. Each COM object is released in a finally block after
 * use.
 */
using Obberel.Framework;
using SAPbobsCOM;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO
{
    public class VersionRepositorySbo : IVersionRepositorySbo
    {
        private readonly VersionTableMetadata _versionTableMetadata;
        private ContractOne.DI.Sbo.Interfaces.ISboRepository _sboRepository;

        public VersionRepositorySbo(ContractOne.DI.Sbo.Interfaces.ISboRepository sboRepository, VersionTableMetadata versionTableMetadata)
        {
            _sboRepository = sboRepository;
            _versionTableMetadata = versionTableMetadata;
        }

        public List<VersionRow> GetAll()
        {
            var recordSet = _sboRepository.CreateDocument<Recordset>(BoObjectTypes.BoRecordset);
            try
            {
                Debug.Assert(recordSet != null, "recordSet != null");
                // The stored table name has no '@', so the user-table prefix is added here.
                recordSet.DoQuery("SELECT * FROM @{0}".Fmt(_versionTableMetadata.UserTable.TableName));

                var retorno = new List<VersionRow>();
                // Walks from the first record until EoF; Description is not read, so it stays null
                // on every returned row.
                recordSet.MoveFirst();

                while (!recordSet.EoF)
                {
                    var versionRow = new VersionRow
                    {
                        Version = recordSet.GetValue<long>(_versionTableMetadata.VersionUserField.FieldName),
                        DateApplyOn = recordSet.GetValue<DateTime>(_versionTableMetadata.DateApplyUserField.FieldName)
                    };

                    retorno.Add(versionRow);
                    recordSet.MoveNext();
                }

                return retorno;
            }
            finally
            {
                if (recordSet != null)
                    if (Marshal.IsComObject(recordSet)) Marshal.ReleaseComObject(recordSet);
            }
        }

        public void Add(VersionRow versionRow)
        {
            var uTable = _sboRepository.Company.UserTables.Item(_versionTableMetadata.UserTable.TableName);

            try
            {
                // The version number, formatted with invariant culture, serves as Code, Name and
                // Version field value, so one version maps to one Code key.
                uTable.Code = versionRow.Version.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uTable.Name = versionRow.Version.ToString(System.Globalization.CultureInfo.InvariantCulture);

                uTable.UserFields.SetUserField(_versionTableMetadata.VersionUserField.FieldName, versionRow.Version.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The same DateApplyOn value fills both the date field and the time field.
                uTable.UserFields.SetUserField(_versionTableMetadata.DateApplyUserField.FieldName, versionRow.DateApplyOn);
                uTable.UserFields.SetUserField(_versionTableMetadata.DateTimeApplyUserField.FieldName, versionRow.DateApplyOn);

                var returnVal = uTable.Add();
                // On a nonzero result GetLastError is called with a creation message.
                if (returnVal == 0) return;

                _sboRepository.GetLastError("Criação de Campo de Usuário " );
            }
            finally
            {
                if (Marshal.IsComObject(uTable)) Marshal.ReleaseComObject(uTable);
            }
        }
    }
}
