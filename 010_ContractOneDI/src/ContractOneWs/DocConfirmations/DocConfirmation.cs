/*
 * Represents one row of the table named in Definition as typed properties. Next to the row it
 * carries a list of DocConfirmationAuthorizer objects, and that list is not one of the column
 * fields. Each property forwards to a private TableAdapterField built from the matching FieldsName
 * and FieldsDescription entries, so a column's name, label and type are fixed in one place and the
 * property only converts on read. One constructor binds the table name and starts an empty list;
 * the other fills the instance through the inherited CopyBy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;
using ContractOne.Common;



namespace ContractOne.DI.ContractOneWs.DocConfirmations
{
    public class DocConfirmation : TableAdapter
	{

        /// <summary>
        /// Every column field is initialised inline, so these run in both constructors, the copy
        /// constructor included, before its body calls CopyBy. Fields built with a DbType are read
        /// back with the matching GetInt32, GetInt16 or GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_WddCode = new TableAdapterField(FieldsName.WddCode, FieldsDescription.WddCode, DbType.Int32);
        private readonly TableAdapterField m_WtmCode = new TableAdapterField(FieldsName.WtmCode, FieldsDescription.WtmCode, DbType.Int32);
        private readonly TableAdapterField m_OwnerID = new TableAdapterField(FieldsName.OwnerID, FieldsDescription.OwnerID, DbType.Int32);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        private readonly TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, FieldsDescription.DocDate, DbType.DateTime);
        private readonly TableAdapterField m_CurrStep = new TableAdapterField(FieldsName.CurrStep, FieldsDescription.CurrStep, DbType.Int32);
        /// <summary>
        /// Status, IsDraft, BFType, ProcesStat and StpUpdated are built with the number 1 in place
        /// of a DbType, and each is exposed as a char through GetChar.
        /// </summary>
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, 1);
        /// <summary>
        /// Remarks and DraftType also use a number in place of a DbType, with larger numbers, and
        /// are exposed as strings through GetString.
        /// </summary>
        private readonly TableAdapterField m_Remarks = new TableAdapterField(FieldsName.Remarks, FieldsDescription.Remarks, 254);
        private readonly TableAdapterField m_UserSign = new TableAdapterField(FieldsName.UserSign, FieldsDescription.UserSign, DbType.Int16);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_CreateTime = new TableAdapterField(FieldsName.CreateTime, FieldsDescription.CreateTime, DbType.Int16);
        private readonly TableAdapterField m_IsDraft = new TableAdapterField(FieldsName.IsDraft, FieldsDescription.IsDraft, 1);
        private readonly TableAdapterField m_MaxReqr = new TableAdapterField(FieldsName.MaxReqr, FieldsDescription.MaxReqr, DbType.Int16);
        private readonly TableAdapterField m_MaxRejReqr = new TableAdapterField(FieldsName.MaxRejReqr, FieldsDescription.MaxRejReqr, DbType.Int16);
        private readonly TableAdapterField m_SrcDocEnt = new TableAdapterField(FieldsName.SrcDocEnt, FieldsDescription.SrcDocEnt, DbType.Int32);
        private readonly TableAdapterField m_DraftType = new TableAdapterField(FieldsName.DraftType, FieldsDescription.DraftType, 20);
        private readonly TableAdapterField m_DraftEntry = new TableAdapterField(FieldsName.DraftEntry, FieldsDescription.DraftEntry, DbType.Int32);
        private readonly TableAdapterField m_BFType = new TableAdapterField(FieldsName.BFType, FieldsDescription.BFType, 1);
        private readonly TableAdapterField m_ProcessID = new TableAdapterField(FieldsName.ProcessID, FieldsDescription.ProcessID, DbType.Int32);
        private readonly TableAdapterField m_ProcesStat = new TableAdapterField(FieldsName.ProcesStat, FieldsDescription.ProcesStat, 1);
        private readonly TableAdapterField m_StpUpdated = new TableAdapterField(FieldsName.StpUpdated, FieldsDescription.StpUpdated, 1);

        public struct Definition
        {
            /// <summary>
            /// Readonly, and read when each instance is built through the parameterless
            /// constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DocConfirmation");
        }

        /// <summary>
        /// Column names: each string equals its member name. Every field above takes its name from
        /// here, so renaming a column means changing only the string.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string WddCode = "WddCode";
            public static readonly string WtmCode = "WtmCode";
            public static readonly string OwnerID = "OwnerID";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string ObjType = "ObjType";
            public static readonly string DocDate = "DocDate";
            public static readonly string CurrStep = "CurrStep";
            public static readonly string Status = "Status";
            public static readonly string Remarks = "Remarks";
            public static readonly string UserSign = "UserSign";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string CreateTime = "CreateTime";
            public static readonly string IsDraft = "IsDraft";
            public static readonly string MaxReqr = "MaxReqr";
            public static readonly string MaxRejReqr = "MaxRejReqr";
            public static readonly string SrcDocEnt = "SrcDocEnt";
            public static readonly string DraftType = "DraftType";
            public static readonly string DraftEntry = "DraftEntry";
            public static readonly string BFType = "BFType";
            public static readonly string ProcessID = "ProcessID";
            public static readonly string ProcesStat = "ProcesStat";
            public static readonly string StpUpdated = "StpUpdated";
        }

        /// <summary>
        /// Labels handed to each field. Here every label is the same text as its column name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string WddCode = "WddCode";
            public static readonly string WtmCode = "WtmCode";
            public static readonly string OwnerID = "OwnerID";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string ObjType = "ObjType";
            public static readonly string DocDate = "DocDate";
            public static readonly string CurrStep = "CurrStep";
            public static readonly string Status = "Status";
            public static readonly string Remarks = "Remarks";
            public static readonly string UserSign = "UserSign";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string CreateTime = "CreateTime";
            public static readonly string IsDraft = "IsDraft";
            public static readonly string MaxReqr = "MaxReqr";
            public static readonly string MaxRejReqr = "MaxRejReqr";
            public static readonly string SrcDocEnt = "SrcDocEnt";
            public static readonly string DraftType = "DraftType";
            public static readonly string DraftEntry = "DraftEntry";
            public static readonly string BFType = "BFType";
            public static readonly string ProcessID = "ProcessID";
            public static readonly string ProcesStat = "ProcesStat";
            public static readonly string StpUpdated = "StpUpdated";
        }

        /// <summary>
        /// Sets the table name in the base and gives Authorizers an empty list, so callers can add
        /// to it straight away on instances built this way.
        /// </summary>
        public DocConfirmation() : base(Definition.TableName, false)
        {
            Authorizers = new List<DocConfirmationAuthorizer>();
        }

        /// <summary>
        /// Implicitly calls the base's parameterless constructor instead of the table-name one, and
        /// does not create an Authorizers list itself. The state of the new instance after this
        /// comes from the inherited CopyBy.
        /// </summary>
        public DocConfirmation(DocConfirmation docConfirmation)
        {
            CopyBy(docConfirmation);
        }

        /// <summary>
        /// Plain auto-property, not backed by a TableAdapterField, so it is not among the column
        /// fields. It holds DocConfirmationAuthorizer objects, a type that also has a WddCode
        /// column.
        /// </summary>
        public List<DocConfirmationAuthorizer> Authorizers { get; set; }

        public int WddCode
        {
            get { return m_WddCode.GetInt32(); }
            set { m_WddCode.Value = value; }
        }


        public int WtmCode
        {
            get { return m_WtmCode.GetInt32(); }
            set { m_WtmCode.Value = value; }
        }


        public int OwnerID
        {
            get { return m_OwnerID.GetInt32(); }
            set { m_OwnerID.Value = value; }
        }


        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }


        public int ObjType
        {
            get { return m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value; }
        }


        public DateTime DocDate
        {
            get { return m_DocDate.GetDateTime(); }
            set { m_DocDate.Value = value; }
        }


        public int CurrStep
        {
            get { return m_CurrStep.GetInt32(); }
            set { m_CurrStep.Value = value; }
        }


        /// <summary>
        /// The getter converts through GetChar; the setter stores the char as the field's value.
        /// </summary>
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


        /// <summary>
        /// Date and time are separate columns. CreateDate is a DateTime and CreateTime a short, so
        /// setting one does not touch the other.
        /// </summary>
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


        public char IsDraft
        {
            get { return m_IsDraft.GetChar(); }
            set { m_IsDraft.Value = value; }
        }


        /// <summary>
        /// MaxReqr and MaxRejReqr are shorts. Nothing in this class compares them with the number
        /// of entries in Authorizers.
        /// </summary>
        public short MaxReqr
        {
            get { return m_MaxReqr.GetInt16(); }
            set { m_MaxReqr.Value = value; }
        }


        public short MaxRejReqr
        {
            get { return m_MaxRejReqr.GetInt16(); }
            set { m_MaxRejReqr.Value = value; }
        }


        public int SrcDocEnt
        {
            get { return m_SrcDocEnt.GetInt32(); }
            set { m_SrcDocEnt.Value = value; }
        }


        public string DraftType
        {
            get { return m_DraftType.GetString(); }
            set { m_DraftType.Value = value; }
        }


        public int DraftEntry
        {
            get { return m_DraftEntry.GetInt32(); }
            set { m_DraftEntry.Value = value; }
        }


        public char BFType
        {
            get { return m_BFType.GetChar(); }
            set { m_BFType.Value = value; }
        }


        public int ProcessID
        {
            get { return m_ProcessID.GetInt32(); }
            set { m_ProcessID.Value = value; }
        }


        public char ProcesStat
        {
            get { return m_ProcesStat.GetChar(); }
            set { m_ProcesStat.Value = value; }
        }


        public char StpUpdated
        {
            get { return m_StpUpdated.GetChar(); }
            set { m_StpUpdated.Value = value; }
        }
    }
}
