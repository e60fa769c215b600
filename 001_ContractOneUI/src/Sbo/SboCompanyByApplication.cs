/*
 * Supplies a connected SAP Business One DI API company, cached in a field and rebuilt when it is
 * missing or disconnected. Reading LoggedSboCompany first takes the DI company of the running UI
 * application, and calls GetConnection only when that object is not connected or the lookup
 * throws. GetConnection logs a new company in through the UI login context and shares a failure
 * counter with the getter, which resets it on each read. Invalidate disconnects and drops the
 * cached company.
 */
using ContractOne.Domain.Integrity;
using Obberel.UI;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using Company = SAPbobsCOM.Company;
using CompanyClass = SAPbobsCOM.CompanyClass;
using Application = SAPbouiCOM.Application;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.UI.Sbo
{
    public class SboCompanyByApplication : ISboCompany<Company>
    {
        private Company _company;
        private const int MaximoReconexao = 3;
        /// <summary>
        /// Failures counted by GetConnection across its rounds; the getter sets it back to zero on
        /// every read.
        /// </summary>
        private int _nrTentativaReconexao; 
        public Company LoggedSboCompany
        {
            get
            {
                try
                {
                    _nrTentativaReconexao = 0;
                    if (_company == null)
                    {
                        _company = ApplicationSAP.GetInstance().SAPApp.Company.GetDICompany() as Company;
                    }

                    if (_company != null && !_company.Connected)
                    {
                        _company = GetConnection();
                    }

                    return _company;
                }
                catch (Exception)
                {
                    // If GetConnection already threw after using up the budget, the counter is
                    // above the limit and that exception is rethrown.
                    if (_nrTentativaReconexao >= MaximoReconexao) throw;
                    _company = GetConnection();
                    return _company;
                }
            }
        }

        private Company GetConnection()
        {
            var connectionAttempts = 1;
            // The counter starts at 0. Failed rounds raise it to 1, 2 and 3 and the loop goes on.
            // The fourth failure makes it 4, above MaximoReconexao, and the catch throws, so at
            // most four rounds run.
            while (_nrTentativaReconexao <= MaximoReconexao && connectionAttempts != 0)
            {
                try
                {
                    var company = new CompanyClass();
                    var cookie = company.GetContextCookie();
                    var application = GetApplication(false);
                    var connString = application.Company.GetConnectionContext(cookie);
                    // The login context must be set before Connect, which returns 0 on success.
                    company.SetSboLoginContext(connString);
                    connectionAttempts = company.Connect();
                    

                    if (connectionAttempts == 0)
                    {
                        return company;
                    }

                    // The first try failed, so that object is released and the same steps are
                    // repeated against a UI application attached anew.
                    company.ReleaseCom();
                    company = new CompanyClass();
                    cookie = company.GetContextCookie();
                    application = GetApplication(true);
                    connString = application.Company.GetConnectionContext(cookie);
                    company.SetSboLoginContext(connString);

                    connectionAttempts = company.Connect();
                    if (connectionAttempts != 0)
                    {
                        var message = company.GetLastErrorCode() + " - " + company.GetLastErrorDescription();
                        company.ReleaseCom();
                        throw new Exception(message);
                    }

                    return company;
                }
                catch (Exception e)
                {
                    _nrTentativaReconexao += 1;
                    if (_nrTentativaReconexao > MaximoReconexao) throw new Exception("Erro [" + e.Message + "] ao reconectar com a company DI");
                }
            }

            return null;
        }

        /// <summary>
        /// With renew true, a new SboGuiApi is connected and its application is returned. The first
        /// command-line argument, when present, replaces the built-in connection string.
        /// </summary>
        private Application GetApplication(bool renew)
        {
            if (!renew)
            {
                return ApplicationSAP.GetInstance().SAPApp;
            }
            else
            {
                SboGuiApi guiApi = new SboGuiApiClass();
                string sConnectionString = "0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056";

                if (System.Environment.GetCommandLineArgs().Length > 1)
                    sConnectionString = System.Environment.GetCommandLineArgs().GetValue(1).ToString();

                guiApi.Connect(sConnectionString);
                var app = guiApi.GetApplication(-1);

                return app;
            }
        }
        

        /// <summary>
        /// Only a connected company is disconnected and cleared. A disconnected one stays cached,
        /// and the next read reconnects it.
        /// </summary>
        public void Invalidate()
        {
            
            if (_company == null) return;
            if (!_company.Connected) return;

            _company.Disconnect();
            _company = null;

        }
    }
}
