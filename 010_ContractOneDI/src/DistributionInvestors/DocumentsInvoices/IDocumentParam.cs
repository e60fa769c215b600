/*
 * Declares the header of a document to create. It holds entry and object type, partner code and
 * name, and document, tax and due dates. It also carries payment, shipping, currency and bank
 * fields, IDocumentLineParam lines and user fields.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public interface IDocumentParam
    {
        int DocEntry { get; set; }
        int ObjType { get; set; }
        int BusenessPlaceId { get; set; }
        String CardCode { get; set; }
        String CardName { get; set; }
        DateTime DocDate { get; set; }
        DateTime TaxDate { get; set; }
        DateTime DocDueDate { get; set; }
        int DocType { get; set; }
        String Project { get; set; }
        int PaymentGroupCode { get; set; }
        String PaymentMethod { get; set; }
        String PayToCode { get; set; }
        List<IDocumentLineParam> Lines { get; set; }
        Dictionary<string, object> UserFields { get; set; }
        int SlpCode { get; set; }
        String ShipToCode { get; set; }
        String Currency { get; set; }
        String Comments { get; set; }
        /// <summary>
        /// Interface members are public by default, so the explicit public on this member and the
        /// ones after it changes nothing.
        /// </summary>
        public int ContactPersonCode { get; set; }
        public int SeqCode { get; set; }
        public int U_ContractId { get; set; }
        public String U_IB_Banco { get; set; }
        public String U_IB_Agencia { get; set; }
        public String U_IB_Conta { get; set; }
    }
}
