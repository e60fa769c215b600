/*
 * Maps the OCRY table onto two string properties, with Code as key, over TableAdapterField
 * instances handed to the TableAdapter base along with the company database.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Countries
{
    /// <summary>
    /// A country (OCRY). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Country : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCRY";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        public struct Description
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        /// <summary>
        /// The key column takes the number 3, the same as the State and Country columns of County.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, 3) { IsKey = true };
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 100);

        /// <summary>
        /// Uses the company database of Connection.Instance unless a name is passed.
        /// </summary>
        public Country() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Country(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: Create does nothing.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Both properties return the stored text through GetString.
        /// </summary>
        public string Code { get { return m_Code.GetString(); } set { m_Code.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
    }
}
