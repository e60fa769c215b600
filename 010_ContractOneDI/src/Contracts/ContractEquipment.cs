using ContractOne.DI.Contracts.Equipments;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Classe que mapeia a tabela do banco de dados dos equipamentos do contrato SAP.
    /// </summary>
    public class ContractEquipment : Obberel.DI.TableAdapter
    {
        /// <summary>
        /// Estrutura que define os Campos do Banco de Dados
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// The physical table name comes from DefaultTableName, so the logical name here is not
            /// necessarily the name in the database.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(@"ContractEquipment");
        }

        /// <summary>
        /// Estrutura que define o Nome dos Campos do Banco de Dados
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = @"Id";
            public static readonly string ContractId = @"ContractId";
            /// <summary>
            /// The column name Item differs from the member name ItemCode; queries must use the
            /// FieldsName value, not the property name.
            /// </summary>
            public static readonly string ItemCode = @"Item";
            /// <summary>
            /// Likewise the column is ItemDescription while the member is ItemName.
            /// </summary>
            public static readonly string ItemName = @"ItemDescription";
            public static readonly string BusinessLine = @"BusinessLine";
            public static readonly string InitialValue = @"InitialValue";
            public static readonly string CurrentValue = @"CurrentValue";
            public static readonly string InvoicedValue = @"InvoicedValue";
            public static readonly string Model = @"Model";
            public static readonly string SLA = @"SLA";
            public static readonly string SerialNumber = @"SerialNumber";
            public static readonly string MachineLocation = @"MachineLocation";
            public static readonly string Base = @"Base";
            public static readonly string StartDate = @"StartDate";
            public static readonly string EndDate = @"EndDate";
            public static readonly string BillingStartDate = @"BillingStartDate";
            public static readonly string Status = @"Status";
            public static readonly string ServiceCallNumber = @"ServiceCallNumber";
            public static readonly string SalesforceId = @"SalesforceId";
        }

        /// <summary>
        /// Estrutura que descreve o Nome dos Campos do Banco de Dados
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Each description is passed through i18n when the type loads, so field labels follow
            /// the language active at that time.
            /// </summary>
            public static readonly string Id = i18n("Nº do Equipamento"); // Nº do Equipamento
            public static readonly string ContractId = i18n("ContractId");
            public static readonly string Item = i18n("Nº do Item"); // Nº do Item
            public static readonly string ItemDescription = i18n("Descrição"); // Descrição
            public static readonly string BusinessLine = i18n("Linha de Negócio"); // Linha de Negócio
            public static readonly string InitialValue = i18n("Valor Inicial"); // Valor Inicial
            public static readonly string CurrentValue = i18n("Valor Atual"); // Valor Atual
            public static readonly string InvoicedValue = i18n("Valor Faturado"); // Valor Faturado
            public static readonly string Model = i18n("Modelo"); // Modelo
            public static readonly string SLA = i18n("SLA"); // SLA
            public static readonly string SerialNumber = i18n("Nº de Série"); // Nº de Série
            public static readonly string MachineLocation = i18n("Local da Máquina"); // Local da Máquina
            public static readonly string Base = i18n("Base"); // Base
            public static readonly string StartDate = i18n("Data de Início"); // Data de Início
            public static readonly string EndDate = i18n("Data de Término"); // Data de Término
            public static readonly string BillingStartDate = i18n("Data de Início de Faturamento"); // Data de Início de Faturamento
            public static readonly string Status = i18n("Status"); // Status
            public static readonly string ServiceCallNumber = i18n("Nº de Chamado de Serviço"); // Nº de Chamado de Serviço
            public static readonly string SalesforceId = i18n("ID Salesforce"); // ID Salesforce
        }

        #region Atributos

        /// <summary>
        /// Número do Equipamento sequencial
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        /// <summary>
        /// Included by request in US 85.111
        /// Number of Contract
        /// </summary>
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32, 11, 00);

        /// <summary>
        /// Código do item
        /// </summary>
        private TableAdapterField m_Item = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.Item, 50);

        /// <summary>
        /// Descrição do item
        /// </summary>
        private TableAdapterField m_ItemDescription = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemDescription, 200);

        /// <summary>
        /// Código da linha de negócio do equipamento
        /// </summary>
        private TableAdapterField m_BusinessLine = new TableAdapterField(FieldsName.BusinessLine, FieldsDescription.BusinessLine, 50);

        /// <summary>
        /// Valor inicial do item
        /// </summary>
        private TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Valor atual do item
        /// </summary>
        private TableAdapterField m_CurrentValue = new TableAdapterField(FieldsName.CurrentValue, FieldsDescription.CurrentValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Valor faturado do item
        /// </summary>
        private TableAdapterField m_InvoicedValue = new TableAdapterField(FieldsName.InvoicedValue, FieldsDescription.InvoicedValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Modelo do item
        /// </summary>
        private TableAdapterField m_Model = new TableAdapterField(FieldsName.Model, FieldsDescription.Model, 200);

        /// <summary>
        /// SLA do equipamento
        /// </summary>
        private TableAdapterField m_SLA = new TableAdapterField(FieldsName.SLA, FieldsDescription.SLA, 100);

        /// <summary>
        /// Número de série do equipamento
        /// </summary>
        private TableAdapterField m_SerialNumber = new TableAdapterField(FieldsName.SerialNumber, FieldsDescription.SerialNumber, 40);

        /// <summary>
        /// Local em que a máquina está
        /// </summary>
        private TableAdapterField m_MachineLocation = new TableAdapterField(FieldsName.MachineLocation, FieldsDescription.MachineLocation, 200);

        /// <summary>
        /// Base do equipamento
        /// </summary>
        private TableAdapterField m_Base = new TableAdapterField(FieldsName.Base, FieldsDescription.Base, 40);

        /// <summary>
        /// Data de início
        /// </summary>
        private TableAdapterField m_StartDate = new TableAdapterField(FieldsName.StartDate, FieldsDescription.StartDate, DbType.DateTime);

        /// <summary>
        /// Data de término
        /// </summary>
        private TableAdapterField m_EndDate = new TableAdapterField(FieldsName.EndDate, FieldsDescription.EndDate, DbType.DateTime);

        /// <summary>
        /// Data de início de faturamento
        /// </summary>
        private TableAdapterField m_BillingStartDate = new TableAdapterField(FieldsName.BillingStartDate, FieldsDescription.BillingStartDate, DbType.DateTime);

        /// <summary>
        /// Status do equipamento
        /// </summary>
        private TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        /// <summary>
        /// Número do chamado de serviço do equipamento
        /// </summary>
        private TableAdapterField m_ServiceCallNumber = new TableAdapterField(FieldsName.ServiceCallNumber, FieldsDescription.ServiceCallNumber, 40);

        /// <summary>
        /// Número somente utilizado para equipamentos criados na integração.
        /// </summary>
        private TableAdapterField m_SalesforceId = new TableAdapterField(FieldsName.SalesforceId, FieldsDescription.SalesforceId, 40);
        #endregion

        #region Construtor
        /// <summary>
        /// Classe construtora que passa o nome da tabela e informa que a mesma não pertence a empresa
        /// </summary>
        public ContractEquipment() : base(Definition.TableName, false)
        {
            // Set in the constructor so a new row starts with Status None instead of whatever 0
            // casts to, even if both are the same.
            StatusEnum = StatusEnum.None;
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// Campo "Número do Equipamento" <br></br>
        /// Número do Equipamento sequencial
        /// </summary>
        public int Id
        {
            // Reads go through GetInt32 on the field, so the property reflects the stored value
            // after a load, not a cached copy.
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Campo "Número do Contrato" <br></br>
        /// Número do Contrato ao qual o registro faz referência
        /// </summary>
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Campo "Item" <br></br>
        /// Chave primaria código do item
        /// </summary>
        public string Item
        {
            get { return m_Item.GetString(); }
            set { m_Item.Value = value; }
        }

        /// <summary>
        /// Campo "Descrição" <br></br>
        /// Descrição do item no momento do Cadastro
        /// </summary>
        public string ItemDescription
        {
            get { return m_ItemDescription.GetString(); }
            set { m_ItemDescription.Value = value; }
        }

        /// <summary>
        /// Campo "Linha de Negócio" <br></br>
        /// Código da linha de negócio do equipamento do contrato
        /// </summary>
        public string BusinessLine
        {
            get { return m_BusinessLine.GetString(); }
            set { m_BusinessLine.Value = value; }
        }

        /// <summary>
        /// Campo "Valor Inicial" <br></br>
        /// Valor inicial do equipamento
        /// </summary>
        public decimal InitialValue
        {
            get { return m_InitialValue.GetDecimal(); }
            set { m_InitialValue.Value = value; }
        }

        /// <summary>
        /// Campo "Valor Atual" <br></br>
        /// Valor atualizado do equipamento
        /// </summary>
        public decimal CurrentValue
        {
            get { return m_CurrentValue.GetDecimal(); }
            set { m_CurrentValue.Value = value; }
        }

        /// <summary>
        /// Campo "Valor Faturado" <br></br>
        /// Valor do equipamento faturado
        /// </summary>
        public decimal InvoicedValue
        {
            get { return m_InvoicedValue.GetDecimal(); }
            set { m_InvoicedValue.Value = value; }
        }

        /// <summary>
        /// Campo "Modelo" <br></br>
        /// Modelo do equipamento no momento do Cadastro
        /// </summary>
        public string Model
        {
            get { return m_Model.GetString(); }
            set { m_Model.Value = value; }
        }

        /// <summary>
        /// Campo "SLA" <br></br>
        /// Código do SLA do equipamento
        /// </summary>
        public string SLA
        {
            get { return m_SLA.GetString(); }
            set { m_SLA.Value = value; }
        }

        /// <summary>
        /// Campo "Número de Série" <br></br>
        /// Número de série do equipamento em escopo
        /// </summary>
        public string SerialNumber
        {
            get { return m_SerialNumber.GetString(); }
            set { m_SerialNumber.Value = value; }
        }

        /// <summary>
        /// Campo "Local da Máquina" <br></br>
        /// Local em que a máquina está localizada no momento do Cadastro
        /// </summary>
        public string MachineLocation
        {
            get { return m_MachineLocation.GetString(); }
            set { m_MachineLocation.Value = value; }
        }

        /// <summary>
        /// Campo "Base" <br></br>
        /// Base do equipamento no momento do Cadastro
        /// </summary>
        public string Base
        {
            get { return m_Base.GetString(); }
            set { m_Base.Value = value; }
        }

        /// <summary>
        /// Campo "Data de Início" <br></br>
        /// Data de início da locação do equipamento
        /// </summary>
        public DateTime StartDate
        {
            get { return m_StartDate.GetDateTime(); }
            set { m_StartDate.Value = value; }
        }

        /// <summary>
        /// Campo "Data de Término" <br></br>
        /// Data de término da locação do equipamento
        /// </summary>
        public DateTime EndDate
        {
            get { return m_EndDate.GetDateTime(); }
            set { m_EndDate.Value = value; }
        }

        /// <summary>
        /// Campo "Data de Início de Faturamento" <br></br>
        /// Data de início de faturamento do equipamento
        /// </summary>
        public DateTime BillingStartDate
        {
            get { return m_BillingStartDate.GetDateTime(); }
            set { m_BillingStartDate.Value = value; }
        }

        /// <summary>
        /// Campo "Status" <br></br>
        /// Status em que o equipamento se encontra
        /// </summary>
        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        /// <summary>
        /// Converte o campo "Status" em StatusEnum
        /// </summary>
        public StatusEnum StatusEnum
        {
            // Any integer in the column is cast without checking, so a stored value outside
            // StatusEnum still returns an undefined enum value rather than failing.
            get { return (StatusEnum)Status; }
            // Writing the enum goes through Status, so both properties always read the same stored
            // field.
            set { Status = (int)value; }
        }

        /// <summary>
        /// Campo "Nº de Chamado de Serviço" <br></br>
        /// Número referente ao chamado de serviço que o contrato foi criado (caso exista)
        /// </summary>
        public string ServiceCallNumber
        {
            get { return m_ServiceCallNumber.GetString(); }
            set { m_ServiceCallNumber.Value = value; }
        }

        /// <summary>
        /// Campo "ID Salesforce" <br></br>
        /// ID auxiliar do contrato
        /// </summary>
        public string SalesforceId
        {
            get { return m_SalesforceId.GetString(); }
            set { m_SalesforceId.Value = value; }
        }
        #endregion
    }
}
