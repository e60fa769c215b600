/*
 * Records, per measurement, the amount deducted from a contract down-payment document (DocEntry),
 * together with that document's balance and total. Rows are built from ContractDownPayment
 * objects: FillByContractDownPayment copies the shared values, and
 * CreateAndFillMeasurementDownPayByContractDownPay does this for a whole list. AssertPaySum keeps
 * the deduction within the balance. IsPaid and Sel are plain properties rather than table fields.
 * A query service reads every deduction for one document, joined with its measurement to bring
 * that measurement's status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Measurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementDownPayment : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private TableAdapterField m_PaidSum = new TableAdapterField(FieldsName.PaidSum, FieldsDescription.PaidSum, DbType.Decimal, 16, 6);
        private TableAdapterField m_Balance = new TableAdapterField(FieldsName.Balance, FieldsDescription.Balance, DbType.Decimal, 16, 6);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 16, 6);
        private TableAdapterField m_MeasurId = new TableAdapterField(FieldsName.MeasurId, FieldsDescription.MeasurId, DbType.Int32);
        private TableAdapterField m_SequenceNumberMeasur = new TableAdapterField(FieldsName.SequenceNumberMeasur, FieldsDescription.SequenceNumberMeasur, DbType.Int32);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementDownPayment");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string PaidSum = "PaidSum";
            public static readonly string Balance = "Balance";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string MeasurId = "MeasurId";
            public static readonly string SequenceNumberMeasur = "SequenceNumberMeasur";
            /// <summary>
            /// IsPaid and Sel have names and descriptions but no TableAdapterField in this class;
            /// their properties below are ordinary auto-properties.
            /// </summary>
            public static readonly string IsPaid = "IsPaid";
            public static readonly string Sel = "Sel";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string DocEntry = "Documento de Entrada".i18n();
            public static readonly string PaidSum = "Total do pagamento".i18n();
            public static readonly string Balance = "Saldo".i18n();
            public static readonly string DocTotal = "Total do Adiantamento".i18n();
            public static readonly string MeasurId = "Medição".i18n();
            public static readonly string SequenceNumberMeasur = "Nº da Medição".i18n();
            public static readonly string IsPaid = "Pago".i18n();
            public static readonly string Sel = "Seleciona".i18n();
        }

        public MeasurementDownPayment() : base(Definition.TableName, false)
        {
        }

        public MeasurementDownPayment(MeasurementDownPayment pMeasurementDownPayment) : this()
        {
            CopyBy(pMeasurementDownPayment);
        }

        /// <summary>
        /// Num
        /// </summary>
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        /// <summary>
        /// Num Contrato
        /// </summary>
        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        /// <summary>
        /// Doc Entry (Adiantamentos sobre Compra )
        /// </summary>
        public int DocEntry
        {
            get => m_DocEntry.GetInt32();
            set => m_DocEntry.Value = value;
        }

        /// <summary>
        /// Saldo do Valor a Pagar
        /// </summary>
        public decimal PaidSum
        {
            get => m_PaidSum.GetDecimal();
            set => m_PaidSum.Value = value;
        }

        /// <summary>
        /// Valor de Saldo
        /// </summary>
        public decimal Balance
        {
            get => m_Balance.GetDecimal();
            set => m_Balance.Value = value;
        }

        /// <summary>
        /// Valor doc Total
        /// </summary>
        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }

        /// <summary>
        /// Num Medicao
        /// </summary>
        public int MeasurId
        {
            get => m_MeasurId.GetInt32();
            set => m_MeasurId.Value = value;
        }

        /// <summary>
        /// Sequencia da Medição do Contrato
        /// </summary>
        public int SequenceNumberMeasur
        {
            get => m_SequenceNumberMeasur.GetInt32();
            set => m_SequenceNumberMeasur.Value = value;
        }

        /// <summary>
        /// Filled from ContractDownPayment.IsToPay; being an auto-property, it is not among the
        /// table columns declared here.
        /// </summary>
        public bool IsPaid { get; set; }

        /// <summary>
        /// Never set by the code in this class; it starts as false.
        /// </summary>
        public bool Sel { get; set; }

        /// <summary>
        /// Preenche Medição de adiantamento pelo documento de entrada
        /// </summary>
        /// <param name="contractDownPayment"></param>
        public void FillByContractDownPayment(ContractDownPayment contractDownPayment)
        {
            // Id, MeasurId, SequenceNumberMeasur and Sel are left untouched, so the caller must
            // link the row to its measurement after filling it.
            ContractId = contractDownPayment.ContractId;
            Balance = contractDownPayment.Balance;
            DocEntry = contractDownPayment.DocEntry;
            DocTotal = contractDownPayment.DocTotal;
            IsPaid = contractDownPayment.IsToPay;
            PaidSum = contractDownPayment.PaidSum;
        }

        /// <summary>
        /// Cria medição de adiantamento já preenchida pelo documento de entrada
        /// </summary>
        /// <param name="contractDownPayment"></param>
        public static List<MeasurementDownPayment> CreateAndFillMeasurementDownPayByContractDownPay(List<ContractDownPayment> contractDownPayment)
        {
            // The result has one entry per input item, in the same order; an empty list gives an
            // empty result. No Add is called, so the rows are only created and filled here.
            List<MeasurementDownPayment> msrDownPays = new List<MeasurementDownPayment>();
            contractDownPayment.ForEach(c =>
            {
                var msrDownPay = Factory.DBContractOne.CreateObject<MeasurementDownPayment>();
                msrDownPay.FillByContractDownPayment(c);
                msrDownPays.Add(msrDownPay);
            });

            return msrDownPays;
        }

        /// <summary>
        /// Valida se o valor pago no mês é superior ao saldo
        /// </summary>
        public void AssertPaySum()
        {
            // Equal amounts pass; for example, with Balance 100, a PaidSum of 100 is accepted and
            // 100.01 throws. A negative PaidSum is not checked here.
            if (PaidSum > Balance) throw new Exception(string.Format("O valor a ser deduzido da medição não pode ser superior ao saldo do adiantamento.".i18n(), DocEntry));
        }
    }

    /// <summary>
    /// Static read helpers that build queries from the column definitions of MeasurementDownPayment
    /// and Measurement.
    /// </summary>
    public class MeasurementDownPaymentQueryService
    {
        public static DataTable GetAllByDocEntry(int docEntry)
        {
            var msrDownPaymentTable = Factory.DBContractOne.CreateObject<MeasurementDownPayment>();
            var measurementDocumentTable = Factory.DBContractOne.CreateObject<Measurement>();

            // T0 is the down-payment table and T1 the measurement table joined to it; the aliases
            // keep columns with the same name apart.
            TableQuery tableQuery = new TableQuery(msrDownPaymentTable, true, "T0");
            TableQuery tableQuery1 = new TableQuery(measurementDocumentTable, false, "T1");

            // Adds the measurement's StatusId column to the selected fields, so each deduction row
            // comes back with its measurement's status.
            tableQuery.Fields.Add(measurementDocumentTable.Collumns[Measurement.FieldsName.StatusId]);


            // The join matches T0.MeasurId with the T1 column found under the Id field name,
            // linking each deduction to its measurement.
            QueryParam joinParam = new QueryParam(msrDownPaymentTable.Collumns[MeasurementDownPayment.FieldsName.MeasurId])
            {
                Value1Column = new QueryParam(measurementDocumentTable.Collumns[Contract.FieldsName.Id])
            };

            tableQuery.Joins.Add(new Join(tableQuery1, new WhereCollection(joinParam)));

            // The filter column is looked up by the DocEntry field name, so the result is every
            // measurement deduction made against that one down-payment document.
            tableQuery.Where.Add(new QueryParam(msrDownPaymentTable.Collumns[ContractDownPayment.FieldsName.DocEntry], eCondition.Equal, docEntry));

            DataTable downPaymentTable = msrDownPaymentTable.GetData(tableQuery);


            return downPaymentTable;
        }

        /// <summary>
        /// Returns the column collection of a newly created instance; callers get the column
        /// definitions without loading any data.
        /// </summary>
        public static TableAdapterFieldCollection GetAllFields()
        {
            var downPayMentTable = Factory.DBContractOne.CreateObject<MeasurementDownPayment>();
            return downPayMentTable.Collumns;
        }
    }
}
