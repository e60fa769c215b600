/*
 * Builds the discount section of the measurement-by-period report as one row per discount, each
 * with a group description and previous, period and accumulated amounts. FillReports checks the
 * parameter type, then GetDiscountsRpt loads two sets of discounts through joined table queries:
 * those of earlier measurements of the same contract and those of the current measurement.
 * CreateDiscountRpt turns each discount into a row, looking up its group through the injected
 * service. Rows for earlier discounts come first in the list, followed by rows for current ones.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptDiscount : IReportModel
    {
        public string Description { get; set; }
        public decimal PreviousValue { get; set; }
        public decimal PeriodValue { get; set; }
        /// <summary>
        /// Stored rather than computed, so it reflects PreviousValue plus PeriodValue only as of
        /// the last SetAccumulatedValue call. Set both inputs before calling it.
        /// </summary>
        public decimal AccumulatedValue { get; private set; }
        public void SetAccumulatedValue() { AccumulatedValue = this.PreviousValue + this.PeriodValue; }
    }

    public class MeasurementPeriodRptDiscountService : IReportService
    {
        private readonly Contracts.Services.IDiscountGroupService _discountGroupService;
        public MeasurementPeriodRptDiscountService(Contracts.Services.IDiscountGroupService discountGroupService)
        {
            _discountGroupService = discountGroupService;
        }

        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // A null parameter also fails this check, because the is test is false for null.
            if (!(parameter is MeasurementPeriodRptParam)) throw new System.Exception("Parâmetro não é do tipo de relatório de medição");
            MeasurementPeriodRptParam msrParam = parameter as MeasurementPeriodRptParam;
            var retorno = GetDiscountsRpt(msrParam);
            // The built list is a List of MeasurementPeriodRptDiscount, so the as cast returns it
            // only when TT is exactly that type; any other TT gets null.
            return retorno as IList<TT>;
        }

        private IList<MeasurementPeriodRptDiscount> GetDiscountsRpt(MeasurementPeriodRptParam msrParam)
        {
            List<MeasurementPeriodRptDiscount> retorno = new List<MeasurementPeriodRptDiscount>();
            var previousDiscounts = GetPreviousDiscounts(msrParam);
            var currentDiscounts = GetDiscountsByMeasurementId(msrParam.MeasurementId);

            // Each discount becomes its own row and rows are not merged by group. A group with
            // discounts both earlier and in the current measurement therefore appears twice: once
            // with only a previous amount and once with only a period amount.
            foreach (var cdiscount in previousDiscounts)
                retorno.Add(CreateDiscountRpt(cdiscount, cdiscount.DiscTotal, 0));

            foreach (var cdiscount in currentDiscounts)
                retorno.Add(CreateDiscountRpt(cdiscount, 0, cdiscount.DiscTotal));

            return retorno;
        }

        private MeasurementPeriodRptDiscount CreateDiscountRpt(MeasurementDiscount discount, decimal previousValue, decimal periodValue)
        {
            // Makes one service lookup per discount row and reads the description from the
            // returned group.
            var discountGroup = _discountGroupService.GetById(discount.DiscountGroupId);
            MeasurementPeriodRptDiscount mptRpt = new MeasurementPeriodRptDiscount();
            mptRpt.Description = discountGroup.Description;
            mptRpt.PreviousValue = previousValue;
            mptRpt.PeriodValue = periodValue;
            mptRpt.SetAccumulatedValue();
            return mptRpt;
        }


        public List<MeasurementDiscount> GetPreviousDiscounts(MeasurementPeriodRptParam msrParam)
        {
            // Measurements in these four statuses are left out of the previous amounts.
            var viewIgnoredStatuses = new List<int>() { (int)MeasurementStatusEnum.PendingApproved, (int)MeasurementStatusEnum.Disapproved
                , (int)MeasurementStatusEnum.PendingDocument, (int)MeasurementStatusEnum.PreliminaryMeasurment
            };
            MeasurementDiscount attributes = DBContractOne.CreateObject<MeasurementDiscount>();
            Measurement attributesMsr = DBContractOne.CreateObject<Measurement>();

            TableQuery query1 = new Obberel.DI.TableQuery(attributes, true, "T0");
            TableQuery query2 = new Obberel.DI.TableQuery(attributesMsr, false, "T1");

            // Joins each discount to its measurement by matching the discount's MeasurementId to
            // the measurement's Id, which lets the filters below test measurement columns.
            query1.Joins.Add(new Obberel.DI.Join(query2, new WhereCollection(new QueryParam(attributes.Collumns[MeasurementDiscount.FieldsName.MeasurementId])
            {
                Value1Column = new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.Id]),
            })));
            // Keeps discounts whose measurement has the parameter's contract, meets the Smaller
            // condition on sequence number against the current one, is not the current measurement
            // itself, and has a status outside the ignored list.
            query1.Where.Add(new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.ContractId], msrParam.ContractId));
            query1.Where.Add(new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.SequenceNumber], eCondition.Smaller, msrParam.SequenceNumber));
            query1.Where.Add(new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.Id], eCondition.Different, msrParam.MeasurementId));
            query1.Where.Add(new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.StatusId], eCondition.NotIn, viewIgnoredStatuses));

            return attributes.FillCollection<MeasurementDiscount>(query1);
        }

        public List<MeasurementDiscount> GetDiscountsByMeasurementId(int measurementId)
        {
            MeasurementDiscount attributes = DBContractOne.CreateObject<MeasurementDiscount>();
            Measurement attributesMsr = DBContractOne.CreateObject<Measurement>();

            TableQuery query1 = new Obberel.DI.TableQuery(attributes, true, "T0");
            TableQuery query2 = new Obberel.DI.TableQuery(attributesMsr, false, "T1");

            query1.Joins.Add(new Obberel.DI.Join(query2, new WhereCollection(new QueryParam(attributes.Collumns[MeasurementDiscount.FieldsName.MeasurementId])
            {
                Value1Column = new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.Id]),
            })));
            // Only the measurement id is filtered here, so the status of the current measurement
            // is not checked.
            query1.Where.Add(new QueryParam(attributesMsr.Collumns[Measurement.FieldsName.Id], measurementId));

            return attributes.FillCollection<MeasurementDiscount>(query1);
        }



    }
}
