using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    /// <summary>
    /// Header parameters for building an invoice document. Lines and UserFields start empty, so a
    /// document with no lines is possible unless the consumer checks for it.
    /// </summary>
    public class DocumentParam : IDocumentParam
    {
        public int DocEntry { get; set; }
        /// <summary>
        /// Objeto
        /// </summary>
        public int ObjType { get; set; }
        /// <summary>
        /// The property name keeps the spelling BusenessPlaceId. Renaming it breaks any mapping or
        /// serialisation done by name.
        /// </summary>
        public int BusenessPlaceId { get; set; }
        /// <summary>
        /// PN
        /// </summary>
        public string CardCode { get; set; }
        /// <summary>
        /// CardName
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// Data Referência
        /// </summary>
        public DateTime DocDate { get; set; }
        /// <summary>
        /// Data Documento
        /// </summary>
        public DateTime TaxDate { get; set; }

        /// <summary>
        /// DocDueDate has no doc comment, unlike the other dates. Note that DocDate is labelled as
        /// the reference date, and TaxDate as the document date.
        /// </summary>
        public DateTime DocDueDate { get; set; }
        public int DocType { get; set; }
        /// <summary>
        /// Projeto
        /// </summary>
        public string Project { get; set; }
        /// <summary>
        /// Grupo
        /// </summary>
        public int PaymentGroupCode { get; set; }
        /// <summary>
        /// Forma de pagamento
        /// </summary>
        public string PaymentMethod { get; set; }
        public string PayToCode { get; set; }
        public string Comments { get; set; }
        public int SlpCode { get; set; }
        public string ShipToCode { get; set; }
        public string Currency { get; set; }
        //A. Financeiro
        public int ContactPersonCode { get; set; }
        /// <summary>
        /// SeqCode sits beside ContactPersonCode under the financial comment, but nothing in the
        /// code ties the two together.
        /// </summary>
        public int SeqCode { get; set; }
        /// <summary>
        /// Código Contrato
        /// </summary>
        public int U_ContractId { get; set; }
        /// <summary>
        /// Banco
        /// </summary>
        public string U_IB_Banco { get; set; }
        /// <summary>
        /// Agencia
        /// </summary>
        public string U_IB_Agencia { get; set; }
        /// <summary>
        /// Conta
        /// </summary>
        public string U_IB_Conta { get; set; }
        /// <summary>
        /// Holds the interface type, so lines of any IDocumentLineParam implementation can be mixed
        /// in one document.
        /// </summary>
        public List<IDocumentLineParam> Lines { get; set; } = new List<IDocumentLineParam>();
        public Dictionary<string, object> UserFields { get; set; } = new Dictionary<string, object>();
    }
}
