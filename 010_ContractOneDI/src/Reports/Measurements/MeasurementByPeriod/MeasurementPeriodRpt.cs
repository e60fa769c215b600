/*
 * Defines one row of the measurement-by-period report. It holds contract, contract line and
 * measurement data, plus previous, period and accumulated quantities, values, readjustments and
 * totals. All properties are plain auto-properties set by whoever fills the row; the class loads
 * nothing on its own, and FieldsName supplies column name strings that mostly match the property
 * names. The helper methods build display strings from pairs of properties and derive the
 * calculated quantity, the pre-readjustment total and the readjustment from values already on the
 * row, so their inputs must be assigned before they are called.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Reports.Interfaces;
using Obberel.Framework;
using System;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRpt : IReportModel
    {
        #region FieldsName
        /// <summary>
        /// Most entries equal a property name of this class. TotalBeforeReadjustment,
        /// ReadjustmentValue, StartDate and EndDate have no property here, and
        /// MeasurementQuantityTotalCalculated and DoNotExistOnCurrentMeasurement have no entry, so
        /// the name list and the property list do not correspond one to one.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string HeadContractId = "HeadContractId";
            public static readonly string HeadContractIdAndNumber = "HeadContractIdAndNumber";
            public static readonly string HeadContractObject = "HeadContractObject";
        
            public static readonly string HeadContractBalanceInitialAndAditivesService = "HeadContractBalanceInitialAndAditivesService";
            public static readonly string HeadCurrentBalancePi = "HeadCurrentBalancePi";
            public static readonly string HeadCurrentBalancePiAndReadjustment = "HeadCurrentBalancePiAndReadjustment";
            public static readonly string HeadDisagreementBalance = "HeadDisagreementBalance";
        
            public static readonly string HeadMeasurementCardCodeAndName = "HeadMeasurementCardCodeAndName";
            public static readonly string HeadMeasurementId = "HeadMeasurementId";
            public static readonly string HeadMeasurementSequenceNumber = "HeadMeasurementSequenceNumber";
            public static readonly string HeadMeasurementStatusDesc = "HeadMeasurementStatusDesc";
            public static readonly string HeadContractLineItemCodeAndName = "HeadContractLineItemCodeAndName";
            public static readonly string HeadMeasurementTX_CodCei = "HeadMeasurementTX_CodCei";
            public static readonly string HeadMeasurementComments = "HeadMeasurementComments";
            public static readonly string HeadMeasurementDateAdd = "HeadMeasurementDateAdd";
            public static readonly string HeadMeasurementDueDate = "HeadMeasurementDueDate";
            public static readonly string HeadMeasurementRefDateInitial = "HeadMeasurementRefDateInitial";
            public static readonly string HeadMeasurementRefDateFinal = "HeadMeasurementRefDateFinal";
        
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
            public static readonly string ContractDocTotal = "ContractDocTotal";
        
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ItemCodeAndNotes = "ItemCodeAndNotes";
            public static readonly string Notes = "Notes";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string ContractLineItemCode = "ContractLineItemCode";
            public static readonly string ContractLineItemName = "ContractLineItemName";
        
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementSequenceNumber = "MeasurementSequenceNumber";
            public static readonly string MeasurementCardCode = "MeasurementCardCode";
            public static readonly string MeasurementCardName = "MeasurementCardName";
            public static readonly string MeasurementFullName = "MeasurementFullName";
            public static readonly string MeasurementComments = "MeasurementComments";
            public static readonly string MeasurementDateAdd = "MeasurementDateAdd";
            public static readonly string MeasurementDueDate = "MeasurementDueDate";
            public static readonly string MeasurementRefDateInitial = "MeasurementRefDateInitial";
            public static readonly string MeasurementRefDateFinal = "MeasurementRefDateFinal";
            public static readonly string TX_CodCei = "TX_CodCei";
            public static readonly string IsListItemOrigin = "IsListItemOrigin";
        
        
            public static readonly string MeasurementQuantityTotal = "MeasurementQuantityTotal";
            public static readonly string MeasurementTotal = "MeasurementTotal";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string MeasurementById = "MeasurementById";
            public static readonly string MeasurementStatusDesc = "MeasurementStatusDesc";
            public static readonly string MeasurementLinePriceUnit = "MeasurementLinePriceUnit";
        
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
        
            public static readonly string TotalBeforeReadjustment = "TotalBeforeReadjustment";
            public static readonly string ReadjustmentValue = "ReadjustmentValue";
            
            public static readonly string QuantityPrevious = "QuantityPrevious";
            public static readonly string QuantityPeriod = "QuantityPeriod";
            public static readonly string QuantityAccumulated = "QuantityAccumulated";
        
            public static readonly string ValuePrevious = "ValuePrevious";
            public static readonly string ValuePeriod = "ValuePeriod";
            public static readonly string ValueAccumulated = "ValueAccumulated";
        
            public static readonly string ReadjustmentPrevious = "ReadjustmentPrevious";
            public static readonly string ReadjustmentPeriod = "ReadjustmentPeriod";
            public static readonly string ReadjustmentAccumulated = "ReadjustmentAccumulated";
            
            public static readonly string TotalPrevious = "TotalPrevious";
            public static readonly string TotalPeriod = "TotalPeriod";
            public static readonly string TotalAccumulated = "TotalAccumulated";
            
            public static readonly string StartDate = "StartDate";
            public static readonly string EndDate = "EndDate";
        }
        #endregion

        #region Properties

        /// <summary>
        /// The Head-prefixed members form a group separate from the unprefixed contract and
        /// measurement members below. Nothing in this class copies values between the two groups,
        /// so each has to be set by the caller.
        /// </summary>
        public int HeadContractId { get; set; }
        public string HeadContractIdAndNumber { get; set; }
        public string HeadContractObject { get; set; }

        public decimal HeadContractBalanceInitialAndAditivesService { get; set; }
        public decimal HeadCurrentBalancePi { get; set; }
        public decimal HeadCurrentBalancePiAndReadjustment { get; set; }
        public decimal HeadDisagreementBalance { get; set; }

        public string HeadMeasurementCardCodeAndName { get; set; }
        public int HeadMeasurementId { get; set; }
        public int HeadMeasurementSequenceNumber { get; set; }
        public string HeadMeasurementStatusDesc { get; set; }
        public string HeadContractLineItemCodeAndName { get; set; }
        public string HeadMeasurementTX_CodCei { get; set; }
        public string HeadMeasurementComments { get; set; }
        public DateTime HeadMeasurementDateAdd { get; set; }
        public DateTime HeadMeasurementDueDate { get; set; }
        public DateTime HeadMeasurementRefDateInitial { get; set; }
        public DateTime HeadMeasurementRefDateFinal { get; set; }


        public int ContractId { get; set; }
        public string AlternateNumber { get; set; }
        public string ObjectOfTheContract { get; set; }
        public decimal ContractDocTotal { get; set; }

        public int ContractLineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemCodeAndNotes { get; set; }
        public string Notes { get; set; }
        public string MeasureUnitId { get; set; }
        public decimal PriceUnit { get; set; }
        public string ContractLineItemCode { get; set; }
        public string ContractLineItemName { get; set; }

        public int MeasurementId { get; set; }
        public int MeasurementSequenceNumber { get; set; }
        public string MeasurementCardCode { get; set; }
        public string MeasurementCardName { get; set; }
        public string MeasurementFullName { get; set; }
        public string MeasurementComments { get; set; }
        public DateTime MeasurementDateAdd { get; set; }
        public DateTime MeasurementDueDate { get; set; }
        public DateTime MeasurementRefDateInitial { get; set; }
        public DateTime MeasurementRefDateFinal { get; set; }

        public string TX_CodCei { get; set; }
        
        public int MeasurementById { get; set; }
        /// <summary>
        /// Typed view over MeasurementById: the getter casts the integer and the setter writes
        /// through MeasurementById. An id outside the enum therefore reads back as an undefined
        /// enum value and matches no case in GetMeasurementQuantityTotalCalculated.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum { get { return (MeasurementByEnum)MeasurementById; } set { MeasurementById = value.To<int>(); } }
        public string MeasurementStatusDesc { get; set; }
        public bool IsListItemOrigin { get; set; }
        public decimal MeasurementQuantityTotal { get; set; }
        public decimal MeasurementTotal { get; set; }
        public decimal MeasurementValue { get; set; }
        /// <summary>
        /// Two unit prices are kept, PriceUnit and MeasurementLinePriceUnit. Only
        /// MeasurementLinePriceUnit is read by CalcTotalBeforeReadjustment.
        /// </summary>
        public decimal MeasurementLinePriceUnit { get; set; }

        public decimal QuantityBalance { get; set; }
        public decimal LineTotalBalance { get; set; }
        /// <summary>
        /// The input that CalcTotalBeforeReadjustment multiplies by. It stays 0 until a caller
        /// assigns it, for example from the return value of GetMeasurementQuantityTotalCalculated.
        /// </summary>
        public decimal MeasurementQuantityTotalCalculated { get; set; }

        /// <summary>
        /// Previous, period and accumulated figures are stored independently. Nothing here adds
        /// previous and period into accumulated, so the filler has to compute and set all three.
        /// </summary>
        public decimal QuantityPrevious { get; set; }
        public decimal QuantityPeriod { get; set; }
        public decimal QuantityAccumulated { get; set; }

        public decimal ValuePrevious { get; set; }
        public decimal ValuePeriod { get; set; }
        public decimal ValueAccumulated { get; set; }

        public decimal ReadjustmentPrevious { get; set; }
        public decimal ReadjustmentPeriod { get; set; }
        public decimal ReadjustmentAccumulated { get; set; }

        public decimal TotalPrevious { get; set; }
        public decimal TotalPeriod { get; set; }
        public decimal TotalAccumulated { get; set; }

        public bool DoNotExistOnCurrentMeasurement { get; set; }

        #endregion Properties
        #region MyMethods

        /// <summary>
        /// Returns the contract id alone when AlternateNumber is null or empty, otherwise id and
        /// number joined by a hyphen with no spaces, e.g. 42 and A7 give 42-A7.
        /// </summary>
        public string GetContractIdAndNumber()
        {
            return string.IsNullOrEmpty(AlternateNumber) ? ContractId.ToString() : $"{ContractId}-{AlternateNumber}";
        }

        /// <summary>
        /// Uses the code alone when the line item name is null or empty. Otherwise code and name
        /// are joined by a bare hyphen, unlike the spaced separator in the next two methods.
        /// </summary>
        public string GetContractLineItemFull()
        {
            return string.IsNullOrEmpty(ContractLineItemName) ? ContractLineItemCode.ToString() : ContractLineItemCode + "-" + ContractLineItemName;
        }

        /// <summary>
        /// Falls back to the card code when the card name is null or empty, else joins them with a
        /// spaced hyphen, e.g. C001 and X give C001 - X.
        /// </summary>
        public string GetMeasurementFullName()
        {
            return string.IsNullOrEmpty(MeasurementCardName) ? MeasurementCardCode : MeasurementCardCode +" - "+ MeasurementCardName;
        }

        public string GetItemCodeAndNotes()
        {
            // Same pattern for the item: ItemCode alone when Notes is null or empty, else
            // ItemCode, a spaced hyphen and Notes.
            return string.IsNullOrEmpty(Notes) ? ItemCode : ItemCode + " - "+Notes;
        } 

        /// <summary>
        /// Turns the measurement into a quantity according to its mode, using this row's values.
        /// ByValue gives MeasurementValue * QuantityBalance / LineTotalBalance, e.g. 500 * 20 /
        /// 1000 = 10. ByPercent uses MeasurementTotal in place of MeasurementValue, e.g. 300 * 20 /
        /// 1000 = 6. ByQuantity returns MeasurementValue unchanged. A LineTotalBalance of zero or
        /// below yields 0 instead of a division, and any other mode leaves the default 0. The
        /// result is only returned, not stored on the row.
        /// </summary>
        public decimal GetMeasurementQuantityTotalCalculated()
        {
            decimal measurementValue = MeasurementValue;
            decimal lineTotalBalance = LineTotalBalance;
            decimal quantityBalance = QuantityBalance;
            decimal result = default(decimal);

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    result = lineTotalBalance > 0M ? measurementValue * quantityBalance / lineTotalBalance : 0;
                    break;

                case MeasurementByEnum.ByPercent:
                    result = lineTotalBalance > 0M ? (MeasurementTotal * quantityBalance) / lineTotalBalance : 0;
                    break;

                case MeasurementByEnum.ByQuantity:
                    result = measurementValue;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Multiplies the line's measurement unit price by MeasurementQuantityTotalCalculated, e.g.
        /// 100 * 10 = 1000. If that quantity was never assigned, the result is 0.
        /// </summary>
        public decimal CalcTotalBeforeReadjustment()
        {
            return MeasurementLinePriceUnit * MeasurementQuantityTotalCalculated;
        }

        /// <summary>
        /// The readjustment is whatever the measured total exceeds ValuePeriod by, e.g. 1050 - 1000
        /// = 50, so ValuePeriod must be set first. A difference of 0.1 or less, negatives included,
        /// returns 0.
        /// </summary>
        public decimal CalcReadjustmentValue()
        {
            decimal total = MeasurementTotal - (ValuePeriod);
            return total > 0.1M ? total : 0;
        }

        #endregion MyMethods
    }
}
