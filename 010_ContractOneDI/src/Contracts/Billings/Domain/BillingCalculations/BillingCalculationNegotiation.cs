/*
 * Holds one row of negotiation data for a billing calculation: an effective date range, a base
 * value and a negotiated value, a negotiation type, and the total and flag for generating a
 * measurement to the owner. Each column is a TableAdapterField read and written through a typed
 * property, with NegotiationTypeEnum casting the stored integer. Two owner measurement ids are
 * plain properties outside the column fields.
 */
using System;
using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationNegotiation: TableAdapter
    {
        #region Campos do Banco
        /// <summary>
        /// Column fields named and labelled from the FieldsName and FieldsDescription structs. The
        /// decimals carry only a DbType.
        /// </summary>
        readonly TableAdapterField m_EffectiveDateInitial   = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        readonly TableAdapterField m_EffectiveDateFinal     = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        readonly TableAdapterField m_BaseValue              = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);
        readonly TableAdapterField m_NegotiatedValue        = new TableAdapterField(FieldsName.NegotiatedValue, FieldsDescription.NegotiatedValue, DbType.Decimal);
        readonly TableAdapterField m_NegotiationType        = new TableAdapterField(FieldsName.NegotiationType, FieldsDescription.NegotiationType, DbType.Int32);
        readonly TableAdapterField m_DocTotalToOwner        = new TableAdapterField(FieldsName.DocTotalToOwner, FieldsDescription.DocTotalToOwner, DbType.Decimal);
        readonly TableAdapterField m_GenerateMsrToOwner     = new TableAdapterField(FieldsName.GenerateMsrToOwner, FieldsDescription.GenerateMsrToOwner, DbType.Boolean);

        #endregion

        /// <summary>
        /// Empty override, so Create adds no work in this class.
        /// </summary>
        public override void Create()
        {
            
        }
        
        /// <summary>
        /// Plain auto-properties with no TableAdapterField behind them. They default to 0 until
        /// assigned.
        /// </summary>
        public int MeasurementToOwnerId { get; set; }
        public int MeasurementLineToOwnerId { get; set; }
        
        /// <summary>
        /// The initial and final dates are separate columns, and no code in this class checks that
        /// the initial date precedes the final one.
        /// </summary>
        public DateTime EffectiveDateInitial
        {
            get => m_EffectiveDateInitial.GetDateTime();
            set => m_EffectiveDateInitial.Value = value;
        }

        public DateTime EffectiveDateFinal
        {
            get => m_EffectiveDateFinal.GetDateTime();
            set => m_EffectiveDateFinal.Value = value;
        }

        public decimal BaseValue
        {
            get => m_BaseValue.GetDecimal();
            set => m_BaseValue.Value = value;
        }

        public decimal NegotiatedValue
        {
            get => m_NegotiatedValue.GetDecimal();
            set => m_NegotiatedValue.Value = value;
        }

        public int NegotiationType
        {
            get => m_NegotiationType.GetInt32();
            set => m_NegotiationType.Value = value;
        }

        /// <summary>
        /// Enum view of NegotiationType: the getter casts the stored integer and the setter writes
        /// the enum's integer back, so both properties share one column.
        /// </summary>
        public ExpParamNegotiationTypeEnum NegotiationTypeEnum
        {
            get => (ExpParamNegotiationTypeEnum)NegotiationType;
            set => NegotiationType = (int)value;
        }

        public decimal DocTotalToOwner
        {
            get => m_DocTotalToOwner.GetDecimal();
            set => m_DocTotalToOwner.Value = value;
        }

        /// <summary>
        /// A boolean column. Nothing in this class ties it to DocTotalToOwner or to the owner
        /// measurement ids.
        /// </summary>
        public bool GenerateMsrToOwner
        {
            get => m_GenerateMsrToOwner.GetBoolean();
            set => m_GenerateMsrToOwner.Value = value;
        }
        
        #region Fields Descriptions e Names
        /// <summary>
        /// Column names, matching the property names.
        /// </summary>
        public struct FieldsName
        {
            public readonly static String EffectiveDateInitial          = "EffectiveDateInitial";
            public readonly static String EffectiveDateFinal            = "EffectiveDateFinal";
            public readonly static String BaseValue                     = "BaseValue";
            public readonly static String NegotiatedValue               = "NegotiatedValue";
            public readonly static String NegotiationType               = "NegotiationType";
            public readonly static String DocTotalToOwner               = "DocTotalToOwner";
            public readonly static String GenerateMsrToOwner            = "GenerateMsrToOwner";
        }

        /// <summary>
        /// Portuguese display labels, used as plain strings without i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public readonly static String EffectiveDateInitial          = "Vigência Inicial";
            public readonly static String EffectiveDateFinal            = "Vigência Final";
            public readonly static String BaseValue                     = "Valor Base";
            public readonly static String NegotiatedValue               = "Valor Negociado";
            public readonly static String NegotiationType               = "Tipo de Negociação";
            public readonly static String DocTotalToOwner               = "Total p/ Prop.";
            public readonly static String GenerateMsrToOwner            = "Gerar Med. p/ Proprietário";
        }

        #endregion
    }
}
