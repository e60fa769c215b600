namespace ContractOne.Domain
{
    public static class Prefix
    {

        /// <summary>
        /// Retorna o nome disponibilizado + o prefixo padrao usado nas tabelas de UDT
        /// </summary>
        /// <returns></returns>
        public static string? DefaultTableName(this string name)
        {
            return  "IV_C1_" + name;
        }

        public static string LogTableName(this string name)
        {
            return  name + "Log";
        }

        public static string FieldName(this string name)
        {
            return "C1_" + name;
        }


        public static string UserFieldName(this string name)
        {
            return  "U_" + name;
        }

    }
}
