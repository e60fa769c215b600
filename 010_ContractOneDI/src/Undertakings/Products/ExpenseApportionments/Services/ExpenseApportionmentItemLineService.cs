/*
 * Reads, builds and changes the status of expense apportionment item lines through the
 * DBContractOne entity factory and TableQuery objects. GetAppItemLines loads the lines of one item
 * together with the contract's card code and name and the linked measurement id, then hands each
 * line entity its own row again. CreateExpAppItemLine maps a contract-line row onto a new, unsaved
 * line. CloseLine and ProvisionLine load a line by key, set its status and measurement link, and
 * write it back. IsStatus answers a status check with a query that returns only the Id column.
 */
using System;
using ContractOne.DI.Contracts;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    public class ExpenseApportionmentItemLineService : IExpenseApportionmentItemLineService
    {
        /// <summary>
        /// Replaced on every CreateExpAppItemLine call, so it only ever holds the helper for the
        /// last row mapped on this instance.
        /// </summary>
        IDataRowHelper _dataRowHelper;
        #region public methods
        public List<ExpenseApportionmentItemLine> GetAppItemLines(int appItemId)
        {
            var appItemLine = DBContractOne.CreateObject<ExpenseApportionmentItemLine>();
            var contract = DBContractOne.CreateObject<Contract>();
            var measLine = DBContractOne.CreateObject<MeasurementLine>();
            var qry = new TableQuery(appItemLine, true, "T0");
            var joinCon = new TableQuery(contract, false, "T1");
            var joinMeasLine = new TableQuery(measLine, false, "T2");
            qry.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            qry.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            qry.Fields.Add(measLine.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            // Matches the line's ContractId to the contract's Id; unlike the measurement join it
            // sets no RelationShip, so it keeps the Join's default kind.
            qry.Joins.Add(new Join(joinCon,
                new WhereCollection()
                {
                    new QueryParam(appItemLine
                        .Collumns[ExpenseApportionmentItemLine.FieldsName.ContractId])
                    {Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])}
                }));
            // A left join keeps lines that have no measurement line yet, such as lines not yet
            // closed or provisioned, and their MeasurementId then comes back empty.
            qry.Joins.Add(new Join(joinMeasLine, new WhereCollection() { new QueryParam(appItemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.MeasurementLineId])
                    {Value1Column = new QueryParam(measLine.Collumns[MeasurementLine.FieldsName.Id])}})
            { RelationShip = eJoinRelationShip.LeftJoin });
            qry.Where.Add(new QueryParam(appItemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ExpenseApportionmentItemId],appItemId));
            var dt = appItemLine.GetData(qry);
            // FillCollection builds one entity per row, and FillAppItemLinesBy then gives each
            // entity its matching row a second time through FillByDataRow.
            var appLinesColl = appItemLine.FillCollection<ExpenseApportionmentItemLine>(dt.Rows);
            FillAppItemLinesBy(appLinesColl, dt);
            return appLinesColl;
        }
        /// <summary>
        /// True only when a line with this id has exactly this status, so an unknown id and any
        /// other status both give false.
        /// </summary>
        public bool IsStatus(int id, ExpenseApportionmentStatusEnum status)
        {
            var appItemLine = DBContractOne.CreateObject<ExpenseApportionmentItemLine>();
            var qry = new TableQuery(appItemLine, false);
            qry.Fields.Add(appItemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Id]);
            qry.Where.Add(new QueryParam(appItemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Id],id));
            qry.Where.Add(new QueryParam(appItemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Status], status));
            var dt = appItemLine.GetData(qry);
            return (dt.Rows.Count > 0);
        }
        #endregion
        #region private methods
        private void FillAppItemLinesBy(List<ExpenseApportionmentItemLine> appItemLines, DataTable dt)
        {
            // Rows are matched to entities by Id: a row with no matching entity is skipped by the
            // null-conditional, and Field<int> throws if a row's Id is DBNull.
            foreach (DataRow row in dt.Rows)
                appItemLines.FirstOrDefault(itemLine => itemLine.Id.Equals(row.Field<int>(ExpenseApportionmentItemLine.FieldsName.Id)))?.FillByDataRow(row);
        }
        /// <summary>
        /// The row needs contract-line columns plus the contract's CardCode and CardName; for
        /// example, a row with ContractId 7 and Id 12 gives a line with ContractId 7 and
        /// ContractLineId 12, since the row's Id is the contract line's id, not the new line's.
        /// </summary>
        public ExpenseApportionmentItemLine CreateExpAppItemLine(DataRow row)
        {
            _dataRowHelper = new DataRowHelper(row);
            var appItemLine = DBContractOne.CreateObject<ExpenseApportionmentItemLine>();
            appItemLine.ContractId = _dataRowHelper.GetValue<int>(ContractLineAbstract.FieldsName.ContractId);
            appItemLine.ContractLineId = _dataRowHelper.GetValue<int>(ContractLineAbstract.FieldsName.Id);
            appItemLine.CardCode = _dataRowHelper.GetValue<string>(Contract.FieldsName.CardCode);
            appItemLine.CardName = _dataRowHelper.GetValue<string>(Contract.FieldsName.CardName);
            return appItemLine;
        }
        public ExpenseApportionmentItemLine CloseLine(int expAppItemLineId, MeasurementLine msrLine)
        {
            var apLine = DBContractOne.GetByKey<ExpenseApportionmentItemLine>(expAppItemLineId);
            apLine.StatusEnum = ExpenseApportionmentStatusEnum.Closed;
            // Closing links the line to the measurement line that closes it.
            apLine.MeasurementLineId = msrLine.Id;
            // The state is marked modified before Update, the same order every update in these
            // services uses.
            apLine.SetModifyState();
            apLine.Update();
            return apLine;
        }

        public ExpenseApportionmentItemLine ProvisionLine(int expAppItemLineId, MeasurementLine msrLine)
        {
            var apLine = DBContractOne.GetByKey<ExpenseApportionmentItemLine>(expAppItemLineId);
            // Auto logging is switched off before any change is made, so it is off for this
            // update; CloseLine leaves it as it is.
            apLine.SetAutoLog(false);
            apLine.StatusEnum = ExpenseApportionmentStatusEnum.Provisioned;
            apLine.MeasurementLineId = msrLine.Id;
            apLine.SetModifyState();
            apLine.Update();
            return apLine;
        }
        #endregion



    }
}
