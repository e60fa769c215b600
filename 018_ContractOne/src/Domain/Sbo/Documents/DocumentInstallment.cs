/*
 * Maps one installment row of a business document to a database table through LinqToDB attributes,
 * one property per column. The integer ObjType column carries the parent document's object type,
 * and the unmapped DocObjectTypeEnum property reads and writes it as an enum. DefineMappingScheme
 * must run on the mapping builder before queries, because the physical table name depends on the
 * document type and is set only there.
 */
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Sbo.Documents
{
    public class DocumentInstallment
    {
        #region Attributes

        /// <summary>
        /// NotColumn keeps LinqToDB from looking for a column of this name. Both directions are
        /// plain casts with no range check, so an ObjType value with no matching enum member still
        /// converts and comes back unchanged.
        /// </summary>
        [NotColumn]
        public eDocObjectType DocObjectTypeEnum { get => (eDocObjectType)this.ObjType; set => this.ObjType = (int)value; }
        
        #endregion

        #region Table Columns

        /// <summary>
        /// DocumentService.FillInstallments loads installments by passing a document's DocEntry
        /// together with its object type, so these rows are keyed by both values.
        /// </summary>
        [Column]
        public int DocEntry { get; set; }

        /// <summary>
        /// Holds the same number that DocObjectTypeEnum exposes, so setting either property changes
        /// the other.
        /// </summary>
        [Column]
        public int ObjType { get; set; }

        [Column]
        public int InstlmntID { get; set; }

        [Column]
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Amount and percentage columns use decimal, so values are stored and compared without
        /// binary floating-point rounding.
        /// </summary>
        [Column]
        public Decimal InstPrcnt { get; set; }

        [Column]
        public Decimal InsTotal { get; set; }

        [Column]
        public Decimal WTSum { get; set; }

        [Column]
        public Decimal PaidToDate { get; set; }

        [Column]
        public Decimal TotalBlck { get; set; }

        [Column]
        public Decimal Paid { get; set; }

        /// <summary>
        /// DateTime is a non-nullable value type, so an unset date property holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        [Column]
        public DateTime DunDate { get; set; }

        [Column]
        public int DunnLevel { get; set; }

        /// <summary>
        /// String columns declare no length or nullability here, so these properties may hold null.
        /// </summary>
        [Column]
        public string DunWizBlck { get; set; }

        [Column]
        public Decimal ExpAppl { get; set; }

        [Column]
        public Decimal ExpApplFC { get; set; }

        [Column]
        public Decimal ExpApplSC { get; set; }

        [Column]
        public Decimal ExpnsBlck { get; set; }

        [Column]
        public Decimal ExpnsBlckF { get; set; }

        [Column]
        public Decimal ExpnsBlckS { get; set; }

        [Column]
        public Decimal InsTotalFC { get; set; }

        [Column]
        public Decimal InsTotalSy { get; set; }

        [Column]
        public string LogInstanc { get; set; }

        [Column]
        public DateTime LvlUpdDate { get; set; }

        [Column]
        public string Ordered { get; set; }

        [Column]
        public Decimal PaidDpm { get; set; }

        [Column]
        public Decimal PaidDpmFc { get; set; }

        [Column]
        public Decimal PaidDpmSc { get; set; }

        [Column]
        public Decimal PaidFC { get; set; }

        [Column]
        public Decimal PaidFrgn { get; set; }

        [Column]
        public Decimal PaidSc { get; set; }

        [Column]
        public Decimal PaidSys { get; set; }

        [Column]
        public string Reserved { get; set; }

        [Column]
        public Decimal TaxOnExApF { get; set; }

        [Column]
        public Decimal TaxOnExApS { get; set; }

        [Column]
        public Decimal TaxOnExBlF { get; set; }

        [Column]
        public Decimal TaxOnExBlo { get; set; }

        [Column]
        public Decimal TaxOnExBlS { get; set; }

        [Column]
        public Decimal TaxOnExp { get; set; }

        [Column]
        public Decimal TaxOnExpAp { get; set; }

        [Column]
        public Decimal TaxOnExpFc { get; set; }

        [Column]
        public Decimal TaxOnExpSc { get; set; }

        [Column]
        public Decimal TotalBlckF { get; set; }

        [Column]
        public Decimal TotalBlckS { get; set; }

        [Column]
        public Decimal TotalExpFC { get; set; }

        [Column]
        public Decimal TotalExpns { get; set; }

        [Column]
        public Decimal TotalExpSC { get; set; }

        [Column]
        public Decimal VATBlck { get; set; }

        [Column]
        public Decimal VATBlckFC { get; set; }

        [Column]
        public Decimal VATBlckSC { get; set; }

        [Column]
        public Decimal VatPaid { get; set; }

        [Column]
        public Decimal VatPaidFC { get; set; }

        [Column]
        public Decimal VatPaidSys { get; set; }

        [Column]
        public Decimal VatSum { get; set; }

        [Column]
        public Decimal VatSumFC { get; set; }

        [Column]
        public Decimal VatSumSy { get; set; }

        [Column]
        public Decimal WTApplied { get; set; }

        [Column]
        public Decimal WTAppliedF { get; set; }

        [Column]
        public Decimal WTAppliedS { get; set; }

        [Column]
        public Decimal WTBlocked { get; set; }

        [Column]
        public Decimal WTBlockedF { get; set; }

        [Column]
        public Decimal WTBlockedS { get; set; }

        [Column]
        public Decimal WTSumFC { get; set; }

        [Column]
        public Decimal WTSumSC { get; set; }

        #endregion

        /// <summary>
        /// Points the shared entity mapping at the table named by the object type's suffix plus
        /// "6". For example, a suffix of "ABC" maps to table "ABC6". The mapping is per entity
        /// type, so calling this again on the same builder with another object type replaces the
        /// earlier table name.
        /// </summary>
        public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
        {
            fluentMappingBuilder.Entity<DocumentInstallment>()
                .HasTableName(eDocObjectType.GetTableNameSufix() + "6");

            // Build applies the fluent configuration to the mapping schema so the table name takes
            // effect for queries made after this call.
            fluentMappingBuilder.Build();
        }
    }
}
