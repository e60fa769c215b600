/*
 * Defines the request-status domain table and its eleven fixed rows, each pairing a
 * RequestStatusEnum value with a Portuguese description. As in RequestSource, the rows are
 * assigned in an OnBeforeLoadValues handler that the constructor subscribes. The table name is
 * built from the class name by Prefix.DefaultTableName. An extension method on RequestStatusEnum
 * returns a status's description by loading its row through DBContractOne.GetByKey, so each call
 * performs one lookup keyed on the enum's integer value. The query code in RequestPurchase.Query
 * uses these enum values to filter requests and their lines, for example RequestCorrection for
 * requests sent back for changes and None for no status filter.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.Framework;
namespace ContractOne.DI.Supply
{
    public class RequestStatus : TableAdapterDomain<RequestStatusEnum>
    {
        public RequestStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += RequestStatus_OnBeforeLoadValues;
        }

        private void RequestStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Sets the full list of eleven rows each time the event fires, replacing any earlier
            // value.
            InicialValues = new List<TableAdapter>
                    {
                       new RequestStatus
                        {
                            // ID takes the enum value directly; the extension below looks rows up
                            // by its integer form.
                            ID = RequestStatusEnum.None,
                            Description = "Não Definido"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.Pending,
                            Description = "Pendente de Aprovação"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.Disapproved,
                            Description = "Reprovado"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.Approved,
                            Description = "Aprovado"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.OnQuotation,
                            Description = "Em cotação"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.RequestCorrection,
                            Description = "Pedido de Correção"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.InApproving,
                            Description = "Em Aprovação"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.PartialApproved,
                            Description = "Parcialmente Aprovado"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.Attended,
                            Description = "Atendida"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.AttendedPartial,
                            Description = "Parcialmente Atendida"
                        },
                       new RequestStatus
                        {
                            ID = RequestStatusEnum.Canceled,
                            Description = "Cancelada"
                        }
                    };
        }

        public struct Definition
        {
            /// <summary>
            /// Used by the constructor's base call to name the table.
            /// </summary>
            public readonly static string TableName = Prefix.DefaultTableName(nameof(RequestStatus));
        }
    }

    public static class RequestStatusExtetion
    {
        /// <summary>
        /// Converts the status to int, loads the matching RequestStatus row and returns its
        /// Description.
        /// </summary>
        public static string Description(this RequestStatusEnum status)
        {
            return Factory.DBContractOne.GetByKey<RequestStatus>(status.To<int>()).Description;
        }
    }
}
