/*
 * Maps the lookup table of product statuses, with an integer Id, a Description and a
 * UserDescription, and fills it with starting rows. The constructor attaches a handler to
 * OnAfterCreate that adds one row for each listed UndertakingProductStatusEnum member, None
 * through Blocked, using the enum value as Id and a Portuguese description.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using PrefixApp = ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    [DescriptionAttribute("Status do Produto")]
    public class UndertakingProductStatus : TableAdapter
    {
        #region Definição

        public struct Definition
        {
            public static readonly string TableName = PrefixApp.DefaultTableName("UndertakingProductStatus");
        }

        #endregion

        #region Campos da tabela

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string UserDescription = "UserDescription";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string UserDescription = "Descrição do Usuário".i18n();
        }

        /// <summary>
        /// Id takes the same extra arguments as the other tables except the last, which is false
        /// here, and the seed handler assigns each Id explicitly from the enum.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, false);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);
        private TableAdapterField m_UserDescription = new TableAdapterField(FieldsName.UserDescription, FieldsDescription.UserDescription, 100);

        #endregion

        #region Construtor

        public UndertakingProductStatus() : base(Definition.TableName, false)
        {
            // The hook is attached in the constructor, so copies made through the copy constructor
            // carry it as well.
            this.OnAfterCreate += new TableAdapterEventHandler(ProductUnitStatus_OnAfterCreate);
        }

        public UndertakingProductStatus(UndertakingProductStatus productUnitStatus) : this()
        {
            this.CopyBy(productUnitStatus);
        }

        #endregion

        #region Eventos

        private void ProductUnitStatus_OnAfterCreate(object sender, TableAdapterEventArgs e)
        {
            // The keys are enum members, so listing one twice would throw ArgumentException when
            // the dictionary is built.
            Dictionary<UndertakingProductStatusEnum, string> data = new Dictionary<UndertakingProductStatusEnum, string>()
            {
                { UndertakingProductStatusEnum.None, "Não Definido" },
                { UndertakingProductStatusEnum.Available, "Disponível" },
                { UndertakingProductStatusEnum.Unavailable, "Indisponível" },
                { UndertakingProductStatusEnum.Reserved, "Reservado" },
                { UndertakingProductStatusEnum.Blocked, "Bloqueado" },
            };

            // Each pair becomes a new object from DBContractOne.CreateObject and is added on its
            // own; UserDescription is left unset on every seeded row.
            foreach (var row in data)
            {
                var item = DBContractOne.CreateObject<UndertakingProductStatus>();
                // Example: Available becomes its underlying int as Id, with the description
                // Disponível.
                item.Id = (int)row.Key;
                item.Description = row.Value;
                // The handler does not look for an existing row before calling Add.
                item.Add();
            }
        }

        #endregion

        #region Getters e Setters

        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public string Description
        {
            get { return this.m_Description.GetString(); }
            set { this.m_Description.Value = value; }
        }

        public string UserDescription
        {
            get { return this.m_UserDescription.GetString(); }
            set { this.m_UserDescription.Value = value; }
        }

        #endregion
    }
}
