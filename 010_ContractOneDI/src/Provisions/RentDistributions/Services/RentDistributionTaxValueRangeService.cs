/*
 * Computes withholding tax on rent distributions and records, for each group, which tax bracket
 * applied. CalcTaxSumOnAndGetDistTaxValueRanges first keeps only distributions whose
 * classification is sprayed and whose beneficiary has no CNPJ. It stamps each kept distribution
 * with the 8-digit root of its business-place CNPJ and groups them by that root, beneficiary card
 * code and classification. Each group's RentTotal sum is matched against the value ranges of its
 * tax code, taken from the definition in force on the effective date. The resulting retention is
 * spread over the group's distributions in proportion to their totals. A group whose tax code has
 * no definition adds a notification and yields no range.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.WithholdingTaxes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Obberel.DI;
using Obberel.DI.B1.WithholdingTaxes;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    /// <summary>
    /// Pairs a set of rent distributions with their tax value ranges; the constructor starts both
    /// lists empty rather than null.
    /// </summary>
    public class RentDistTax
    {
        public RentDistTax()
        {
            Dists = new List<RentDistribution>();
            Taxes = new List<RentDistributionTaxValueRange>();
        }

        public List<RentDistribution> Dists { get; set; }
        public List<RentDistributionTaxValueRange> Taxes { get; set; }
    }

    public class RentDistributionTaxValueRangeService : NotificationContext, IRentDistributionTaxValueRangeService
    {
        #region Properties

        /// <summary>
        /// Divisor that turns the stored percentage Rate into a fraction, for example a Rate of 15
        /// becomes 0.15.
        /// </summary>
        private const int A_HUNDRED_PERCENT = 100;

        /// <summary>
        /// Exposes the inherited notification state to callers; IsInvalid is the only method here
        /// that adds to it.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => base.Notifications;
        public bool HasCtxNotifications => base.HasNotifications;

        public void ClearAllNotifications() => base.ClearNotifications();

        #endregion Properties

        #region Methods
        /// <summary>
        /// Retorna o RentDistributionTaxValueRange e suas definições, na ultima data antes ou igual a &quot;effecDate&quot;
        /// </summary>
        private List<RentDistributionTaxValueRange> GetDistTaxValueRanges(string companyDb, DateTime effecDate, string wtCode)
        {
            var distTax = new RentDistributionTaxValueRange();
            var taxValRng = new WithholdingTaxValueRange(companyDb);
            var taxDef = new WithholdingTaxDefinition(companyDb);
            var tax = new WithholdingTax(companyDb);

            // The main query reads value-range rows (T0), joined to the chosen definition (T1) and
            // to the tax header (T2) for the tax name.
            var qTaxValRng = new TableQuery(taxValRng, false, "T0");
            qTaxValRng.Fields.Add(tax.Collumns[WithholdingTax.FieldsName.WTName]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.AbsId]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.WTCode]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.EfctFrom]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.ValueFrom]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.Deduct]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.Rate]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.LineNum]);
            qTaxValRng.Fields.Add(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.SeqNum]);
            // These fields are SQL expressions with zero or empty-string values, so each row
            // returned already carries the result columns that GetTaxValueRange fills in later.
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.TaxBase, null, DbType.Decimal) { FieldType = eFieldType.SQLExpression, Value = decimal.Zero });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.Retention, null, DbType.Decimal) { FieldType = eFieldType.SQLExpression, Value = decimal.Zero });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.BusinessPlaceId, null, DbType.Int32) { FieldType = eFieldType.SQLExpression, Value = decimal.Zero });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.BusinessPlaceName, null, DbType.String) { FieldType = eFieldType.SQLExpression, Value = "''" });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.Cnpj, null, DbType.String) { FieldType = eFieldType.SQLExpression, Value = "''" });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.CnpjSubscription, null, DbType.String) { FieldType = eFieldType.SQLExpression, Value = "''" });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.ClassificationId, null, DbType.Int32) { FieldType = eFieldType.SQLExpression, Value = decimal.Zero });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.CardCode, null, DbType.String) { FieldType = eFieldType.SQLExpression, Value = "''" });
            qTaxValRng.Fields.Add(new TableAdapterField(RentDistributionTaxValueRange.FieldsName.CardName, null, DbType.String) { FieldType = eFieldType.SQLExpression, Value = "''" });

            var qTaxDef = GetTaxDefinitionQuery(taxDef, effecDate, wtCode, "T1");
            // Joining on both LineNum and WTCode limits the ranges to the lines of the single
            // definition row selected by GetTaxDefinitionQuery.
            qTaxValRng.Joins.Add(new Join(qTaxDef,
                new WhereCollection
                {
                    new QueryParam(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.LineNum]) { Value1Column = new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.LineNum]) } ,
                    new QueryParam(taxValRng.Collumns[WithholdingTaxValueRange.FieldsName.WTCode])  { Value1Column = new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.WTCode]) }
                }));

            var qWT = new TableQuery(tax, false, "T2");
            qTaxValRng.Joins.Add(new Join(qWT,
                new WhereCollection
                {
                    new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.WTCode]) { Value1Column = new QueryParam(tax.Collumns[WithholdingTax.FieldsName.WTCode]) } ,
                }));

            return distTax.FillCollection<RentDistributionTaxValueRange>(qTaxValRng);
        }

        private TableQuery GetTaxDefinitionQuery(WithholdingTaxDefinition taxDef, DateTime effecDate, string wtCode, string tableAlias)
        {
            // Filters on the tax code and an effective date on or before effecDate, sorts newest
            // first and keeps one row, which selects the definition in force on that date.
            var q = new TableQuery(taxDef, true, tableAlias);
            q.Top = 1;
            q.Where.Add(new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.WTCode], wtCode));
            q.Where.Add(new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.EffecDate], eCondition.LessEqual, effecDate));
            q.OrderBy.Add(new OrderBy(new QueryParam(taxDef.Collumns[WithholdingTaxDefinition.FieldsName.EffecDate]), eOrder.Descending));

            return q;
        }

        public Expression<Func<RentDistribution, object>> GetGroupedRentDistToTaxCalc()
        {
            return c => new
            {
                c.BusinessPlaceCnpjSubscription,
                c.BeneficiaryCardCode,
                c.ClassificationId
            };
        }

        public Expression<Func<RentDistribution, bool>> GetRentDistsToTaxCalc()
        {
            // A distribution counts only when its classification is sprayed and BeneficiaryCnpj is
            // null or empty; all others are left untouched.
            return c => c.IsClassificationProvisionTypeSprayed() &&
                       string.IsNullOrEmpty(c.BeneficiaryCnpj);
        }

        public List<RentDistributionTaxValueRange> CalcTaxSumOnAndGetDistTaxValueRanges(string companyDb, DateTime effecDate, List<RentDistribution> rentDistributions)
        {
            var taxValueRanges = new List<RentDistributionTaxValueRange>();
            var filteredRentDistributions = rentDistributions.AsQueryable().Where(GetRentDistsToTaxCalc()).ToList();
            // The CNPJ subscription must be set before grouping, because it is one of the grouping
            // keys.
            filteredRentDistributions.ForEach(c => c.BusinessPlaceCnpjSubscription = GetBusinessPlaceCnpjSubscription(c.BusinessPlaceCnpj));
            // The key is an anonymous type, so two distributions fall into the same group only
            // when all three properties are equal.
            var rentDistsGrouped = filteredRentDistributions.AsQueryable()
                                         .GroupBy(GetGroupedRentDistToTaxCalc());

            foreach (var rentDistGrouped in rentDistsGrouped)
            {
                var taxValueRange = CalcTaxSumOnRentDistributions(companyDb, effecDate, rentDistGrouped);
                if (taxValueRange != null)
                    taxValueRanges.Add(taxValueRange);
            }
            return taxValueRanges;
        }

        private RentDistributionTaxValueRange CalcTaxSumOnRentDistributions(string companyDb, DateTime effecDate, IGrouping<object, RentDistribution> rentDistGrouped)
        {
            // calcBase is the combined rent of the whole group, so the bracket is chosen by the
            // group total and not by any single distribution.
            var calcBase = rentDistGrouped.Sum(c => c.RentTotal);
            var firstRentDist = rentDistGrouped.First();
            // The tax code and the business-place and beneficiary data are read from the group's
            // first item on the assumption that the group shares them.
            var taxValueRanges = GetDistTaxValueRanges(companyDb, effecDate, firstRentDist.DistributionTaxWtCode);
            if (IsInvalid(taxValueRanges, firstRentDist, effecDate))
                return null;

            // IsInvalid has already returned for an empty list, so GetTaxValueRange can rely on at
            // least one range existing.
            var taxValueRange = GetTaxValueRange(taxValueRanges, firstRentDist, calcBase);
            SetRentDistTaxSum(rentDistGrouped, calcBase, taxValueRange);
            return taxValueRange;
        }

        private RentDistributionTaxValueRange GetTaxValueRange(List<RentDistributionTaxValueRange> taxValueRanges, RentDistribution firstRentDist, decimal calcBase)
        {
            // Picks the range with the highest ValueFrom that is strictly below calcBase. With
            // ranges at 1000 and 5000, a base of 3000 picks the 1000 range; a base of exactly 1000
            // picks none.
            var taxValueRange = taxValueRanges.OrderBy(c => c.ValueFrom).LastOrDefault(c => c.ValueFrom < calcBase);
            if (taxValueRange == null)
            {
                // Below every range no tax is due, so a new object is built with the first row's
                // code and name and a retention of zero.
                var first = taxValueRanges.FirstOrDefault();
                taxValueRange = DBContractOne.CreateObject<RentDistributionTaxValueRange>();
                taxValueRange.WTCode = first.WTCode;
                taxValueRange.WTName = first.WTName;
                taxValueRange.TaxBase = calcBase;
                taxValueRange.Retention = decimal.Zero;
            }
            else
            {
                taxValueRange.TaxBase = calcBase;
                // With Rate 5 and Deduct 50 on a base of 3000, the retention is 3000 × 0.05 − 50 =
                // 100.
                taxValueRange.Retention = Math.Round(CalcRetentionFromTaxValueRange(calcBase, taxValueRange), 6);
            }

            // The chosen range object is changed in place and returned, so these fields describe
            // the group that triggered the calculation.
            taxValueRange.BusinessPlaceId = firstRentDist.BusinessPlaceId;
            taxValueRange.BusinessPlaceName = firstRentDist.BusinessPlaceName;
            taxValueRange.Cnpj = firstRentDist.BusinessPlaceCnpj;
            taxValueRange.CnpjSubscription = firstRentDist.BusinessPlaceCnpjSubscription;
            taxValueRange.ClassificationId = firstRentDist.ClassificationId;
            taxValueRange.CardCode = firstRentDist.BeneficiaryCardCode;
            taxValueRange.CardName = firstRentDist.BeneficiaryCardName;
            return taxValueRange;
        }

        private void SetRentDistTaxSum(IGrouping<object, RentDistribution> rentDistGrouped, decimal calcBase, RentDistributionTaxValueRange taxValueRange)
        {
            foreach (var rentDist in rentDistGrouped)
            {
                rentDist.TaxBase = taxValueRange.TaxBase;
                // Each distribution takes its share of the group retention, rounded to 6 places;
                // the rounding can leave the sum slightly off, which CorrectValueOfLastRentDist
                // absorbs.
                rentDist.TaxSum = Math.Round(CalcTaxSumFromRentDistribution(calcBase, rentDist, taxValueRange), 6);
                rentDist.RentDistributionTaxValueRange = taxValueRange;
                rentDist.ValidToTax = true;
            }
            // Must run after every TaxSum in the group has been set, because it compares their sum
            // with the group retention.
            CorrectValueOfLastRentDist(taxValueRange, rentDistGrouped);
        }

        /// <summary>
        /// Faz a correção do valor do imposto retido do ultimo rentDist pelo imposto calculado pelo valor total (TaxValueRange.Retention)
        ///  - Motivo dos valores dos rentdists (RentDTotal) serem menores que o valor calculado na DueamountWTSum do imposto
        /// </summary>
        private void CorrectValueOfLastRentDist(RentDistributionTaxValueRange taxValueRange, IGrouping<object, RentDistribution> rentDistGrouped)
        {
            // Example: a retention of 100 over three equal rents gives 33.333333 each, a sum of
            // 99.999999 and a difference of 0.000001. The last distribution then becomes
            // 33.333334, so the shares add up to the retention exactly.
            var TaxSumDiference = taxValueRange.Retention - rentDistGrouped.Sum(c => c.TaxSum);
            if (taxValueRange.Retention != decimal.Zero && TaxSumDiference != decimal.Zero)
            {
                var lastRentDist = rentDistGrouped.Last();
                lastRentDist.TaxSum = lastRentDist.TaxSum + TaxSumDiference;
            }
        }

        private decimal CalcTaxSumFromRentDistribution(decimal calcBase, RentDistribution rentDist, RentDistributionTaxValueRange taxValueRange)
        {
            // Proportional share: with rents of 600 and 400 (base 1000) and a retention of 100,
            // the shares are 60 and 40. A zero base or a zero retention gives zero, which also
            // avoids dividing by zero.
            return calcBase != decimal.Zero && taxValueRange.Retention != decimal.Zero ?
                   (rentDist.RentTotal / calcBase) * taxValueRange.Retention :
                   decimal.Zero;
        }

        private decimal CalcRetentionFromTaxValueRange(decimal calcBase, RentDistributionTaxValueRange taxValueRangeToCalc)
        {
            // The Rate is applied to the whole base and the fixed Deduct is then subtracted.
            return calcBase * (taxValueRangeToCalc.Rate / A_HUNDRED_PERCENT) - taxValueRangeToCalc.Deduct;
        }

        private string GetBusinessPlaceCnpjSubscription(string cnpj)
        {
            var start = 0;
            var len = 8;
            // Removes the dots and keeps the first 8 characters, for example 11.222.333/0001-44
            // becomes 11222333. A null value throws, and a value with fewer than 8 characters left
            // after removing the dots throws ArgumentOutOfRangeException.
            return cnpj.Trim().Replace(".", "").Substring(start, len);
        }

        private bool IsInvalid(List<RentDistributionTaxValueRange> taxValueRanges, RentDistribution rentDistribution, DateTime effecDate)
        {
            if (taxValueRanges.Any())
                return false;


            // The notification key includes the tax code, and the message names the code, the tax
            // name and the effective date.
            AddNotification($"RentDistributionTaxValueRange_{rentDistribution.DistributionTaxWtCode}",
                            $"Não foi encontrado definição de retenção referente ao imposto [{rentDistribution.DistributionTaxWtCode}]-[{rentDistribution.DistributionTaxWtName}] e data [{effecDate.Date:d}]");
            return true;
        }

        #endregion Methods
    }
}
