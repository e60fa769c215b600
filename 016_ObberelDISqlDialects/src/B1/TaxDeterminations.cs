using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// Picks, among rows of a determination table, the row every criterion of which is empty (any value)
    /// or equal to the value asked; of those, the row with the most criteria set.
    /// </summary>
    internal static class DeterminationMatch
    {
        public static DataRow Best(DataTable rows, params (string column, object wanted)[] criteria)
        {
            DataRow best = null;
            var bestScore = -1;
            foreach (DataRow row in rows.Rows)
            {
                var score = 0;
                foreach (var (column, wanted) in criteria)
                {
                    var value = row[column];
                    if (value == DBNull.Value || Convert.ToString(value).Trim().Length == 0 || Convert.ToString(value) == "0")
                        continue;
                    if (!string.Equals(Convert.ToString(value).Trim(), Convert.ToString(wanted)?.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        score = -1;
                        break;
                    }

                    score++;
                }

                if (score > bestScore)
                {
                    best = row;
                    bestScore = score;
                }
            }

            return best;
        }
    }

    /// <summary>
    /// The tax code determination of the company (OTCD): the tax code a document line takes for its side
    /// (sales or purchase), usage, partner, item, state, warehouse and branch. An empty criterion of a row
    /// stands for any value. The table is the company's own: it is read, never created.
    /// </summary>
    public class TaxCodeDetermination : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OTCD";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string TransType = "TransType";
            public static readonly string Usage = "Usage";
            public static readonly string CardCode = "CardCode";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string State = "State";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string BPLId = "BPLId";
            public static readonly string TaxCode = "TaxCode";
        }

        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsName.Code, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_TransType = new TableAdapterField(FieldsName.TransType, FieldsName.TransType, DbType.Int32);
        private readonly TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, FieldsName.Usage, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsName.CardCode, 15);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsName.ItemCode, 50);
        private readonly TableAdapterField m_State = new TableAdapterField(FieldsName.State, FieldsName.State, 3);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsName.WhsCode, 8);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, FieldsName.BPLId, DbType.Int32);
        private readonly TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, FieldsName.TaxCode, 8);

        public TaxCodeDetermination(string companyDb, eTransactionType transType) : base(companyDb, Definition.TableName)
        {
            TransType = transType;
        }

        public override void Create()
        {
        }

        public int Code { get { return m_Code.GetInt32(); } set { m_Code.Value = value; } }
        public eTransactionType TransType { get { return (eTransactionType)m_TransType.GetInt32(); } set { m_TransType.Value = (int)value; } }
        public int Usage { get { return m_Usage.GetInt32(); } set { m_Usage.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string State { get { return m_State.GetString(); } set { m_State.Value = value; } }
        public string WhsCode { get { return m_WhsCode.GetString(); } set { m_WhsCode.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
        public string TaxCode { get { return m_TaxCode.GetString(); } set { m_TaxCode.Value = value; } }

        /// <summary>
        /// Looks the tax code up for a line; true when a row matches. The criteria asked stay on this
        /// object (Usage, ItemCode... as asked) with the TaxCode found, for the CFOP determination.
        /// </summary>
        public bool GetTaxCode(int usage, string cardCode, string itemCode, string state, string whsCode, int bplId)
        {
            var query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_TransType, (int)TransType));
            var row = DeterminationMatch.Best(GetData(query),
                (FieldsName.Usage, usage), (FieldsName.CardCode, cardCode), (FieldsName.ItemCode, itemCode),
                (FieldsName.State, state), (FieldsName.WhsCode, whsCode), (FieldsName.BPLId, bplId));
            if (row == null)
                return false;

            Code = Convert.ToInt32(row[FieldsName.Code]);
            TaxCode = Convert.ToString(row[FieldsName.TaxCode]);
            Usage = usage;
            CardCode = cardCode;
            ItemCode = itemCode;
            State = state;
            WhsCode = whsCode;
            BPLId = bplId;
            return !string.IsNullOrEmpty(TaxCode);
        }
    }

    /// <summary>
    /// The CFOP determination of the company (OCFD): the CFOP and the ICMS CST a line takes for its side,
    /// usage, tax code and item. An empty criterion of a row stands for any value. The table is the
    /// company's own: it is read, never created.
    /// </summary>
    public class CfopDetermination : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCFD";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string TransType = "TransType";
            public static readonly string Usage = "Usage";
            public static readonly string TaxCode = "TaxCode";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string CFOPCode = "CFOPCode";
            public static readonly string CstForIcms = "CstForIcms";
        }

        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsName.Code, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_TransType = new TableAdapterField(FieldsName.TransType, FieldsName.TransType, DbType.Int32);
        private readonly TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, FieldsName.Usage, DbType.Int32);
        private readonly TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, FieldsName.TaxCode, 8);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsName.ItemCode, 50);
        private readonly TableAdapterField m_CFOPCode = new TableAdapterField(FieldsName.CFOPCode, FieldsName.CFOPCode, 6);
        private readonly TableAdapterField m_CstForIcms = new TableAdapterField(FieldsName.CstForIcms, FieldsName.CstForIcms, 6);

        /// <summary>
        /// The determination of one side; taxTypes are the ERP's numbers of the taxes whose CSTs the
        /// caller reads (the ICMS CST is the one kept).
        /// </summary>
        public CfopDetermination(string companyDb, eTransactionType transType, params int[] taxTypes) : base(companyDb, Definition.TableName)
        {
            TransType = transType;
            TaxTypes = taxTypes;
        }

        public override void Create()
        {
        }

        public int[] TaxTypes { get; }
        public int Code { get { return m_Code.GetInt32(); } set { m_Code.Value = value; } }
        public eTransactionType TransType { get { return (eTransactionType)m_TransType.GetInt32(); } set { m_TransType.Value = (int)value; } }
        public int Usage { get { return m_Usage.GetInt32(); } set { m_Usage.Value = value; } }
        public string TaxCode { get { return m_TaxCode.GetString(); } set { m_TaxCode.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string CFOPCode { get { return m_CFOPCode.GetString(); } set { m_CFOPCode.Value = value; } }
        public string CstForIcms { get { return m_CstForIcms.GetString(); } set { m_CstForIcms.Value = value; } }

        /// <summary>
        /// Looks the CFOP and ICMS CST up; true when a row matches.
        /// </summary>
        public bool GetCfop(int usage, string taxCode, string itemCode)
        {
            var query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_TransType, (int)TransType));
            var row = DeterminationMatch.Best(GetData(query),
                (FieldsName.Usage, usage), (FieldsName.TaxCode, taxCode), (FieldsName.ItemCode, itemCode));
            if (row == null)
                return false;

            Code = Convert.ToInt32(row[FieldsName.Code]);
            CFOPCode = Convert.ToString(row[FieldsName.CFOPCode]);
            CstForIcms = Convert.ToString(row[FieldsName.CstForIcms]);
            Usage = usage;
            TaxCode = taxCode;
            ItemCode = itemCode;
            return true;
        }
    }
}
