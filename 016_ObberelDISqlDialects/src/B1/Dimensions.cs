/*
 * Maps the ODIM table onto typed properties over TableAdapterField instances, with the short
 * DimCode as key, and adds the Dimensions constants for the five codes. Unlike the other adapters
 * it has no Description struct, so the column names serve as descriptions too. DimActive is
 * converted to and from eYesNo instead of being returned as text.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.CenterCosts
{
    /// <summary>
    /// A cost accounting dimension of the company (ODIM). The table is the company's own: it is
    /// read and written, never created.
    /// </summary>
    public class Dimension : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ODIM";
        }

        public struct FieldsName
        {
            public static readonly string DimCode = "DimCode";
            public static readonly string DimName = "DimName";
            public static readonly string DimDesc = "DimDesc";
            public static readonly string DimActive = "DimActive";
        }

        /// <summary>The codes (DimCode) of the company's five cost-centre dimensions.</summary>
        public struct Dimensions
        {
            /// <summary>
            /// These are const rather than static readonly, so they can serve as switch cases and
            /// are compiled into callers; they are short to match DimCode.
            /// </summary>
            public const short First = 1;
            public const short Second = 2;
            public const short Third = 3;
            public const short Fourth = 4;
            public const short Fifth = 5;
        }

        /// <summary>
        /// Passes FieldsName twice, for name and description alike.
        /// </summary>
        private readonly TableAdapterField m_DimCode = new TableAdapterField(FieldsName.DimCode, FieldsName.DimCode, DbType.Int16, isKey: true);
        private readonly TableAdapterField m_DimName = new TableAdapterField(FieldsName.DimName, FieldsName.DimName, 30);
        private readonly TableAdapterField m_DimDesc = new TableAdapterField(FieldsName.DimDesc, FieldsName.DimDesc, 100);
        private readonly TableAdapterField m_DimActive = new TableAdapterField(FieldsName.DimActive, FieldsName.DimActive, 1);

        /// <summary>
        /// Takes the company database from Connection.Instance.
        /// </summary>
        public Dimension() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Dimension(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: Create does nothing.
        /// </summary>
        public override void Create()
        {
        }

        public short DimCode { get { return m_DimCode.GetInt16(); } set { m_DimCode.Value = value; } }
        public string DimName { get { return m_DimName.GetString(); } set { m_DimName.Value = value; } }
        public string DimDesc { get { return m_DimDesc.GetString(); } set { m_DimDesc.Value = value; } }

        /// <summary>
        /// Stored as Y/N.
        /// </summary>
        public eYesNo DimActive
        {
            // Conversion goes through YesNoClass in both directions, so callers never see the
            // stored letter.
            get { return YesNoClass.ToYesNoEnum(m_DimActive.GetString()); }
            set { m_DimActive.Value = value.ToYesNoString(); }
        }
    }
}
