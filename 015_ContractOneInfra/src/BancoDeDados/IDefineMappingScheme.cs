namespace ContractOne.Infra.BancoDeDados
{
    /// <summary>
    /// Marks the repositories whose protected DefineMappingScheme(FluentMappingBuilder) the web
    /// start-up (FluentMapLoader) finds by this interface's name and runs on the default mapping
    /// schema.
    /// </summary>
    public interface IDefineMappingScheme
    {
    }
}
