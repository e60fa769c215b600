/*
 * Maps one IV_C1_Apportionment row: a contract line's item paired with a business partner, a
 * percentage, a quantity and a value, from an effective date. BusinessPartnerDto has no Column
 * attribute and so is not stored with the row. Validate returns the failures it finds instead of
 * throwing, so the caller decides what to do with them.
 */
using ContractOne.Domain.Sbo.BusinessPartners;

namespace ContractOne.Domain.Contracts.ContractLines.Apportionments
{
    using LinqToDB.Mapping;

    [Table(Name = "IV_C1_Apportionment")]
    public class Apportionment
    {
        #region Properties

        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column] public System.DateTime EffectiveDate { get; set; }
        [Column] public int ContractId { get; set; }
        [Column] public int LineNum { get; set; }
        [Column] public int ContractLineId { get; set; }
        [Column] public string ItemCode { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public decimal PriceUnit { get; set; }
        [Column] public string CardCode { get; set; }
        [Column] public string CardName { get; set; }
        [Column] public decimal Percentage { get; set; }
        [Column] public decimal Quantity { get; set; }
        [Column] public decimal Value { get; set; }
        [Column] public int CompanyId { get; set; }
        [Column] public int Usages { get; set; }
        [Column] public System.DateTime DateAdd { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string WhsCode { get; set; }
        [Column] public string AlternativeItemName { get; set; }

        // Associations
        public BusinessPartnerDto BusinessPartnerDto { get; set; }
        #endregion

        /// <summary>
        /// The checks of the additive's apportionment rows (ContractAdditiveApportionment), which
        /// hold the same fields: item, partner code and name, a percentage and a usage above zero,
        /// an alternative item name of at most 4000 characters. Gathers every failure.
        /// </summary>
        public Exeptions.Exceptions Validate()
        {
            var exceptions = new Exeptions.Exceptions();
            // ItemCode rejects blanks made of spaces, while CardCode and CardName below reject
            // only null or empty, so a card code of spaces passes.
            if (string.IsNullOrWhiteSpace(ItemCode))
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.InvalidItemCode)));
            if (string.IsNullOrEmpty(CardCode))
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.CardCodeNotInformed)));
            if (string.IsNullOrEmpty(CardName))
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.CardNameNotInformed)));
            // Zero and negatives fail; no upper limit on Percentage is checked here.
            if (Percentage <= decimal.Zero)
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.PercentageIsNotEqualsZero)));
            // Usages must be at least 1.
            if (Usages <= 0)
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.UsageIsNotNull)));
            // Null passes; a name of 4001 characters fails, and the message is given its length,
            // "4001", as text.
            if (AlternativeItemName != null && AlternativeItemName.Length > 4000)
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.AlternativeItemNameLength,
                    new[] { AlternativeItemName.Length.ToString() })));
            // An empty collection means every check passed; the object itself is never changed.
            return exceptions;
        }
    }
}
