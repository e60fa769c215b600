using ContractOne.Domain.Measurements;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Measurements;
/// <summary>
/// Serviço de leitura de typeValues que repassa as chamadas ao repositório, sem regra própria.
/// </summary>
public class TypeValueService
{

    #region Variáveis
    private readonly ITypeValueRepository _typeValueRepository;
    #endregion

    #region Construtores
    public TypeValueService(ITypeValueRepository typeValueRepository)
    {
        _typeValueRepository = typeValueRepository;
    }
    #endregion

    #region Métodos públicos

    /// <summary>
    /// Obtém todos os typeValues cadastrados.
    /// </summary>
    public List<TypeValue> GetAll()
    {
        return _typeValueRepository.GetAll();
    }

    /// <summary>
    /// Obtém um typeValue com o identificador informado.
    /// </summary>
    public List<TypeValue> GetByKey(int id)
    {
        return _typeValueRepository.GetByKey(id);
    }
    #endregion

}
