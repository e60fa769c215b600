/*
 * Maps a row that pairs a document object type with a name and an active flag. Each value sits in
 * a TableAdapterField exposed through a forwarding property. Column names come from nameof, while
 * every label in FieldsDescription is Portuguese text.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.ContractOneWs.Settings.AllowedMarketingDocuments
{
    public class AllowMarketingDocument : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        
        /// <summary>
        /// ObjType is text of size 30 here, while DocumentTemp and LineTemp store ObjType as Int32.
        /// Matching a document against one of these rows therefore needs a conversion, for example
        /// comparing the text "17" with the integer 17.
        /// </summary>
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, 30);
        
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, FieldsDescription.Active, DbType.Boolean);
        
        public AllowMarketingDocument() : base(Definition.TableName, false)
        {
        }

        public struct Definition
        {
            /// <summary>
            /// nameof(AllowedMarketingDocuments) resolves to the enclosing namespace segment, not
            /// to this class. The name passed to Prefix.DefaultTableName is therefore
            /// "AllowedMarketingDocuments", not "AllowMarketingDocument", and renaming the
            /// namespace changes the table.
            /// </summary>
            public static string TableName = Prefix.DefaultTableName(nameof(AllowedMarketingDocuments));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string Name = nameof(Name);
            public static readonly string ObjType = nameof(ObjType);
            public static readonly string Active = nameof(Active);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Name = "Nome";
            public static readonly string ObjType = "Tipo de Objeto";
            public static readonly string Active = "Ativo";
        }

        /// <summary>
        /// Each property forwards to its field: the setter assigns Value, and the getter reads it
        /// back with the typed accessor.
        /// </summary>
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

        public string Name
        {
            get
            {
                return m_Name.GetString();
            }
            set
            {
                m_Name.Value = value;
            }
        }

        public string ObjType
        {
            get
            {
                return m_ObjType.GetString();
            }
            set
            {
                m_ObjType.Value = value;
            }
        }

        /// <summary>
        /// Active is a plain Boolean column with no default set in this class, and no code here
        /// filters rows on it.
        /// </summary>
        public bool Active
        {
            get
            {
                return m_Active.GetBoolean();
            }
            set
            {
                m_Active.Value = value;
            }
        }
    }
}
