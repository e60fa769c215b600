using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;
using System;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Tabela de adaptação (DI) para manter contábil cálculo de distribuição.
    /// </summary>
    public class DistributionCalculationAccounting : Obberel.DI.TableAdapter
    {
        /// <summary>
        /// Definições da tabela.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Nome da tabela no banco de dados.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationAccounting");
        }

        /// <summary>
        /// TableAdapterFieldNames da tabela
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Código.
            /// </summary>
            public static readonly string Id = "Id";

            /// <summary>
            /// Número da apuração do beneficiário.
            /// </summary>
            public static readonly string DistributionId = "DistributionId";

            /// <summary>
            /// Número do lançamento do beneficiário.
            /// </summary>
            public static readonly string TransactionId = "TransactionId";

            /// <summary>
            /// Cenário (Unid. Negócio + Plano Contas + Moeda + Taxa).
            /// </summary>
            public static readonly string Scenario = "Scenario";

            /// <summary>
            /// Número do empreendimento do beneficiário.
            /// </summary>
            public static readonly string UndertakingId = "UndertakingId";

            /// <summary>
            /// Data referência que o valor do beneficiário foi pago.
            /// </summary>
            public static readonly string ReferenceDate = "ReferenceDate";

            /// <summary>
            /// Valor do beneficiário na data referência.
            /// </summary>
            public static readonly string AccountingValue = "AccountingValue";
        }

        /// <summary>
        /// Descrição das propriedades da tabela.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Código.
            /// </summary>
            public static readonly string Id = i18n("Código");

            /// <summary>
            /// Número da apuração do beneficiário.
            /// </summary>
            public static readonly string DistributionId = i18n("Nº Apuração");

            /// <summary>
            /// Número do lançamento do beneficiário.
            /// </summary>
            public static readonly string TransactionId = i18n("Nº Lançamento");

            /// <summary>
            /// Cenário (Unid. Negócio + Plano Contas + Moeda + Taxa).
            /// </summary>
            public static readonly string Scenario = i18n("Cenário");

            /// <summary>
            /// Número do empreendimento do beneficiário.
            /// </summary>
            public static readonly string UndertakingId = i18n("Empreendimento");

            /// <summary>
            /// Data referência que o valor do beneficiário foi pago.
            /// </summary>
            public static readonly string ReferenceDate = i18n("Data Referência");

            /// <summary>
            /// Valor do beneficiário na data referência.
            /// </summary>
            public static readonly string AccountingValue = i18n("Valor");
        }

        /// <summary>
        /// Acesso ao campo da tabela <c>Id</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        /// <summary>
        /// Acesso ao campo da tabela <c>DistributionId</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_DistributionId = new Obberel.DI.TableAdapterField(FieldsName.DistributionId, FieldsDescription.DistributionId, DbType.Int32);

        /// <summary>
        /// Acesso ao campo da tabela <c>TransactionId</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_TransactionId = new Obberel.DI.TableAdapterField(FieldsName.TransactionId, FieldsDescription.TransactionId, DbType.Int32);

        /// <summary>
        /// Acesso ao campo da tabela <c>Scenario</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_Scenario = new Obberel.DI.TableAdapterField(FieldsName.Scenario, FieldsDescription.Scenario, 200);

        /// <summary>
        /// Acesso ao campo da tabela <c>UndertakingId</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_UndertakingId = new Obberel.DI.TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);

        /// <summary>
        /// Acesso ao campo da tabela <c>ReferenceDate</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_ReferenceDate = new Obberel.DI.TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);

        /// <summary>
        /// Acesso ao campo da tabela <c>AccountingValue</c>.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_AccountingValue = new Obberel.DI.TableAdapterField(FieldsName.AccountingValue, FieldsDescription.AccountingValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Construtor da TableAdapter
        /// </summary>
        public DistributionCalculationAccounting() : base(Definition.TableName, false)
        {
            // Handlers are attached in the parameterless constructor, so every instance has them,
            // including copies made through the copy constructor, which chains to this().
            OnAfterAdd += DistributionCalculationEvent_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationEvent_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationEvent_OnBeforeRemove;
        }

        /// <summary>
        /// Evento executado depois de inserir os dados na tabela.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void DistributionCalculationEvent_OnAfterAdd(object sender, Obberel.DI.TableAdapterEventArgs e)
        {
            // After an insert, the dependent lines are saved, so the header row already exists
            // when they are written.
            SaveLines();
        }

        /// <summary>
        /// Evento executado depois de alterar os dados na tabela.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void DistributionCalculationEvent_OnAfterUpdate(object sender, Obberel.DI.TableAdapterEventArgs e)
        {
            // An update follows the same path as an insert, so inserted and edited rows keep their
            // lines in step the same way.
            SaveLines();
        }

        /// <summary>
        /// Evento executado antes de remover os dados da tabela.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void DistributionCalculationEvent_OnBeforeRemove(object sender, Obberel.DI.TableAdapterEventArgs e)
        {
            // Runs before removal, while the row still exists, so its lines can still be loaded by
            // the row's current key.
            FillLines();
        }

        /// <summary>
        /// Recarrega as linhas.
        /// </summary>
        private void FillLines()
        {
        }

        /// <summary>
        /// Salva as linhas.
        /// </summary>
        private void SaveLines()
        {
        }

        /// <summary>
        /// Construtor de copia
        /// </summary>
        /// <param name="pDistributionCalculationAccounting">Distribuição copia</param>
        public DistributionCalculationAccounting(DistributionCalculationAccounting pDistributionCalculationAccounting) : this()
        {
            // The call to this() runs first, so all fields and event handlers exist before CopyBy
            // copies values from the source instance.
            CopyBy(pDistributionCalculationAccounting);
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            // Id is the only field built with the extra size and flag arguments (11, 0, true,
            // true); the other integer fields use only the DbType form.
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Distribuição Número Apuração
        /// </summary>
        public int DistributionId
        {
            // Getters read through the field's typed accessor, so what comes back for an unset or
            // null column is whatever GetInt32 returns.
            get { return m_DistributionId.GetInt32(); }
            set { m_DistributionId.Value = value; }
        }

        /// <summary>
        /// Transação Número Lançamento
        /// </summary>
        public int TransactionId
        {
            get { return m_TransactionId.GetInt32(); }
            set { m_TransactionId.Value = value; }
        }

        /// <summary>
        /// Cenário (Unid. Negócio + Plano Contas + Moeda + Taxa)
        /// </summary>
        public string Scenario
        {
            // Scenario is a text column of length 200, and its value should stay within that
            // length when written.
            get { return m_Scenario.GetString(); }
            set { m_Scenario.Value = value; }
        }

        /// <summary>
        /// Distribuição Número Empreendimento
        /// </summary>
        public int UndertakingId
        {
            // UndertakingId is stored as Int32, like DistributionId and TransactionId.
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        /// <summary>
        /// Data Referência
        /// </summary>
        public DateTime ReferenceDate
        {
            // The DateTime is stored as given; no time component is stripped here.
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }

        /// <summary>
        /// Valor Contábil
        /// </summary>
        public decimal AccountingValue
        {
            // The value is stored as Decimal(18, 6): at most 12 digits before the point and 6
            // after. For example, 123456789012.123456 fits, but a seventh decimal place does not.
            get { return m_AccountingValue.GetDecimal(); }
            set { m_AccountingValue.Value = value; }
        }
    }
}
