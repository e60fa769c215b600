/*
 * Represents one negotiated value for a contract line over an effective period, stored through the
 * TableAdapter base with one TableAdapterField per column behind typed properties. The constructor
 * attaches Validate to the add and update events, so its exceptions are raised before each add and
 * update. Validate rejects missing dates, a start after the end, a zero value and a None
 * negotiation type. FillBy copies terms from an additive line negotiation. The CheckIfExist
 * methods compare this record with a list of sibling negotiations passed in by the caller,
 * requiring periods to chain day by day and start and end dates to be unique.
 */
#region usings
using System;
using System.Linq;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations;
#endregion

namespace ContractOne.DI.Contracts.ContractLineNegotiations
{
    public class ContractLineNegotiation : TableAdapter
    {
        public ContractLineNegotiation()
            : base(ContractLineNegotiation.Definition.TableName, true)
        {
            // Validation is hooked to the base class events, so an add or update raised by
            // TableAdapter runs Validate first without each caller having to call it.
            this.OnBeforeAdd += LimitValueDefinition_OnBeforeAdd;
            this.OnBeforeUpdate += new TableAdapterEventHandler(LimitValueDefinition_OnBeforeUpdate);
            // CreateDate is preset from DataBaseAdapter.GetServerDate() rather than the local
            // clock. It is set again just before an add, so it reflects insert time rather than
            // construction time.
            this.CreateDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the validation handlers are attached
        /// and CreateDate is preset before CopyBy is applied with the source record.
        /// </summary>
        public ContractLineNegotiation(ContractLineNegotiation limitValueDefinition)
            : this()
        {
            this.CopyBy(limitValueDefinition);
        }

        private void LimitValueDefinition_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
            // Validate runs before CreateDate is refreshed, so a record that fails validation
            // keeps its earlier CreateDate.
            this.CreateDate = DataBaseAdapter.GetServerDate();
        }

        private void LimitValueDefinition_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineNegotiation");
        }

