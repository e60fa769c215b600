/*
 * Maps a stored copy of an attachment's file: a row with its own key, the attachment's Id, the
 * date it was added and the bytes in a binary column. No event handlers or validation are
 * attached, so rows are written as the caller fills them. The File property converts between that
 * binary column and a MemoryStream.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.IO;

namespace ContractOne.DI.Contracts
{
    public class ContractDocumentAttachFileHist : TableAdapter 
    {
        public struct Definition 
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachFileHist");
        }

        public struct FieldsName 
        {
            public static readonly string Id                        = nameof(Id);
            public static readonly string ContractDocumentAttachId  = nameof(ContractDocumentAttachId);
            public static readonly string DateAdd                   = nameof(DateAdd);
            public static readonly string File                      = nameof(File);
        }

        public struct FieldsDescription 
        {
            public static readonly string Id                        = "Nº";
            public static readonly string ContractDocumentAttachId  = "Nº Anexo do Contrato";
            public static readonly string DateAdd                   = "Data de Adição";
            public static readonly string File                      = "Arquivo";
        }

        private readonly TableAdapterField m_Id                         = new TableAdapterField(FieldsName.Id                      , FieldsDescription.Id                  , System.Data.DbType.Int32, size: 11, def: 0, isKey: true, isAutoIncrement: true);
        private readonly TableAdapterField m_ContractDocumentAttachId   = new TableAdapterField(FieldsName.ContractDocumentAttachId, FieldsDescription.ContractDocumentAttachId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DateAdd                    = new TableAdapterField(FieldsName.DateAdd                , FieldsDescription.DateAdd             , System.Data.DbType.DateTime);
        private readonly TableAdapterField m_File                       = new TableAdapterField(FieldsName.File                   , FieldsName.File                       , System.Data.DbType.Binary);

        public ContractDocumentAttachFileHist() : base(Definition.TableName) { }

        /// <summary>
        /// Runs the parameterless constructor to bind the table name, then copies the given row's
        /// values with CopyBy.
        /// </summary>
        public ContractDocumentAttachFileHist(ContractDocumentAttachFileHist fileHist) : this() => CopyBy(fileHist);

        public int Id 
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractDocumentAttachId 
        {
            get => m_ContractDocumentAttachId.GetInt32();
            set => m_ContractDocumentAttachId.Value = value;
        }

        /// <summary>
        /// Not filled by this class; the caller sets the date before saving.
        /// </summary>
        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        /// <summary>
        /// Each get builds a new MemoryStream over the stored byte array, or an empty stream when
        /// the column holds null, so callers never receive null.
        /// </summary>
        public MemoryStream File 
        {
            get
            {
                if (m_File.Value != null)
                    return new MemoryStream((byte[])m_File.Value);
                else return new MemoryStream();

            }
            // ToArray copies the whole stream regardless of Position; a 10-byte stream read up to
            // position 5 still stores all 10 bytes.
            set => m_File.Value = value.ToArray();
        }
    }
}
