namespace ContractOne.Domain.ApplicationContext;

/// <summary>
/// Switch and paths for creating SAP documents through the Service Layer.
/// </summary>
public interface IServiceLayerSetting
{
    /// <summary>
    /// Informa se deverá ser utilizado o Service Layer como meio de criação de documentos do SAP.
    /// </summary>
    bool UseServiceLayer { get; set; }

    /// <summary>
    /// Porta na qual o Service Layer está rodando.
    /// </summary>
    string ServiceLayerServer { get; set; }

    /// <summary>
    /// Informa se deverá ser salvo os dados transmitidos para criação do documento no SAP.
    /// </summary>
    bool SaveServiceLayerPayload { get; set; }

    /// <summary>
    /// Caminho do diretório de payloads do serviço do layer.
    /// </summary>
    string ServiceLayerPayloadPath { get; set; }

    /// <summary>
    /// Valida se o caminho do diretório é acessivel.
    /// </summary>
    void ValidatePath();
}
