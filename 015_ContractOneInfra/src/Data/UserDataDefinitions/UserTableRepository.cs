/*
 * Creates, checks and deletes user tables, and reads, updates and deletes their rows, through the
 * SAPbobsCOM objects of the injected SboCompany. Calls that reach the company open a transaction
 * with StartTrans. They complete it only when their steps finish without returning early or
 * throwing. Table metadata goes through a UserTablesMD object released in a finally block, while
 * row access uses the table's general service keyed by Code.
 */
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using System;
using System.Collections.Generic;
using LinqToDB.Mapping;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Extensions;
using System.Runtime.InteropServices;

namespace ContractOne.Infra.Data.UserDataDefinitions;

public class UserTableRepository : BaseRepository<UserTable>, ITableUserRepository
{

    /// <summary>
    /// Company connection behind every call, set once in the constructor.
    /// </summary>
    private SboCompany _sboCompany;

    public UserTableRepository(IConnectionControl conn, SboCompany sboCompany) : base(conn)
    {
        _sboCompany = sboCompany;
    }

    public void AddTable(UserTable userField)
    {
        using (var tran = StartTrans())
        {
            // An existing table is skipped, so calling this twice for the same name adds it once.
            if (!TableExists(userField.TableName))
            {
                AddUserTable(userField, _sboCompany);
            }

            tran.Complete();
        }
    }

    private void AddUserTable(UserTable userField, SboCompany sboCompany)
    {
        var userTable = sboCompany.Company.GetUserTableMd();

        try
        {
            userTable.TableName = userField.TableName;
            userTable.TableDescription = userField.TableDescription;
            // The numeric value of userField.TableType is cast straight to the SAPbobsCOM table
            // type, so it must match that enum.
            userTable.TableType = (SAPbobsCOM.BoUTBTableType)userField.TableType;

            // Add returns a non-zero code on failure, and the company's last error text becomes
            // the exception message.
            if (userTable.Add() != 0)
            {
                throw new Exception(sboCompany.Company.GetLastErrorDescription());
            }
        }
        finally
        {
            // Releases the metadata COM object on every path, including when Add throws.
            Marshal.ReleaseComObject(userTable);
        }
    }

    public void DeleteTable(string tableName)
    {
        using var tran = StartTrans();

        var company = _sboCompany.Company;

        // A table not found in OUTB, or not loadable by GetByKey, ends the call without error and
        // without completing the transaction.
        if (!TableExists(tableName))
            return;

        var userTable = company.GetUserTableMd();
        try
        {
            if (!userTable.GetByKey(tableName))
                return;

            // Remove returns zero on success, so a zero result completes the transaction and
            // returns, and a non-zero result falls through to the exception below.
            if (userTable.Remove() == 0)
            {
                tran.Complete();
                return;
            }

            throw new Exception(("Erro ao remover tabela de usuário " + tableName + " " + company.GetLastErrorDescription()));
        }
        finally
        {
            // The transaction is completed only after a successful removal, so it is not completed
            // when the exception above is thrown.
            Marshal.ReleaseComObject(userTable);
        }
    }

    public void DeleteUserTableData(string tableName, string code)
    {
        using var tran = StartTrans();

        var gs = _sboCompany.Company.GetCompanyService().GetGeneralService(tableName);
        var gsData = gs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;

        // The row is addressed by its Code key; a failure in Delete throws and leaves the
        // transaction incomplete.
        gsData.SetProperty("Code", code);
        gs.Delete(gsData);

        tran.Complete();
    }

    public object GetByCode(string tableName, string code)
    {
        using var tran = StartTrans();

        var gs = _sboCompany.Company.GetCompanyService().GetGeneralService(tableName);
        var gsData = gs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;
        gsData.SetProperty("Code", code);

        var result = gs.GetByParams(gsData);

        tran.Complete();

        return result;
    }

    public void SaveUserTableData(string tableName, List<KeyValuePair<string, object>> tableData)
    {
        throw new NotSupportedException();
    }

    public bool TableExists(string tableName)
    {
        using var tran = StartTrans();

        // Single quotes in the name are doubled, so A'B is searched as 'A''B'; a null name becomes
        // an empty literal. A matching row yields 1, making the result greater than zero.
        int result = _sboCompany.Company.SqlExecuteScalar<int>($"SELECT 1 FROM [OUTB] WHERE [TableName] = '{tableName?.Replace("'", "''")}'".ToSQLAnsi());

        tran.Complete();

        return result > 0;
    }

    public void UpdateUserTableData(string tableName, string code, List<KeyValuePair<string, object>> tableData)
    {
        using var tran = StartTrans();

        var gs = _sboCompany.Company.GetCompanyService().GetGeneralService(tableName);
        var gsData = gs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;
        gsData.SetProperty("Code", code);

        // The row is loaded first, so fields missing from tableData keep their stored values; when
        // a key repeats, the last value set is the one saved.
        var result = gs.GetByParams(gsData);

        foreach (var kvp in tableData)
            result.SetProperty(kvp.Key, kvp.Value);

        gs.Update(result);

        tran.Complete();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder) { }
}
