/*
 * Queries sale-report documents imported from ControlShop and the customer contracts they belong
 * to. Each method builds its own adapter and query, so no state is shared between calls.
 */
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Repositories;
using ContractOne.DI.Importations;

using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Factory;

namespace ContractOne.Infra.Undertakings.Products
{
  public class ControlShopImportationRepository : IControlShopImportationRepository
  {
    public List<DocumentSaleReport> GetDocumentsSaleReport(List<CompanySource> compSources, System.DateTime periodInitial, System.DateTime periodFinal, ImportStatusEnum status)
    {
      // Both bounds are normalized before they become the SaleDate range, so the caller can pass
      // plain dates.
      periodInitial = periodInitial.FirstHour();
      periodFinal = periodFinal.LastHour();
      var controlShop = DBContractOne.CreateObject<DocumentSaleReport>();
      var query = new TableQuery(controlShop, false);

      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.Source], ProductSaleReportSourceEnum.ControlShop));
      // The two values given with eCondition.Contains form the SaleDate range from periodInitial
      // to periodFinal.
      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.SaleDate], eCondition.Contains, periodInitial, periodFinal));

      // None means no status filter, so rows of every status are returned.
      if (!ImportStatusEnum.None.Equals(status))
      {
        query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.Status], status));
      }

      // Company sources go into their own WhereCollection with Relationship Or. A row therefore
      // matches when its CompanySourceId equals any listed source, while this group still combines
      // with the source, date and status filters above.
      var wheres = new WhereCollection();
      foreach (var compSource in compSources)
      {
        wheres.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.CompanySourceId], compSource.Id) { Relationship = eRelationship.Or });
      }
      query.Wheres.Add(wheres);

      return controlShop.FillCollection<DocumentSaleReport>(query);
    }

    public DocumentSaleReport GetLastDocument(int contractId, int storeId, System.DateTime date, ProductSaleReportSourceEnum source)
    {
      var controlShop = DBContractOne.CreateObject<DocumentSaleReport>();
      var query = new TableQuery(controlShop, false);

      // Top 1 together with the descending Id order picks the matching document with the highest
      // Id. FirstOrDefault below yields null when no document has that contract, store, exact sale
      // date and source.
      query.Top = 1;

      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.ContractId], contractId));
      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.StoreId], storeId));
      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.SaleDate], date));
      query.Where.Add(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.Source], source));
      query.OrderBy.Add(new OrderBy(new QueryParam(controlShop.Collumns[DocumentSaleReport.FieldsName.Id]), eOrder.DESC));

      return controlShop.FillCollection<DocumentSaleReport>(query).FirstOrDefault();
    }

    public DataTable GetContractIdQuery(int idLoja, int compSourceId)
    {
      var contract = DBContractOne.CreateObject<Contract>();
      // Only Id and ContractStatusId are selected, and the result comes back as a raw DataTable.
      // If several active customer contracts match the store and company, all of them are returned
      // and the caller must choose.
      var query = new TableQuery(contract, false, "T0");
      query.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
      query.Fields.Add(contract.Collumns[Contract.FieldsName.ContractStatusId]);
      query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
      query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
      // StoreId is compared as text, so the numeric store id is converted first; for example 42 is
      // sent as "42".
      query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.StoreId], idLoja.To<string>()));
      query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], compSourceId));

      return contract.GetData(query);
    }
  }
}
