/*
 * Maps the OADP table through TableAdapter and exposes its AttachPath column as a string property.
 * The companyDb constructor points the adapter at a given company database.
 */
using ContractOne.DI.Migration;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo
{
    public class PrintPreference : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OADP";
        }

        public struct FieldsName
        {
            public static readonly string AttachPath = nameof(AttachPath);
        }

        public struct FieldsDescription
        {
            public static readonly string AttachPath = nameof(AttachPath);
        }

        public override void Create()
        {
        }

        #region Atributos
        /// <summary>
        /// Declared readonly, so the field object never changes; only its Value changes through the
        /// property.
        /// </summary>
        private readonly TableAdapterField m_AttachPath = new TableAdapterField(FieldsName.AttachPath, FieldsDescription.AttachPath, 16);
        #endregion

        #region Construtores
        public PrintPreference() : base(Definition.TableName, false) { }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table name is set before DBName is
        /// assigned.
        /// </summary>
        public PrintPreference(string companyDb) : this()
        {
            DBName = companyDb;
        }
        #endregion

        #region Propriedades Públicas
        public string AttachPath
        {
            get
            {
                return m_AttachPath.GetString();
            }

            set
            {
                m_AttachPath.Value = value;
            }
        }
        #endregion
    }
}
