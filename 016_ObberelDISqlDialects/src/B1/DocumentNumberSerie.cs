/*
 * Maps the NNM1 series table onto two typed properties through TableAdapterFields: Series as the
 * numeric key and SeriesName as text. The constructor binds them to a company database and the
 * table name. Create is empty.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// A numbering series of the documents (NNM1). The table is the company's own: it is read, never created.
    /// </summary>
    public partial class DocumentNumberSerie : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "NNM1";
        }

        public struct FieldsName
        {
            public static readonly string Series = "Series";
            public static readonly string SeriesName = "SeriesName";
        }

        public struct Description
        {
            public static readonly string Series = "Series";
            public static readonly string SeriesName = "SeriesName";
        }

        /// <summary>
        /// Series is the only key field. SeriesName is text, so it passes a number where Series
        /// passes a DbType.
        /// </summary>
        private readonly TableAdapterField m_Series = new TableAdapterField(FieldsName.Series, Description.Series, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_SeriesName = new TableAdapterField(FieldsName.SeriesName, Description.SeriesName, 8);

        /// <summary>
        /// Takes the company database from the Connection singleton at construction time, so that
        /// singleton must already hold its parameters.
        /// </summary>
        public DocumentNumberSerie() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public DocumentNumberSerie(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty, so a Create call on this adapter issues nothing.
        /// </summary>
        public override void Create()
        {
        }

        public int Series { get { return m_Series.GetInt32(); } set { m_Series.Value = value; } }
        public string SeriesName { get { return m_SeriesName.GetString(); } set { m_SeriesName.Value = value; } }
    }
}
