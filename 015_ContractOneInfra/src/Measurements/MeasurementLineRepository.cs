using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Linq.Expressions;
using MeasurementLine = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine;

namespace ContractOne.Infra.Measurements
{
    /// <summary>
    /// Repository for measurement lines. Its mapping method also registers tables for several
    /// related entities.
    /// </summary>
    public class MeasurementLineRepository : BaseRepository<MeasurementLine>, IMeasurementLineRepository
    {
        #region CONSTRUTORES
        public MeasurementLineRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        #region MÉTODOS EXECUÇÃO
        public void Add(MeasurementLine measurementLine)
        {
            Add(measurementLine, null);
        }

        public MeasurementLine GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id, null);
        }

        public List<MeasurementLine> GetByMeasurementId(int measurementId)
        {
            return GetListBy(x => x.MeasurementId == measurementId, null);
        }


        /// <summary>
        /// Unlike GetByMeasurementId, this selects explicit columns and renames several of them.
        /// MsrLineCode becomes Id, and the enum-typed properties are filled from their raw columns.
        /// The CalculationType column is read twice, as CalculationType and as CalculationTypeEnum.
        /// </summary>
        public List<MeasurementLine> GetMeasurementLinesById(int measurementId)
        {
            return Get<List<MeasurementLine>>(
                db => db.Query<MeasurementLine>(($@" SELECT 
										[T0].[MsrLineCode]                        AS [Id],
										[T0].[ItemCode]                           AS [ItemCode], 
										[T0].[ItemDescription]                    AS [ItemDescription], 
										[T0].[Quantity]                           AS [Quantity], 
										[T0].[Price]                              AS [Price], 
										[T0].[UnrealizedPrice]                    AS [UnrealizedPrice], 
										[T0].[MeasurementTotal]                   AS [MeasurementTotal], 
										[T0].[MeasurementDescription]             AS [MeasurementDescription], 
										[T0].[RegisteredHours]                    AS [RegisteredHours], 
										[T0].[UnitaryHourValue]                   AS [UnitaryHourValue], 
										[T0].[TotalOfHoursRegistered]             AS [TotalOfHoursRegistered], 
										[T0].[Installment]                        AS [Installment], 
										[T0].[LineIdDeliveryNote]                 AS [LineIdDeliveryNote], 
										[T0].[DiscountValue]                      AS [DiscountValue], 
										[T0].[EarlyPaymentDiscount]               AS [EarlyPaymentDiscount], 
										[T0].[DataSource]                         AS [DataSource], 
										[T0].[UoMCode]                            AS [UoMCode], 
										[T0].[UoMEntry]                           AS [UoMEntry], 
										[T0].[CFOPCode]                           AS [CFOPCode], 
										[T0].[OcrCode]                            AS [OcrCode], 
										[T0].[OcrCode2]                           AS [OcrCode2], 
										[T0].[WhsCode]                            AS [WhsCode], 
										[T0].[TaxCode]                            AS [TaxCode], 
										[T0].[TaxTotal]                           AS [TaxTotal], 
										[T0].[TaxPercentagePerRow]                AS [TaxPercentagePerRow], 
										[T0].[BaseType]                           AS [BaseType], 
										[T0].[BaseEntry]                          AS [BaseEntry], 
										[T0].[CodeBarsProduct]                    AS [CodeBarsProduct], 
										[T0].[CurrencyCode]                       AS [CurrencyCode], 
										[T0].[BillingType]                        AS [BillingType], 
										[T0].[MeasurementProcessType]             AS [LineProcessType], 
										[T0].[CalculationType]                    AS [CalculationType], 
										[T0].[SaleRepRangeType]                   AS [SaleRepRangeType], 
										[T0].[UndertakingProduct]                 AS [UndertakingId], 
										[T0].[PriceList]                          AS [PriceListId], 
										[T0].[ProductUnit]                        AS [ProductUnit], 
										[T0].[BaseLineNumber]                     AS [BaseLineNumber], 
										[T0].[BaseCode]                           AS [BaseCode], 
										[T0].[ProductPriceSource]                 AS [ProductPriceSource], 
										[T0].[Valuation]                          AS [Valuation], 
										[T0].[ValuePadronized]                    AS [ValuePadronized], 
										[T0].[ValueMinimumGuaranteed]             AS [ValueMinimumGuaranteed], 
										[T0].[GuaranteedAmount]                   AS [GuaranteedAmount], 
										[T0].[AmountRealized]                     AS [AmountRealized], 
										[T0].[AmountBalance]                      AS [AmountBalance], 
										[T0].[MeasurementLineSource]              AS [MeasurementLineSource], 
										[T0].[Fee]                                AS [Fee], 
										[T0].[FeePercentage]                      AS [FeePercentage],  
										[T0].[DiscountedAmount]                   AS [DiscountedAmount],
										
										[T0].[MeasurementBy]                      AS [MeasurementByEnum], 
										[T0].[LineProcessType]                    AS [LineProcessTypeEnum], 
										[T0].[CalculationType]                    AS [CalculationTypeEnum], 
										[T0].[GuaranteedMinimumType]              AS [GuaranteedMinimumTypeEnum], 
										[T0].[GuaranteedStatus]                   AS [GuaranteedStatusEnum], 
										[T0].[GuaranteedMinimumStatus]            AS [GuaranteedMinimumStatusEnum], 
										[T0].[MeasurementLineItemSource]          AS [MeasurementLineItemSourceEnum], 
										[T0].[MeasurementLineSource] 
							FROM [IV_C1_MeasurementLine] T0
WHERE ( [T0].[MeasurementId] = {measurementId} )").ToSQLAnsi()).ToList());
        }
        /// <summary>
        /// Sums MeasurementTotal for one measurement over lines that are calculation-billed or come
        /// from a linked measurement line (the two kinds 010 and 014 leave undeducted). A line
        /// matching both is counted once. For example, a calculated line of 100 plus a linked line
        /// of 50 gives 150.
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
        {
            // The SQL sum is null when no line matches or every total is null. The "?? 0" turns
            // that into 0.
            return Get<decimal>(
                db => GetTable<MeasurementLine>(db).Where(c => c.MeasurementId == measurementId &&
                 (c.BillingType == (int)ContractOne.Domain.Contracts.ContractLines.BillingTypeEnum.Calculation
                  || c.MeasurementLineSource == (int)ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSourceEnum.MeasurementLineLinked)).Sum(c => (decimal?)c.MeasurementTotal) ?? 0);
        }


        public void Remove(MeasurementLine measurementLine)
        {
            Remove(null, measurementLine);
        }

        public void Update(MeasurementLine measurementLine)
        {
            Update(measurementLine, null);
        }
        #endregion

        #region MAPEAMENTO
        /// <summary>
        /// Besides MeasurementLine, this registers prefixed tables for Measurement and for the
        /// lookup entities the line refers to.
        /// </summary>
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {

            string table = AddonHelper.AddonPrefix(nameof(MeasurementLine)); //Tabela do SQL

            // Each ignored property is left out of the table mapping, so inserts and updates skip
            // it. These members are display names, in-memory helpers or enum views.
            fluentMappingBuilder.Entity<MeasurementLine>()
                .HasIdentity(x => x.Id)
                .HasPrimaryKey(x => x.Id)
                .HasTableName(table)

                .Ignore(x => x.BillingTypeEnum)
                .Ignore(x => x.NotValiUserField)
                .Ignore(x => x.MeasurementByEnum)
                .Ignore(x => x.LineProcessTypeEnum)
                .Ignore(x => x.TotalAfterDiscProratedMsrTwoDecimalTemp)
                .Ignore(x => x.CalculationTypeEnum)
                .Ignore(x => x.GuaranteedMinimumTypeEnum)
                .Ignore(x => x.DiscPercentInstallment)
                .Ignore(x => x.MeasurementLineItemSourceEnum)
                .Ignore(x => x.GuaranteedStatusEnum)
                .Ignore(x => x.GuaranteedMinimumStatusEnum)
                .Ignore(x => x.ConsiderGuaranteedOwnerValueInOrder)
                ;


            // The table name is built from the literal "LineSource", not from the type name.
            string tableLinSo = AddonHelper.AddonPrefix("LineSource"); //Tabela do SQL

            fluentMappingBuilder.Entity<MeasurementLineSource>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableLinSo);

            string tableMeaBy = AddonHelper.AddonPrefix(nameof(MeasurementBy)); //Tabela do SQL

            fluentMappingBuilder.Entity<MeasurementBy>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableMeaBy);


            string tableMain = AddonHelper.AddonPrefix(nameof(Measurement)); //Tabela do SQL
            fluentMappingBuilder.Entity<Measurement>()
                .HasIdentity(x => x.Id)
                .HasPrimaryKey(x => x.Id)
                .HasTableName(tableMain);

            string tableCT = AddonHelper.AddonPrefix(nameof(CalculationType)); //Tabela do SQL

            fluentMappingBuilder.Entity<CalculationType>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableCT);

            string tableSRRT = AddonHelper.AddonPrefix(nameof(SaleRepRangeType)); //Tabela do SQL

            fluentMappingBuilder.Entity<SaleRepRangeType>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableSRRT);

            string tableUndertaking = AddonHelper.AddonPrefix(nameof(UndertakingProduct)); //Tabela do SQL

            fluentMappingBuilder.Entity<UndertakingProduct>()
              .HasIdentity(x => x.Id)
              .HasPrimaryKey(x => x.Id)
              .HasTableName(tableUndertaking);

            // ProductPriceSource is stored in a table named after that type, even though the
            // variable calls it a price list.
            string tablePriceList = AddonHelper.AddonPrefix(nameof(ProductPriceSource)); //Tabela do SQL

            fluentMappingBuilder.Entity<ProductPriceSource>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tablePriceList);
        }

        #endregion
    }
}
