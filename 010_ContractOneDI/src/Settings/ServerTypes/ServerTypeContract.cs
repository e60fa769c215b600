/*
 * A plain data holder that pairs a numeric server type identifier with a readable description, and
 * keeps both property names as string constants in FieldsName.
 */
namespace ContractOne.DI.Settings.ServerTypes
{
    public class ServerTypeContract
    {
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Descrição
        /// </summary>
        public string Description { get; set; }
    }
}
