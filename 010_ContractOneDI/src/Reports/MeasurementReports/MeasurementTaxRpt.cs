/*
 * Builds the tax lines of one measurement for a report. MeasurementTaxRptService.GetReportTable
 * queries tax rows joined to their measurement and filtered by the parameter's measurement id,
 * returning a DataTable. FillReports checks the parameter type, calls GetReportTable, and maps
 * each row into a MeasurementTaxRpt by the names in its FieldsName struct.
 */
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Measurements;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Reports.MeasurementReports
{
    public class MeasurementTaxRpt : IReportModel
    {
        public int MeasurementId { get; set; }
        public int ContractTaxId { get; set; }
        public string WtName { get; set; }
        public decimal Rate { get; set; }
        public decimal TaxSum { get; set; }

        public MeasurementTaxRpt()
        {

        }
        /// <summary>
        /// These names are used as column keys when rows are read, so they must match the column
        /// names the tax query returns.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ContractTaxId = "ContractTaxId";
            public static readonly string WtName = "WtName";
            public static readonly string Rate = "Rate";
            public static readonly string TaxSum = "TaxSum";
        }
    }

    public class MeasurementTaxRptService : IReportService
    {
        /// <summary>
        /// Selects five tax columns from MeasurementTax (alias T1), joined to Measurement (alias
        /// T0) where the tax MeasurementId equals the measurement Id. Only rows whose MeasurementId
        /// equals msrParam.MeasurementID are kept, so an id with no taxes gives an empty table.
        /// </summary>
        public DataTable GetReportTable(MeasurementRptParam msrParam)
        {
            MeasurementTax _MeasurementTax = Factory.DBContractOne.CreateObject<MeasurementTax>();
            Measurement _Measurement = Factory.DBContractOne.CreateObject<Measurement>();

            var _TbqMeasurementTax = new TableQuery(_MeasurementTax, false, "T1");
            var _TbqMeasurement = new TableQuery(_Measurement, false, "T0");

            _TbqMeasurementTax.Fields.Add(_MeasurementTax.Collumns[MeasurementTax.FieldsName.MeasurementId]);
            _TbqMeasurementTax.Fields.Add(_MeasurementTax.Collumns[MeasurementTax.FieldsName.ContractTaxId]);
            _TbqMeasurementTax.Fields.Add(_MeasurementTax.Collumns[MeasurementTax.FieldsName.WtName]);
            _TbqMeasurementTax.Fields.Add(_MeasurementTax.Collumns[MeasurementTax.FieldsName.Rate]);
            _TbqMeasurementTax.Fields.Add(_MeasurementTax.Collumns[MeasurementTax.FieldsName.TaxSum]);

            var _JoinParam = new QueryParam(_MeasurementTax.Collumns[MeasurementTax.FieldsName.MeasurementId]);
            _JoinParam.Value1Column = new QueryParam(_Measurement.Collumns[Measurement.FieldsName.Id]);

            _TbqMeasurementTax.Joins.Add(new Join(_TbqMeasurement, new WhereCollection(_JoinParam)));

            _TbqMeasurementTax.Where.Add(new QueryParam(_MeasurementTax.Collumns[MeasurementTax.FieldsName.MeasurementId], msrParam.MeasurementID));

            string _sql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetSelectStatment(_TbqMeasurementTax).Item1;
            var rpt = _MeasurementTax.GetData(_TbqMeasurementTax);

            return rpt;
        }

        /// <summary>
        /// A null parameter or one of another type fails the is check and throws. The list is built
        /// as MeasurementTaxRpt, so the as cast returns null for any TT other than
        /// MeasurementTaxRpt.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            if (!(parameter is MeasurementRptParam)) throw new Exception("Parâmetro não é do tipo de relatório de medição");

            var msrParams = parameter as MeasurementRptParam;
            var dtTaxes = this.GetReportTable(msrParams);

            var lstReport = new List<MeasurementTaxRpt>();

            foreach (DataRow dr in dtTaxes.Rows)
            {
                // Values are read by column name through DataRowHelper; each of the five fields is
                // taken from the same-named column of the row.
                var row = new DataRowHelper(dr);
                var rpt = new MeasurementTaxRpt();

                rpt.MeasurementId = row.GetValue<int>(MeasurementTaxRpt.FieldsName.MeasurementId);
                rpt.ContractTaxId = row.GetValue<int>(MeasurementTaxRpt.FieldsName.ContractTaxId);
                rpt.WtName = row.GetValue<string>(MeasurementTaxRpt.FieldsName.WtName);
                rpt.Rate = row.GetValue<decimal>(MeasurementTaxRpt.FieldsName.Rate);
                rpt.TaxSum = row.GetValue<decimal>(MeasurementTaxRpt.FieldsName.TaxSum);
                lstReport.Add(rpt);
            }

            return lstReport as IList<TT>;
        }
    }
}
