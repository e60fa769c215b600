/*
 * Reads and writes number-series records through the static DBContractOne helpers and through
 * instance methods on the records themselves. Lookups by company and usage build an
 * Obberel.DI.TableQuery with filters on the record's column map. GetSerieByUsage never returns
 * null. IsOrderDocNumberSerieInUse looks for a different record that has the same series, usage
 * and company. Add and Update save the record, then set its state to New.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.DI.Settings.Repositories;

namespace ContractOne.Infra.Settings
{
    /// <summary>
    /// Repository for number series keyed by company and usage, over the DBContractOne factory and
    /// Obberel.DI table queries.
    /// </summary>
    public class OrderDocumentNumberSerieRepository : IOrderDocumentNumberSerieRepository
    {
        public List<OrderDocumentNumberSerie> GetAll()
        {
            return DBContractOne.GetAll<OrderDocumentNumberSerie>([]);
        }

        public OrderDocumentNumberSerie GetByKey(int id)
        {
            return DBContractOne.GetByKey<OrderDocumentNumberSerie>(id);
        }

        public OrderDocumentNumberSerie GetSerieByUsage(int companySouceId, int usageId)
        {
            var orderDocumentNumberSerie = DBContractOne.CreateObject<OrderDocumentNumberSerie>();
            var tableQuery = new Obberel.DI.TableQuery(orderDocumentNumberSerie, false);
            tableQuery.Where.Add(new Obberel.DI.QueryParam(orderDocumentNumberSerie.Collumns[OrderDocumentNumberSerie.FieldsName.CompanyId], companySouceId));
            tableQuery.Where.Add(new Obberel.DI.QueryParam(orderDocumentNumberSerie.Collumns[OrderDocumentNumberSerie.FieldsName.UsageId], usageId));

            var result = orderDocumentNumberSerie.FillCollection<OrderDocumentNumberSerie>(tableQuery);

            // When no row matches, the blank instance created at the start is returned, so callers
            // get an object with unset fields and cannot test for null to detect a missing series.
            return result.FirstOrDefault() ?? orderDocumentNumberSerie;
        }

        public bool IsOrderDocNumberSerieInUse(OrderDocumentNumberSerie orderDocumentNumberSerie)
        {
            var instance = DBContractOne.CreateObject<OrderDocumentNumberSerie>();
            var tableQuery = new Obberel.DI.TableQuery(instance, false, "T0");
            // The alias makes the selected Series column land in TableAdapterInt's IntColumn when
            // rows are filled below.
            instance.Collumns[OrderDocumentNumberSerie.FieldsName.Series].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;
            tableQuery.Fields.Add(instance.Collumns[OrderDocumentNumberSerie.FieldsName.Series]);

            tableQuery.Where.Add(new Obberel.DI.QueryParam(instance.Collumns[OrderDocumentNumberSerie.FieldsName.Series], orderDocumentNumberSerie.Series));
            tableQuery.Where.Add(new Obberel.DI.QueryParam(instance.Collumns[OrderDocumentNumberSerie.FieldsName.UsageId], orderDocumentNumberSerie.UsageId));
            tableQuery.Where.Add(new Obberel.DI.QueryParam(instance.Collumns[OrderDocumentNumberSerie.FieldsName.CompanyId], orderDocumentNumberSerie.CompanyId));
            // Excluding the record's own Id means an existing record is not counted as a conflict
            // with itself. For example, editing Id 5 with series 10 only finds rows with series 10
            // whose Id is not 5.
            tableQuery.Where.Add(new Obberel.DI.QueryParam(instance.Collumns[OrderDocumentNumberSerie.FieldsName.Id], Obberel.DI.eCondition.Different, orderDocumentNumberSerie.Id));

            var result = instance.FillCollection<AdapterHelper.TableAdapterInt>(tableQuery);
            // Any matching row means the series is already in use. No rows gives false.
            return result.Any();
        }

        public void Add(OrderDocumentNumberSerie orderDocumentNumberSerie)
        {
            orderDocumentNumberSerie.Add();
            // The state is set to New after the insert returns, so the object leaves this method
            // marked New whatever state Add left it in.
            orderDocumentNumberSerie.StateRecord = Obberel.DI.eState.New;
        }

        public void Update(OrderDocumentNumberSerie orderDocumentNumberSerie)
        {
            orderDocumentNumberSerie.Update();
            // Same reset as in Add, applied after the update call.
            orderDocumentNumberSerie.StateRecord = Obberel.DI.eState.New;
        }

        public void Delete(OrderDocumentNumberSerie orderDocumentNumberSerie)
        {
            orderDocumentNumberSerie.Remove();
        }

        public void SaveLines(List<OrderDocumentNumberSerie> documentNumberSeries)
        {
            DBContractOne.SaveLines(documentNumberSeries);
        }
    }
}
