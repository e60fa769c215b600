/*
 * Holds the SAP Business One DI company handed over by the UI in a static property, and opens
 * further DI connections from it. Initialize must run first, because the parameterless
 * GetDiCompany, StartTransaction and EndTransaction all read SboCompanyFromUi. GetDiCompany either
 * returns that shared company or builds and connects a new CompanyClass from the Connection
 * settings and a CompanySource. Transactions are started and ended only on the UI company, and a
 * static flag tracks them.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Data.SqlClient;
using Obberel.DI;
using Obberel.DI.B1;
using SAPbobsCOM;
using ContractOne.DI.Settings;
using static ContractOne.Domain.Sbo.SboExtentions;

#nullable disable
namespace ContractOne.DI.Sbo
{
    public class SboCompany
    {
        /// <summary>
        /// Set once by Initialize. Sources with IsCcc get this same object back rather than a new
        /// connection.
        /// </summary>
        public static SAPbobsCOM.Company SboCompanyFromUi { get; private set; }
        public static void Initialize(SAPbobsCOM.Company company)
        {
            SboCompanyFromUi = company;
        }
        private SboCompany() { }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SboCompany).Name);

        /// <summary>
        /// For a source without IsCcc, each call makes and connects a new company. Server, database
        /// and database credentials come from Connection.Instance; the B1 user and password come
        /// from pCompany. A ServerType of 0 means unset and triggers GetDbServerType. A non-zero
        /// Connect result raises an exception with the DI error text. The catch logs it, releases
        /// the COM object and rethrows, so no unconnected object is returned.
        /// </summary>
        public static SAPbobsCOM.Company GetDiCompany(CompanySource pCompany, bool trans = true)
        {
            string pDataBase = Connection.Instance.ConnectionParameter.CompanyDb;
            if (log.IsDebugEnabled) log.DebugFormat("Tentativa de Conexão na base : [{0}]", pDataBase);
            if (pCompany.IsCcc)
            {
                return SboCompanyFromUi;
            }

            var sboCompany = new CompanyClass();
            try
            {
                sboCompany.Server = Connection.Instance.ConnectionParameter.Server;
                sboCompany.CompanyDB = pDataBase;
                sboCompany.UserName = pCompany.UserName;
                sboCompany.Password = pCompany.Password;
                sboCompany.DbPassword = Connection.Instance.ConnectionParameter.DBPassword;
                sboCompany.DbUserName = Connection.Instance.ConnectionParameter.DBUser;
                sboCompany.DbServerType = pCompany.ServerType != 0 ? (BoDataServerTypes)pCompany.ServerType : GetDbServerType();
                sboCompany.UseTrusted = false;
                sboCompany.language = BoSuppLangs.ln_Portuguese_Br;
                sboCompany.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;

                var t = sboCompany.Connect();
                if (t != 0) throw new Exception($"Não foi possível conectar a empresa :{pCompany.Id} : {pDataBase} \n" +
                    $"Error : {sboCompany.GetLastErrorDescription()}");

                if (log.IsInfoEnabled) log.DebugFormat("Conectado na base : [{0}]", pDataBase);

            }
            catch (Exception e)
            {
                if (log.IsFatalEnabled) log.Fatal(e.Message, e);
                sboCompany.ReleaseCom();
                throw;
            }

            return sboCompany;
        }

        /// <summary>
        /// Finds the CompanySource whose database matches the UI company's and connects through the
        /// overload above. Throws when no source matches.
        /// </summary>
        public static SAPbobsCOM.Company GetDiCompany()
        {
            var company = CompanySource.GetBy(SboCompanyFromUi.CompanyDB);
            if (company == null) throw new Exception("Empresa não encontrada");
            return GetDiCompany(company);
        }
        /// <summary>
        /// Returns the LSRV value of the first LicenseServer record, throwing when there is none.
        /// </summary>
        public static string GetLicenseServer(string pCompanyDb)
        {
            var licenseServer = new LicenseServer().GetAll().FirstOrDefault();
            if (licenseServer == null) throw new Exception("Servidor de licença não foi encontrado no SAP");
            return licenseServer.LSRV;
        }

        /// <summary>
        /// Runs a statement through a DI Recordset and releases that COM object in finally, whether
        /// DoQuery succeeds or throws.
        /// </summary>
        private void DoQuery(Company pSboCompany, string pQuery)
        {
            var sboRecordset = pSboCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            try
            {
                sboRecordset.DoQuery(pQuery);
            }
            finally
            {
                if (sboRecordset != null && Marshal.IsComObject(sboRecordset)) Marshal.ReleaseComObject(sboRecordset);
            }
        }

        /// <summary>
        /// HANA is taken from the connection settings. For SQL Server, the first two characters of
        /// SERVERPROPERTY('productversion') pick the version. For example, 14.0.3456.2 gives 14 and
        /// dst_MSSQL2017. Any prefix not listed, such as 16 or 9., falls to dst_MSSQL2005.
        /// </summary>
        private static BoDataServerTypes GetDbServerType()
        {
            if (Connection.Instance.ConnectionParameter.DbServerType == DbServerType.HANADB)
                return BoDataServerTypes.dst_HANADB;
            var strVersion = Connection.Instance.SqlExecuteScalar<string>($"SELECT SERVERPROPERTY('productversion')");

            var strServerVerision = strVersion.Substring(0, 2);
            switch (strServerVerision)
            {
                case "15":
                    return BoDataServerTypes.dst_MSSQL2019;
                case "14":
                    return BoDataServerTypes.dst_MSSQL2017;
                case "13":
                    return BoDataServerTypes.dst_MSSQL2016;
                case "12":
                    return BoDataServerTypes.dst_MSSQL2014;
                case "11":
                    return BoDataServerTypes.dst_MSSQL2012;
                case "10":
                    return BoDataServerTypes.dst_MSSQL2008;
                default:
                    return BoDataServerTypes.dst_MSSQL2005;
            }
        }

        /// <summary>
        /// Sets the flag, commits any transaction still open on the UI company, and only then
        /// starts a new one.
        /// </summary>
        public static void StartTransaction()
        {
            InTransaction = true;
            if (SboCompanyFromUi.InTransaction) SboCompanyFromUi.EndTransaction(BoWfTransOpt.wf_Commit);
            StartTransaction(SboCompanyFromUi);
        }

        private static void StartTransaction(Company pSboCompany)
        {
            pSboCompany.StartTransaction();
        }

        /// <summary>
        /// Clears the flag even when the UI company has no open transaction, then ends an open one
        /// with the given commit or rollback option.
        /// </summary>
        public static void EndTransaction(BoWfTransOpt pTrans)
        {
            InTransaction = false;
            if (SboCompanyFromUi.InTransaction) SboCompanyFromUi.EndTransaction(pTrans);
        }

        /// <summary>
        /// Set by StartTransaction and cleared by EndTransaction, separately from the company's own
        /// InTransaction.
        /// </summary>
        public static bool InTransaction { get; private set; }
    }
}
