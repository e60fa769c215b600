/*
 * Domain table of budget kinds, keyed by BudgetTypeEnum. The constructor binds the prefixed table
 * name and subscribes to OnBeforeLoadValues. When that event fires, the handler sets InicialValues
 * to one entry per kind, each with a Portuguese description: None, Budget, Step, Analitycal, Task,
 * Manpower, Service and Material.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Budget
{
    public class BudgetType : TableAdapterDomain<BudgetTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BudgetType");
        }

        public BudgetType() : base(Definition.TableName)
        {
            // The seed list is built only when the base class raises OnBeforeLoadValues.
            // Constructing the object loads nothing by itself.
            this.OnBeforeLoadValues += new TableAdapterEventHandler(BudgetType_OnBeforeLoadValues);
        }

        public void BudgetType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // A new list is assigned each time the event fires, so any earlier contents are
            // replaced rather than extended. A new kind added to BudgetTypeEnum needs its own
            // entry here.
            this.InicialValues = new List<TableAdapter>(){
                new BudgetType{
                    ID = BudgetTypeEnum.None,
                    Description = "Nenhum",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Budget,
                    Description = "Orçamento",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Step,
                    Description = "Etapa",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Analitycal,
                    Description = "Analítico",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Task,
                    Description = "Tarefa",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Manpower,
                    Description = "Mão-de-Obra",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Service,
                    Description = "Serviço",
                },
                new BudgetType{
                    ID = BudgetTypeEnum.Material,
                    Description = "Material",
                }
            };
        }
    }
}
