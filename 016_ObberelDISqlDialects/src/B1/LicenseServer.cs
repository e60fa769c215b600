using System.Collections.Generic;
using Obberel.DI;

namespace Obberel.DI.B1
{
    /// <summary>
    /// The licence server the ERP is registered with, as the common database keeps it (SLIC): LSRV is
    /// its address. The table is the ERP's own: it is read, never created.
    /// </summary>
    public class LicenseServer : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "SLIC";
        }

        public struct FieldsName
        {
            public static readonly string LSRV = "LSRV";
        }

        public struct Description
        {
            public static readonly string LSRV = "LSRV";
        }

        private readonly TableAdapterField m_LSRV = new TableAdapterField(FieldsName.LSRV, Description.LSRV, 254) { IsKey = true };

        public LicenseServer() : base(Definition.TableName)
        {
        }

        public override string DBName
        {
            get { return Connection.Instance.Dialect.CommomDb; }
            set { }
        }

        public override void Create()
        {
        }

        public string LSRV { get { return m_LSRV.GetString(); } set { m_LSRV.Value = value; } }

        /// <summary>
        /// Every licence server the common database names.
        /// </summary>
        public List<LicenseServer> GetAll()
        {
            return FillCollection<LicenseServer>(new TableQuery(this));
        }
    }
}
