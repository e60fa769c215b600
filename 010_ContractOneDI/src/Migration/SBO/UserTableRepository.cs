/*
 * Creates, removes and edits SAP Business One user tables through the Company passed to the
 * constructor. Existence is checked with SQL against OUTB, while creation and removal go through a
 * UserTablesMD object that is released as a COM object in a finally block, and failures raise the
 * company's last error. Row data is read and written through the company's general service for the
 * table, with rows addressed by their Code property and values set from key/value pairs.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using System;
using System.Collections.Generic;
using System.Transactions;
using ContractOne.DI.Migration.Integrity;
using System.Runtime.InteropServices;
using static ContractOne.Domain.Sbo.SboExtentions;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.SBO
{
    public class UserTableRepository : ITableUserRepository
    {
        private readonly Company _company;
        public UserTableRepository(Company company)
        {
            _company = company;
        }
        public bool TableExists(string tableName)
        {
            // Upper-cases the name and doubles quotes before the OUTB count, so the match succeeds
            // only when the stored TableName equals the upper-cased input.
            var tabelaMaiuscula = tableName.ToUpper().Replace("'", "''");
            var sql = SqlFormat.FormatQuery($@"SELECT COUNT('A') FROM [OUTB] WHERE [TableName] = '{tabelaMaiuscula}'");
            var count = _company.SqlExecuteScalar<int>(sql);
            return count > 0;
        }

        /// <summary>
        /// Creates the table only when TableExists reports none, so repeated runs skip it; the
        /// Company argument, not the constructor's, performs the creation.
        /// </summary>
        public void AddTable(UserTable userField, Company company)
        {
            if (!TableExists(userField.TableName)) AddUserTable(userField, company);
        }

        private void AddUserTable(UserTable userField, Company company)
        {
            // Forces a collection and waits for finalizers so lingering COM wrappers from earlier
            // metadata objects are released before a new UserTablesMD is requested.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            UserTablesMD userTablesMd = company.GetUserTableMd() as UserTablesMD;
            try
            {
                userTablesMd.TableName = userField.TableName;
                userTablesMd.TableDescription = userField.TableDescription;
                userTablesMd.TableType = userField.TableType;

                // A zero return means success and exits; any other value falls through to raise
                // the last error.
                var returnVal = userTablesMd.Add();
                if (returnVal == 0) return;

                var complementar = "Criação de Tabela de Usuário ";
                company.ThrowExceptionForLastError(complementar);
            }
            finally
            {
                if (Marshal.IsComObject(userTablesMd)) Marshal.ReleaseComObject(userTablesMd);
            }
        }

        /// <summary>
        /// Does nothing when the table is absent from OUTB or GetByKey cannot load it; otherwise
        /// removes it and raises the last error on a nonzero result.
        /// </summary>
        public void DeleteTable(string tableName)
        {
            if (!TableExists(tableName)) return;

            UserTablesMD userTablesMd = _company.GetUserTableMd() as UserTablesMD;
            try
            {
                if (!userTablesMd.GetByKey(tableName)) return;
                var returnVal = userTablesMd.Remove();
                if (returnVal == 0) return;

                var complementar = "Remoção da Tabela de Usuário ";
                _company.ThrowExceptionForLastError(complementar);
            }
            finally
            {
                if (Marshal.IsComObject(userTablesMd)) Marshal.ReleaseComObject(userTablesMd);
            }
        }
       
        /// <summary>
        /// Adds one row through the general service named tableName, setting each pair as a
        /// property before calling Add.
        /// </summary>
        public void SaveUserTableData(string tableName,List<KeyValuePair<string,object>> tableData)
        {
            var companyService = _company.GetCompanyService();
            var generalService = companyService.GetGeneralService(tableName);
            var generalData = (GeneralData)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            foreach (var item in tableData)
                generalData.SetProperty(item.Key, item.Value);
            generalService.Add(generalData);
        }

        /// <summary>
        /// Loads the row whose Code matches, overwrites the listed properties and saves with
        /// Update; properties not in the list keep their stored values.
        /// </summary>
        public void UpdateUserTableData(string tableName, string code, List<KeyValuePair<string, object>> tableData)
        {
            var companyService = _company.GetCompanyService();
            var generalService = companyService.GetGeneralService(tableName);
            var generalParams = (GeneralDataParams)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            generalParams.SetProperty("Code", code);
            var generalData = generalService.GetByParams(generalParams) as GeneralData;
            foreach (var item in tableData)
                generalData.SetProperty(item.Key, item.Value);
            generalService.Update(generalData);
        }

        public GeneralData GetByCode(string tableName, string code)
        {
            var companyService = _company.GetCompanyService();
            var generalService = companyService.GetGeneralService(tableName);
            var generalParams = (GeneralDataParams)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            generalParams.SetProperty("Code", code);
            var generalData = generalService.GetByParams(generalParams) as GeneralData;
            return generalData;
        }

        /// <summary>
        /// Deletes the row identified by Code through the table's general service.
        /// </summary>
        public void DeleteUserTableData(string tableName, string code)
        {
            var companyService = _company.GetCompanyService();
            var generalService = companyService.GetGeneralService(tableName);
            var generalParams = (GeneralDataParams)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            generalParams.SetProperty("Code", code);
            generalService.Delete(generalParams);
        }
        
    }
}
