/*
 * Extends the base document line with three user fields: a contract line id, a line item
 * description and a measurement line id. Each is exposed as a typed property over a
 * TableAdapterField whose column name comes from FieldName.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System.Data;

namespace ContractOne.DI.Sbo
{
    public class DocumentsSBOLine : Line
    {
        public override void Create()
        {
        }

        #region Atributos
        /// <summary>
        /// These fields pass null as their description. Their columns are the U_ names in
        /// FieldName, so changing a constant changes the column that is read and written.
        /// </summary>
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldName.ContractLineId, null, DbType.Int32);
        private TableAdapterField m_LineItemDesc = new TableAdapterField(FieldName.LineItemDesc, null, 200);
        private TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldName.MeasurementLineId, null, DbType.Int32);
        #endregion

        #region Construtores
        public DocumentsSBOLine() : base()
        {
        }

        /// <summary>
        /// Runs the base parameterless constructor, then fills this line from the given one through
        /// CopyBy(line).
        /// </summary>
        public DocumentsSBOLine(Line line)
        {
            CopyBy(line);
        }

        public DocumentsSBOLine(string pCompanyDb, eDocumentObjectType pDocumentObjectType) : base(pCompanyDb, pDocumentObjectType)
        {
        }
        #endregion

        #region Propriedades Públicas
        public int ContractLineId
        {
            get
            {
                return m_ContractLineId.GetInt32();
            }

            set
            {
                m_ContractLineId.Value = value;
            }
        }
        public string LineItemDesc
        {
            get
            {
                return m_LineItemDesc.GetString();
            }

            set
            {
                m_LineItemDesc.Value = value;
            }
        }
        public int MeasurementLineId
        {
            get
            {
                return m_MeasurementLineId.GetInt32();
            }

            set
            {
                m_MeasurementLineId.Value = value;
            }
        }

        /// <summary>
        /// Column names for the fields above. The U_ prefix is fixed here, whereas DocumentsSBO
        /// builds its prefixed name at run time.
        /// </summary>
        public struct FieldName
        {
            public static readonly string ContractLineId = "U_ContractLineId";
            public static readonly string LineItemDesc = "U_LineItemDesc";
            public static readonly string MeasurementLineId = "U_MeasurementLineId";
        }
        #endregion
    }
}
