using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// What the screen tests share: a form's controls found by name or listed, the add-on's UI let run a while, and
    /// statements on the company database with their values passed as parameters (Marker(n) stands for the n-th).
    /// </summary>
    internal static class ScreenTestHelpers
    {
        internal static Control Find(Control form, string name) => form.Controls.Find(name, true).Single();

        internal static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        internal static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Typing into a row's cell through its editor and leaving it.</summary>
        internal static void TypeCell(DevExpress.XtraGrid.Views.Grid.GridView view, int row, string field, object value)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
            Pump(50);
        }

        /// <summary>
        /// A customer contract of C0001 with one MAT001 line (warehouse 01, one monthly instalment), added through the contract
        /// service as its screen adds it, on a company row of its own; its sales classification lets a sales order go to delivery.
        /// </summary>
        internal static Contract AddMaterialContract(string tag, int companyId, int quantity, decimal price)
        {
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", companyId, tag);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = tag; classification.TypeEnum = ClassificationTypeEnum.Sale; classification.AllowInsertSalesOrderToDelivery = true;
            classification.Add();
            var contract = DBContractOne.CreateObject<Contract>();
            contract.CardCode = "C0001"; contract.CardName = "Loja Alfa Ltda"; contract.ContractTypeEnum = ContractTypeEnum.Customer; contract.ClassificationId = classification.Id;
            contract.AlternateNumber = tag; contract.Currency = "R$"; contract.GroupNum = 1; contract.CompanyId = companyId; contract.DateStart = DateTime.Today; contract.DateEnd = contract.DateConclusion = DateTime.Today.AddMonths(12);
            contract.Lines.Add(new ContractLine
            {
                LineNum = 1, ItemCode = "MAT001", ItemName = "Cimento 50kg", Quantity = quantity, PriceUnit = price, MeasureUnitId = "UN", UsageId = 9, WhsCode = "01",
                MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment, RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly,
                DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 1
            });
            contract.Lines[0].RefreshInstallments();
            contract.ValidFields(ContractOne.DI.Settings.Setting.GetSetting());
            AppContractOneKernel.Resolve<IContractService>(new object()).Add(contract);
            return contract;
        }

        internal static string Marker(int index) => SqlDialectFactory.Generator.ParameterMarker(index);

        internal static bool Execute(string sql, params object[] values) { Connection.Instance.SqlServerExecute(sql, Parameters(values)); return true; }

        internal static int Scalar(string sql, params object[] values) => Rows(sql, values).Select(Convert.ToInt32).FirstOrDefault();

        internal static List<object> Rows(string sql, params object[] values) =>
            Connection.Instance.SqlServerQuery(sql, Parameters(values)).Rows.Cast<DataRow>().Select(r => r[0]).ToList();

        internal static List<TableAdapterField> Parameters(object[] values) =>
            values.Select((v, i) => new TableAdapterField("p" + i, null, v is int ? DbType.Int32 : DbType.String)
            { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList();
    }
}
