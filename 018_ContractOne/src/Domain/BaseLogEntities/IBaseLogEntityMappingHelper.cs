namespace ContractOne.Domain.BaseLogEntities
{
    /// <summary>
    /// Copies attribute-mapped properties from an entity into its log type.
    /// </summary>
    public interface IBaseLogEntityMappingHelper
    {
        /// <summary>
        /// Copia propriedades mapeadas do source para o target, usando anotações de atributos.
        /// </summary>
        /// <typeparam name="TSource">Tipo do objeto de origem.</typeparam>
        /// <typeparam name="TTarget">Tipo do objeto de destino.</typeparam>
        /// <param name="source">Objeto origem.</param>
        /// <param name="target">Objeto destino.</param>
        void CopyMappedProperties<TSource, TTarget>(TSource source, TTarget target);

        /// <summary>
        /// Método auxiliar para extrair a chave da entidade (BaseId)
        /// </summary>
        string GetBaseIdFromEntity(object entity);
    }
}
