/*
 * The OSRN serial-number table is mapped onto a TableAdapter subclass. Its four column descriptors
 * are built from the name constants, and ItemCode with SysNumber forms a two-part key. The typed
 * properties read each descriptor through its getter and write its Value. The base constructor
 * receives the company database and the table name, and Create is left empty.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1
{
    /// <summary>
    /// The master data of a serial number (OSRN). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class SerialMasterData : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OSRN";
        }

        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string SysNumber = "SysNumber";
            public static readonly string DistNumber = "DistNumber";
            public static readonly string MnfSerial = "MnfSerial";
        }

        public struct Description
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string SysNumber = "SysNumber";
            public static readonly string DistNumber = "DistNumber";
            public static readonly string MnfSerial = "MnfSerial";
        }

        /// <summary>
        /// The key spans the 50-character ItemCode and the Int32 SysNumber, so a serial is
        /// identified by the pair rather than by SysNumber alone.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50) { IsKey = true };
        private readonly TableAdapterField m_SysNumber = new TableAdapterField(FieldsName.SysNumber, Description.SysNumber, DbType.Int32, isKey: true);
        /// <summary>
        /// DistNumber and MnfSerial are both 36-wide text columns, and neither is part of the key.
        /// </summary>
        private readonly TableAdapterField m_DistNumber = new TableAdapterField(FieldsName.DistNumber, Description.DistNumber, 36);
        private readonly TableAdapterField m_MnfSerial = new TableAdapterField(FieldsName.MnfSerial, Description.MnfSerial, 36);

        /// <summary>
        /// Chains to the explicit constructor with the connection's current company database.
        /// </summary>
        public SerialMasterData() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public SerialMasterData(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public int SysNumber { get { return m_SysNumber.GetInt32(); } set { m_SysNumber.Value = value; } }
        public string DistNumber { get { return m_DistNumber.GetString(); } set { m_DistNumber.Value = value; } }
        public string MnfSerial { get { return m_MnfSerial.GetString(); } set { m_MnfSerial.Value = value; } }
    }
}
