/*
 * Maps the product area table through the TableAdapter base: an identity Id, a Description and a
 * short Symbol, and both text fields are required. The constructors hook Validate into add and
 * update, and the copy constructor fills a new instance from an existing one.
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
    public class ProductArea : TableAdapter
    {

        public ProductArea() : base(Definition.TableName, false)
        {
            // Validate runs from the handler attached to both OnBeforeAdd and OnBeforeUpdate; the
            // handler keeps the same name as in the other product tables.
            OnBeforeAdd += ActivityGroup_OnBeforeSave;
            OnBeforeUpdate += ActivityGroup_OnBeforeSave;
        }

        public ProductArea(ProductArea areaType) : this()
        {
            // Called after this(), so copies keep the validation hooks.
            CopyBy(areaType);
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

        private TableAdapterField m_Symbol = new TableAdapterField(FieldsName.Symbol, FieldsDescription.Symbol, 10);
        public string Symbol
        {
            get => m_Symbol.GetString();
            set => m_Symbol.Value = value;
        }
        #endregion

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductArea");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string Symbol = "Symbol";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These labels are translated once, when the struct's static fields are initialized.
            /// </summary>
            public static readonly string Id = i18n("Código");
            public static readonly string Description = i18n("Descrição");
            public static readonly string Symbol = i18n("Sigla");
        }

        #region Validation
        public void Validate()
        {
            // Checks run in order, Description then Symbol, and only the first failure is
            // reported.
            if (String.IsNullOrEmpty(Description))
                throw new Exception(i18n("Descrição não informada."));

            if (Description.Length > m_Description.Size)
                throw new Exception(i18n("Campo descrição não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Description.Size, Description.Length));

            // Symbols made only of spaces pass this check, since IsNullOrEmpty rejects only null
            // and empty strings.
            if (String.IsNullOrEmpty(Symbol))
                throw new Exception(i18n("Sigla não informada."));

            // Bounded by m_Symbol.Size; with a size of 10, an 11-character symbol throws, quoting
            // 10 and 11.
            if (Symbol.Length > m_Symbol.Size)
                throw new Exception(i18n("Campo sigla não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Symbol.Size, Symbol.Length));
        }
        #endregion
    }
}
