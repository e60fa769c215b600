using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Business_Sbo.UserDataDefinitions
{
    /// <summary>
    /// Fluent builder for UserFieldDWithValueParams; each setter returns the builder so the calls
    /// can be chained before Build.
    /// </summary>
    public interface IUserFieldDWithValueParamsBuilder
    {
        /// <summary>
        /// Informa o nome do campo (chave) do documento
        /// </summary>
        /// <param name="keyFieldName"></param>
        /// <returns></returns>
        IUserFieldDWithValueParamsBuilder SetKeyFieldName(string keyFieldName);

        /// <summary>
        /// Informa o valor do campo (chave) do documento
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        IUserFieldDWithValueParamsBuilder SetKeyValue(int keyValue);

        /// <summary>
        /// Informa o local de aprovação do documento
        /// </summary>
        /// <param name="place"></param>
        /// <returns></returns>
        IUserFieldDWithValueParamsBuilder SetPlace(ApprovalPlaceEnum place);

        /// <summary>
        /// Informa o tipo do documento ao qual a tabela está vinculada
        /// </summary>
        /// <param name="lineType"></param>
        /// <returns></returns>
        IUserFieldDWithValueParamsBuilder SetLineType(UserFieldDocumentLineTypeEnum lineType);

        /// <summary>
        /// Cria o objeto UserFieldDWithValueParams com os parâmetros informados
        /// </summary>
        /// <returns></returns>
        /// <exception cref="BusinessException"></exception>
        UserFieldDWithValueParams Build();
    }
}
