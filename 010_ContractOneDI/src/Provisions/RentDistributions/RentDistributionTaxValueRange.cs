/*
 * Maps one row of rent-distribution tax value ranges onto named, typed fields of a TableAdapter
 * base. Each public property reads through a private TableAdapterField and writes to that field's
 * Value. The property, the field object and the FieldsName and FieldsDescription entries for one
 * column therefore have to be kept in step. FieldsName supplies the column identifier and
 * FieldsDescription a Portuguese display label for the same member, and both are passed to every
 * field constructor. RentMeasurementTaxValueRangeId is the only property kept outside that scheme.
 */
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Provisions.RentDistributions
{
    public class RentDistributionTaxValueRange : TableAdapter
    {
        /// <summary>
        /// Column identifiers. Each value comes from nameof, so it always equals the member's own
        /// name; for example, FieldsName.AbsId is "AbsId". Renaming a member here also renames the
        /// column it points at.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string AbsId = nameof(AbsId);
            public static readonly string WTCode = nameof(WTCode);
            public static readonly string WTName = nameof(WTName);
            public static readonly string EfctFrom = nameof(EfctFrom);
            public static readonly string ValueFrom = nameof(ValueFrom);
            public static readonly string Deduct = nameof(Deduct);
            public static readonly string Rate = nameof(Rate);
            public static readonly string LineNum = nameof(LineNum);
            public static readonly string SeqNum = nameof(SeqNum);
            public static readonly string TaxBase = nameof(TaxBase);
            public static readonly string Retention = nameof(Retention);
            public static readonly string BusinessPlaceId = nameof(BusinessPlaceId);
            public static readonly string BusinessPlaceName = nameof(BusinessPlaceName);
            public static readonly string Cnpj = nameof(Cnpj);
            public static readonly string CnpjSubscription = nameof(CnpjSubscription);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
        }

        /// <summary>
        /// Display labels, one for each FieldsName entry under the same member name. Each is passed
        /// as the second argument to its TableAdapterField and is text only, so changing a label
        /// alters no identifier.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string AbsId = "Nº interno";
            public static readonly string WTCode = "Código IRF";
            public static readonly string WTName = "Nome IRF";
            public static readonly string EfctFrom = "Efetivo desde";
            public static readonly string ValueFrom = "Valor de";
            public static readonly string Deduct = "Imposto retido na fonte a ser dedutível";
            public static readonly string Rate = "Taxa";
            public static readonly string LineNum = "Nº da linha";
            public static readonly string SeqNum = "Nº seqüencial";
            public static readonly string TaxBase = "Base de cálculo";
            public static readonly string Retention = "Retenção";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string CnpjSubscription = "Inscrição";
            public static readonly string ClassificationId = "Classificação";
            public static readonly string CardCode = "Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
        }

        public override void Create()
        {
        }

        /// <summary>
        /// Plain auto-property with no TableAdapterField behind it. Unlike the properties below, it
        /// has no column name, label or type registered among this class's fields.
        /// </summary>
        public int RentMeasurementTaxValueRangeId { get; set; }
        /// <summary>
        /// Getters convert through the field's typed accessor (GetInt32, GetString, GetDateTime or
        /// GetDecimal), and setters assign the raw value to Value. Each getter's accessor lines up
        /// with the DbType given to its field below; for example, AbsId uses GetInt32 and m_AbsId
        /// is DbType.Int32. Keep the two aligned when changing a column's type.
        /// </summary>
        public int AbsId { get => m_AbsId.GetInt32(); set => m_AbsId.Value = value; }
        public string WTCode { get => m_WTCode.GetString(); set => m_WTCode.Value = value; }
        public string WTName { get => m_WTName.GetString(); set => m_WTName.Value = value; }
        public DateTime EfctFrom { get => m_EfctFrom.GetDateTime(); set => m_EfctFrom.Value = value; }
        public decimal ValueFrom { get => m_ValueFrom.GetDecimal(); set => m_ValueFrom.Value = value; }
        public decimal Deduct { get => m_Deduct.GetDecimal(); set => m_Deduct.Value = value; }
        public decimal Rate { get => m_Rate.GetDecimal(); set => m_Rate.Value = value; }
        public int LineNum { get => m_LineNum.GetInt32(); set => m_LineNum.Value = value; }
        public int SeqNum { get => m_SeqNum.GetInt32(); set => m_SeqNum.Value = value; }
        public decimal TaxBase { get => m_TaxBase.GetDecimal(); set => m_TaxBase.Value = value; }
        public decimal Retention { get => m_Retention.GetDecimal(); set => m_Retention.Value = value; }
        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }
        public string BusinessPlaceName { get => m_BusinessPlaceName.GetString(); set => m_BusinessPlaceName.Value = value; }
        public string Cnpj { get => m_Cnpj.GetString(); set => m_Cnpj.Value = value; }
        public string CnpjSubscription { get => m_CnpjSubscription.GetString(); set => m_CnpjSubscription.Value = value; }
        public int ClassificationId { get => m_ClassificationId.GetInt32(); set => m_ClassificationId.Value = value; }
        public string CardCode { get => m_CardCode.GetString(); set => m_CardCode.Value = value; }
        public string CardName { get => m_CardName.GetString(); set => m_CardName.Value = value; }

        /// <summary>
        /// Fields are readonly and created with the instance, so each property always works on the
        /// same TableAdapterField object. Columns that specify a DbType use that overload of the
        /// constructor.
        /// </summary>
        private readonly TableAdapterField m_AbsId = new TableAdapterField(FieldsName.AbsId, FieldsDescription.AbsId, DbType.Int32);
        /// <summary>
        /// String columns pass an integer in place of a DbType: 4 here, and 50, 200 or 20 for the
        /// other text columns.
        /// </summary>
        private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, FieldsDescription.WTCode, 4);
        private readonly TableAdapterField m_WTName = new TableAdapterField(FieldsName.WTName, FieldsDescription.WTName, 50);
        private readonly TableAdapterField m_EfctFrom = new TableAdapterField(FieldsName.EfctFrom, FieldsDescription.EfctFrom, DbType.DateTime);
        /// <summary>
        /// Every decimal column (ValueFrom, Deduct, Rate, TaxBase, Retention) passes the same
        /// trailing pair, 18 and 6, after DbType.Decimal.
        /// </summary>
        private readonly TableAdapterField m_ValueFrom = new TableAdapterField(FieldsName.ValueFrom, FieldsDescription.ValueFrom, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Deduct = new TableAdapterField(FieldsName.Deduct, FieldsDescription.Deduct, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private readonly TableAdapterField m_SeqNum = new TableAdapterField(FieldsName.SeqNum, FieldsDescription.SeqNum, DbType.Int32);
        private readonly TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Retention = new TableAdapterField(FieldsName.Retention, FieldsDescription.Retention, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_Cnpj = new TableAdapterField(FieldsName.Cnpj, FieldsDescription.Cnpj, 50);
        private readonly TableAdapterField m_CnpjSubscription = new TableAdapterField(FieldsName.CnpjSubscription, FieldsDescription.CnpjSubscription, 20);
        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        /// <summary>
        /// A new column needs an entry in FieldsName and FieldsDescription, a property and a field,
        /// following the same pattern as these.
        /// </summary>
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);


    }
}
