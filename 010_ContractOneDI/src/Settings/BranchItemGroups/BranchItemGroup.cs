/*
 * Maps a row linking a branch (number and name) to an item group (code and name). Inserts are
 * refused unless all four values are filled in. The check is attached only to the before-add
 * event, so updates go through without it.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.BranchItemGroups
{
    public class BranchItemGroup : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        private TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, FieldsDescription.BPLId, DbType.Int32);
        /// <summary>
        /// Name columns are sized 200 for the branch and 20 for the group. The int argument takes
        /// the place of a DbType.
        /// </summary>
        private TableAdapterField m_BPLName = new TableAdapterField(FieldsName.BPLName, FieldsDescription.BPLName, 200);
        private TableAdapterField m_GrpCode = new TableAdapterField(FieldsName.GrpCode, FieldsDescription.GrpCode, DbType.Int32);
        private TableAdapterField m_GrpName = new TableAdapterField(FieldsName.GrpName, FieldsDescription.GrpName, 20);

        /// <summary>
        /// The table name comes from the static TABLENAME field declared below. Static
        /// initialisation completes before any instance constructor runs, so the value is ready
        /// here.
        /// </summary>
        public BranchItemGroup() : base(TABLENAME, false)
        {
            base.OnBeforeAdd += BranchItemGroup_OnBeforeAdd;
        }

        private void BranchItemGroup_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            ValidFields();
        }

        private void ValidFields()
        {
            // Written as !(x > 0), so zero and negative numbers both fail.
            if (!(BPLId > 0)) throw new Exception("Número de filial inválido");
            // IsNullOrEmpty rejects null and "" but lets a name made only of spaces through.
            if (string.IsNullOrEmpty(BPLName)) throw new Exception("Nome de filial inválido");
            if (!(GrpCode > 0)) throw new Exception("Número de grupo de item inválido");
            if (string.IsNullOrEmpty(GrpName)) throw new Exception("Nome de grupo de item inválido");
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int BPLId { get => m_BPLId.GetInt32(); set => m_BPLId.Value = value; }
        public string BPLName { get => m_BPLName.GetString(); set => m_BPLName.Value = value; }
        public int GrpCode { get => m_GrpCode.GetInt32(); set => m_GrpCode.Value = value; }
        public string GrpName { get => m_GrpName.GetString(); set => m_GrpName.Value = value; }

        /// <summary>
        /// Built from the literal "BranchItemGroup" rather than nameof, so renaming the class
        /// leaves the table name as it is.
        /// </summary>
        public static readonly string TABLENAME = Prefix.DefaultTableName("BranchItemGroup");

        public struct FieldsName
        {

            public static readonly string Id = "Id";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string GrpCode = "GrpCode";
            public static readonly string GrpName = "GrpName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string BPLId = "N filial";
            public static readonly string BPLName = "Nome filial";
            public static readonly string GrpCode = "Cód grupo";
            public static readonly string GrpName = "Nome grupo";
        }
    }
}
