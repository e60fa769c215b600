/*
 * Maps one row of the table named in Definition onto typed properties. Each property is backed by
 * a private TableAdapterField built from the matching FieldsName and FieldsDescription entries,
 * and the class holds no other state. Its WddCode column has the same name as the one in
 * DocConfirmation, whose Authorizers property holds instances of this type.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;



namespace ContractOne.DI.ContractOneWs.DocConfirmations
{
    public class DocConfirmationAuthorizer : TableAdapter
	{

        /// <summary>
        /// Fields are initialised inline, so they exist under both constructors. Only Status and
        /// Remarks are built with a plain number instead of a DbType, and they are read back as
        /// char and string; every other field's DbType matches its getter.
        /// </summary>
        private readonly TableAdapterField m_WddCode = new TableAdapterField(FieldsName.WddCode, FieldsDescription.WddCode, DbType.Int32);
        private readonly TableAdapterField m_StepCode = new TableAdapterField(FieldsName.StepCode, FieldsDescription.StepCode, DbType.Int32);
        private readonly TableAdapterField m_UserID = new TableAdapterField(FieldsName.UserID, FieldsDescription.UserID, DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, 1);
        private readonly TableAdapterField m_Remarks = new TableAdapterField(FieldsName.Remarks, FieldsDescription.Remarks, 254);
        private readonly TableAdapterField m_UserSign = new TableAdapterField(FieldsName.UserSign, FieldsDescription.UserSign, DbType.Int16);
        /// <summary>
        /// There are three date and time pairs. CreateTime and UpdateTime are shorts, but
        /// AuthUpdTim is an int, so copying AuthUpdTim into either of the others needs a narrowing
        /// cast.
        /// </summary>
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_CreateTime = new TableAdapterField(FieldsName.CreateTime, FieldsDescription.CreateTime, DbType.Int16);
        private readonly TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);
        private readonly TableAdapterField m_UpdateTime = new TableAdapterField(FieldsName.UpdateTime, FieldsDescription.UpdateTime, DbType.Int16);
        /// <summary>
        /// SortId is a short column; nothing in this class orders authorizers by it.
        /// </summary>
        private readonly TableAdapterField m_SortId = new TableAdapterField(FieldsName.SortId, FieldsDescription.SortId, DbType.Int16);
        private readonly TableAdapterField m_AuthUpdDat = new TableAdapterField(FieldsName.AuthUpdDat, FieldsDescription.AuthUpdDat, DbType.DateTime);
        private readonly TableAdapterField m_AuthUpdTim = new TableAdapterField(FieldsName.AuthUpdTim, FieldsDescription.AuthUpdTim, DbType.Int32);
        private readonly TableAdapterField m_Substt = new TableAdapterField(FieldsName.Substt, FieldsDescription.Substt, DbType.Int32);

        public struct Definition
        {
            /// <summary>
            /// Readonly, and read when each instance is built through the parameterless
            /// constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DocConfirmationAuthorizer");
        }

        public struct FieldsName
        {
            public static readonly string WddCode = "WddCode";
            public static readonly string StepCode = "StepCode";
            public static readonly string UserID = "UserID";
            public static readonly string Status = "Status";
            public static readonly string Remarks = "Remarks";
            public static readonly string UserSign = "UserSign";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string CreateTime = "CreateTime";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string UpdateTime = "UpdateTime";
            public static readonly string SortId = "SortId";
            public static readonly string AuthUpdDat = "AuthUpdDat";
            public static readonly string AuthUpdTim = "AuthUpdTim";
            public static readonly string Substt = "Substt";
        }

        /// <summary>
        /// Labels repeat the column names word for word.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string WddCode = "WddCode";
            public static readonly string StepCode = "StepCode";
            public static readonly string UserID = "UserID";
            public static readonly string Status = "Status";
            public static readonly string Remarks = "Remarks";
            public static readonly string UserSign = "UserSign";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string CreateTime = "CreateTime";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string UpdateTime = "UpdateTime";
            public static readonly string SortId = "SortId";
            public static readonly string AuthUpdDat = "AuthUpdDat";
            public static readonly string AuthUpdTim = "AuthUpdTim";
            public static readonly string Substt = "Substt";
        }

        /// <summary>
        /// Passes the table name to the base. Unlike DocConfirmation, this type has no list to set
        /// up.
        /// </summary>
        public DocConfirmationAuthorizer() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Implicitly calls the base's parameterless constructor, then fills this instance through
        /// the inherited CopyBy.
        /// </summary>
        public DocConfirmationAuthorizer(DocConfirmationAuthorizer docConfirmationAuthorizer)
        {
            CopyBy(docConfirmationAuthorizer);
        }

        /// <summary>
        /// Getters convert through GetInt32, so the int returned for a value that was never set
        /// comes from TableAdapterField.
        /// </summary>
        public int WddCode
        {
            get { return m_WddCode.GetInt32(); }
            set { m_WddCode.Value = value; }
        }


        public int StepCode
        {
            get { return m_StepCode.GetInt32(); }
            set { m_StepCode.Value = value; }
        }


        public int UserID
        {
            get { return m_UserID.GetInt32(); }
            set { m_UserID.Value = value; }
        }


        public char Status
        {
            get { return m_Status.GetChar(); }
            set { m_Status.Value = value; }
        }


        public string Remarks
        {
            get { return m_Remarks.GetString(); }
            set { m_Remarks.Value = value; }
        }


        public short UserSign
        {
            get { return m_UserSign.GetInt16(); }
            set { m_UserSign.Value = value; }
        }


        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }


        public short CreateTime
        {
            get { return m_CreateTime.GetInt16(); }
            set { m_CreateTime.Value = value; }
        }


        public DateTime UpdateDate
        {
            get { return m_UpdateDate.GetDateTime(); }
            set { m_UpdateDate.Value = value; }
        }


        public short UpdateTime
        {
            get { return m_UpdateTime.GetInt16(); }
            set { m_UpdateTime.Value = value; }
        }


        public short SortId
        {
            get { return m_SortId.GetInt16(); }
            set { m_SortId.Value = value; }
        }


        /// <summary>
        /// AuthUpdDat returns a DateTime and is paired with the int AuthUpdTim, not with a short
        /// like the create and update times.
        /// </summary>
        public DateTime AuthUpdDat
        {
            get { return m_AuthUpdDat.GetDateTime(); }
            set { m_AuthUpdDat.Value = value; }
        }


        public int AuthUpdTim
        {
            get { return m_AuthUpdTim.GetInt32(); }
            set { m_AuthUpdTim.Value = value; }
        }


        /// <summary>
        /// Substt is an int column with no further handling in this class.
        /// </summary>
        public int Substt
        {
            get { return m_Substt.GetInt32(); }
            set { m_Substt.Value = value; }
        }
    }
}
