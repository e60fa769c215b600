namespace ContractOne.Integration.ServiceControlShop {
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportXRMSoapClient : System.ServiceModel.ClientBase<ContractOne.Integration.ServiceControlShop.ReportXRMSoap>, ContractOne.Integration.ServiceControlShop.ReportXRMSoap {
        
        public ReportXRMSoapClient() {
        }
        
        public ReportXRMSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportXRMSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportXRMSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportXRMSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingAno(ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest request) {
            return base.Channel.VendasShoppingAno(request);
        }
        
        public string VendasShoppingAno(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingAno(inValue);
            return retVal.Body.VendasShoppingAnoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingAnoAsync(ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest request) {
            return base.Channel.VendasShoppingAnoAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingAnoResponse> VendasShoppingAnoAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingAnoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingMes(ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest request) {
            return base.Channel.VendasShoppingMes(request);
        }
        
        public string VendasShoppingMes(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingMes(inValue);
            return retVal.Body.VendasShoppingMesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingMesAsync(ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest request) {
            return base.Channel.VendasShoppingMesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingMesResponse> VendasShoppingMesAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingMesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingDia(ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest request) {
            return base.Channel.VendasShoppingDia(request);
        }
        
        public string VendasShoppingDia(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingDia(inValue);
            return retVal.Body.VendasShoppingDiaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasShoppingDiaAsync(ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest request) {
            return base.Channel.VendasShoppingDiaAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasShoppingDiaResponse> VendasShoppingDiaAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasShoppingDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasShoppingDiaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingAno(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest request) {
            return base.Channel.VendasRamoShoppingAno(request);
        }
        
        public string VendasRamoShoppingAno(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingAno(inValue);
            return retVal.Body.VendasRamoShoppingAnoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingAnoAsync(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest request) {
            return base.Channel.VendasRamoShoppingAnoAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoResponse> VendasRamoShoppingAnoAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingAnoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingMes(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest request) {
            return base.Channel.VendasRamoShoppingMes(request);
        }
        
        public string VendasRamoShoppingMes(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingMes(inValue);
            return retVal.Body.VendasRamoShoppingMesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingMesAsync(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest request) {
            return base.Channel.VendasRamoShoppingMesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesResponse> VendasRamoShoppingMesAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingMesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingDia(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest request) {
            return base.Channel.VendasRamoShoppingDia(request);
        }
        
        public string VendasRamoShoppingDia(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingDia(inValue);
            return retVal.Body.VendasRamoShoppingDiaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasRamoShoppingDiaAsync(ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest request) {
            return base.Channel.VendasRamoShoppingDiaAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaResponse> VendasRamoShoppingDiaAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasRamoShoppingDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasRamoShoppingDiaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaAno(ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest request) {
            return base.Channel.VendasLojaAno(request);
        }
        
        public string VendasLojaAno(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaAno(inValue);
            return retVal.Body.VendasLojaAnoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaAnoAsync(ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest request) {
            return base.Channel.VendasLojaAnoAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaAnoResponse> VendasLojaAnoAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaAnoRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaAnoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasLojaMesResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaMes(ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest request) {
            return base.Channel.VendasLojaMes(request);
        }
        
        public string VendasLojaMes(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasLojaMesResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaMes(inValue);
            return retVal.Body.VendasLojaMesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaMesResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaMesAsync(ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest request) {
            return base.Channel.VendasLojaMesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaMesResponse> VendasLojaMesAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaMesRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaMesRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaMesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponse ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaDia(ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest request) {
            return base.Channel.VendasLojaDia(request);
        }
        
        public string VendasLojaDia(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponse retVal = ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaDia(inValue);
            return retVal.Body.VendasLojaDiaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponse> ContractOne.Integration.ServiceControlShop.ReportXRMSoap.VendasLojaDiaAsync(ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest request) {
            return base.Channel.VendasLojaDiaAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContractOne.Integration.ServiceControlShop.VendasLojaDiaResponse> VendasLojaDiaAsync(string Chave, System.DateTime Mes) {
            ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest inValue = new ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequest();
            inValue.Body = new ContractOne.Integration.ServiceControlShop.VendasLojaDiaRequestBody();
            inValue.Body.Chave = Chave;
            inValue.Body.Mes = Mes;
            return ((ContractOne.Integration.ServiceControlShop.ReportXRMSoap)(this)).VendasLojaDiaAsync(inValue);
        }
    }
}
