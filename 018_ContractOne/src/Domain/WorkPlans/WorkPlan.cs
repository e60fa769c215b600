/*
 * Models a budget work plan: a WorkPlan has Lines, each line has Items, and the plan totals are
 * computed on each read, not stored. TotalBudgeted sums the lines' ValueAproved, and
 * TotalRemaining subtracts the items' Realized amounts from that sum. Validate goes from plan to
 * lines to items and throws on the first problem, and a line rejects items whose quantity times
 * unit price exceeds its approved value. WorkPlanLineItem keeps LineTotal in step by recomputing
 * it whenever Qtd or PriceUnit is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.WorkPlans
{
    public class WorkPlan
    {
        /// <summary>
        /// Lines starts empty so the totals can be read on a new plan, but Validate still rejects a
        /// plan with no lines.
        /// </summary>
        public WorkPlan()
        {
            Lines = new List<WorkPlanLine>();
        }

        public int Id { get; set; }
        public int BudgetId { get; set; }
        public string BudgetName { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Holds "Y" or "N": SetCanceled writes "Y", and Validate fills in "N" when it is null.
        /// </summary>
        public string Canceled { get; set; }
        public string OcrCode { get; set; }
        public string OcrName { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrName2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrName3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrName4 { get; set; }
        public string OcrCode5 { get; set; }
        public string OcrName5 { get; set; }
        
        public List<WorkPlanLine> Lines { get; set; }

        /// <summary>
        /// Starts at 0 and is left unchanged when CalcTotalReamining finds no lines, so it keeps
        /// its last computed value.
        /// </summary>
        private decimal _totalRemaining;

        /// <summary>
        /// Saldo Em Orçamento
        /// </summary>
        public decimal TotalRemaining 
        { 
            get
            {
                // Recomputes on every read, so the result follows the current Lines and Items, at
                // the cost of a full pass over them each time.
                CalcTotalReamining();
                return _totalRemaining;
            }
            private set          
            {
                _totalRemaining = value;
            }
        }

        private decimal _totalBudgeted;

        /// <summary>
        /// Total solicitado de acordo com o Orçamento
        /// </summary>
        public decimal TotalBudgeted
        {
            get
            {
                // Recomputes on every read through the private setter, so the value follows the
                // current Lines.
                CalcTotalBudgeted();
                return _totalBudgeted;
            }
            private set
            {
                _totalBudgeted = value;
            }
        }

        /// <summary>
        /// There is no null check here, unlike CalcTotalReamining, so Lines must be non-null
        /// whenever TotalBudgeted is read; an empty list gives 0.
        /// </summary>
        private void CalcTotalBudgeted()
        {
            TotalBudgeted = this.Lines.Sum(x => x.ValueAproved);
        }

        /// <summary>
        /// Example: two lines approved at 1000 and 500, with items realized at 300, 200 and 100,
        /// give 1500 - 600 = 900.
        /// </summary>
        private void CalcTotalReamining()
        {
            if (Lines == null)
                return;

            if (Lines.Count() <= 0)
                return;

            decimal totalAproved = Lines.Sum(x => x.ValueAproved);

            // Every line's Items must be non-null, since the inner Sum runs for each line.
            decimal totalRealized = Lines.Sum(x => x.Items.Sum(e => e.Realized));

            _totalRemaining = totalAproved - totalRealized;
        }

        public void SetCanceled()
        {
            this.Canceled = "Y";
        }

        /// <summary>
        /// Order matters: Canceled is defaulted first, then a null or empty Lines throws, then
        /// every line and item is checked, and only then PrjCode and BudgetName.
        /// </summary>
        public void Validate()
        {
            if (this.Canceled == null)
                this.Canceled = "N";

            if (Lines == null || Lines.Count <= 0)
                throw new Exception(MessageService.Message(MessageSystem.ListIsNotNull));

            this.Lines.ForEach(x =>
            {
                x.Validate();
            });

            // The project field is named through the message service, while BudgetName uses its
            // property name.
            Validation.AssertIsNotNullOrEmpty(this.PrjCode, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.Project));
            Validation.AssertIsNotNullOrEmpty(this.BudgetName, MessageSystem.ValueNotInformed, nameof(BudgetName));
        }
    }

    /// <summary>
    /// One budget line: its approved value caps the total of its items' quantity times unit price.
    /// </summary>
    public class WorkPlanLine
    {
        public WorkPlanLine()
        {
            Items = new List<WorkPlanLineItem>();
        }

        public int Id { get; set; }
        public int WorkPlanId { get; set; }
        public int BudgetLineId { get; set; }
        public string CostCenterName { get; set; }
        public decimal ValueAproved { get; set; }
        public string? CostCenter { get; set; }
        
        public List<WorkPlanLineItem> Items { get; set; }
        
        public void Validate()
        {
            // A null Items list throws, but an empty one passes and totals 0.
            if (Items == null)
                throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));

            // Items are checked before the total, so a bad item reports its own message first.
            Items.ForEach(x => x.Validate());

            // Example: with ValueAproved 1000, items of 3 x 200 and 2 x 250 total 1100 and throw,
            // while a total of exactly 1000 passes.
            if (Items.Sum(x => x.PriceUnit * x.Qtd) > this.ValueAproved)
                throw new Exception(MessageService.Message(MessageSystem.BudgetWorkExcededValue));
        }
    }

    public class WorkPlanLineItem
    {
        public int Id { get; set; }
        public int WorkPlanLineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemDescription { get; set; }

        /// <summary>
        /// The backing fields for Qtd and PriceUnit change only through their setters, which keeps
        /// LineTotal current.
        /// </summary>
        private int _qtd;
        /// <summary>
        /// Campo que pode ser editavél
        /// </summary>
        public int Qtd
        {
            get
            {
                return _qtd;
            }
            set
            {
                _qtd = value;
                // Each setter recomputes from both current values, so the order of assignment does
                // not matter: setting Qtd 4 gives LineTotal 0 while the price is 0, and then
                // setting PriceUnit 2.5 gives 10.
                CalcLineTotal();
            }
        }

        private decimal _priceUnit;

        /// <summary>
        /// Campo que pode ser editavél
        /// </summary>
        public decimal PriceUnit
        {
            get
            {
                return _priceUnit;
            }
            set
            {
                _priceUnit = value;
                CalcLineTotal();
            }
        }

        /// <summary>
        /// Calcula o valor total do item | Qtd * PriceUnit
        /// </summary>
        private void CalcLineTotal()
        {
            // The cast moves the int quantity into decimal, so the product keeps the unit price's
            // precision.
            this.LineTotal = (decimal)this.Qtd * this.PriceUnit;
        }

        public string Justification { get; set; }
        public string Description { get; set; }
        public bool IsJustified { get; set; }
        public int Justified { get; set; }
        /// <summary>
        /// Campo totalizador
        /// </summary>
        public decimal LineTotal { get; private set; }
        public string CostCenter { get; set; }
        public int BudgetId { get; set; }

        /// <summary>
        /// campo Totalizador
        /// </summary>
        public decimal Committed { get; set; }


        /// <summary>
        /// campo Totalizador
        /// </summary>
        public decimal Realized { get; set; }
        
        /// <summary>
        /// Campo Totalizador
        /// </summary>
        public decimal WorkPlanLineBalance { get; set; }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws: description, quantity, unit
        /// price, Justification, Description, then ItemCode.
        /// </summary>
        public void Validate()
        {
            // A description must be present and at most 200 characters; the looked-up message then
            // goes through string.Format with no arguments, so it must not contain a placeholder.
            if (this.ItemDescription == null || this.ItemDescription.Length > 200)
                throw new Exception(string.Format(MessageService.Message(MessageSystem.WorkPlanLineItemDescription, new string[]{
                    MessageService.Message(MessageSystem.Description)
                }), new object[]{ }));

            // Rejects any quantity below 1.
            if (this.Qtd == 0 || this.Qtd <= 0)
                throw new Exception(string.Format(MessageService.Message(MessageSystem.ValueNotInformed, new string[]{
                    MessageService.Message(MessageSystem.Quantity)
                }), new object[] { }));

            // Rejects only a unit price of exactly zero.
            if (this.PriceUnit == 0)
                throw new Exception(string.Format(MessageService.Message(MessageSystem.ValueNotInformed, new string[]{
                    MessageService.Message(MessageSystem.PriceUnit)
                }), new object[] { }));

            // Justification and Description are both reported under the Reason label, so both
            // failures show the same text.
            if (string.IsNullOrEmpty(this.Justification))
                throw new Exception(MessageService.Message(MessageSystem.ValueNotInformed, new string[]{
                    MessageService.Message(MessageSystem.Reason)
                }));

            if (string.IsNullOrEmpty(this.Description))
                throw new Exception(MessageService.Message(MessageSystem.ValueNotInformed, new string[]{
                    MessageService.Message(MessageSystem.Reason)
                }));

            if (string.IsNullOrEmpty(this.ItemCode))
                throw new Exception(MessageService.Message(MessageSystem.ValueNotInformed, new string[]{
                    MessageService.Message(MessageSystem.ItemsNotEntered)
                }));
        }
    }

    /// <summary>
    /// A flat record with no behaviour: most numeric and date fields are nullable, while DocEntry
    /// and CreditCommitted are plain ints that are 0 when not set.
    /// </summary>
    public class WorkPlanLineItemDetail
    {
        public int DocEntry { get; set; }
        public string ObjType { get; set; }
        public int? U_ProcessId { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public DateTime? DocDate { get; set; }
        public int? Serial { get; set; }
        public string ItemCode { get; set; }
        public string Dscription { get; set; }
        public decimal? DebitCommitted { get; set; }
        public int CreditCommitted { get; set; }
        public decimal? DebitRealized { get; set; }
        public decimal? CreditRealized { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public int? U_WorkPlanLineItemId { get; set; }
        public string CANCELED { get; set; }



    }


}
