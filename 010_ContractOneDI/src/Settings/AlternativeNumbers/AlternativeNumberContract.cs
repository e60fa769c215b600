/*
 * Holds one numbering setup for contracts: the first number, the next number to hand out, a text
 * prefix and the contract type it applies to, each kept in a TableAdapterField. The constructor
 * attaches handlers to the base adapter's before-add and before-update events. On each insert or
 * update they run Validate and then a duplicate check through AlternativeNumberQueries, and throw
 * when a check fails. GetAlternativeNumberContract formats the current NextNumber and
 * IncrementNextNumber advances it. Neither calls the other, so the caller decides the order.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.AlternativeNumbers
{
    public class AlternativeNumberContract : TableAdapter, IAlternativeNumber
    {
        /// <summary>
        /// Primary key flagged as auto-increment, with a default of 0 until a value is assigned.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        /// <summary>
        /// Mapped to the column named ObjectTypeDocument (see FieldsName), not to a column called
        /// TypeDocumentId.
        /// </summary>
        private TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private TableAdapterField m_InitialNumber = new TableAdapterField(FieldsName.InitialNumber, FieldsDescription.InitialNumber, DbType.Int32);
        private TableAdapterField m_NextNumber = new TableAdapterField(FieldsName.NextNumber, FieldsDescription.NextNumber, DbType.Int32);
        /// <summary>
        /// Takes a size of 100 in place of a DbType and is read back with GetString.
        /// </summary>
        private TableAdapterField m_Prefix = new TableAdapterField(FieldsName.Prefix, FieldsDescription.Prefix, 100);
        private TableAdapterField m_ContractType = new TableAdapterField(FieldsName.ContractType, FieldsDescription.ContractType, DbType.Int32);

        public struct Definition
        {
            /// <summary>
            /// Built once, when Definition's static fields first initialise, by passing the class
            /// name to Domain.Prefix.DefaultTableName.
            /// </summary>
            public static string TableName = ContractOne.Domain.Prefix.DefaultTableName(nameof(AlternativeNumberContract));
        }

        public AlternativeNumberContract() : base(Definition.TableName, true)
        {
            base.OnBeforeAdd += AlternativeNumber_OnBeforeAdd;
            base.OnBeforeUpdate += AlternativeNumberContract_OnBeforeUpdate;

            // Every new instance starts tagged with the Contract document type, so TypeDocumentId
            // holds that enum's integer value unless a caller changes it.
            TypeDocumentIdEnum = ObjectTypeDocumentEnum.Contract;
        }

        private void AlternativeNumber_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Validate runs first, so negative numbers and the type-0 rule are reported before the
            // per-type duplicate query runs.
            Validate();
            // Throws when UseAutomaticAlternativeNumber reports a configuration already recorded
            // for this contract type.
            if (ExistAlternativeNumberConfiguration()) throw new Exception(LanguageExtension.i18n("Já existe controle de enumeração para o tipo de contrato informado"));
        }

        private void AlternativeNumberContract_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
            // Same check as on add, but the query also receives Id, while the add path passes only
            // the contract type.
            if (ExistAlternativeNumberConfigurationToEdit()) throw new Exception(LanguageExtension.i18n("Já existe controle de enumeração para o tipo de contrato informado"));
        }

        public struct FieldsName
        {
            public static string Id = nameof(Id);
            public static string TypeDocumentId = "ObjectTypeDocument";
            public static string InitialNumber = nameof(InitialNumber);
            public static string NextNumber = nameof(NextNumber);
            public static string Prefix = nameof(Prefix);
            public static string ContractType = nameof(ContractType);
        }

        public struct FieldsDescription
        {
            public static string Id = LanguageExtension.i18n("Código");
            public static string TypeDocumentId = LanguageExtension.i18n("Tipo de Documento");
            public static string InitialNumber = LanguageExtension.i18n("Número Inicial");
            public static string NextNumber = LanguageExtension.i18n("Próximo Número");
            public static string ContractType = LanguageExtension.i18n("Tipo de Contrato");
            public static string Prefix = LanguageExtension.i18n("Prefixo");
        }

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int TypeDocumentId
        {
            get
            {
                return m_TypeDocumentId.GetInt32();
            }
            set
            {
                m_TypeDocumentId.Value = value;
            }
        }

        /// <summary>
        /// Enum view over TypeDocumentId. The cast is unchecked, so an integer with no matching
        /// member comes back as that bare number.
        /// </summary>
        public ObjectTypeDocumentEnum TypeDocumentIdEnum
        {
            get
            {
                return (ObjectTypeDocumentEnum)TypeDocumentId;
            }
            set
            {
                TypeDocumentId = (int)value;
            }
        }

        public int InitialNumber
        {
            get
            {
                return m_InitialNumber.GetInt32();
            }
            set
            {
                m_InitialNumber.Value = value;
            }
        }

        public int NextNumber
        {
            get
            {
                return m_NextNumber.GetInt32();
            }
            set
            {
                m_NextNumber.Value = value;
            }
        }

        public string Prefix
        {
            get
            {
                return m_Prefix.GetString();
            }
            set
            {
                m_Prefix.Value = value;
            }
        }

        public int ContractType
        {
            get
            {
                return m_ContractType.GetInt32();
            }
            set
            {
                m_ContractType.Value = value;
            }
        }

        /// <summary>
        /// Unchecked enum view over ContractType, in the same way.
        /// </summary>
        public ContractTypeEnum ContractTypeEnum
        {
            get
            {
                return (ContractTypeEnum)ContractType;
            }
            set
            {
                ContractType = (int)value;
            }
        }

        /// <summary>
        /// Zero passes both number checks and only negatives are rejected. For example,
        /// InitialNumber 0 with NextNumber 0 is valid.
        /// </summary>
        public void Validate()
        {
            if (InitialNumber < 0) throw new Exception(LanguageExtension.i18n("Número inicial não informado ou negativo"));
            if (NextNumber < 0) throw new Exception(LanguageExtension.i18n("Próximo número não informado ou negativo"));

            // A configuration whose contract type is 0 may only be saved when
            // ExistAnyAlternativeNumber finds no other configuration. The message says type 0
            // spans both customer and supplier contracts.
            if (ContractTypeEnum == 0 && ExistAnyAlternativeNumber()) throw new Exception(LanguageExtension.i18n("Já existe controle de enumeração configurado. O tipo \"Não definido\" abrange contratos de cliente e fornecedor"));
        }

        /// <summary>
        /// Example: with InitialNumber 100 and NextNumber 0, NextNumber jumps to 100, and the next
        /// call makes it 101. Once NextNumber is at or above InitialNumber, each call just adds
        /// one.
        /// </summary>
        public void IncrementNextNumber()
        {
            if (NextNumber < InitialNumber)
                NextNumber = InitialNumber;
            else
                NextNumber += 1;
        }

        /// <summary>
        /// Concatenates Prefix and NextNumber with no separator. Prefix "CT" and NextNumber 101
        /// give "CT101". The counter is not advanced here.
        /// </summary>
        public string GetAlternativeNumberContract()
        {
            return $"{Prefix}{NextNumber}";
        }

        /// <summary>
        /// Each of these three helpers creates a fresh AlternativeNumberQueries and returns its
        /// answer unchanged. This one passes the current Id.
        /// </summary>
        public bool ExistAnyAlternativeNumber()
        {
            AlternativeNumberQueries queries = new AlternativeNumberQueries();
            return queries.ExistAnyAlternativeNumber(Id);
        }

        public bool ExistAlternativeNumberConfiguration()
        {
            AlternativeNumberQueries queries = new AlternativeNumberQueries();
            var alternativeNumberExistence = queries.UseAutomaticAlternativeNumber(ContractTypeEnum);

            return alternativeNumberExistence;
        }

        public bool ExistAlternativeNumberConfigurationToEdit()
        {
            AlternativeNumberQueries queries = new AlternativeNumberQueries();
            var alternativeNumberExistence = queries.UseAutomaticAlternativeNumber(Id, ContractTypeEnum);

            return alternativeNumberExistence;
        }

    }
}
