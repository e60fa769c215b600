/*
 * Returns a list of DocumentPurchase records together with separate counts of pending, rejected,
 * open, closed and canceled documents.
 */
using System.Collections.Generic;


namespace ContractOne.Domain.DocumentsPurchase
{
    public class DocumentPurchaseReturn
    {
        public int Pending { get; set; }
        public int Rejected { get; set; }
        public int Open { get; set; }
        public int Closed { get; set; }
        public int Canceled { get; set; }
        public List<DocumentPurchase> List { get; set; }

    }
}
