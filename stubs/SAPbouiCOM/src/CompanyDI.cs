// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;

namespace SAPbouiCOM
{
    public partial class Company
    {
        private SAPbobsCOM.Company _diCompany;

        /// <summary>
        /// The DI API company logged on as the client's user to the client's company: one for the
        /// client, connected on first use (again when it was disconnected) through the same login
        /// context an add-on gets from GetConnectionContext.
        /// </summary>
        public object GetDICompany()
        {
            if (_diCompany != null && _diCompany.Connected) return _diCompany;
            var company = new SAPbobsCOM.CompanyClass();
            company.SetSboLoginContext(GetConnectionContext(company.GetContextCookie()));
            if (company.Connect() != 0)
                throw new InvalidOperationException($"{company.GetLastErrorCode()} - {company.GetLastErrorDescription()}");
            _diCompany = company;
            return _diCompany;
        }
    }
}
