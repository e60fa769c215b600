/*
 * Maps a document header and its item lines onto two tables through the TableAdapter base.
 * DocumentTemp holds the header columns and a list of LineTemp objects, and each LineTemp holds
 * one line's columns. Every column is a private TableAdapterField built from a name in FieldsName
 * and a label in FieldsDescription. Each public property only forwards to its field: setting
 * assigns Value, and getting reads it back through a typed accessor. Header and lines are separate
 * adapters, and no code here copies ProcessId or ObjType from a header into its lines, so a caller
 * that wants them to match sets them on each line.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ContractOne.DI.ContractOneWs.ScriptsApproval.DocumentTemp
{
    public class DocumentTemp : TableAdapter
    {
        /// <summary>
        /// Binds the adapter to the table named by Definition.TableName, passing false as the
        /// second base argument. The lines list starts empty rather than null, so LinesTemp.Add
        /// works on a new object without a null check. C# runs the m_ field initializers below
        /// before this base call, so those field objects already exist when the TableAdapter
        /// constructor runs.
        /// </summary>
        public DocumentTemp() : base(Definition.TableName, false)
        {
            LinesTemp = new List<LineTemp>();
        }

        /// <summary>
        /// ProcessId is the only header field built with the long constructor (type, then 11, 0,
        /// true, false). The Id fields of the other adapters end in true, true instead. LineTemp's
        /// ProcessId uses the short, type-only form, so the two definitions of this column differ
        /// beyond their type.
        /// </summary>
        private readonly TableAdapterField m_ProcessId = new TableAdapterField(FieldsName.ProcessId, FieldsDescription.ProcessId, DbType.Int32, 11, 0, true, false);
        
        /// <summary>
        /// ObjType is an Int32 here, while AllowMarketingDocument stores ObjType as text of size
        /// 30. Comparing a header with those rows therefore needs a conversion between the two
        /// forms.
        /// </summary>
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        
        /// <summary>
        /// Text columns take a number where other fields take a DbType: 15 here, and 200 for
        /// CardName and Requester. The setters assign whatever string they are given, and no code
        /// in this class checks its length against that number.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        
        private readonly TableAdapterField m_Requester = new TableAdapterField(FieldsName.Requester, FieldsDescription.Requester, 200);
        
        /// <summary>
        /// RequesterDepartment, DocumentsOwner and DocObjectCode are kept as Int32 codes, and no
        /// code in this class turns them into names or checks them against anything.
        /// </summary>
        private readonly TableAdapterField m_RequesterDepartment = new TableAdapterField(FieldsName.RequesterDepartment, FieldsDescription.RequesterDepartment, DbType.Int32);

        private readonly TableAdapterField m_DocumentsOwner = new TableAdapterField(FieldsName.DocumentsOwner, FieldsDescription.DocumentsOwner, DbType.Int32);
        
        private readonly TableAdapterField m_DocObjectCode = new TableAdapterField(FieldsName.DocObjectCode, FieldsDescription.DocObjectCode, DbType.Int32);
        
        /// <summary>
        /// The four date columns are independent. These setters enforce no order among DocDate,
        /// DocDueDate, RequiredDate and TaxDate, so a due date earlier than the document date is
        /// stored as given.
        /// </summary>
        private readonly TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, FieldsDescription.DocDate, DbType.DateTime);

        private readonly TableAdapterField m_DocDueDate = new TableAdapterField(FieldsName.DocDueDate, FieldsDescription.DocDueDate, DbType.DateTime);
        
        /// <summary>
        /// The column name comes from FieldsName.RequiredDate, which is "RequiredDate", whatever
        /// the C# field and property are called. Code that finds this column by string must use
        /// that name.
        /// </summary>
        private readonly TableAdapterField m_RequriedDate = new TableAdapterField(FieldsName.RequiredDate, FieldsDescription.RequiredDate,  DbType.DateTime);
        
        private readonly TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, FieldsDescription.TaxDate, DbType.DateTime);
        
        /// <summary>
        /// Project is given size 20, the same number LineTemp gives ProjectCode.
        /// </summary>
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsDescription.Project, 20);
        
        /// <summary>
        /// UserCode is given size 50, the same number UserSettings gives its UserCode.
        /// </summary>
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);

        /// <summary>
        /// TableName is computed once, when Definition's statics are first used, by passing
        /// "DocumentTemp" from nameof to Prefix.DefaultTableName. Renaming the class therefore
        /// changes the table this adapter binds to.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentTemp));
        }


        /// <summary>
        /// Each nameof resolves to the static field's own identifier, so the column names are
        /// exactly these identifiers: ProcessId yields "ProcessId". Renaming one of these members
        /// renames the column it maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ProcessId = nameof(ProcessId);
            public static readonly string ObjType = nameof(ObjType);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string Requester = nameof(Requester);
            public static readonly string RequesterDepartment = nameof(RequesterDepartment);
            public static readonly string DocumentsOwner = nameof(DocumentsOwner);
            public static readonly string DocObjectCode = nameof(DocObjectCode);
            public static readonly string DocDate = nameof(DocDate);
            public static readonly string DocDueDate = nameof(DocDueDate);
            public static readonly string RequiredDate = nameof(RequiredDate);
            public static readonly string TaxDate = nameof(TaxDate);
            public static readonly string Project = nameof(Project);
            public static readonly string UserCode = nameof(UserCode);
        }

        /// <summary>
        /// These are the labels passed to each field next to its column name. Because they are
        /// built with nameof, renaming a member here changes its label as well.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ProcessId = nameof(ProcessId);
            public static readonly string ObjType = nameof(ObjType);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string Requester = nameof(Requester);
            public static readonly string RequesterDepartment = nameof(RequesterDepartment);
            public static readonly string DocumentsOwner = nameof(DocumentsOwner);
            public static readonly string DocObjectCode = nameof(DocObjectCode);
            public static readonly string DocDate = nameof(DocDate);
            public static readonly string DocDueDate = nameof(DocDueDate);
            public static readonly string RequiredDate = nameof(RequriedDate);
            public static readonly string TaxDate = nameof(TaxDate);
            public static readonly string Project = nameof(Project);
            public static readonly string UserCode = nameof(UserCode);
        }

        /// <summary>
        /// LinesTemp is a plain list held outside the TableAdapterFields that back the other
        /// properties. Its public setter accepts any list, null included, and that replaces the
        /// empty list made by the constructor.
        /// </summary>
        public List<LineTemp> LinesTemp { get; set; }
        /// <summary>
        /// Each property below keeps no state of its own. The setter stores into the field's Value,
        /// and the getter reads back through the accessor that matches the property type (GetInt32,
        /// GetString or GetDateTime).
        /// </summary>
        public int ProcessId { get { return m_ProcessId.GetInt32(); } set { m_ProcessId.Value = value; } }
        public int ObjType { get { return m_ObjType.GetInt32(); } set { m_ObjType.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string CardName { get { return m_CardName.GetString(); } set { m_CardName.Value = value; } }
        public string Requester { get { return m_Requester.GetString(); } set { m_Requester.Value = value; } }
        public int RequesterDepartment { get { return m_RequesterDepartment.GetInt32(); } set { m_RequesterDepartment.Value = value; } }
        public int DocumentsOwner { get { return m_DocumentsOwner.GetInt32(); } set { m_DocumentsOwner.Value = value; } }
        public int DocObjectCode { get { return m_DocObjectCode.GetInt32(); } set { m_DocObjectCode.Value = value; } }
        public DateTime DocDate { get { return m_DocDate.GetDateTime(); } set { m_DocDate.Value = value; } }
        public DateTime DocDueDate { get { return m_DocDueDate.GetDateTime(); } set { m_DocDueDate.Value = value; } }
        public DateTime RequriedDate { get { return m_RequriedDate.GetDateTime(); } set { m_RequriedDate.Value = value; } }
        public DateTime TaxDate { get { return m_TaxDate.GetDateTime(); } set { m_TaxDate.Value = value; } }
        public string Project { get { return m_Project.GetString(); } set { m_Project.Value = value; } }
        public string UserCode { get { return m_UserCode.GetString(); } set { m_UserCode.Value = value; } }
    }

    /// <summary>
    /// Maps one item line, one element of DocumentTemp.LinesTemp, onto its own table named through
    /// Definition.TableName.
    /// </summary>
    public class LineTemp : TableAdapter
    {
        /// <summary>
        /// Only binds to the line table; unlike DocumentTemp there is no collection to prepare.
        /// </summary>
        public LineTemp() : base(Definition.TableName, false)
        {
        }
        /// <summary>
        /// ProcessId and ObjType carry the same column names as the header's fields, but they are
        /// built with the type-only constructor. Their values are assigned per line, because the
        /// header does not push its own values down.
        /// </summary>
        private readonly TableAdapterField m_ProcessId = new TableAdapterField(FieldsName.ProcessId, FieldsDescription.ProcessId, DbType.Int32);
        
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        
        private readonly TableAdapterField m_ItemDescription = new TableAdapterField(FieldsName.ItemDescription, FieldsDescription.ItemDescription, 200);
        
        /// <summary>
        /// Quantity, Price and LineTotal are three separate decimal columns with no computation
        /// between them. Setting Quantity to 2 and Price to 10 leaves LineTotal at whatever it held
        /// until the caller assigns 20 to it.
        /// </summary>
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        
        private readonly TableAdapterField m_ProjectCode = new TableAdapterField(FieldsName.ProjectCode, FieldsDescription.ProjectCode, 20);
        
        private readonly TableAdapterField m_Price = new TableAdapterField(FieldsName.Price, FieldsDescription.Price, DbType.Decimal);
        
        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        
        /// <summary>
        /// This line-level date is independent of the header's required date; neither class reads
        /// or sets the other's.
        /// </summary>
        private readonly TableAdapterField m_RequiredDate = new TableAdapterField(FieldsName.RequiredDate, FieldsDescription.RequiredDate, DbType.DateTime);
        
        /// <summary>
        /// There are five costing codes, each a text column of size 10. CostingCode has no suffix
        /// and the rest run from 2 to 5, and each is its own column rather than an entry in a list.
        /// </summary>
        private readonly TableAdapterField m_CostingCode = new TableAdapterField(FieldsName.CostingCode, FieldsDescription.CostingCode, 10);
        
        private readonly TableAdapterField m_CostingCode2 = new TableAdapterField(FieldsName.CostingCode2, FieldsDescription.CostingCode2, 10);
        
        private readonly TableAdapterField m_CostingCode3 = new TableAdapterField(FieldsName.CostingCode3, FieldsDescription.CostingCode3, 10);
        
        private readonly TableAdapterField m_CostingCode4 = new TableAdapterField(FieldsName.CostingCode4, FieldsDescription.CostingCode4, 10);
        
        private readonly TableAdapterField m_CostingCode5 = new TableAdapterField(FieldsName.CostingCode5, FieldsDescription.CostingCode5, 10);
        
        private readonly TableAdapterField m_FreeText = new TableAdapterField(FieldsName.FreeText, FieldsDescription.FreeText, 100);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(LineTemp));
        }

        /// <summary>
        /// The members here are listed in a different order from FieldsDescription (ObjType comes
        /// after ItemDescription there). Fields pair a name with a label by member name, not by
        /// position, so the differing order changes no pairing.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ProcessId = nameof(ProcessId);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemDescription = nameof(ItemDescription);
            public static readonly string ObjType = nameof(ObjType);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string ProjectCode = nameof(ProjectCode);
            public static readonly string Price = nameof(Price);
            public static readonly string LineTotal = nameof(LineTotal);
            public static readonly string RequiredDate = nameof(RequiredDate);
            public static readonly string CostingCode = nameof(CostingCode);
            public static readonly string CostingCode2 = nameof(CostingCode2);
            public static readonly string CostingCode3 = nameof(CostingCode3);
            public static readonly string CostingCode4 = nameof(CostingCode4);
            public static readonly string CostingCode5 = nameof(CostingCode5);
            public static readonly string FreeText = nameof(FreeText);
        }

        public struct FieldsDescription
        {
            public static readonly string ProcessId = nameof(ProcessId);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ObjType = nameof(ObjType);
            public static readonly string ItemDescription = nameof(ItemDescription);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string ProjectCode = nameof(ProjectCode);
            public static readonly string Price = nameof(Price);
            public static readonly string LineTotal = nameof(LineTotal);
            public static readonly string RequiredDate = nameof(RequiredDate);
            public static readonly string CostingCode = nameof(CostingCode);
            public static readonly string CostingCode2 = nameof(CostingCode2);
            public static readonly string CostingCode3 = nameof(CostingCode3);
            public static readonly string CostingCode4 = nameof(CostingCode4);
            public static readonly string CostingCode5 = nameof(CostingCode5);
            public static readonly string FreeText = nameof(FreeText);
        }

        /// <summary>
        /// These properties forward the same way as the header's: the setter assigns Value, and the
        /// getter uses GetInt32, GetString, GetDecimal or GetDateTime to match the property type.
        /// </summary>
        public int ProcessId { get { return m_ProcessId.GetInt32(); } set { m_ProcessId.Value = value; } }
        public int ObjType { get { return m_ObjType.GetInt32(); } set { m_ObjType.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemDescription { get { return m_ItemDescription.GetString(); } set { m_ItemDescription.Value = value; } }
        public decimal Quantity { get { return m_Quantity.GetDecimal(); } set { m_Quantity.Value = value; } }
        public string ProjectCode { get { return m_ProjectCode.GetString(); } set { m_ProjectCode.Value = value; } }
        public decimal Price { get { return m_Price.GetDecimal(); } set { m_Price.Value = value; } }
        public decimal LineTotal { get { return m_LineTotal.GetDecimal(); } set { m_LineTotal.Value = value; } }
        public DateTime RequiredDate { get { return m_RequiredDate.GetDateTime(); } set { m_RequiredDate.Value = value; } }
        public string CostingCode { get { return m_CostingCode.GetString(); } set { m_CostingCode.Value = value; } }
        public string CostingCode2 { get { return m_CostingCode2.GetString(); } set { m_CostingCode2.Value = value; } }
        public string CostingCode3 { get { return m_CostingCode3.GetString(); } set { m_CostingCode3.Value = value; } }
        public string CostingCode4 { get { return m_CostingCode4.GetString(); } set { m_CostingCode4.Value = value; } }
        public string CostingCode5 { get { return m_CostingCode5.GetString(); } set { m_CostingCode5.Value = value; } }
        public string FreeText { get { return m_FreeText.GetString(); } set { m_FreeText.Value = value; } }
    }
}
