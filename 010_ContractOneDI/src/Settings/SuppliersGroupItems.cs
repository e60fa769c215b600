/*
 * Holds one row per item group, with a supplier count and the name of the user who last saved it.
 * Each property goes through a private TableAdapterField, with column names from FieldsName and
 * localized captions from FieldsDescription. One handler is attached to both before-add and
 * before-update and stamps UserName from the current connection, so every add or update through
 * this class records the saving user. The copy constructor attaches the same handler and then
 * copies another instance.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;

using Obberel.DI;

using System;
using System.Data;

namespace ContractOne.DI.Settings
{
    public class SuppliersGroupItems : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ItmsGrpCod = new TableAdapterField(FieldsName.ItmsGrpCod, FieldsDescription.ItmsGrpCod, DbType.Int32);
        private TableAdapterField m_ItmsGrpNam = new TableAdapterField(FieldsName.ItmsGrpNam, FieldsDescription.ItmsGrpNam, 200);
        private TableAdapterField m_QuantitySuppl = new TableAdapterField(FieldsName.QuantitySuppl, FieldsDescription.QuantitySuppl, DbType.Int32);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 100);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SuppliersGroupItems");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string ItmsGrpNam = "ItmsGrpNam";
            public static readonly string QuantitySuppl = "QuantitySuppl";
            public static readonly string UserName = "UserName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string ItmsGrpCod = "Grupo".i18n();
            public static readonly string ItmsGrpNam = "Nome Grupo".i18n();
            public static readonly string QuantitySuppl = "Qtd. Fornecedores".i18n();
            public static readonly string UserName = "Usuário".i18n();
        }

        /// <summary>
        /// Despite its name, SuppliersGroupItems_OnBeforeAdd is also attached to OnBeforeUpdate, so
        /// UserName is refreshed on every update as well.
        /// </summary>
        public SuppliersGroupItems() : base(Definition.TableName, false)
        {
            OnBeforeAdd += SuppliersGroupItems_OnBeforeAdd;
            OnBeforeUpdate += SuppliersGroupItems_OnBeforeAdd;
        }

        private void SuppliersGroupItems_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // Overwrites whatever UserName the caller set; the value is read from the shared
            // Connection.Instance at save time, not when the object is created.
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// this() runs first so the handler is attached before CopyBy copies the other instance's
        /// values.
        /// </summary>
        public SuppliersGroupItems(SuppliersGroupItems pSuppliersForGroupItems) : this()
        {
            CopyBy(pSuppliersForGroupItems);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ItmsGrpCod
        {
            get { return m_ItmsGrpCod.GetInt32(); }
            set { m_ItmsGrpCod.Value = value; }
        }

        public string ItmsGrpNam
        {
            get { return m_ItmsGrpNam.GetString(); }
            set { m_ItmsGrpNam.Value = value; }
        }

        /// <summary>
        /// A plain stored count; nothing in this class computes or checks it.
        /// </summary>
        public int QuantitySuppl
        {
            get { return m_QuantitySuppl.GetInt32(); }
            set { m_QuantitySuppl.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }
    }
}
