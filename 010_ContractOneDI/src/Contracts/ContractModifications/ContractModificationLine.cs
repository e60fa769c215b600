/*
 * Maps one row of the contract modification line table through the TableAdapter base. Each
 * property reads or writes its own TableAdapterField, and the place id can also be read as an
 * EContractModificationPlace that the SetPlace methods write. A line ties a contract modification
 * to one linked document and that document's total. Validate checks the keys every line needs, and
 * ValidDocTotal adds the rule that service, readjust and disagreement lines carry a nonzero total.
 * In this document, the line service runs Validate before each add or update, and ValidDocTotal
 * runs right after a service, readjust or disagreement line is created.
 */
#nullable disable
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.ContractModifications.Exceptions;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public class ContractModificationLine : TableAdapter
    {
        public ContractModificationLine() : base(Definition.TableName, true)
        { }

        /// <summary>
        /// Builds an empty line through the default constructor first, so the table name is set
        /// before CopyBy takes over the other line's values.
        /// </summary>
        public ContractModificationLine(ContractModificationLine contractModificationLine) : this()
        {
            CopyBy(contractModificationLine);
        }

        public struct Definition
        {
            /// <summary>
            /// Resolved once through Prefix.DefaultTableName when the struct's static fields are
            /// first touched; the constructors pass this value to the base.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractModificationLine");
        }

        public struct FieldsName
        {
            /// <summary>
            /// Column names, reused by the field declarations below so each column is named by a
            /// single string.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string ContractModificationId = "ContractModificationId";
            public static readonly string PlaceId = "PlaceId";
            public static readonly string DocId = "DocId";
            public static readonly string DocTotal = "DocTotal";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Column captions, passed through i18n for display.
            /// </summary>
            public static readonly string Id = "Id".i18n();
            public static readonly string ContractModificationId = "Alteração Contratual".i18n();
            public static readonly string PlaceId = "Local".i18n();
            public static readonly string DocId = "Cód. Documento".i18n();
            public static readonly string DocTotal = "Total do Documento".i18n();
        }

        /// <summary>
        /// Key column: it defaults to 0 and is flagged read-only and auto-valued for the table
        /// adapter, with a size of 11.
        /// </summary>
        readonly TableAdapterField m_Id = new(
            FieldsName.Id,
            FieldsDescription.Id,
            DbType.Int32,
            size: 11,
            defaultValue: 0,
            isReadOnly: true,
            autoValue: true);

        readonly TableAdapterField m_ContractModificationId = new(
            FieldsName.ContractModificationId,
            FieldsDescription.ContractModificationId,
            DbType.Int32);

        readonly TableAdapterField m_PlaceId = new(
            FieldsName.PlaceId,
            FieldsDescription.PlaceId,
            DbType.Int32);

        readonly TableAdapterField m_DocId = new(
            FieldsName.DocId,
            FieldsDescription.DocId,
            DbType.Int32);

        /// <summary>
        /// Decimal column with 18 digits in all, 6 of them after the point, so 123456789012.123456
        /// is the widest value it holds.
        /// </summary>
        readonly TableAdapterField m_DocTotal = new(
            FieldsName.DocTotal,
            FieldsDescription.DocTotal,
            DbType.Decimal,
            precision: 18,
            scale: 6);

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractModificationId
        {
            get => m_ContractModificationId.GetInt32();
            set => m_ContractModificationId.Value = value;
        }

        public int PlaceId
        {
            get => m_PlaceId.GetInt32();
            set => m_PlaceId.Value = value;
        }

        public EContractModificationPlace PlaceEnum
        {
            // A plain cast both ways, so a stored number with no matching enum member still reads
            // back as that number. The setter is private, so other code changes the place through
            // the SetPlace methods or by writing PlaceId.
            get => (EContractModificationPlace)PlaceId;
            private set => PlaceId = (int)value;
        }

        public int DocId
        {
            get => m_DocId.GetInt32();
            set => m_DocId.Value = value;
        }

        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }

        public void Validate()
        {
            // Checks run in this order and the first failure throws. An id of 0 counts as not
            // informed, and a place of None counts as no place.
            if (ContractModificationId == 0)
                throw new ContractModificationNotInformedOnLineException();

            if (IsPlaceNone())
                throw new ContractModificationPlaceNotInformedOnLineException();

            if (DocId == 0)
                throw new ContractModificationDocumentNotInformedException();
        }

        public void ValidDocTotal()
        {
            // Only a total of exactly zero fails, and only on service, readjust or disagreement
            // lines. A date or None line passes with any total, and so does a negative total on
            // any line.
            if (DocTotal == decimal.Zero && IsPlaceServiceAdditive())
                throw new ContractModificationServiceLineDocTotalNotInformedException();

            if (DocTotal == decimal.Zero && IsPlaceReadjustAdditive())
                throw new ContractModificationReadjustLineDocTotalNotInformedException();

            if (DocTotal == decimal.Zero && IsPlaceDisagreement())
                throw new ContractModificationDisagreementLineDocTotalNotInformedException();
        }

        public bool IsPlaceNone() => PlaceEnum == EContractModificationPlace.None;

        public bool IsPlaceServiceAdditive() => PlaceEnum == EContractModificationPlace.ServiceAdditive;

        public bool IsPlaceReadjustAdditive() => PlaceEnum == EContractModificationPlace.ReadjustAdditive;

        public bool IsPlaceDateAdditive() => PlaceEnum == EContractModificationPlace.DateAdditive;

        public bool IsPlaceDisagreement() => PlaceEnum == EContractModificationPlace.Disagreement;

        /// <summary>
        /// True only for the three additive kinds, so a disagreement or None line is not counted as
        /// an additive.
        /// </summary>
        public bool IsPlaceAdditive() => IsPlaceServiceAdditive() || IsPlaceReadjustAdditive() || IsPlaceDateAdditive();

        public void SetPlaceServiceAdditive()
        {
            PlaceEnum = EContractModificationPlace.ServiceAdditive;
        }

        public void SetPlaceReadjustAdditive()
        {
            PlaceEnum = EContractModificationPlace.ReadjustAdditive;
        }

        public void SetPlaceDateAdditive()
        {
            PlaceEnum = EContractModificationPlace.DateAdditive;
        }

        public void SetPlaceDisagreement()
        {
            PlaceEnum = EContractModificationPlace.Disagreement;
        }
    }
}
