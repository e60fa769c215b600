/*
 * Answers whether a purchase invoice already has a purchase credit note line drawn from it, by
 * querying the credit note line table through the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Sbo.PurchaseCreditNotes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;


namespace ContractOne.Infra.Sbo
{
    public class PurchaseCreditNoteLineRepository : BaseRepository<PurchaseCreditNoteLine>,
                                                    IPurchaseCreditNoteLineRepository
    {
        public PurchaseCreditNoteLineRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }


        /// <summary>
        /// True when any credit note line has BaseEntry equal to the given invoice DocEntry and
        /// BaseType equal to the purchase invoice object type. A line based on another document
        /// type with the same entry number does not count.
        /// </summary>
        public bool ExistDevolution(int invoiceDocEntry) => Get(db => GetTable<PurchaseCreditNoteLine>(db)
                                                                      .Any(c => c.BaseEntry == invoiceDocEntry && c.BaseType == (int)SAPbobsCOM.BoObjectTypes.oPurchaseInvoices));

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
