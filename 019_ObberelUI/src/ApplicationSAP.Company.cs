namespace Obberel.UI
{
    public partial class ApplicationSAP
    {
        /// <summary>The DI API company of the client's company, for data work.</summary>
        public SAPbobsCOM.Company CompanySbo => (SAPbobsCOM.Company)SAPApp.Company.GetDICompany();
    }
}
