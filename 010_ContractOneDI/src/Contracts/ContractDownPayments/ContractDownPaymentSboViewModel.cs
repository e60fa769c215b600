/*
 * Extends the base Document with one decimal column, PaidSumFc. The property reads it through
 * GetDecimal and writes the field's Value directly, and both constructors pass straight to the
 * base Document.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System.Data;

namespace ContractOne.DI.Contracts.ContractDownPayments
{
    public class ContractDownPaymentSboViewModel : Document
    {
        readonly TableAdapterField m_PaidSumFc = new(FieldsName.PaidSumFc, default, DbType.Decimal);

        public ContractDownPaymentSboViewModel(string company, eDocumentObjectType type) : base(company, type) { }

        public ContractDownPaymentSboViewModel() { }

        public decimal PaidSumFc
        {
            get => m_PaidSumFc.GetDecimal();
            set => m_PaidSumFc.Value = value;
        }

        public struct FieldsName
        {
            public static readonly string PaidSumFc = "PaidSumFc";
        }
    }
}
