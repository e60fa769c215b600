/*
 * Types that XmlSerializer fills from the report text. A NewDataSet root holds unqualified,
 * unnamespaced child elements, and each is read into one NewDataSetReport_Shopping_Venda_Dia.
 */
namespace ContractOne.Integration.ControlShop {
    using System.Xml.Serialization;

    /// <summary>
    /// The daily sales report the VendasShoppingDia operation returns as XML text: one
    /// Report_Shopping_Venda_Dia element per store and day.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class NewDataSet {
        
        /// <summary>
        /// Each repeated Report_Shopping_Venda_Dia element becomes an array item read directly
        /// under the root, with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Report_Shopping_Venda_Dia", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NewDataSetReport_Shopping_Venda_Dia[] Report_Shopping_Venda_Dia { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class NewDataSetReport_Shopping_Venda_Dia {
        
        /// <summary>
        /// Element names are matched case-sensitively, so IDloja and cnpj must appear spelled
        /// exactly so. Text that isn't an integer makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int IDloja { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NomeFantasia { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RazaoSocial { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cnpj { get; set; }
        
        /// <summary>
        /// Read as xs:dateTime, so the text must follow the XML date form, for example
        /// 2026-01-31T00:00:00.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime Dia { get; set; }
        
        /// <summary>
        /// Decimals are read in XML's invariant format, with "." as the separator and no grouping,
        /// so "1.234,56" fails to parse.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VendaAuditada { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VendaInformada { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VendaReducao { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VendaPos { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VendaSAT { get; set; }
    }
}
