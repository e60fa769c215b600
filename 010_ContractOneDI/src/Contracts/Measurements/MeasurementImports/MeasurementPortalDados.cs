using System;
using System.Xml.Serialization;

// Este código-fonte foi gerado automaticamente por xsd, Versão=4.8.3928.0.

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class placas
    {
        [System.Xml.Serialization.XmlElementAttribute("loja")]
        public placasLoja[] loja;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class placasLoja
    {
        public string cnpj;

        public ushort quantidade;

        public decimal valor;
    }
}
