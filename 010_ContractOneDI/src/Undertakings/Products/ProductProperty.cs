/*
 * Maps the product property table, with an identity Id and a required Description, via the
 * TableAdapter base. Both constructors hook Validate to the add and update events, and the copy
 * constructor copies another instance's values after that wiring.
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
    public class ProductProperty : TableAdapter
    {

        public ProductProperty() : base(Definition.TableName, false)
        {
            // Attaching the same handler to add and update means an invalid description is refused
            // on either path.
            OnBeforeAdd += ActivityGroup_OnBeforeSave;
            OnBeforeUpdate += ActivityGroup_OnBeforeSave;
        }

        public ProductProperty(ProductProperty propertyType) : this()
        {
            // Runs after this(), so the copy is validated like a new instance.
            CopyBy(propertyType);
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
            public static readonly string TableName = Prefix.DefaultTableName("ProductProperty");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// i18n runs once at static initialization, and the text is kept after that.
            /// </summary>
            public static readonly string Id = i18n("Código");
            public static readonly string Description = i18n("Descrição");
        }

        #region Validation
        public void Validate()
        {
            // Null and empty are rejected; a description made only of spaces is accepted.
            if (String.IsNullOrEmpty(Description))
                throw new Exception(i18n("Descrição não informada."));

            // Compared against the field's Size, not a literal; if Size is 60, length 61 fails
            // with both numbers in the message.
            if (Description.Length > m_Description.Size)
                throw new Exception(i18n("Campo descrição não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Description.Size, Description.Length));
        }
        #endregion
    }
}