        /// <summary>
        /// FieldsName supplies the column names and FieldsDescription the localized labels. Each
        /// TableAdapterField below pairs one entry from each.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
            public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
            public static readonly string NegotiatedValue = "NegotiatedValue";
            public static readonly string NegotiationType = "NegotiationType";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractLineId = "Cód. Linha".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string EffectiveDateInitial = "Vigência Inicial".i18n();
            public static readonly string EffectiveDateFinal = "Vigência Final".i18n();
            public static readonly string NegotiatedValue = "Valor Negociado".i18n();
            public static readonly string NegotiationType = "Tipo de Negociação".i18n();
        }

        /// <summary>
        /// Holds a reference to another record of the same type. The sale-rep range service uses
        /// the same pattern with RangeRef to link a working copy to its stored record.
        /// </summary>
        public ContractLineNegotiation LimitValueRef { get; set; }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        public int ContractLineId
        {
            get { return this.m_ContractLineId.GetInt32(); }
            set { this.m_ContractLineId.Value = value; }
        }

        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        public DateTime CreateDate
        {
            get { return this.m_CreateDate.GetDateTime(); }
            set { this.m_CreateDate.Value = value; }
        }

        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        public DateTime EffectiveDateInitial
        {
            get { return this.m_EffectiveDateInitial.GetDateTime(); }
            set { this.m_EffectiveDateInitial.Value = value; }
        }

        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        public DateTime EffectiveDateFinal
        {
            get { return this.m_EffectiveDateFinal.GetDateTime(); }
            set { this.m_EffectiveDateFinal.Value = value; }
        }

        private readonly TableAdapterField m_NegotiatedValue = new TableAdapterField(FieldsName.NegotiatedValue, FieldsDescription.NegotiatedValue, DbType.Decimal, 18, 6);
        public decimal NegotiatedValue
        {
            get { return this.m_NegotiatedValue.GetDecimal(); }
            set { this.m_NegotiatedValue.Value = value; }
        }

        private readonly TableAdapterField m_NegotiationType = new TableAdapterField(FieldsName.NegotiationType, FieldsDescription.NegotiationType, DbType.Int32);
        public int NegotiationType
        {
            get { return this.m_NegotiationType.GetInt32(); }
            set { this.m_NegotiationType.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer directly in both directions, so an integer with no matching
        /// enum member still converts without error.
        /// </summary>
        public ExpParamNegotiationTypeEnum NegotiationTypeEnum
        {
            get { return (ExpParamNegotiationTypeEnum)NegotiationType; }
            set { NegotiationType = (int)value; }
        }

        /// <summary>
        /// Copies only the period, value and type. Id, ContractLineId and CreateDate are left as
        /// they were, and nothing is validated here; validation happens on add or update.
        /// </summary>
        public void FillBy(AdditiveLineNegotiation additiveLineExpParam)
        {
            this.EffectiveDateInitial = additiveLineExpParam.EffectiveDateInitial;
            this.EffectiveDateFinal = additiveLineExpParam.EffectiveDateFinal;
            this.NegotiatedValue = additiveLineExpParam.NegotiatedValue;
            this.NegotiationTypeEnum = additiveLineExpParam.NegotiationTypeEnum;
        }

        /// <summary>
        /// The three IsNegotiationType helpers compare through NegotiationTypeEnum, so they give
        /// the same answer whether the type was set as an enum or as the raw integer.
        /// </summary>
        public bool IsNegotiationTypeNone()
        {
            return ExpParamNegotiationTypeEnum.None.Equals(this.NegotiationTypeEnum);
        }

        public bool IsNegotiationTypeNegotiatedLimit()
        {
            return ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(this.NegotiationTypeEnum);
        }

        public bool IsNegotiationTypeFixedValue()
        {
            return ExpParamNegotiationTypeEnum.FixedValue.Equals(this.NegotiationTypeEnum);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so a record with several
        /// problems reports only the earliest: missing start, missing end, start after end, zero
        /// value, then None type.
        /// </summary>
        public void Validate()
        {
            // DateTime.MinValue is treated as a date that was never filled in.
            if (DateTime.MinValue.Equals(this.EffectiveDateInitial))
                throw new Exception("Vigência inicial não informada".i18n());

            if (DateTime.MinValue.Equals(this.EffectiveDateFinal))
                throw new Exception("Vigência final não informada".i18n());

            // Equal start and end dates pass, so a one-day period is allowed.
            if (this.EffectiveDateInitial > this.EffectiveDateFinal)
                throw new Exception("Vigência inicial não pode ser superior à vigência final.".i18n());

            var zeroNegotiatedValue = decimal.Zero;
            // Only exactly zero is rejected; a negative NegotiatedValue passes this check.
            if (zeroNegotiatedValue.Equals(this.NegotiatedValue))
                throw new Exception("Valor negociado não informado".i18n());

            if (IsNegotiationTypeNone())
                throw new Exception("Tipo de negociação não informado.".i18n());
        }

        /// <summary>
        /// Finds the sibling with the earliest start day strictly after this record's start day and
        /// requires it to begin the day after this record ends, so both a gap and an overlap throw.
        /// For example, if this period ends on the 10th, the next later period must start on the
        /// 11th; a start on the 9th or the 12th fails. Siblings starting on the same day as this
        /// record are ignored, and when no later sibling exists this is the last period and the
        /// check returns.
        /// </summary>
        public void CheckIfExistOverlappedDate(List<ContractLineNegotiation> lineNegotiatedLimits)
        {
            // Ordering and matching both use .Date, so the time part of an effective date has no
            // effect here.
            var orderedLineLimits = lineNegotiatedLimits.OrderBy(c => c.EffectiveDateInitial.Date);
            var greaterItemNegotiatedLimit = orderedLineLimits.FirstOrDefault(c => c.EffectiveDateInitial.Date > this.EffectiveDateInitial.Date);
            if (greaterItemNegotiatedLimit == null)
                return;

            var initialValueOfNextItem = this.EffectiveDateFinal.Date.AddDays(1);
            if (greaterItemNegotiatedLimit.EffectiveDateInitial.Date != initialValueOfNextItem)
                throw new Exception("A vigência inicial do intervalo subsequente à data [{0}] deve ser [{1}]"
                                    .i18n($"{EffectiveDateFinal:dd/MM/yyyy}", $"{initialValueOfNextItem:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Compares full DateTime values, time included. The count includes this record when it is
        /// in the list, so more than one match means another entry shares this end date.
        /// </summary>
        public void CheckIfExistDuplicateEndEffDate(IEnumerable<ContractLineNegotiation> lineExpParams)
        {
            if (lineExpParams.Count(c => c.EffectiveDateFinal == this.EffectiveDateFinal) > 1)
                throw new Exception("A vigência final [{0}] está duplicada e deve existir somente uma vez"
                                    .i18n($"{EffectiveDateFinal:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Same rule as the end-date check, applied to the start date with full DateTime equality.
        /// </summary>
        public void CheckIfExistDuplicateInitalEffDate(IEnumerable<ContractLineNegotiation> lineExpParams)
        {
            if (lineExpParams.Count(c => c.EffectiveDateInitial == this.EffectiveDateInitial) > 1)
                throw new Exception("A vigência inicial [{0}] está duplicada e deve existir somente uma vez"
                                    .i18n($"{EffectiveDateInitial:dd/MM/yyyy}"));
        }

    }
}
