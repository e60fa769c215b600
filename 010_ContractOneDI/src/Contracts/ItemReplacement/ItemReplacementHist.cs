/*
 * Maps one row of the item-replacement history table onto typed properties: each property reads
 * its backing TableAdapterField through a typed getter and writes it through Value. The
 * constructor hooks OnBeforeAdd so that the add date is taken from the database server just before
 * the row is added. Callers build a record by combining FillByContractLineReplace (the contract
 * line and original item) with FillByInventoryData (document and serial data from an inventory
 * row). The replacement values, the document links and the amounts are then set directly. Column
 * names in FieldsName double as the keys that FillByInventoryData reads from the source DataRow.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;

using ContractOne.DI.Helpers.DataTableFunctions;
using Obberel.DI;

namespace ContractOne.DI.Contracts.ItemReplacement
{
    /// <summary>
    ///     Tabela de histórico de substituição de item.
    /// </summary>
    public class ItemReplacementHist : TableAdapter
    {
        /// <summary>
        ///     Constrói objeto novo.
        /// </summary>
        public ItemReplacementHist() : base(Definition.TableName, false)
        {
            // The subscription lives in the parameterless constructor so that every instance gets
            // it, including copies, which chain through this(). Without it, DateAdd would keep
            // whatever the caller set, or its unset value.
            base.OnBeforeAdd += new TableAdapterEventHandler(ItemReplacementHist_OnBeforeAdd);
        }

        /// <summary>
        ///     Método chamado antes da adição dos dados.
        /// </summary>
        /// <param name="sender">
        ///     Informações sobre o sender.
        /// </param>
        /// <param name="e">
        ///     Parâmetros de evento.
        /// </param>
        void ItemReplacementHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Runs on every add and assigns unconditionally, so any DateAdd the caller set
            // beforehand is overwritten. The date comes from DataBaseAdapter.GetServerDate rather
            // than the local clock.
            DateAdd = Obberel.DI.DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        ///     Construtor de cópia.
        /// </summary>
        /// <param name="pItemReplacementHist">
        ///     A linha a ser copiada.
        /// </param>
        public ItemReplacementHist(ItemReplacementHist pItemReplacementHist)
            : this()
        {
            // Calling this() first hooks OnBeforeAdd before CopyBy runs. The copied DateAdd is
            // therefore replaced by the server date again if the copy is later added.
            CopyBy<ItemReplacementHist>(pItemReplacementHist);
        }

        /// <summary>
        /// Holds the table name passed to the base constructor.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// A static readonly field, so Prefix.DefaultTableName is evaluated once for the type
            /// and the same name is reused by every instance.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ItemReplacementHist");
        }

        /// <summary>
        ///     Código.
        /// </summary>
        public int Id
        {
            get
            {
                // This and every other property below follow one pattern: the getter converts the
                // stored field value with a typed Get method, and the setter writes the raw value
                // into the field.
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        /// <summary>
        ///     Nº do contrato.
        /// </summary>
        public int ContractId
        {
            get
            {
                return m_ContractId.GetInt32();
            }
            set
            {
                m_ContractId.Value = value;
            }
        }

        /// <summary>
        ///     Nº da linha do contrato.
        /// </summary>
        public int ContractLineId
        {
            get
            {
                return m_ContractLineId.GetInt32();
            }
            set
            {
                m_ContractLineId.Value = value;
            }
        }

        /// <summary>
        ///     Código do item.
        /// </summary>
        public string ItemCode
        {
            get
            {
                return m_ItemCode.GetString();
            }
            set
            {
                m_ItemCode.Value = value;
            }
        }

        /// <summary>
        ///     Descrição.
        /// </summary>
        public string ItemName
        {
            get
            {
                return m_ItemName.GetString();
            }
            set
            {
                m_ItemName.Value = value;
            }
        }

        /// <summary>
        ///     Novo código do item.
        /// </summary>
        public string NewItemCode
        {
            get
            {
                return m_NewItemCode.GetString();
            }
            set
            {
                m_NewItemCode.Value = value;
            }
        }

        /// <summary>
        ///     Nova descrição.
        /// </summary>
        public string NewItemName
        {
            get
            {
                return m_NewItemName.GetString();
            }
            set
            {
                m_NewItemName.Value = value;
            }
        }

        /// <summary>
        ///     Nº da entrega.
        /// </summary>
        public int DeliveryDocEntry
        {
            get
            {
                return m_DeliveryDocEntry.GetInt32();
            }
            set
            {
                m_DeliveryDocEntry.Value = value;
            }
        }

        /// <summary>
        ///     Nº da linha da entrega.
        /// </summary>
        public int LineNum
        {
            get
            {
                return m_LineNum.GetInt32();
            }
            set
            {
                m_LineNum.Value = value;
            }
        }

        /// <summary>
        ///     Data de substituição.
        /// </summary>
        public DateTime DateAdd
        {
            get
            {
                // After an add, this holds the server date written by the OnBeforeAdd handler, not
                // a value supplied by the caller.
                return m_DateAdd.GetDateTime();
            }
            set
            {
                m_DateAdd.Value = value;
            }
        }

        /// <summary>
        ///     Nº da devolução.
        /// </summary>
        public int DevolutionDocEntry
        {
            get
            {
                return m_DevolutionDocEntry.GetInt32();
            }
            set
            {
                m_DevolutionDocEntry.Value = value;
            }
        }

        /// <summary>
        ///     Nº do pedido de venda.
        /// </summary>
        public int SalesOrderDocEntry
        {
            get
            {
                return m_SalesOrderDocEntry.GetInt32();
            }
            set
            {
                m_SalesOrderDocEntry.Value = value;
            }
        }

        /// <summary>
        ///     Quantidade.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                return m_Quantity.GetDecimal();
            }
            set
            {
                m_Quantity.Value = value;
            }
        }

        /// <summary>
        ///     Preço.
        /// </summary>
        public decimal Price
        {
            get
            {
                return m_Price.GetDecimal();
            }
            set
            {
                m_Price.Value = value;
            }
        }

        /// <summary>
        ///     Preço total.
        /// </summary>
        public decimal LineTotal
        {
            get
            {
                // Stored as given: nothing in this class computes it from Quantity and Price, so a
                // caller changing either must also set this.
                return m_LineTotal.GetDecimal();
            }
            set
            {
                m_LineTotal.Value = value;
            }
        }

        /// <summary>
        ///     Código do depósito.
        /// </summary>
        public string WhsCode
        {
            get
            {
                return m_WhsCode.GetString();
            }
            set
            {
                m_WhsCode.Value = value;
            }
        }

        /// <summary>
        ///     Nº do documento a ser atualizado.
        /// </summary>
        public int ApplyEntry
        {
            get
            {
                // Filled, together with ApplyLine, SysNumber, DistNumber and MnfSerial, by
                // FillByInventoryData from the inventory row.
                return m_ApplyEntry.GetInt32();
            }
            set
            {
                m_ApplyEntry.Value = value;
            }
        }

        /// <summary>
        ///     Nº da linha do documento a ser atualizado.
        /// </summary>
        public int ApplyLine
        {
            get
            {
                return m_ApplyLine.GetInt32();
            }
            set
            {
                m_ApplyLine.Value = value;
            }
        }

        /// <summary>
        ///     Nº do sistema.
        /// </summary>
        public int SysNumber
        {
            get
            {
                return m_SysNumber.GetInt32();
            }
            set
            {
                m_SysNumber.Value = value;
            }
        }

        /// <summary>
        ///     Nº de série.
        /// </summary>
        public string DistNumber
        {
            get
            {
                return m_DistNumber.GetString();
            }
            set
            {
                m_DistNumber.Value = value;
            }
        }

        /// <summary>
        ///     Nº de série do fabricante.
        /// </summary>
        public string MnfSerial
        {
            get
            {
                return m_MnfSerial.GetString();
            }
            set
            {
                m_MnfSerial.Value = value;
            }
        }

        /// <summary>
        ///     Novo nº do sistema.
        /// </summary>
        public int NewSysNumber
        {
            get
            {
                // The New* properties are not touched by either fill method, so the caller must
                // set them explicitly after filling.
                return m_NewSysNumber.GetInt32();
            }
            set
            {
                m_NewSysNumber.Value = value;
            }
        }

        /// <summary>
        ///     Novo nº de série.
        /// </summary>
        public string NewDistNumber
        {
            get
            {
                return m_NewDistNumber.GetString();
            }
            set
            {
                m_NewDistNumber.Value = value;
            }
        }

        /// <summary>
        ///     Novo nº de série do fabricante.
        /// </summary>
        public string NewMnfSerial
        {
            get
            {
                return m_NewMnfSerial.GetString();
            }
            set
            {
                m_NewMnfSerial.Value = value;
            }
        }

        /// <summary>
        ///     Nome dos campos.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Column names used both for this table's fields and, in FillByInventoryData, as the
            /// column keys looked up in an external DataRow. Renaming one of the five fields read
            /// there also changes which source column is read.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string NewItemCode = "NewItemCode";
            public static readonly string NewItemName = "NewItemName";
            public static readonly string DeliveryDocEntry = "DeliveryDocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DevolutionDocEntry = "DevolutionDocEntry";
            public static readonly string SalesOrderDocEntry = "SalesOrderDocEntry";
            public static readonly string Quantity = "Quantity";
            public static readonly string Price = "Price";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string ApplyEntry = "ApplyEntry";
            public static readonly string ApplyLine = "ApplyLine";
            public static readonly string SysNumber = "SysNumber";
            public static readonly string DistNumber = "DistNumber";
            public static readonly string MnfSerial = "MnfSerial";
            public static readonly string NewSysNumber = "NewSysNumber";
            public static readonly string NewDistNumber = "NewDistNumber";
            public static readonly string NewMnfSerial = "NewMnfSerial";
        }

        /// <summary>
        ///     Nome descritivo dos campos.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Each label passes through i18n once, when the struct's static fields are
            /// initialized, so the translated text is fixed from then on for every instance.
            /// </summary>
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Nº Contrato".i18n();
            public static readonly string ContractLineId = "Nº Linha".i18n();
            public static readonly string ItemCode = "Cód. do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string NewItemCode = "Novo Cód. do Item".i18n();
            public static readonly string NewItemName = "Nova Descrição".i18n();
            public static readonly string DeliveryDocEntry = "Nº Entrega".i18n();
            public static readonly string LineNum = "Nº Linha Entrega".i18n();
            public static readonly string DateAdd = "Data de Substituição".i18n();
            public static readonly string DevolutionDocEntry = "Nº Devolução".i18n();
            public static readonly string SalesOrderDocEntry = "Nº Pedido de Venda".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string Price = "Preço".i18n();
            public static readonly string LineTotal = "Total".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string ApplyEntry = "Nº do Documento".i18n();
            public static readonly string ApplyLine = "Nº da Linha Documento".i18n();
            public static readonly string SysNumber = "Nº do sistema".i18n();
            public static readonly string DistNumber = "Nº de série".i18n();
            public static readonly string MnfSerial = "Nº de série do fabricante".i18n();
            public static readonly string NewSysNumber = "Novo Nº do sistema".i18n();
            public static readonly string NewDistNumber = "Novo Nº de série".i18n();
            public static readonly string NewMnfSerial = "Novo Nº de série do fabricante".i18n();
        }

        /// <summary>
        ///     Preenche os dados a partir da linha do contrato a ser substituída.
        /// </summary>
        /// <param name="lineReplacement">
        ///     O linha a ser substituída.
        /// </param>
        public void FillByContractLineReplace(ContractLineReplacement lineReplacement)
        {
            // Copies only identity, item and delivery data from the line. Replacement item,
            // amounts, devolution and sales-order links stay as they were.
            ContractId = lineReplacement.ContractId;
            // The line's own Id becomes ContractLineId. For example, line Id 7 of contract 42
            // yields ContractId 42 and ContractLineId 7, while this record's Id is left unset.
            ContractLineId = lineReplacement.Id;
            ItemCode = lineReplacement.ItemCode;
            ItemName = lineReplacement.ItemName;
            DeliveryDocEntry = lineReplacement.DeliveryDocEntry;
            LineNum = lineReplacement.LineNum;
            WhsCode = lineReplacement.WhsCode;
        }

        /// <summary>
        ///     Preenche os dados a partir da tabela de inventário de um item.
        /// </summary>
        /// <param name="row">
        ///     A linha da tabela.
        /// </param>
        public void FillByInventoryData(DataRow row)
        {
            // The wrapper gives typed access to the row, so each value below is read as the type
            // of the property it feeds.
            IDataRowHelper dataRow = new DataRowHelper(row);

            // The source row must expose columns named exactly as in FieldsName: ApplyEntry,
            // ApplyLine, SysNumber, DistNumber and MnfSerial.
            ApplyEntry = dataRow.GetValue<int>(FieldsName.ApplyEntry);
            ApplyLine = dataRow.GetValue<int>(FieldsName.ApplyLine);
            SysNumber = dataRow.GetValue<int>(FieldsName.SysNumber);
            // DistNumber and MnfSerial are read as strings, matching the length-36 text fields
            // declared for them below.
            DistNumber = dataRow.GetValue<string>(FieldsName.DistNumber);
            MnfSerial = dataRow.GetValue<string>(FieldsName.MnfSerial);
        }

        /// <summary>
        /// Unlike every other field, Id is built with a size and two extra flags, which sets it
        /// apart from the plain integer columns. Field initializers run before the base
        /// constructor, so all these fields already exist when base(...) executes.
        /// </summary>
        private TableAdapterField m_Id =
            new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32,
            11, 0, true, true);

        /// <summary>
        /// Integer columns use the constructor that takes a DbType and no length.
        /// </summary>
        private TableAdapterField m_ContractId =
            new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);

        private TableAdapterField m_ContractLineId =
            new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);

        /// <summary>
        /// Text columns use the constructor with a length instead of a DbType. ItemCode and
        /// NewItemCode share 40, and ItemName and NewItemName share 200, so an original and its
        /// replacement fit the same size.
        /// </summary>
        private TableAdapterField m_ItemCode =
            new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);

        private TableAdapterField m_ItemName =
            new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);

        private TableAdapterField m_NewItemCode =
            new TableAdapterField(FieldsName.NewItemCode, FieldsDescription.NewItemCode, 40);

        private TableAdapterField m_NewItemName =
            new TableAdapterField(FieldsName.NewItemName, FieldsDescription.NewItemName, 200);

        private TableAdapterField m_DeliveryDocEntry =
            new TableAdapterField(FieldsName.DeliveryDocEntry, FieldsDescription.DeliveryDocEntry, DbType.Int32);

        private TableAdapterField m_LineNum =
            new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);

        /// <summary>
        /// Declared as DbType.DateTime and filled only by the OnBeforeAdd handler in this class.
        /// </summary>
        private TableAdapterField m_DateAdd =
            new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

        private TableAdapterField m_DevolutionDocEntry =
            new TableAdapterField(FieldsName.DevolutionDocEntry, FieldsDescription.DevolutionDocEntry, DbType.Int32);

        private TableAdapterField m_SalesOrderDocEntry =
            new TableAdapterField(FieldsName.SalesOrderDocEntry, FieldsDescription.SalesOrderDocEntry, DbType.Int32);

        private TableAdapterField m_Quantity =
            new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);

        private TableAdapterField m_Price =
            new TableAdapterField(FieldsName.Price, FieldsDescription.Price, DbType.Decimal);

        private TableAdapterField m_LineTotal =
            new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);

        /// <summary>
        /// Warehouse code, text of length 20, copied from the contract line by
        /// FillByContractLineReplace.
        /// </summary>
        private TableAdapterField m_WhsCode =
            new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);

        private TableAdapterField m_ApplyEntry =
            new TableAdapterField(FieldsName.ApplyEntry, FieldsDescription.ApplyEntry, DbType.Int32);

        private TableAdapterField m_ApplyLine =
            new TableAdapterField(FieldsName.ApplyLine, FieldsDescription.ApplyLine, DbType.Int32);

        private TableAdapterField m_SysNumber =
            new TableAdapterField(FieldsName.SysNumber, FieldsDescription.SysNumber, DbType.Int32);

        /// <summary>
        /// The serial columns (DistNumber, MnfSerial and their New* counterparts) all use length
        /// 36, so a replacement serial fits wherever the original did.
        /// </summary>
        private TableAdapterField m_DistNumber = new TableAdapterField(FieldsName.DistNumber, FieldsDescription.DistNumber, 36);

        private TableAdapterField m_MnfSerial = new TableAdapterField(FieldsName.MnfSerial, FieldsDescription.MnfSerial, 36);

        /// <summary>
        /// Same integer declaration as SysNumber, so the old and new system numbers hold the same
        /// kind of value.
        /// </summary>
        private TableAdapterField m_NewSysNumber =
               new TableAdapterField(FieldsName.NewSysNumber, FieldsDescription.NewSysNumber, DbType.Int32);

        private TableAdapterField m_NewDistNumber = new TableAdapterField(FieldsName.NewDistNumber, FieldsDescription.NewDistNumber, 36);

        /// <summary>
        /// Last of the replacement serial fields. Like the other New* fields, it is set only by the
        /// caller, never by the fill methods.
        /// </summary>
        private TableAdapterField m_NewMnfSerial = new TableAdapterField(FieldsName.NewMnfSerial, FieldsDescription.NewMnfSerial, 36);
    }
}
