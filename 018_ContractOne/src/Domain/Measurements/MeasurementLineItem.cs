/*
 * Holds one sub-item of a measurement line, with its price, quantity and total, and can take its
 * quantity and item code from the parent MeasurementLine. SetQtdFromMsrLine sets Quantity and then
 * recomputes Total, so the item's total follows the line's MeasurementTotal.
 */
using System;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementLineItem
    {
        public int Id { get; set; }
        public int MeasurementLineId { get; set; }
        public int ContractLineItemId { get; set; }
        public int Sequence { get; set; }
        public string Description { get; set; }
        public string MeasureUnitId { get; set; }
        public decimal PriceUnit { get; set; } = decimal.Zero;
        public int DaysForDelivery { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; } = decimal.Zero;
        public decimal Total { get; set; } = decimal.Zero;
        public string PrjCode { get; set; }
        public string OcrCode { get; set; }
        public string OcrCodeName { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        public int Source { get; set; }

        public void Validation()
        {
            // Quantity must be strictly positive and is checked before the item code; a null or
            // empty ItemCode also throws.
            if (decimal.Zero.Equals(Quantity) || decimal.Zero > Quantity)
                throw new Exception($"Quantidade inválida no item [{Description}]");

            if (String.IsNullOrEmpty(ItemCode))
                throw new Exception($"Não há Item SAP vinculado ao item [{Description}]");
        }

        public void CalcTotal()
        {
            Total = PriceUnit * Quantity;
        }

        public void SetQtdFromMsrLine(MeasurementLine msrLine)
        {
            // Quantity is chosen so that price times quantity equals the line's MeasurementTotal:
            // 300 at price 12 gives 25 and a Total of 300. A zero price gives zero quantity and a
            // zero total.
            Quantity = decimal.Zero.Equals(PriceUnit) ? decimal.Zero : msrLine.MeasurementTotal / PriceUnit;
            CalcTotal();
        }

        public void SetItemSapByMsrLine(MeasurementLine line)
        {
            ItemCode = line.ItemCode;
            ItemName = line.ItemName;
        }
    }
}
