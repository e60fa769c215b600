/*
 * Extension methods around the SAPbobsCOM Company held by SboCompany. They open the connection
 * from the database context's stored credentials, authenticate users, and handle transactions,
 * business objects and services, user fields, raw recordset queries and COM release. OpenCompany,
 * TestConnection and Authenticate all go through OpenSboConnection, which returns early when the
 * company is already connected. The start, commit and rollback helpers check InTransaction first,
 * so repeating a call does nothing.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;

namespace ContractOne.Domain.Sbo;

public static class SboExtentions
{
    /// <summary>
    /// Takes the data connection from conn and opens the company with that context's connection
    /// settings.
    /// </summary>
    public static void OpenCompany(this SboCompany companyDisposable, IConnectionControl conn)
    {
        var db = conn.DataConnection();
        OpenSboConnection(companyDisposable, db);
    }

    private static void OpenSboConnection(SboCompany companyDisposable, ContextoDoBanco db)
    {
        var sboConnection = companyDisposable.Company;

        // An already connected company keeps its current settings, and nothing below is applied
        // again.
        if (sboConnection.Connected)
            return;

        // For HANA 2 the host gets an NDB@ prefix, so host h becomes NDB@h; otherwise the host is
        // used as it is.
        var sapHost = db.DbConnectionString.IsHana2 ? $"NDB@{db.DbConnectionString.SAPHost}" : db.DbConnectionString.SAPHost;

        sboConnection.Server = sapHost;
        sboConnection.CompanyDB = db.DbConnectionString.DBName;
        sboConnection.UserName = db.DbConnectionString.SAPUserName;
        sboConnection.Password = db.DbConnectionString.SAPUserPassword;
        sboConnection.DbPassword = db.DbConnectionString.DBPassword;
        sboConnection.DbUserName = db.DbConnectionString.DBUser;
        sboConnection.UseTrusted = false;
        // HANA is taken from the context flag; otherwise the SQL Server version is queried to
        // choose the server type. The language is fixed to Brazilian Portuguese, and XML is
        // exchanged as strings.
        sboConnection.DbServerType = db.IsHana ? SAPbobsCOM.BoDataServerTypes.dst_HANADB : db.GetDbServerType(); ;
        sboConnection.language = SAPbobsCOM.BoSuppLangs.ln_Portuguese_Br;
        sboConnection.XMLAsString = true;

        // Connect returns 0 on success. Any other result raises an exception carrying the database
        // name and the last error code and description.
        if (sboConnection.Connect() != 0)
            throw new Exception("Não foi possível conectar a empresa : {0} \nError : {1}-{2}".Fmt(db.DbConnectionString.DBName, sboConnection.GetLastErrorCode(), sboConnection.GetLastErrorDescription()));
    }

    /// <summary>
    /// Opens the company with the given context and passes any connection exception on to the
    /// caller unchanged.
    /// </summary>
    public static void TestConnection(this SboCompany companyDisposable, ContextoDoBanco db)
    {
        try
        {
            OpenSboConnection(companyDisposable, db);
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Maps the major-version prefix of SERVERPROPERTY('productversion') to a server type, so
    /// 13.0.x gives dst_MSSQL2016. A version not starting with 10. through 15. falls back to
    /// dst_MSSQL2005.
    /// </summary>
    private static SAPbobsCOM.BoDataServerTypes GetDbServerType(this ContextoDoBanco db)
    {
        string productVersion = db.Execute<string>("SELECT SERVERPROPERTY('productversion')");

        if (productVersion.StartsWith("15."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2019;

        if (productVersion.StartsWith("14."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2017;

        if (productVersion.StartsWith("13."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2016;

        if (productVersion.StartsWith("12."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2014;

        if (productVersion.StartsWith("11."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2012;

        if (productVersion.StartsWith("10."))
            return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2008;

        return SAPbobsCOM.BoDataServerTypes.dst_MSSQL2005;
    }

    public static string GetSboLastError(this SboCompany sboCompany)
    {
        return $"{sboCompany.Company.GetLastErrorCode()} - {sboCompany.Company.GetLastErrorDescription()}";
    }

    /// <summary>
    /// Names without U_ get the prefix added, so Price and U_Price reach the same field. A null
    /// value, or one equal to the current value, is skipped. Any failure is rethrown with the field
    /// name and value in the message.
    /// </summary>
    public static void SetUserField(this SAPbobsCOM.UserFields userFields, string fieldName, object value)
    {
        try
        {
            if (!fieldName.StartsWith("U_")) fieldName = $"U_{fieldName}";

            if (value is not null && !object.Equals(userFields.Fields.Item(fieldName).Value, value)) userFields.Fields.Item(fieldName).Value = value;
        }
        catch (Exception ex)
        {
            throw new Exception($"Erro ao atribuir campo de usuário [{fieldName}] o valor [{value}] - Exception [{ex.Message}]", ex);
        }
    }

    /// <summary>
    /// The ObjectType value is cast by number to BoObjectTypes, so both enums must share numeric
    /// values.
    /// </summary>
    public static object GetBusinessObject(this SboCompany sboCompany, ObjectType obtType)
    {
        return sboCompany.Company.GetBusinessObject((SAPbobsCOM.BoObjectTypes)obtType);
    }

    public static object GetBusinessService(this SboCompany sboCompany, ServiceTypes serviceType)
    {
        // Unlike GetBusinessObject, this matches the service type by name, so each ServiceTypes
        // member needs an identically named SAPbobsCOM.ServiceTypes member or Enum.Parse throws.
        return sboCompany.Company.GetCompanyService().GetBusinessService((SAPbobsCOM.ServiceTypes)Enum.Parse(typeof(SAPbobsCOM.ServiceTypes), serviceType.ToString()));
    }
    /// <summary>
    /// Like Commit below, this ends the transaction only while one is open, so calling it outside a
    /// transaction does nothing.
    /// </summary>
    public static void Roolback(this SboCompany sboCompany)
    {
        if (sboCompany.Company.InTransaction)
            sboCompany.Company.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_RollBack);
    }

    public static void StartTransaction(this SboCompany sboCompany)
    {
        if (sboCompany.Company.InTransaction) return;

        sboCompany.Company.StartTransaction();
    }

    public static void Disconect(this SboCompany sboCompany)
    {
        if (sboCompany.Company.Connected)
            sboCompany.Company.Disconnect();
    }

    public static void Commit(this SboCompany sboCompany)
    {
        if (sboCompany.Company.InTransaction)
            sboCompany.Company.EndTransaction(SAPbobsCOM.BoWfTransOpt.wf_Commit);
    }

    /// <summary>
    /// Opens the company if it is not connected, and prefixes the user with Runtime.Domain and a
    /// backslash when a domain is set. A locked account and every other non-matching result raise
    /// ContractOneException with separate messages.
    /// </summary>
    public static void Authenticate(this SboCompany sboCompany, IConnectionControl conn, string user, string password)
   {

      if (!sboCompany.Company.Connected)
         sboCompany.OpenCompany(conn);

      var domain = Runtime.Domain;

      if (!String.IsNullOrEmpty(domain))
         user = domain + "\\" + user;

      var result = sboCompany.Company.AuthenticateUser(user, password);

      if (result == SAPbobsCOM.AuthenticateUserResultsEnum.aturUserHasBeenLocked)
         throw new ContractOneException(MessageService.Message(MessageSystem.aturUserHasBeenLocked));



      if (result != SAPbobsCOM.AuthenticateUserResultsEnum.aturUsernamePasswordMatch){

         throw new ContractOneException(MessageService.Message(MessageSystem.InvalidCredentials));
      }

   }

    public static object GetKey(this SboCompany sboCompany)
    {
        return sboCompany.Company.GetNewObjectKey();
    }

    public static bool InTransaction(this SboCompany sboCompany)
    {
        return sboCompany.Company.InTransaction;
    }

    public static object GetNewObjectType(this SboCompany sboCompany)
    {
        return sboCompany.Company.GetNewObjectType();
    }

    /// <summary>
    /// Also adds the U_ prefix, so only user fields can be read. The value is converted with
    /// To&lt;TT&gt;, and failures are rethrown naming the field.
    /// </summary>
    public static TT GetValue<TT>(this SAPbobsCOM.Recordset recorset, string fieldName)
    {
        try
        {
            if (!fieldName.StartsWith("U_"))
                fieldName = $"U_{fieldName}";

            return recorset.Fields.Item(fieldName).Value.To<TT>();
        }
        catch (Exception ex)
        {
            throw new Exception($"Erro ao pegar o valor do campo de usuário [{fieldName}] - Exception [{ex.Message}]", ex);
        }
    }

    public static SAPbobsCOM.UserTablesMD GetUserTableMd(this SAPbobsCOM.Company company)
    {
        return company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserTables) as SAPbobsCOM.UserTablesMD;
    }

    public static SAPbobsCOM.UserFieldsMD GetUserFieldMd(this SAPbobsCOM.Company company)
    {
        return company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserFields) as SAPbobsCOM.UserFieldsMD;
    }

    /// <summary>
    /// Runs the query on a new recordset and returns the first column of the first row, converted
    /// with Convert.ChangeType, or default(TT) when no row comes back. The recordset is released in
    /// finally even when the query throws.
    /// </summary>
    public static TT SqlExecuteScalar<TT>(this SAPbobsCOM.Company sboCompany, string query)
    {
        SAPbobsCOM.Recordset rs = null;

        try
        {
            rs = sboCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;

            rs.DoQuery(query);

            return rs.EoF ? default : (TT)Convert.ChangeType(rs.Fields.Item(0).Value, typeof(TT));
        }
        finally
        {
            if (rs != null && Marshal.IsComObject(rs))
                Marshal.ReleaseComObject(rs);
        }
    }

    /// <summary>
    /// For statements with no result. ReleaseCom accepts the null recordset left if obtaining the
    /// recordset fails.
    /// </summary>
    public static void SqlExecute(this SAPbobsCOM.Company sboCompany, string query)
    {
        SAPbobsCOM.Recordset rs = null;

        try
        {
            rs = sboCompany.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;

            rs.DoQuery(query);
        }
        finally
        {
            rs.ReleaseCom();
        }
    }

    /// <summary>
    /// Releases only real COM objects; null and managed objects are left untouched.
    /// </summary>
    public static void ReleaseCom(this object comObject)
    {
        if (comObject != null && Marshal.IsComObject(comObject))
            Marshal.ReleaseComObject(comObject);
    }
}
