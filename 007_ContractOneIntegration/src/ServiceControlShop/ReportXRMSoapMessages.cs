namespace ContractOne.Integration.ServiceControlShop {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;

    // Message contracts of the ReportXRMSoap operations: each request wraps its body (Chave, Mes) in the
    // element named after the operation, each response wraps the operation's result string, in the
    // http://tempuri.org/ namespace the operations' actions name.

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingAnoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingAno", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequestBody Body;
        
        public VendasShoppingAnoRequest() {
        }
        
        public VendasShoppingAnoRequest(ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingAnoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasShoppingAnoRequestBody() {
        }
        
        public VendasShoppingAnoRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingAnoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingAnoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponseBody Body;
        
        public VendasShoppingAnoResponse() {
        }
        
        public VendasShoppingAnoResponse(ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingAnoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasShoppingAnoResult;
        
        public VendasShoppingAnoResponseBody() {
        }
        
        public VendasShoppingAnoResponseBody(string VendasShoppingAnoResult) {
            this.VendasShoppingAnoResult = VendasShoppingAnoResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingMesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingMes", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequestBody Body;
        
        public VendasShoppingMesRequest() {
        }
        
        public VendasShoppingMesRequest(ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingMesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasShoppingMesRequestBody() {
        }
        
        public VendasShoppingMesRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingMesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingMesResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponseBody Body;
        
        public VendasShoppingMesResponse() {
        }
        
        public VendasShoppingMesResponse(ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingMesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasShoppingMesResult;
        
        public VendasShoppingMesResponseBody() {
        }
        
        public VendasShoppingMesResponseBody(string VendasShoppingMesResult) {
            this.VendasShoppingMesResult = VendasShoppingMesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingDiaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingDia", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequestBody Body;
        
        public VendasShoppingDiaRequest() {
        }
        
        public VendasShoppingDiaRequest(ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingDiaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasShoppingDiaRequestBody() {
        }
        
        public VendasShoppingDiaRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasShoppingDiaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasShoppingDiaResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponseBody Body;
        
        public VendasShoppingDiaResponse() {
        }
        
        public VendasShoppingDiaResponse(ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasShoppingDiaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasShoppingDiaResult;
        
        public VendasShoppingDiaResponseBody() {
        }
        
        public VendasShoppingDiaResponseBody(string VendasShoppingDiaResult) {
            this.VendasShoppingDiaResult = VendasShoppingDiaResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingAnoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingAno", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequestBody Body;
        
        public VendasRamoShoppingAnoRequest() {
        }
        
        public VendasRamoShoppingAnoRequest(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingAnoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasRamoShoppingAnoRequestBody() {
        }
        
        public VendasRamoShoppingAnoRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingAnoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingAnoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponseBody Body;
        
        public VendasRamoShoppingAnoResponse() {
        }
        
        public VendasRamoShoppingAnoResponse(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingAnoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasRamoShoppingAnoResult;
        
        public VendasRamoShoppingAnoResponseBody() {
        }
        
        public VendasRamoShoppingAnoResponseBody(string VendasRamoShoppingAnoResult) {
            this.VendasRamoShoppingAnoResult = VendasRamoShoppingAnoResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingMesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingMes", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequestBody Body;
        
        public VendasRamoShoppingMesRequest() {
        }
        
        public VendasRamoShoppingMesRequest(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingMesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasRamoShoppingMesRequestBody() {
        }
        
        public VendasRamoShoppingMesRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingMesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingMesResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponseBody Body;
        
        public VendasRamoShoppingMesResponse() {
        }
        
        public VendasRamoShoppingMesResponse(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingMesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasRamoShoppingMesResult;
        
        public VendasRamoShoppingMesResponseBody() {
        }
        
        public VendasRamoShoppingMesResponseBody(string VendasRamoShoppingMesResult) {
            this.VendasRamoShoppingMesResult = VendasRamoShoppingMesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingDiaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingDia", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequestBody Body;
        
        public VendasRamoShoppingDiaRequest() {
        }
        
        public VendasRamoShoppingDiaRequest(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingDiaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasRamoShoppingDiaRequestBody() {
        }
        
        public VendasRamoShoppingDiaRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasRamoShoppingDiaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasRamoShoppingDiaResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponseBody Body;
        
        public VendasRamoShoppingDiaResponse() {
        }
        
        public VendasRamoShoppingDiaResponse(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasRamoShoppingDiaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasRamoShoppingDiaResult;
        
        public VendasRamoShoppingDiaResponseBody() {
        }
        
        public VendasRamoShoppingDiaResponseBody(string VendasRamoShoppingDiaResult) {
            this.VendasRamoShoppingDiaResult = VendasRamoShoppingDiaResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaAnoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaAno", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequestBody Body;
        
        public VendasLojaAnoRequest() {
        }
        
        public VendasLojaAnoRequest(ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaAnoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasLojaAnoRequestBody() {
        }
        
        public VendasLojaAnoRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaAnoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaAnoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponseBody Body;
        
        public VendasLojaAnoResponse() {
        }
        
        public VendasLojaAnoResponse(ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaAnoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasLojaAnoResult;
        
        public VendasLojaAnoResponseBody() {
        }
        
        public VendasLojaAnoResponseBody(string VendasLojaAnoResult) {
            this.VendasLojaAnoResult = VendasLojaAnoResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaMesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaMes", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaMesRequestBody Body;
        
        public VendasLojaMesRequest() {
        }
        
        public VendasLojaMesRequest(ContractOne.Integration.ServiceControlShop.VendasLojaMesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaMesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasLojaMesRequestBody() {
        }
        
        public VendasLojaMesRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaMesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaMesResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaMesResponseBody Body;
        
        public VendasLojaMesResponse() {
        }
        
        public VendasLojaMesResponse(ContractOne.Integration.ServiceControlShop.VendasLojaMesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaMesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasLojaMesResult;
        
        public VendasLojaMesResponseBody() {
        }
        
        public VendasLojaMesResponseBody(string VendasLojaMesResult) {
            this.VendasLojaMesResult = VendasLojaMesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaDiaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaDia", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequestBody Body;
        
        public VendasLojaDiaRequest() {
        }
        
        public VendasLojaDiaRequest(ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaDiaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Chave;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime Mes;
        
        public VendasLojaDiaRequestBody() {
        }
        
        public VendasLojaDiaRequestBody(string Chave, System.DateTime Mes) {
            this.Chave = Chave;
            this.Mes = Mes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VendasLojaDiaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VendasLojaDiaResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponseBody Body;
        
        public VendasLojaDiaResponse() {
        }
        
        public VendasLojaDiaResponse(ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VendasLojaDiaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string VendasLojaDiaResult;
        
        public VendasLojaDiaResponseBody() {
        }
        
        public VendasLojaDiaResponseBody(string VendasLojaDiaResult) {
            this.VendasLojaDiaResult = VendasLojaDiaResult;
        }
    }
}
