namespace Obberel.DI.SqlInject
{
    /// <summary>
    /// The framework's guards of SQL text against injection. The add-on imports it (010's
    /// RentDistribution) and calls none of its members: values go as parameters.
    /// </summary>
    public static class SqlInject
    {
    }
}
