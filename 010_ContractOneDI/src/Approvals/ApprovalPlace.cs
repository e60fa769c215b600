/*
 * Lookup table of approval places keyed by ApprovalPlaceEnum, whose rows are supplied in code.
 * When the before-load event fires, the handler replaces InicialValues with one entry per place
 * and its description. The table name is built by the common prefix helper.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPlace : TableAdapterDomain<ApprovalPlaceEnum>
    {
        public ApprovalPlace() : base(Definition.TableName)
        {
            // Attached in the constructor, so every instance supplies its initial values when
            // loading starts.
            this.OnBeforeLoadValues += ApprovalPlace_OnBeforeLoadValues;
        }

        private void ApprovalPlace_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The list is replaced each time the event fires rather than appended to, so repeated
            // loads never produce duplicate entries.
            this.InicialValues = new List<TableAdapter>
            {
                new ApprovalPlace { ID = ApprovalPlaceEnum.None, Description = "Não Definido" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.Contract, Description = "Contrato" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.DownPayment, Description = "Adiantamento de Pagamento" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.Measurement, Description = "Medição" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.GuaranteePayment, Description = "Retenção Técnica" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.ContractAdditive, Description = "Aditivo do Contrato" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.RequestPurchase, Description = "Requisição de Compra" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.Quotation, Description = "Cotação de Compra" },
                new ApprovalPlace { ID = ApprovalPlaceEnum.DisagreementContract, Description = "Distrato do Contrato"},
                new ApprovalPlace { ID = ApprovalPlaceEnum.MeasurementDocuments, Description = "Documentos da Medição"},
                new ApprovalPlace { ID = ApprovalPlaceEnum.ContractModification, Description = "Alteração Contratual"}
            };
        }

        public struct Definition
        {
            /// <summary>
            /// Read by the constructor's base call to name the table.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalPlace");
        }
    }
}
