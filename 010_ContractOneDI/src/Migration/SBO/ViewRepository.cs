/*
 * Creates a database view by running caller-supplied SQL through a DI recordset, but only when no
 * view of that name is found. The existence check uses SqlFormat.ExistViewQuery with the company
 * database, so it follows the active back end, while the create text runs exactly as given.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using SAPbobsCOM;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO;

public class ViewRepository : IViewRepository
{
    private ISboRepository _sboRepository;

    public ViewRepository()
    {
        _sboRepository = new SboRepository();
    }

    public void Create(string viewName, string view)
    {
        // A view that already exists is left as it is, even if its definition differs from this
        // text.
        if (!Exist(viewName))
        {
            var rec = _sboRepository.CreateDocument<Recordset>(BoObjectTypes.BoRecordset);
            try
            {
                rec.DoQuery(view);
            }
            finally
            {
                // Runs in finally, so the recordset is handed to ReleaseCom whether DoQuery
                // succeeds or throws.
                rec.ReleaseCom();
            }
        }
    }
    public bool Exist(string viewName)
    {
        var companyDb = _sboRepository.Company.CompanyDB;
        var query = SqlFormat.ExistViewQuery(companyDb, viewName);
        var rec = _sboRepository.CreateDocument<Recordset>(BoObjectTypes.BoRecordset);
        try
        {
            rec.DoQuery(query);

            // Any row at all counts as existing; on HANA the name was uppercased before matching.
            return rec.RecordCount > 0;
        }
        finally
        {
            rec.ReleaseCom();
        }
    }
}
