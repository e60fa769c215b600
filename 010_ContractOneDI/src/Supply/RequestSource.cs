/*
 * Domain table of request sources, with three fixed rows: None, Manual and Planing. The rows are
 * assigned in the OnBeforeLoadValues handler, and the table name is derived from the class name
 * through Prefix.DefaultTableName.
 */
using ContractOne.Common;
using Obberel.DI;
namespace ContractOne.DI.Supply
{
    public class RequestSource : TableAdapterDomain<RequestSourceEnum>
    {
        public RequestSource() : base(Definition.TableName)
        {
            // Every instance, including those created inside the handler's list, subscribes its
            // own handler.
            OnBeforeLoadValues += RequestSource_OnBeforeLoadValues;
        }

        private void RequestSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Replaces InicialValues with the three fixed rows each time the event fires.
            InicialValues = new List<TableAdapter>
                    {
                       new RequestSource
                        {
                            ID = RequestSourceEnum.None,
                            Description = "Não Definido"
                        },
                       new RequestSource
                        {
                            ID = RequestSourceEnum.Manual,
                            Description = "Manual"
                        },
                       new RequestSource
                        {
                            ID = RequestSourceEnum.Planing,
                            Description = "Planejamento"
                        }
                    };
        }

        public struct Definition
        {
            /// <summary>
            /// Static name shared by the constructor's base call.
            /// </summary>
            public readonly static string TableName = Prefix.DefaultTableName(nameof(RequestSource));
        }
    }
}
