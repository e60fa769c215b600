/*
 * Maps the ColorConf table, one row per Scenario value holding a category label, a description and
 * an integer Color. The constructor wires two table events. When OnAfterCreate is raised, its
 * handler builds thirty-three default rows through the factory and saves them in one SaveLines
 * call, with Color never set. GetBy reads a row back by scenario number, and ScenarioId and
 * ScenarioEnum are two views of the same stored field. Field names and labels come from the nested
 * FieldsName and FieldsDescription structs, which are read while the field initializers run.
 */
using System;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Settings
{
    /// <summary>
    /// Cores
    /// </summary>
    public class ColorConf : TableAdapter
    {
        /// <summary>
        /// Id uses the longer overload with extra numeric and boolean arguments; every other field
        /// here passes only a name, a label and either a DbType or a single number.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Backs both ScenarioId and ScenarioEnum, so setting either one overwrites the other;
        /// GetBy filters on this field.
        /// </summary>
        private TableAdapterField m_ScenarioId = new TableAdapterField(FieldsName.ScenarioId, FieldsDescription.ScenarioId, DbType.Int32);
        /// <summary>
        /// Description alone does not tell rows apart, because the same description string is used
        /// under several categories; CategName and Description together do.
        /// </summary>
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 100);
        private TableAdapterField m_CategName = new TableAdapterField(FieldsName.CategName, FieldsDescription.CategName, 100);
        /// <summary>
        /// The seeding code never sets Color, so seeded rows keep the field's starting value until
        /// something else writes it.
        /// </summary>
        private TableAdapterField m_Color = new TableAdapterField(FieldsName.Color, FieldsDescription.Color, DbType.Int32);

        /// <summary>
        /// Construtor
        /// </summary>
        public ColorConf() : base(Definition.TableName, false) 
        {
            // Subscribing in the constructor means every instance carries both handlers, including
            // copies made by the copy constructor, which chains to this one.
            OnBeforeLoadValues += ColorConf_OnBeforeLoadValues;
            // OnAfterCreate drives the seeding below; the handler is attached per instance, so it
            // runs for whichever instance raises that event.
            OnAfterCreate += ColorConf_OnAfterCreate;
        }

        /// <summary>
        /// Builds the default rows in memory first and writes them together at the end. Nothing is
        /// handed to SaveLines if a CreateObject call or a property set throws first. No check for
        /// existing rows is made here, so if the event is raised again the same scenarios are saved
        /// again, and GetBy then returns whichever match comes last.
        /// </summary>
        private void ColorConf_OnAfterCreate(object Sender, TableAdapterEventArgs e)
        {
            // The list fixes the order in which rows reach SaveLines, which is the order of the
            // blocks below.
            var oList = new System.Collections.Generic.List<ColorConf>();

            #region Enums default
            // Each block follows the same pattern: a new ColorConf from the factory, a category
            // label and a description, then the Scenario value, which ScenarioEnum stores as the
            // enum's integer in ScenarioId. A scenario gets a default row only if it has a block
            // like this.
            var oContractPendingApproval = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractPendingApproval.CategName = "Contrato";
            oContractPendingApproval.Description = "Pendente aprovação";
            oContractPendingApproval.ScenarioEnum = Scenario.ContractPendingApproval;
            oList.Add(oContractPendingApproval);

            var oContractApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractApproved.CategName = "Contrato";
            oContractApproved.Description = "Aprovado";
            oContractApproved.ScenarioEnum = Scenario.ContractApproved;
            oList.Add(oContractApproved);

            var oContractDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractDisapproved.CategName = "Contrato";
            oContractDisapproved.Description = "Reprovado";
            oContractDisapproved.ScenarioEnum = Scenario.ContractDisapproved;
            oList.Add(oContractDisapproved);

            var oContractActive = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractActive.CategName = "Contrato";
            oContractActive.Description = "Ativo";
            oContractActive.ScenarioEnum = Scenario.ContractActive;
            oList.Add(oContractActive);

            var oContractCanceled = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractCanceled.CategName = "Contrato";
            oContractCanceled.Description = "Cancelado";
            oContractCanceled.ScenarioEnum = Scenario.ContractCanceled;
            oList.Add(oContractCanceled);

            var oContractClosed = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractClosed.CategName = "Contrato";
            oContractClosed.Description = "Fechado";
            oContractClosed.ScenarioEnum = Scenario.ContractClosed;
            oList.Add(oContractClosed);

            var oContractBlocked = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractBlocked.CategName = "Contrato";
            oContractBlocked.Description = "Bloqueado";
            oContractBlocked.ScenarioEnum = Scenario.ContractBlocked;
            oList.Add(oContractBlocked);

            var oContractPendingCorrection = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractPendingCorrection.CategName = "Contrato";
            oContractPendingCorrection.Description = "Pendente correção";
            oContractPendingCorrection.ScenarioEnum = Scenario.ContractPendingCorrection;
            oList.Add(oContractPendingCorrection);

            // The guarantee-payment scenarios get their own category label even though their enum
            // names begin with Contract; the category is set per block, not derived from the enum
            // name.
            var oContractGuaranteePaymentPendingApproval = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractGuaranteePaymentPendingApproval.CategName = "Retenção Técnica";
            oContractGuaranteePaymentPendingApproval.Description = "Pendente aprovação";
            oContractGuaranteePaymentPendingApproval.ScenarioEnum = Scenario.ContractGuaranteePaymentPendingApproval;
            oList.Add(oContractGuaranteePaymentPendingApproval);

            var oContractGuaranteePaymentApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractGuaranteePaymentApproved.CategName = "Retenção Técnica";
            oContractGuaranteePaymentApproved.Description = "Aprovada";
            oContractGuaranteePaymentApproved.ScenarioEnum = Scenario.ContractGuaranteePaymentApproved;
            oList.Add(oContractGuaranteePaymentApproved);

            var oContractGuaranteePaymentDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractGuaranteePaymentDisapproved.CategName = "Retenção Técnica";
            oContractGuaranteePaymentDisapproved.Description = "Reprovada";
            oContractGuaranteePaymentDisapproved.ScenarioEnum = Scenario.ContractGuaranteePaymentDisapproved;
            oList.Add(oContractGuaranteePaymentDisapproved);

            var oContractGuaranteePaymentCanceled = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractGuaranteePaymentCanceled.CategName = "Retenção Técnica";
            oContractGuaranteePaymentCanceled.Description = "Cancelada";
            oContractGuaranteePaymentCanceled.ScenarioEnum = Scenario.ContractGuaranteePaymentCanceled;
            oList.Add(oContractGuaranteePaymentCanceled);

            // ContractDisagreement is filed under the contract category, not under the separate
            // disagreement category used further down, and sits after the guarantee-payment blocks
            // in list order.
            var oDisagreementContract = Factory.DBContractOne.CreateObject<ColorConf>();
            oDisagreementContract.CategName = "Contrato";
            oDisagreementContract.Description = "Distratado";
            oDisagreementContract.ScenarioEnum = Scenario.ContractDisagreement;
            oList.Add(oDisagreementContract);

            // The contract-line category has five rows: two line sources (contract and additive)
            // and three kinds of disagreement line.
            var oContractLineSourceContract = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractLineSourceContract.CategName = "Linha Contrato";
            oContractLineSourceContract.Description = "Contrato";
            oContractLineSourceContract.ScenarioEnum = Scenario.ContractLineSourceContract;
            oList.Add(oContractLineSourceContract);

            var oContractLineSourceAdditive = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractLineSourceAdditive.CategName = "Linha Contrato";
            oContractLineSourceAdditive.Description = "Aditivo";
            oContractLineSourceAdditive.ScenarioEnum = Scenario.ContractLineSourceAdditive;
            oList.Add(oContractLineSourceAdditive);

            var oContractLineDisagreementConclusion = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractLineDisagreementConclusion.CategName = "Linha Contrato";
            oContractLineDisagreementConclusion.Description = "Distrato de Conclusão";
            oContractLineDisagreementConclusion.ScenarioEnum = Scenario.ContractLineDisagreementConclusion;
            oList.Add(oContractLineDisagreementConclusion);

            var oContractLineDisagreementParcial = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractLineDisagreementParcial.CategName = "Linha Contrato";
            oContractLineDisagreementParcial.Description = "Distrato Parcial";
            oContractLineDisagreementParcial.ScenarioEnum = Scenario.ContractLineDisagreementParcial;
            oList.Add(oContractLineDisagreementParcial);

            var oContractLineDisagreementTotal = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractLineDisagreementTotal.CategName = "Linha Contrato";
            oContractLineDisagreementTotal.Description = "Distrato Total";
            oContractLineDisagreementTotal.ScenarioEnum = Scenario.ContractLineDisagreementTotal;
            oList.Add(oContractLineDisagreementTotal);

            // The measurement rows cover the pending, disapproved, approved, payment-provisioned
            // and canceled scenarios, in that order.
            var oMeasurementPendingApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oMeasurementPendingApproved.CategName = "Medição";
            oMeasurementPendingApproved.Description = "Pendente aprovação";
            oMeasurementPendingApproved.ScenarioEnum = Scenario.MeasurementPendingApproved;
            oList.Add(oMeasurementPendingApproved);

            var oMeasurementDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oMeasurementDisapproved.CategName = "Medição";
            oMeasurementDisapproved.Description = "Reprovada";
            oMeasurementDisapproved.ScenarioEnum = Scenario.MeasurementDisapproved;
            oList.Add(oMeasurementDisapproved);

            var oMeasurementApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oMeasurementApproved.CategName = "Medição";
            oMeasurementApproved.Description = "Aprovada";
            oMeasurementApproved.ScenarioEnum = Scenario.MeasurementApproved;
            oList.Add(oMeasurementApproved);

            var MeasurementPaymentProvisioned = Factory.DBContractOne.CreateObject<ColorConf>();
            MeasurementPaymentProvisioned.CategName = "Medição";
            MeasurementPaymentProvisioned.Description = "Provisionada";
            MeasurementPaymentProvisioned.ScenarioEnum = Scenario.MeasurementPaymentProvisioned;
            oList.Add(MeasurementPaymentProvisioned);

            var MeasurementCanceled = Factory.DBContractOne.CreateObject<ColorConf>();
            MeasurementCanceled.CategName = "Medição";
            MeasurementCanceled.Description = "Cancelada";
            MeasurementCanceled.ScenarioEnum = Scenario.MeasurementCanceled;
            oList.Add(MeasurementCanceled);

            // The additive and disagreement categories each get three rows (pending, approved and
            // disapproved), with no canceled or provisioned entry.
            var AdditivePendingApproval = Factory.DBContractOne.CreateObject<ColorConf>();
            AdditivePendingApproval.CategName = "Aditivo";
            AdditivePendingApproval.Description = "Pendente aprovação";
            AdditivePendingApproval.ScenarioEnum = Scenario.AdditivePendingApproval;
            oList.Add(AdditivePendingApproval);

            var AdditiveApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            AdditiveApproved.CategName = "Aditivo";
            AdditiveApproved.Description = "Aprovado";
            AdditiveApproved.ScenarioEnum = Scenario.AdditiveApproved;
            oList.Add(AdditiveApproved);

            var AdditiveDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            AdditiveDisapproved.CategName = "Aditivo";
            AdditiveDisapproved.Description = "Reprovado";
            AdditiveDisapproved.ScenarioEnum = Scenario.AdditiveDisapproved;
            oList.Add(AdditiveDisapproved);

            var DisagreementPendingApproval = Factory.DBContractOne.CreateObject<ColorConf>();
            DisagreementPendingApproval.CategName = "Distrato";
            DisagreementPendingApproval.Description = "Pendente aprovação";
            DisagreementPendingApproval.ScenarioEnum = Scenario.DisagreementPendingApproval;
            oList.Add(DisagreementPendingApproval);

            var DisagreementApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            DisagreementApproved.CategName = "Distrato";
            DisagreementApproved.Description = "Aprovado";
            DisagreementApproved.ScenarioEnum = Scenario.DisagreementApproved;
            oList.Add(DisagreementApproved);

            var DisagreementDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            DisagreementDisapproved.CategName = "Distrato";
            DisagreementDisapproved.Description = "Reprovado";
            DisagreementDisapproved.ScenarioEnum = Scenario.DisagreementDisapproved;
            oList.Add(DisagreementDisapproved);

            // The down-payment group comes last and is, with measurement, one of only two groups
            // that have a provisioned row; all the blocks together give thirty-three rows.
            var oContractDownPendingApproval = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractDownPendingApproval.CategName = "Adiantamento";
            oContractDownPendingApproval.Description = "Pendente aprovação";
            oContractDownPendingApproval.ScenarioEnum = Scenario.ContractDownPendingApproval;
            oList.Add(oContractDownPendingApproval);

            var oContractDownApproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractDownApproved.CategName = "Adiantamento";
            oContractDownApproved.Description = "Aprovado";
            oContractDownApproved.ScenarioEnum = Scenario.ContractDownApproved;
            oList.Add(oContractDownApproved);

            var oContractDownPaymentProvisioned = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractDownPaymentProvisioned.CategName = "Adiantamento";
            oContractDownPaymentProvisioned.Description = "Provisionado";
            oContractDownPaymentProvisioned.ScenarioEnum = Scenario.ContractDownPaymentProvisioned;
            oList.Add(oContractDownPaymentProvisioned);

            var oContractDownDisapproved = Factory.DBContractOne.CreateObject<ColorConf>();
            oContractDownDisapproved.CategName = "Adiantamento";
            oContractDownDisapproved.Description = "Reprovado";
            oContractDownDisapproved.ScenarioEnum = Scenario.ContractDownDisapproved;
            oList.Add(oContractDownDisapproved);
            #endregion

            // Writes all thirty-three rows in one call after every block has been filled, so a
            // failure in any earlier block keeps every row from being passed on.
            SaveLines(oList);
        }

        private void ColorConf_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {

        }

        /// <summary>
        /// Construtor
        /// </summary>
        public ColorConf(ColorConf pColorLineConf) : this() => CopyBy(pColorLineConf);

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        /// <summary>
        /// Id Cenário
        /// </summary>
        public int ScenarioId { get => m_ScenarioId.GetInt32(); set => m_ScenarioId.Value = value; }

        /// <summary>
        /// Id Cenário
        /// </summary>
        public Scenario ScenarioEnum { get => (Scenario)m_ScenarioId.GetInt32(); set => m_ScenarioId.Value = (int)value; }

        /// <summary>
        /// Nome categoria
        /// </summary>
        public string CategName { get => m_CategName.GetString(); set => m_CategName.Value = value; }

        /// <summary>
        /// Descrição
        /// </summary>
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }

        /// <summary>
        /// Cor
        /// </summary>
        public int Color { get => m_Color.GetInt32(); set => m_Color.Value = value; }

        /// <summary>
        /// Obtem por cenário
        /// </summary>
        public ColorConf GetBy(Scenario scenario)
        {
            // The query is built over a fresh factory-made ColorConf, so the calling instance
            // supplies only the m_ScenarioId field used in the filter.
            var oItem = Factory.DBContractOne.CreateObject<ColorConf>();
            var oQuery = new TableQuery(oItem, false);
            // Filters on the integer behind the enum. For Scenario.ContractApproved, the value
            // compared is (int)Scenario.ContractApproved, which is what the seeding stored through
            // ScenarioEnum.
            oQuery.Where.Add(new QueryParam(m_ScenarioId, (int)scenario));
            // LastOrDefault returns null when no row has that scenario, so callers must check for
            // null before reading Color. With duplicate rows, the last one in FillCollection's
            // order wins.
            return FillCollection<ColorConf>(oQuery).LastOrDefault();
        }

        /// <summary>
        /// Descrição da tabela
        /// </summary>
        public new struct Definition
        {
            /// <summary>
            /// Computed once when the struct's statics initialize. The new modifier hides an
            /// inherited member named Definition, so ColorConf.Definition is a separate type from
            /// the base one.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ColorConf");
        }

        /// <summary>
        /// Nomes dos campos
        /// </summary>
        public new struct FieldsName
        {
            /// <summary>
            /// These strings are the names passed to the field constructors above; the new modifier
            /// hides an inherited FieldsName the same way as for Definition.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string ScenarioId = "ScenarioId";
            public static readonly string Description = "Description";
            public static readonly string CategName = "CategName";
            public static readonly string Color = "Color";
        }

        /// <summary>
        /// Descrição dos campos
        /// </summary>
        public new struct FieldsDescription
        {
            /// <summary>
            /// i18n runs once, when these statics first initialize, so the labels stay in the
            /// language active at that moment and do not follow a later language change.
            /// </summary>
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string ScenarioId = LanguageExtension.i18n("Cenário");
            public static readonly string Description = LanguageExtension.i18n("Descrição");
            public static readonly string CategName = LanguageExtension.i18n("Categoria");
            public static readonly string Color = LanguageExtension.i18n("Cor");
        }
    }
}
