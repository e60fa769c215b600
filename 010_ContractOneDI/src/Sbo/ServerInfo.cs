/*
 * Describes the SINF table through the Obberel TableAdapter base, with a single 200-character
 * Version field that the Version property reads and writes through m_Version. The parameterless
 * constructor binds the table name; the other one also sets the inherited DBName to the given
 * company database.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo
{
    public class ServerInfo : TableAdapter
    {
        /// <summary>
        /// Overridden with an empty body, so calling Create on this adapter does nothing.
        /// </summary>
        public override void Create()
        { }

        public struct Definition
        {
            public static readonly string TableName = "SINF";
        }

        public struct FieldsName
        {
            public static readonly string Version = "Version";
        }

        public struct FieldsDescription
        {
            public static readonly string Version = "Version";
        }

        private readonly TableAdapterField m_Version = new TableAdapterField(FieldsName.Version, FieldsDescription.Version, 200);

        public ServerInfo() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the table name stays SINF and only DBName
        /// changes.
        /// </summary>
        public ServerInfo(string companyDb) : this()
        {
            base.DBName = companyDb;
        }

        public string Version 
        {
            get
            {
                return m_Version.GetString();
            }
            set
            {
                m_Version.Value = value;
            }        
        }


    }
}
