/*
 * Holds one negotiated value for an additive line over an effective period, with each property
 * backed by a TableAdapterField that holds the column value. The constructor hooks the adapter's
 * before-add and before-update events so that Validate runs ahead of each insert or update. It
 * also stamps CreateDate from DataBaseAdapter.GetServerDate, and does so again just before an
 * insert. Callers that hold the line's sibling negotiations use the CheckIfExist methods to reject
 * repeated start or end dates and gaps or overlaps between consecutive periods. Each check throws
 * an Exception with a localized message on the first violation.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations
{
    public class AdditiveLineNegotiation : TableAdapter
    {
        /// <summary>
        /// Each property reads and writes through one of these fields. Id is the only field built
        /// with the extra 11, 0, true, true arguments.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
            System.Data.DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_AdditiveLineId = new TableAdapterField(FieldsName.AdditiveLineId,
            FieldsDescription.AdditiveLineId, System.Data.DbType.Int32);

        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate,
            FieldsDescription.CreateDate, System.Data.DbType.DateTime);

        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial,
            FieldsDescription.EffectiveDateInitial, System.Data.DbType.DateTime);

        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal,
            FieldsDescription.EffectiveDateFinal, System.Data.DbType.DateTime);

        private readonly TableAdapterField m_NegotiatedValue = new TableAdapterField(FieldsName.NegotiatedValue,
            FieldsDescription.NegotiatedValue, System.Data.DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_NegotiationType = new TableAdapterField(FieldsName.NegotiationType,
            FieldsDescription.NegotiationType, System.Data.DbType.Int32);

        public AdditiveLineNegotiation()
            : base(Definition.TableName, true)
        {
            // Every instance, copies included, runs Validate through these handlers before it is
            // added or updated.
            OnBeforeAdd += LimitValueDefinition_OnBeforeAdd;
            OnBeforeUpdate += LimitValueDefinition_OnBeforeUpdate;
            // Gives a new object a creation time at once; the before-add handler overwrites it, so
            // the stored value reflects the moment of insert rather than of construction.
            CreateDate = Obberel.DI.DataBaseAdapter.GetServerDate();
        }

        public AdditiveLineNegotiation(AdditiveLineNegotiation limitValueDefinition) : this()
        {
            // this() runs first, so the handlers are attached and CreateDate is set before CopyBy
            // takes values from the source.
            CopyBy(limitValueDefinition);
        }

        private void LimitValueDefinition_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();

            // Comes after Validate, so a rejected record never has its CreateDate changed.
            CreateDate = Obberel.DI.DataBaseAdapter.GetServerDate();
        }

        private void LimitValueDefinition_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public AdditiveLineNegotiation LimitValueRef { get; set; }
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int AdditiveLineId
        {
            get => m_AdditiveLineId.GetInt32();
            set => m_AdditiveLineId.Value = value;
        }

        public System.DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        public System.DateTime EffectiveDateInitial
        {
            get => m_EffectiveDateInitial.GetDateTime();
            set => m_EffectiveDateInitial.Value = value;
        }

        public System.DateTime EffectiveDateFinal
        {
            get => m_EffectiveDateFinal.GetDateTime();
            set => m_EffectiveDateFinal.Value = value;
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

        public ExpParamNegotiationTypeEnum NegotiationTypeEnum
        {
            // A plain cast converts any stored integer, even one with no matching enum member, and
            // such a value makes all three Is... checks below return false.
            get => (ExpParamNegotiationTypeEnum)NegotiationType;
            set => NegotiationType = (int)value;
        }

        public bool IsNegotiationTypeNone() => ExpParamNegotiationTypeEnum.None.Equals(NegotiationTypeEnum);

        public bool IsNegotiationTypeNegotiatedLimit() => ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(NegotiationTypeEnum);
        public bool IsNegotiationTypeFixedValue() => ExpParamNegotiationTypeEnum.FixedValue.Equals(NegotiationTypeEnum);

        /// <summary>
        /// The checks run in a fixed order and the first failure throws, so a record missing both
        /// dates reports only the initial date. DateTime.MinValue, the default for DateTime, stands
        /// for a date that was not given.
        /// </summary>
        public void Validate()
        {
            if (System.DateTime.MinValue.Equals(EffectiveDateInitial))
                throw new Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência inicial não informada")
                );
            if (System.DateTime.MinValue.Equals(EffectiveDateFinal))
                throw new Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência final não informada")
                );
            // Equal values pass, so a period may start and end at the same moment; the comparison
            // includes time of day.
            if (EffectiveDateInitial > EffectiveDateFinal)
                throw new Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência inicial não pode ser superior à vigência final.")
                );

            decimal decimalZero = decimal.Zero;
            // Only exactly zero is rejected; negative values pass this check.
            if (decimalZero.Equals(NegotiatedValue))
                throw new Exception(
                    Common.Localizations.LanguageExtension.i18n("Valor negociado não informado")
                    );

            // Runs last, so a record with a zero value and no type reports the missing value
            // first.
            if (IsNegotiationTypeNone())
                throw new Exception(
                Common.Localizations.LanguageExtension.i18n("Tipo de negociação não informado.")

                    );
        }

        /// <summary>
        /// Periods must follow each other day by day: the next period starts exactly one day after
        /// EffectiveDateFinal, compared by calendar day.
        /// </summary>
        public void CheckIfExistOverlappedDate(List<AdditiveLineNegotiation> lineNegotiatedLimits)
        {
            // Finds the period with the earliest start day that is strictly later than this one's
            // start day. Records starting on the same day, this instance included, are ignored,
            // and when no later period exists the method returns without error.
            var nextLineExpParam = lineNegotiatedLimits.OrderBy(c => c.EffectiveDateInitial.Date).
                FirstOrDefault(c => c.EffectiveDateInitial.Date > EffectiveDateInitial.Date);
            if (nextLineExpParam == null)
                return;

            // Example: if this period ends on some day at 18:00, the next one must start on the
            // following calendar day, at any time. A start two days later (a gap) or on the end
            // day itself (an overlap) throws.
            var newInicialDate = EffectiveDateFinal.Date.AddDays(1);
            if (nextLineExpParam.EffectiveDateInitial.Date != newInicialDate)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("A vigência inicial do intervalo subsequente à data [{0}] deve ser [{1}]", 
                    $"{EffectiveDateFinal:dd/MM/yyyy}",
                    $"{newInicialDate:dd/MM/yyyy}"));

        }

        public void CheckIfExistDuplicateEndEffDate(IEnumerable<AdditiveLineNegotiation> lineExpParams)
        {
            // The count includes this instance when it is in the collection, so a count above one
            // means another record shares the end date. The comparison uses the full DateTime, so
            // the same day with different times is not treated as a duplicate.
            if (lineExpParams.Count(c => c.EffectiveDateFinal == EffectiveDateFinal) > 1)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("A vigência final [{0}] está duplicada e deve existir somente uma vez",
                    $"{EffectiveDateFinal:dd/MM/yyyy}"));
        }

        public void CheckIfExistDuplicateInitalEffDate(IEnumerable<AdditiveLineNegotiation> lineExpParams)
        {
            // Same rule as the end-date check, applied to EffectiveDateInitial with the full
            // DateTime.
            if (lineExpParams.Count(c => c.EffectiveDateInitial == EffectiveDateInitial) > 1)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("A vigência inicial [{0}] está duplicada e deve existir somente uma vez",
                    $"{EffectiveDateInitial:dd/MM/yyyy}"));
        }

        public struct Definition
        {
            /// <summary>
            /// Computed once, when the struct's static fields are initialized, and passed to the
            /// base constructor as the table name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("AdditiveLineNegotiation");
        }

        public struct FieldsName
        {
            /// <summary>
            /// nameof yields each member's own name, so each column name is the same text as the
            /// matching property name.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string AdditiveLineId = nameof(AdditiveLineId);
            public static readonly string CreateDate = nameof(CreateDate);
            public static readonly string EffectiveDateInitial = nameof(EffectiveDateInitial);
            public static readonly string EffectiveDateFinal = nameof(EffectiveDateFinal);
            public static readonly string NegotiatedValue = nameof(NegotiatedValue);
            public static readonly string NegotiationType = nameof(NegotiationType);

        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These are static readonly, so each label is translated once, when the struct's
            /// static fields are initialized, and keeps that language for the rest of the process.
            /// </summary>
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Código");
            public static readonly string AdditiveLineId = Common.Localizations.LanguageExtension.i18n("Cód. Linha");
            public static readonly string CreateDate = Common.Localizations.LanguageExtension.i18n("Data de Cadastro");
            public static readonly string EffectiveDateInitial = Common.Localizations.LanguageExtension.i18n("Vigência Inicial");
            public static readonly string EffectiveDateFinal = Common.Localizations.LanguageExtension.i18n("Vigência Final");
            public static readonly string NegotiatedValue = Common.Localizations.LanguageExtension.i18n("Valor Negociado");
            public static readonly string NegotiationType = Common.Localizations.LanguageExtension.i18n("Tipo de Negociação");

        }
    }
}
