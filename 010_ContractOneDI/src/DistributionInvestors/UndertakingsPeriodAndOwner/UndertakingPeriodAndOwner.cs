/*
 * Loads, for a list of undertaking products, the product period in force on a reference date
 * together with that period's owners. GetBy collects each UndertakingProduct's Id and builds a
 * query joining IV_C1_Undertaking, IV_C1_UndertakingProduct, IV_C1_UndertakingProductPeriod and
 * IV_C1_UndertakingProductOwner in the connection's company database. It runs the query through
 * ToHana and Connection.Instance.SqlServerQuery, then fills UndertakingPeriodAndOwner objects from
 * the rows. Each row pairs one owner with its period, product and undertaking, so a period with
 * three owners gives three rows that repeat the same period columns.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using Obberel.DI.B1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner
{
    /// <summary>
    /// Flat row for one owner of one period. The query aliases its columns to the FieldsName
    /// values. Create is overridden with an empty body.
    /// </summary>
    public class UndertakingPeriodAndOwner : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string PeriodId = "PeriodId";
            public static readonly string ProductId = "ProductId";
            public static readonly string OwnerId = "OwnerId";
            public static readonly string Status = "Status";
            public static readonly string PeriodInitialDate = "PeriodInitialDate";
            public static readonly string PeriodFinalDate = "PeriodFinalDate";
            public static readonly string OwnerCardCode = "OwnerCardCode";
            public static readonly string OwnerCardName = "OwnerCardName";
            public static readonly string OwnerPercentPart = "OwnerPercentPart";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Descriptions are translated through i18n once, on first use of the struct's statics.
            /// </summary>
            public static readonly string UndertakingId = "Cod. Empreendimento".i18n();
            public static readonly string UndertakingName = "Nome do Empreendimento".i18n();
            public static readonly string PeriodId = "Cod. Período".i18n();
            public static readonly string ProductId = "Cod. Produto".i18n();
            public static readonly string OwnerId = "Cod. Proprietário".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string PeriodInitialDate = "Período Data Inicial".i18n();
            public static readonly string PeriodFinalDate = "Período Data Final".i18n();
            public static readonly string OwnerCardCode = "Código Proprietário".i18n();
            public static readonly string OwnerCardName = "Nome Proprietário".i18n();
            public static readonly string OwnerPercentPart = "% Participação Produto".i18n();
        }

        readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        readonly TableAdapterField m_UndertakingName = new(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        readonly TableAdapterField m_PeriodId = new(FieldsName.PeriodId, FieldsDescription.PeriodId, DbType.Int32);
        readonly TableAdapterField m_ProductId = new(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        readonly TableAdapterField m_OwnerId = new(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        readonly TableAdapterField m_Status = new(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        readonly TableAdapterField m_PeriodInitialDate = new(FieldsName.PeriodInitialDate, FieldsDescription.PeriodInitialDate, DbType.DateTime);
        readonly TableAdapterField m_PeriodFinalDate = new(FieldsName.PeriodFinalDate, FieldsDescription.PeriodFinalDate, DbType.DateTime);
        readonly TableAdapterField m_OwnerCardCode = new(FieldsName.OwnerCardCode, FieldsDescription.OwnerCardCode, 20);
        readonly TableAdapterField m_OwnerCardName = new(FieldsName.OwnerCardName, FieldsDescription.OwnerCardName, 200);
        /// <summary>
        /// The only decimal field, built with 18 and 2 as its last two arguments. The text fields
        /// use sizes 100, 20 and 200.
        /// </summary>
        readonly TableAdapterField m_OwnerPercentPart = new(FieldsName.OwnerPercentPart, FieldsDescription.OwnerPercentPart, DbType.Decimal, 18, 2);

        public override void Create()
        {
        }


        public int UndertakingId { get => m_UndertakingId.GetInt32(); set => m_UndertakingId.Value = value; }
        public string UndertakingName { get => m_UndertakingName.GetString(); set => m_UndertakingName.Value = value; }
        public int PeriodId { get => m_PeriodId.GetInt32(); set => m_PeriodId.Value = value; }
        public int ProductId { get => m_ProductId.GetInt32(); set => m_ProductId.Value = value; }
        public int OwnerId { get => m_OwnerId.GetInt32(); set => m_OwnerId.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }
        public DateTime PeriodInitialDate { get => m_PeriodInitialDate.GetDateTime(); set => m_PeriodInitialDate.Value = value; }
        public DateTime PeriodFinalDate { get => m_PeriodFinalDate.GetDateTime(); set => m_PeriodFinalDate.Value = value; }
        public string OwnerCardCode { get => m_OwnerCardCode.GetString(); set => m_OwnerCardCode.Value = value; }
        public string OwnerCardName { get => m_OwnerCardName.GetString(); set => m_OwnerCardName.Value = value; }
        public decimal OwnerPercentPart { get => m_OwnerPercentPart.GetDecimal(); set => m_OwnerPercentPart.Value = value; }
    }

    public class UndertakingPeriodAndOwnerService : IUndertakingPeriodAndOwnerService
    {
        /// <summary>
        /// Only the Id of each UndertakingProduct reaches the query. Repeated Ids just repeat
        /// inside the IN list, which does not duplicate result rows.
        /// </summary>
        public List<UndertakingPeriodAndOwner> GetBy(List<UndertakingProduct> undertakingProducts, DateTime referenceDate)
        {
            var query = GetQuery(undertakingProducts.Select(x => x.Id).ToList(), referenceDate);
            // The query string is built for SQL Server syntax and passed through ToHana before it
            // is run through SqlServerQuery.
            var dataTable = Connection.Instance.SqlServerQuery(query.ToHana());
            var table = Factory.DBContractOne.CreateObject<UndertakingPeriodAndOwner>();
            var undertakingPeriodAndOwners = table.FillCollection<UndertakingPeriodAndOwner>(dataTable.Rows);
            return undertakingPeriodAndOwners;
        }

        /// <summary>
        /// The date is formatted as yyyy-MM-dd for Hana and yyyyMMdd otherwise. The database prefix
        /// gets a trailing dot only outside Hana, so table names follow after two dots there.
        /// </summary>
        string GetQuery(List<int> productIds, DateTime referenceDate)
        {
            var isHana = Connection.Instance.IsHana;
            var sapDatabase = Connection.Instance.ConnectionParameter.CompanyDb;
            var refenceDateForQuery = isHana ? referenceDate.ToString("yyyy-MM-dd") : referenceDate.ToString("yyyyMMdd");
            var fromDatabase = Connection.Instance.IsHana ? $"\"{sapDatabase}\"" : $"\"{sapDatabase}\".";
            // The tables are listed with commas and joined in WHERE: undertaking to product on
            // UndertakingId, product to period on ProductId, and period to owner on
            // UndertakingProductPeriodId. The subquery picks each product's latest
            // EffectiveDateInitial on or before the reference date. Example: with periods starting
            // at D1 < D2 and a reference date between them, only the D1 period and its owners come
            // back; before D1, none. Two periods sharing that latest date both appear.
            // EffectiveDateFinal and Status are returned but never filtered. Product Ids are
            // integers joined by commas, so they need no quoting.
            var query = $@"SELECT
                                PD.""UndertakingId"",
                                UK.""Name"" AS ""UndertakingName"",
                                PR.""Id"" AS ""PeriodId"",
                                PR.""ProductId"",
                                OW.""Id"" AS ""OwnerId"",
                                PR.""EffectiveDateInitial"" AS ""PeriodInitialDate"",
                                PR.""EffectiveDateFinal"" AS ""PeriodFinalDate"",
                                PR.""Status"",
                                OW.""CardCode"" AS ""OwnerCardCode"",
                                OW.""CardName"" AS ""OwnerCardName"",
                                OW.""PercentageParticipationProduct"" AS ""OwnerPercentPart""
                            FROM 
                                {fromDatabase}.""IV_C1_Undertaking"" UK WITH (NOLOCK),                                                          
                                {fromDatabase}.""IV_C1_UndertakingProduct"" PD WITH (NOLOCK),
                                {fromDatabase}.""IV_C1_UndertakingProductPeriod"" PR WITH (NOLOCK),
                                {fromDatabase}.""IV_C1_UndertakingProductOwner"" OW WITH (NOLOCK)
                            WHERE UK.""Id"" = PD.""UndertakingId""
                            AND   PD.""Id"" = PR.""ProductId""
                            AND   OW.""UndertakingProductPeriodId"" = PR.""Id""
                            AND   PR.""EffectiveDateInitial"" = (SELECT 
                                                                    MAX(PM.""EffectiveDateInitial"") 
                                                                  FROM {fromDatabase}.""IV_C1_UndertakingProductPeriod"" PM WITH (NOLOCK)
                                                                  WHERE PM.""ProductId"" = PR.""ProductId"" AND PM.""EffectiveDateInitial"" <='{refenceDateForQuery}' )

                            AND PR.""ProductId"" IN({string.Join(",", productIds.Select(x => x))})
                            AND PR.""EffectiveDateInitial"" <= '{refenceDateForQuery}'";
            return query;
        }
    }
}
