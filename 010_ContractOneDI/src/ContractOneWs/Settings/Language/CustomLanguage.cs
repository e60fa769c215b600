/*
 * Maps one row that pairs a Key with a Value text and a Locale. Each of the three is held in a
 * TableAdapterField next to an Id field and is exposed through a forwarding property. Nothing in
 * this class stops two rows from sharing the same Key and Locale.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.ContractOneWs.Settings.Language
{
    public class CustomLanguage : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        /// <summary>
        /// Key is given size 255 and Value size 1000, and neither setter checks the length of the
        /// string it stores.
        /// </summary>
        private readonly TableAdapterField m_Key = new TableAdapterField(FieldsName.Key, FieldsDescription.Key, 255);
        
        private readonly TableAdapterField m_Value = new TableAdapterField(FieldsName.Value, FieldsDescription.Value, 1000);
        
        /// <summary>
        /// Locale is the only field in these adapters given a fourth constructor argument, "pt-BR",
        /// the BCP 47 tag for Brazilian Portuguese.
        /// </summary>
        private readonly TableAdapterField m_Locale = new TableAdapterField(FieldsName.Locale, FieldsDescription.Locale, 20, "pt-BR");

        public CustomLanguage() : base(Definition.TableName, false)
        {
        }

        public struct Definition
        {
            public static string TableName = Prefix.DefaultTableName(nameof(CustomLanguage));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string Key = nameof(Key);
            public static readonly string Value = nameof(Value);
            public static readonly string Locale = nameof(Locale);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Key = nameof(Key);
            public static readonly string Value = nameof(Value);
            public static readonly string Locale = nameof(Locale);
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

        public string Key
        {
            get
            {
                return m_Key.GetString();
            }
            set
            {
                m_Key.Value = value;
            }
        }

        /// <summary>
        /// This property is the row's text column. Inside it, m_Value.Value is the field object's
        /// own slot, which is why the name Value appears twice in the setter.
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value.GetString();
            }
            set
            {
                m_Value.Value = value;
            }
        }

        /// <summary>
        /// Locale forwards like the others, so a value assigned here replaces the "pt-BR" argument
        /// the field was built with in what the getter returns.
        /// </summary>
        public string Locale
        {
            get
            {
                return m_Locale.GetString();
            }
            set
            {
                m_Locale.Value = value;
            }
        }
    }
}
