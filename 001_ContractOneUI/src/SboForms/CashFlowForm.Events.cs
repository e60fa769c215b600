#nullable enable
using System.Collections.Generic;
using ContractOne.Common.Helpers;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.StoreProcedures;
using ContractOne.DI.Settings.Services;
using Obberel.UI;

namespace ContractOne.UI.SboForms
{
    /// <summary>
    /// Created once at start: follows the client's cash flow form (and the branch selection it
    /// opens) through the client's item events, and its progress bar events while a load runs.
    /// </summary>
    public partial class CashFlowForm
    {
        public CashFlowForm()
        {
            _application = ApplicationSAP.GetInstance().SAPApp;
            _companyDb = Program.GetCompanyDb();
            _percCalculator = new PercentageCalculator();
            _companySourceService = AppContractOneKernel.Resolve<ICompanySourceService>(this);
            _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
            CompanySourceIds = new List<CashFlowCompanySourceId>();

            _application.ItemEvent += SAPApp_ItemEvent;
        }
    }
}
