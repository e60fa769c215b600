namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// One member of an enum as a list entry: its number and its name.
    /// </summary>
    public class EnumResult
    {
        public int Code { get; set; }

        public string Name { get; set; }
    }
}
