/*
 * Stores and queries measurement lines and sums the line totals a measurement should not deduct.
 * CRUD and lookups forward to the base repository with null as the extra argument, while
 * GetTotalToNotDeduceFromMsrLines builds a LINQ to DB query over GetTable so the filter and sum
 * run in the database. DefineMappingScheme maps the line table and also the tables for line
 * sources, measurement-by values, measurements, calculation types, sale rep range types,
 * undertaking products and product price sources, each with a prefixed table name and an identity
 * primary key.
 */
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
        /// Same result as GetByMeasurementId: the argument is a measurement id, not a line id, and
        /// the lines of that measurement are returned.
        /// </summary>
        public List<MeasurementLine> GetMeasurementLinesById(int measurementId)
        {
            return GetByMeasurementId(measurementId);
        }
        /// <summary>
        /// Sums MeasurementTotal for one measurement over lines that are calculation-billed or come
        /// from a linked measurement line (the two kinds 010 and 014 leave undeducted). A line
        /// matching both is counted once. For example, a calculated line of 100 plus a linked line
        /// of 50 gives 150.
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
        {
            // The filter and sum are translated to SQL. Casting MeasurementTotal to decimal? lets
            // a measurement with no matching lines come back as null, which ?? 0 turns into 0.
            return Get<decimal>(
                db => GetTable<MeasurementLine>(db).Where(c => c.MeasurementId == measurementId &&
                 (c.BillingType == (int)ContractOne.Domain.Contracts.ContractLines.BillingTypeEnum.Calculation
                  || c.MeasurementLineSource == (int)ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSourceEnum.MeasurementLineLinked)).Sum(c => (decimal?)c.MeasurementTotal) ?? 0);
        }


        /// <summary>
        /// The base Remove takes the null argument before the entity, unlike Add and Update.
        /// </summary>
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
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {

            string table = AddonHelper.AddonPrefix(nameof(MeasurementLine)); //Tabela do SQL

            // The ignored members below are left out of the column mapping, so they are never
            // loaded from or saved to the line table.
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


            // This table name is built from the literal LineSource rather than from the
            // MeasurementLineSource type name.
            string tableLinSo = AddonHelper.AddonPrefix("LineSource"); //Tabela do SQL

            // These related entities use ID as their key property, unlike the Id of lines and
            // measurements.
            fluentMappingBuilder.Entity<MeasurementLineSource>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableLinSo);

            string tableMeaBy = AddonHelper.AddonPrefix(nameof(MeasurementBy)); //Tabela do SQL

            fluentMappingBuilder.Entity<MeasurementBy>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tableMeaBy);


            // Measurement itself is also mapped in this scheme, under the prefixed Measurement
            // table name.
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

            // The table name comes from the ProductPriceSource type name like the others; only the
            // local variable is named for a price list.
            string tablePriceList = AddonHelper.AddonPrefix(nameof(ProductPriceSource)); //Tabela do SQL

            fluentMappingBuilder.Entity<ProductPriceSource>()
              .HasIdentity(x => x.ID)
              .HasPrimaryKey(x => x.ID)
              .HasTableName(tablePriceList);
        }

        #endregion
    }
}
