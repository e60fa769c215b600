/*
 * Builds the provision listing of measurements. GetMeasurementProvisions joins each measurement
 * with its contract, classification, company source and status rows, applies fixed rules plus the
 * optional filters, and fills MeasurementProvision objects directly, using column aliases and
 * constant placeholder columns. Each call creates its own query objects. IsWTLiable is a separate
 * lookup that reads one item flag from the company database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.Framework;

namespace ContractOne.Infra.Provisions
{
    public class MeasurementProvisionRepository : DI.Provisions.Repositories.IMeasurementProvisionRepository
    {
        /// <summary>
        /// Used as the value that a measurement's PurchaseOrderId must differ from, so only
        /// measurements with a purchase order are listed.
        /// </summary>
        private const int ZERO = 0;

        /// <summary>
        /// Requires filters.DateType to be set and to name a Measurement column, even when no dates
        /// are given; otherwise it throws after the other conditions have been built.
        /// </summary>
        public List<MeasurementProvision> GetMeasurementProvisions(IProvisionFilter filters)
        {
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            Contract contract = DBContractOne.CreateObject<Contract>();
            Classification classification = DBContractOne.CreateObject<Classification>();
            CompanySource bpl = DBContractOne.CreateObject<CompanySource>();
            MeasurementStatus measurementStatus = DBContractOne.CreateObject<MeasurementStatus>();
            // Two separate MeasurementStatusInvoice instances are needed because the same status
            // table is joined twice, once for the purchase-order status and once for the invoice
            // status, each under its own alias.
            MeasurementStatusInvoice measurementStatusInvoice1 = DBContractOne.CreateObject<MeasurementStatusInvoice>();
            MeasurementStatusInvoice measurementStatusInvoice2 = DBContractOne.CreateObject<MeasurementStatusInvoice>();

            // The T0 to T6 aliases keep the seven tables apart in the generated SQL, which matters
            // most for the two joins on the same status table.
            TableQuery tbQry = new TableQuery(measurement, false, "T0");
            TableQuery tbQryContract = new TableQuery(contract, false, "T1");
            TableQuery tbQryClassification = new TableQuery(classification, false, "T2");
            TableQuery tbQryBpl = new TableQuery(bpl, false, "T3");
            TableQuery tbQryMeasurementStatus = new TableQuery(measurementStatus, false, "T4");
            TableQuery tbQryMeasurementStatusInvoice1 = new TableQuery(measurementStatusInvoice1, false, "T5");
            TableQuery tbQryMeasurementStatusInvoice2 = new TableQuery(measurementStatusInvoice2, false, "T6");

            // Distinct removes duplicate rows that the joins could otherwise produce for one
            // measurement.
            tbQry.Distinct = true;

            // The aliases rename the ID and Description columns of the three status tables to
            // MeasurementProvision field names, so FillCollection can place each status in its own
            // property instead of mixing up the identically named columns.
            measurementStatus.Collumns[MeasurementStatus.FieldsName.ID].Alias = MeasurementProvision.FieldsName.StatusId;
            measurementStatus.Collumns[MeasurementStatus.FieldsName.Description].Alias = MeasurementProvision.FieldsName.StatusIdDesc;
            measurementStatusInvoice1.Collumns[MeasurementStatusInvoice.FieldsName.ID].Alias = MeasurementProvision.FieldsName.StatusPurchaseOrderId;
            measurementStatusInvoice1.Collumns[MeasurementStatusInvoice.FieldsName.Description].Alias = MeasurementProvision.FieldsName.StatusPurchaseOrderIdDesc;
            measurementStatusInvoice2.Collumns[MeasurementStatusInvoice.FieldsName.ID].Alias = MeasurementProvision.FieldsName.StatusInvoiceId;
            measurementStatusInvoice2.Collumns[MeasurementStatusInvoice.FieldsName.Description].Alias = MeasurementProvision.FieldsName.StatusInvoiceIdDesc;

            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.CompanyId]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.ContractId]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.CardCode]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.CardName]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.SequenceNumber]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.PurchaseOrderId]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.DocEntry]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.DateAdd]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.DueDate]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.TaxTotal]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.DiscTotal]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.DocTotal]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.ValueProvision]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.Currency]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.ReferenceDateInitial]);
            tbQry.Fields.Add(measurement.Collumns[Measurement.FieldsName.ReferenceDateFinal]);
            tbQry.Fields.Add(measurementStatus.Collumns[MeasurementStatus.FieldsName.ID]);
            tbQry.Fields.Add(measurementStatus.Collumns[MeasurementStatus.FieldsName.Description]);
            tbQry.Fields.Add(measurementStatusInvoice1.Collumns[MeasurementStatusInvoice.FieldsName.ID]);
            tbQry.Fields.Add(measurementStatusInvoice1.Collumns[MeasurementStatusInvoice.FieldsName.Description]);
            tbQry.Fields.Add(measurementStatusInvoice2.Collumns[MeasurementStatusInvoice.FieldsName.ID]);
            tbQry.Fields.Add(measurementStatusInvoice2.Collumns[MeasurementStatusInvoice.FieldsName.Description]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            tbQry.Fields.Add(bpl.Collumns[CompanySource.FieldsName.BusinessPlaceId]);

            // Adds constant columns so that every MeasurementProvision field the result type
            // expects has a column, even though the joined tables have no such data.
            AddMeasurementProvisionCompletionFields(tbQry);

            // These four joins do not set RelationShip and use the Join default, while the two
            // invoice-status joins below are marked Left.
            tbQry.Joins.Add(new Join(tbQryContract, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
            tbQry.Joins.Add(new Join(tbQryClassification, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })));
            tbQry.Joins.Add(new Join(tbQryBpl, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.CompanyId]) { Value1Column = new QueryParam(bpl.Collumns[CompanySource.FieldsName.Id]) })));
            tbQry.Joins.Add(new Join(tbQryMeasurementStatus, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId]) { Value1Column = new QueryParam(measurementStatus.Collumns[MeasurementStatus.FieldsName.ID]) })));
            // The Left join keeps a measurement in the result when it has no purchase-order
            // status; the aliased status columns are then null.
            tbQry.Joins.Add(new Join(tbQryMeasurementStatusInvoice1, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusPurchaseOrderId]) { Value1Column = new QueryParam(measurementStatusInvoice1.Collumns[MeasurementStatusInvoice.FieldsName.ID]) }))
            {
                RelationShip = eJoinRelationShip.Left
            });
            tbQry.Joins.Add(new Join(tbQryMeasurementStatusInvoice2, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusInvoiceId]) { Value1Column = new QueryParam(measurementStatusInvoice2.Collumns[MeasurementStatusInvoice.FieldsName.ID]) }))
            {
                RelationShip = eJoinRelationShip.Left
            });

            // Conditions added to Where are combined, so every row must satisfy all of them
            // together with any optional filter below.
            tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.PurchaseOrderId], eCondition.Diferent, ZERO));
            // Unlike the optional filters, this status condition is always added, so a
            // MeasurementStatus of zero matches only measurements whose status is zero.
            tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, filters.MeasurementStatus));
            tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.SourceId], eCondition.Equal, MeasurementSourceEnum.Medicao));
            // CreatedBy is compared with LessThan, so this depends on the numeric order of
            // SourceApplicationEnum values: measurements of the add-on (and of no application) are kept.
            tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.CreatedBy], eCondition.LessThan, SourceApplicationEnum.ContractWeb));
            // Only active provider contracts qualify, whatever the other filters say.
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equal, ContractStatusEnum.Active));
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equal, ContractTypeEnum.Provider));

            // Zero, negative or empty filter values mean "no filter" for business place, card
            // code, contract and payment method.
            if (filters.BplId > 0)
                tbQry.Where.Add(new QueryParam(bpl.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

            if (!string.IsNullOrEmpty(filters.CardCode))
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (filters.ContractId > decimal.Zero)
                tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], filters.ContractId));

            // The payment method is tested on the measurement's own column, while the card code
            // above is tested on the contract.
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tbQry.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            if (string.IsNullOrEmpty(filters.DateType))
                throw new Exception("Tipo de data não informado");

            // DateTime.MinValue marks an unset bound. Both bounds set gives a Between range, only
            // the start gives a lower bound, only the end gives an upper bound, and neither adds
            // no date condition. FirstHour and LastHour are applied to the start and end bounds.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQry.Where.Add(new QueryParam(measurement.Collumns[filters.DateType], eCondition.Between,
                    filters.StartDate.FirstHour(), filters.EndDate.LastHour()));

            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tbQry.Where.Add(new QueryParam(measurement.Collumns[filters.DateType], eCondition.GreaterEqualThan, filters.StartDate.FirstHour()));

            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQry.Where.Add(new QueryParam(measurement.Collumns[filters.DateType], eCondition.LessEqualThan, filters.EndDate.LastHour()));

            // Newest measurements come first, ordered by descending Id.
            tbQry.OrderBy.Add(new OrderBy(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]), eOrder.Desc));

            // The query is run through the measurement entity but mapped into
            // MeasurementProvision, which depends on the aliases and placeholder columns set
            // above.
            return measurement.FillCollection<MeasurementProvision>(tbQry);
        }

        /// <summary>
        /// Each field is Fixed, so its Value is emitted as a constant column. Serial gets 0, and
        /// the text fields get two quote characters, an empty SQL string literal rather than an
        /// empty C# string.
        /// </summary>
        private void AddMeasurementProvisionCompletionFields(TableQuery tbQry)
        {
            tbQry.Fields.Add(new TableAdapterField(MeasurementProvision.FieldsName.Serial, null, DbType.Int32) { FieldType = eFieldType.Fixed, Value = 0m });
            tbQry.Fields.Add(new TableAdapterField(MeasurementProvision.FieldsName.SeriesStr, null, DbType.String) { FieldType = eFieldType.Fixed, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(MeasurementProvision.FieldsName.Model, null, DbType.String) { FieldType = eFieldType.Fixed, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(MeasurementProvision.FieldsName.ModelDesc, null, DbType.String) { DbType=System.Data.DbType.String, FieldType = eFieldType.Fixed, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(MeasurementProvision.FieldsName.U_ChaveAcesso, null, DbType.String) { DbType= System.Data.DbType.String, FieldType = eFieldType.Fixed, Value = "''" });
        }

        /// <summary>
        /// Compares with string.Equals, which is case-sensitive; a null dateType gives false.
        /// </summary>
        private bool IsDateTypeDueDate(string dateType)
        {
            return Measurement.FieldsName.DueDate.Equals(dateType);
        }

        /// <summary>
        /// Looks up the item by ItemCode and reads its WTLiable column. It throws when no item has
        /// that code, and returns true only when the stored value is exactly "Y"; any other value,
        /// null included, gives false.
        /// </summary>
        public bool IsWTLiable(string itemCode)
        {
            // The Item is bound to the company database from the shared connection parameters, not
            // created through DBContractOne like the other entities.
            Item item = new Item(Connection.Instance.ConnectionParameter.CompanyDb);
            TableQuery tbQry = new TableQuery(item, false, "T0");

            // The raw WTLiable column is aliased to StringColumn, so the single value can be read
            // back through the generic TableAdapterString type.
            tbQry.Fields.Add(new TableAdapterField("WTLiable", null, DbType.String) { Alias = TableAdapterString.FieldsName.StringColumn });
            tbQry.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItemCode], itemCode));

            TableAdapterString column = item.FillCollection<TableAdapterString>(tbQry).FirstOrDefault();
            if (column == null) throw new Exception("Não foi possível encontrar item com código " + itemCode);

            return "Y".Equals(column.StringColumn);
        }
    }
}
