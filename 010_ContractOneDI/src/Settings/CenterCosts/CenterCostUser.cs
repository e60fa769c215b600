/*
 * Maps a row tying a user name to a code within a dimension, plus a Locked flag, onto a table
 * adapter. Like CenterCostPeriod, it adds no events or validation. Its second constructor fills a
 * new instance from an existing one through the base CopyBy.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Settings.CenterCosts
{
    public class CenterCostUser : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        /// <summary>
        /// The code column is sized 10 and the user name 50. The int argument replaces a DbType,
        /// and both are read with GetString.
        /// </summary>
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        /// <summary>
        /// Stored as DbType.Boolean and read back with GetBoolean.
        /// </summary>
        private readonly TableAdapterField m_Locked = new TableAdapterField(FieldsName.Locked, FieldsDescription.Locked, DbType.Boolean);
        private readonly TableAdapterField m_DimCode = new TableAdapterField(FieldsName.DimCode, FieldsDescription.DimCode, DbType.Int32);

        public struct Definition
        {
            public static string TableName = Prefix.DefaultTableName(nameof(CenterCostUser));
        }

        public CenterCostUser() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Uses base() rather than this(), so Definition.TableName is not supplied by this
        /// constructor. CopyBy takes over from the source instance.
        /// </summary>
        public CenterCostUser(CenterCostUser centerCostUser) : base()
        {
            base.CopyBy(centerCostUser);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public bool Locked
        {
            get { return m_Locked.GetBoolean(); }
            set { m_Locked.Value = value; }
        }

        public int DimCode
        {
            get { return m_DimCode.GetInt32(); }
            set { m_DimCode.Value = value; }
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string UserName = nameof(UserName);
            public static readonly string Locked = nameof(Locked);
            public static readonly string DimCode = nameof(DimCode);
        }

        /// <summary>
        /// Labels are the plain column names and are not localized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = nameof(Id);
            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string UserName = nameof(UserName);
            public static readonly string Locked = nameof(Locked);
            public static readonly string DimCode = nameof(DimCode);
        }
    }
}
