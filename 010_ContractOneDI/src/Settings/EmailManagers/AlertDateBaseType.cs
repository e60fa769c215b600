/*
 * Supplies the fixed list of alert date base types, each pairing an enum value with a Portuguese
 * display description. The constructor binds the adapter to its table and subscribes a handler.
 * Before values are loaded, that handler replaces the initial value list with nine entries.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public class AlertDateBaseType : TableAdapterDomain<AlertDateBaseTypeEnum>
    {
        public AlertDateBaseType()
            : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += AlertDateBaseType_OnBeforeLoadValues;
        }

        /// <summary>
        /// The list is rebuilt each time the event fires, so an entry added or edited here shows up
        /// on the next load. The None entry is the unset value, and EmailManager.Validate rejects a
        /// rule that still has it.
        /// </summary>
        void AlertDateBaseType_OnBeforeLoadValues(object? sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter>
            {
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.None, Description = "Não Definido" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.ContractDateEnd, Description = "Fim do Contrato" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.LineBirthdayDate, Description = "Aniversário da Linha do Item" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.InstallmentNotReleased, Description = "Parcelas não liberadas" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.ContractStatusChange, Description = "Alteração de Status de Contrato" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.MeasurementPendingApproval, Description = "Medições pendentes de autorização" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval, Description = "Retenções pendentes de autorização" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.Custom, Description = "Personalizada" },
                new AlertDateBaseType(){ ID = AlertDateBaseTypeEnum.ContractNotReadjusted, Description = "Contratos não reajustados" }
            };
        }

        /// <summary>
        /// Hides the base Definition, so code that goes through this type gets this table name.
        /// </summary>
        public new struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AlertDateBaseType");
        }
    }
}
