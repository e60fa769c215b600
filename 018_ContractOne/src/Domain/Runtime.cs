namespace ContractOne.Domain
{
    public class Runtime
    {
        /// <summary>
        /// False: SQL Server
        /// True: Hana
        /// </summary>
        public static bool IsHana { get; set; }

        public static string Domain { get; set; }
    }
}
