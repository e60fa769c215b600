namespace ContractOne.Integration.ServiceControlShop {
    using System.Xml.Serialization;
    using System.Threading.Tasks;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceControlShop.ReportXRMSoap")]
    public interface ReportXRMSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingAno", ReplyAction="*")]
        VendasShoppingAnoResponse VendasShoppingAno(VendasShoppingAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingAno", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasShoppingAnoResponse> VendasShoppingAnoAsync(VendasShoppingAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingMes", ReplyAction="*")]
        VendasShoppingMesResponse VendasShoppingMes(VendasShoppingMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingMes", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasShoppingMesResponse> VendasShoppingMesAsync(VendasShoppingMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingDia", ReplyAction="*")]
        VendasShoppingDiaResponse VendasShoppingDia(VendasShoppingDiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasShoppingDia", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasShoppingDiaResponse> VendasShoppingDiaAsync(VendasShoppingDiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingAno", ReplyAction="*")]
        VendasRamoShoppingAnoResponse VendasRamoShoppingAno(VendasRamoShoppingAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingAno", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasRamoShoppingAnoResponse> VendasRamoShoppingAnoAsync(VendasRamoShoppingAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingMes", ReplyAction="*")]
        VendasRamoShoppingMesResponse VendasRamoShoppingMes(VendasRamoShoppingMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingMes", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasRamoShoppingMesResponse> VendasRamoShoppingMesAsync(VendasRamoShoppingMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingDia", ReplyAction="*")]
        VendasRamoShoppingDiaResponse VendasRamoShoppingDia(VendasRamoShoppingDiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasRamoShoppingDia", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasRamoShoppingDiaResponse> VendasRamoShoppingDiaAsync(VendasRamoShoppingDiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaAno", ReplyAction="*")]
        VendasLojaAnoResponse VendasLojaAno(VendasLojaAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaAno", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasLojaAnoResponse> VendasLojaAnoAsync(VendasLojaAnoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaMes", ReplyAction="*")]
        VendasLojaMesResponse VendasLojaMes(VendasLojaMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaMes", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasLojaMesResponse> VendasLojaMesAsync(VendasLojaMesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaDia", ReplyAction="*")]
        VendasLojaDiaResponse VendasLojaDia(VendasLojaDiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VendasLojaDia", ReplyAction="*")]
        System.Threading.Tasks.Task<VendasLojaDiaResponse> VendasLojaDiaAsync(VendasLojaDiaRequest request);
    }
}
