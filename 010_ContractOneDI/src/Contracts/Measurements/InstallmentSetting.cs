/*
 * Represents an installment setting header row for a business partner, holding the installment
 * count, the partner's code and name, and the user and server date of creation. Its child
 * InstallmentSettingLines are kept in Lines and saved only after the header is added. The
 * before-add hook stamps UserName and DateAdd, and the after-add hook copies the header's Id into
 * each line's InstallmentId before saving the lines. Lines must therefore be filled before Add is
 * called if they are to be saved with the header.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements
{
    public class InstallmentSetting : TableAdapter
    {
        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        TableAdapterField m_QtdInst = new TableAdapterField(FieldsName.QtdInst, FieldsDescription.QtdInst, System.Data.DbType.Int32);
        /// <summary>
        /// CardCode, CardName and UserName are sized 15, 200 and 50, so longer values exceed the
        /// column size.
        /// </summary>
        TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);

        public InstallmentSetting() : base(Definition.TableName, false)
        {
            // Starts with an empty list so the after-add hook can iterate it even when no lines
            // were given.
            this.Lines = new List<InstallmentSettingLines>();
            this.OnBeforeAdd += InstallmentSetting_OnBeforeAdd;
            this.OnAfterAdd += InstallmentSetting_OnAfterAdd;
        }

        void InstallmentSetting_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            // Runs after the insert, and the Id read here is copied into every line. For example,
            // a header saved with Id 7 gives each line InstallmentId 7 before SaveLines.
            this.Lines.ForEach(c => c.InstallmentId = this.Id);
            this.SaveLines(this.Lines);
        }

        void InstallmentSetting_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // UserName and DateAdd are overwritten on every add, so values set by callers are
            // replaced by the connection's user and the server clock.
            UserName = Connection.Instance.ConnectionParameter.UserName;
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int QtdInst
        {
            get { return m_QtdInst.GetInt32(); }
            set { m_QtdInst.Value = value; }
        }
        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }
        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }
        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }
        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public List<InstallmentSettingLines> Lines { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("InstallmentSetting");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string QtdInst = "QtdInst";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string UserName = "UserName";
            public static readonly string DateAdd = "DateAdd";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string QtdInst = "Qtd parcelas";
            public static readonly string CardCode = "Código do parceiro";
            public static readonly string CardName = "Nome do parceiro";
            public static readonly string UserName = "Usuário";
            public static readonly string DateAdd = "Data criação parcelas";
        }
    }
}
