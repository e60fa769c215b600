namespace ContractOne.Domain.Classifications
{
    /// <summary>
    /// tipos de classificacao (Despesa, operacional, Investimento etc..)
    /// </summary>
    public class ClassificationType
    {
        /// <summary>
        /// A lookup row of classification types.
        /// </summary>
        public ClassificationType()
        {
        }

        public int ID { get; set; }
        public string Description { get; set; }

    }
}
