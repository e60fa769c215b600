/*
 * Represents one business place line that belongs to an undertaking through UndertakingId,
 * carrying BPLId, BPLName and a UseInAccounting flag. Its own handlers only validate before an
 * insert or update. Undertaking fills UndertakingId after the parent is saved, loads these lines
 * by that column, and removes them before the parent's removal.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings
{
    public class UndertakingBusinessPlace : TableAdapter
    {
        public UndertakingBusinessPlace() : base(Definition.TableName, false)
        {
            OnBeforeAdd += UndertakingBusinessPlace_OnBeforeAdd;
            OnBeforeUpdate += UndertakingBusinessPlace_OnBeforeUpdate;
        }

        /// <summary>
        /// this() subscribes the validation handlers before CopyBy runs, so a copy is checked the
        /// same way when saved.
        /// </summary>
        public UndertakingBusinessPlace(UndertakingBusinessPlace undertakingBusinessPlace) : this()
        {
            CopyBy(undertakingBusinessPlace);
        }

        private void UndertakingBusinessPlace_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void UndertakingBusinessPlace_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int TempId { get; set; }

        public int UndertakingTempId { get; set; }

        private Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_BPLId = new Obberel.DI.TableAdapterField(FieldsName.BPLId, FieldsDescription.BPLId, DbType.Int32);

        public int BPLId
        {
            get { return m_BPLId.GetInt32(); }
            set { m_BPLId.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_BPLName = new Obberel.DI.TableAdapterField(FieldsName.BPLName, FieldsDescription.BPLName, 100);

        public string BPLName
        {
            get { return m_BPLName.GetString(); }
            set { m_BPLName.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_UndertakingId = new Obberel.DI.TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);

        /// <summary>
        /// Validate does not check this column, so a line can pass validation with UndertakingId 0.
        /// Undertaking's after-save handlers are what set it.
        /// </summary>
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_UseInAccounting = new Obberel.DI.TableAdapterField(FieldsName.UseInAccounting, FieldsDescription.UseInAccounting, DbType.Boolean);

        public bool UseInAccounting
        {
            get { return m_UseInAccounting.GetBoolean(); }
            set { m_UseInAccounting.Value = value; }
        }

        public void Validate()
        {
            decimal zero = Decimal.Zero;
            
            // Casting to decimal gives the same result as comparing BPLId with 0: BPLId 0 throws,
            // while 7 or -1 passes.
            if (zero.Equals((decimal)BPLId))
                throw new Exception("Código da filial não informado.".i18n());
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingBusinessPlace");
        }

        /// <summary>
        /// UndertakingId is also the column name that Undertaking.FillBusinessPlace filters on.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UseInAccounting = "UseInAccounting";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string BPLId = "Código da Filial".i18n();
            public static readonly string BPLName = "Nome da Filial".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string UseInAccounting = "Filial p/ Apuração Contábil".i18n();
        }
    }
}
