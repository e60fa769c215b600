/*
 * Maps one table of product activity groups, holding an identity Id and a required Description,
 * through the TableAdapter base. Both constructors wire Validate to the add and update events, and
 * the copy constructor then fills the new instance from another one.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Undertakings.Products
{
    public class ProductActivityGroup : TableAdapter
    {

        public ProductActivityGroup() : base(Definition.TableName, false)
        {
            // The same handler is attached to OnBeforeAdd and OnBeforeUpdate, so exceptions from
            // Validate surface on both paths.
            OnBeforeAdd += ActivityGroup_OnBeforeSave;
            OnBeforeUpdate += ActivityGroup_OnBeforeSave;
        }

        public ProductActivityGroup(ProductActivityGroup activityGroup) : this()
        {
            // this() runs first, so the copy also has both event handlers attached.
            CopyBy(activityGroup);
        }

        private void ActivityGroup_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Properties
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, isPrimaryKey: true, isIdentity: true);
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);
        public string Description
        {
            get => m_Description.GetString();
            set => m_Description.Value = value;
        }
        #endregion

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductActivityGroup");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// i18n is called once, when these static fields are initialized, and its result is
            /// kept from then on.
            /// </summary>
            public static readonly string Id = i18n("Código");
            public static readonly string Description = i18n("Descrição");
        }

        #region Validation
        public void Validate()
        {
            // IsNullOrEmpty lets a description made only of spaces through.
            if (String.IsNullOrEmpty(Description))
                throw new Exception(i18n("Descrição não informada."));

            // The limit comes from the field's Size rather than a literal; if that is 60, a
            // 61-character value throws with 60 and 61 in the message.
            if (Description.Length > m_Description.Size)
                throw new Exception(i18n("Campo descrição não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Description.Size, Description.Length));
        }
        #endregion
    }
}
