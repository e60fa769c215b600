/*
 * Supplies the fixed rows of the accounting-type lookup table. The constructor subscribes a
 * handler to OnBeforeLoadValues, and when that event fires the handler sets InicialValues to three
 * entries: Both, Material and Service. Each entry is itself a new AccountingType, so each one
 * subscribes its own handler as well.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public class AccountingType : TableAdapterDomain<AccountingTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountingType");
        }

        public AccountingType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += AccountingType_OnBeforeLoadValues;
        }

        private void AccountingType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            this.InicialValues = new List<TableAdapter>()
            {
                new AccountingType(){ID = AccountingTypeEnum.Both, Description = "Ambos"},
                new AccountingType(){ID = AccountingTypeEnum.Material, Description = "Materiais"},
                new AccountingType(){ID = AccountingTypeEnum.Service, Description = "Serviços"}
            };
        }
    }
}
