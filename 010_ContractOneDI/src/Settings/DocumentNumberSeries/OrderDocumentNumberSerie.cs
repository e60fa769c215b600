/*
 * Maps the sales order number series chosen for a company and usage code, with the usage and
 * series names kept next to the numeric codes. Validate checks the two codes before saving, and
 * OrderDocumentNumberSerieService calls it for new and edited rows. The three exception types
 * carry localized messages. The service throws the in-use exception. The series-not-found and
 * not-configured exceptions are thrown by Validate and by other callers.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Settings.DocumentNumberSeries
{
    public class OrderDocumentNumberSerie : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("OrderDocumentNumberSerie");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string UsageId = "UsageId";
            public static readonly string UsageName = "UsageName";
            public static readonly string Series = "Series";
            public static readonly string SeriesName = "SeriesName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string CompanyId = "Entidade".i18n();
            public static readonly string UsageId = "Cód. Utilização".i18n();
            public static readonly string UsageName = "Utilização".i18n();
            public static readonly string Series = "Série".i18n();
            public static readonly string SeriesName = "Nome".i18n();
        }

        /// <summary>
        /// Id is the only field built with the extra size and flag arguments; the others pass just
        /// a type or a declared length.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private readonly TableAdapterField m_UsageName = new TableAdapterField(FieldsName.UsageName, FieldsDescription.UsageName, 100);
        private readonly TableAdapterField m_Series = new TableAdapterField(FieldsName.Series, FieldsDescription.Series, DbType.Int32);
        /// <summary>
        /// SeriesName is declared with length 8, and UsageName above with 100.
        /// </summary>
        private readonly TableAdapterField m_SeriesName = new TableAdapterField(FieldsName.SeriesName, FieldsDescription.SeriesName, 8);

        public OrderDocumentNumberSerie() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Runs this() for the table setup, then copies every field value from the given instance
        /// via CopyBy.
        /// </summary>
        public OrderDocumentNumberSerie(OrderDocumentNumberSerie orderDocumentNumberSerie) : this()
        {
            this.CopyBy(orderDocumentNumberSerie);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int CompanyId
        {
            get => m_CompanyId.GetInt32();
            set => m_CompanyId.Value = value;
        }

        public int UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }

        public string UsageName
        {
            get => m_UsageName.GetString();
            set => m_UsageName.Value = value;
        }

        public int Series
        {
            get => m_Series.GetInt32();
            set => m_Series.Value = value;
        }

        public string SeriesName
        {
            get => m_SeriesName.GetString();
            set => m_SeriesName.Value = value;
        }

        /// <summary>
        /// Throws on the first failing rule, so a row with both codes at 0 reports the usage error
        /// when the company check passes.
        /// </summary>
        public void Validate()
        {
            // A zero usage code is rejected only when Verify.IsBrCompany returns true; otherwise
            // UsageId may stay 0.
            if (UsageId == 0 && Verify.IsBrCompany())
                throw new UsageNotFoundException();

            // The series code is required in every case.
            if (Series == 0)
                throw new OrderDocumentNumberSerieSeriesNotFoundException();
        }
    }

    public class OrderDocumentNumberSerieSeriesNotFoundException : Exception
    {
        public OrderDocumentNumberSerieSeriesNotFoundException():base("Sequência não informada.".i18n())
        {
        }
    }

    /// <summary>
    /// Thrown by OrderDocumentNumberSerieService.ValidateIfIsInUse when the repository reports the
    /// series as already taken.
    /// </summary>
    public class OrderDocumentNumberSerieInUseException : Exception
    {
        public OrderDocumentNumberSerieInUseException() : base("Série já está em uso.".i18n())
        {
        }
    }

    public class OrderDocumentNumberSerieNotConfiguredException : Exception
    {
        /// <summary>
        /// The {0} placeholder in the localized text is filled with companyName through i18n.
        /// </summary>
        public OrderDocumentNumberSerieNotConfiguredException(string companyName) 
            : base(("Número de série para pedido de venda referente a empresa {0} não foi definido, para resolver esse problema acesse: " +
                   "[C+ - Adm de contratos/Configuração/Numeração Doc. Marketing/Número de Série Para Pedido de Venda].").i18n(companyName))
        {
        }
    }
}
