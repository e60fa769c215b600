/*
 * Domain table for TypeNatureEnum, with its name built by Prefix.DefaultTableName. The constructor
 * hooks OnBeforeLoadValues, and the handler supplies the seed rows None, Debit and Credit, each
 * described through Helper.GetEnumDescription.
 */
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.Accountings
{
    public class TypeNature : TableAdapterDomain<TypeNatureEnum>
    {
        private struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TypeNature");
        }

        public TypeNature() : base(Definition.TableName)
        {
            OnBeforeLoadValues += DistributionEventStatus_OnBeforeLoadValues;
        }

        private void DistributionEventStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The list is replaced on each load event, so the seed rows follow the enum
            // descriptions current at that moment.
            InicialValues = new List<TableAdapter>() {
                new TypeNature { ID = TypeNatureEnum.None, Description = Helper.GetEnumDescription(TypeNatureEnum.None) },
                new TypeNature { ID = TypeNatureEnum.Debit, Description = Helper.GetEnumDescription(TypeNatureEnum.Debit) },
                new TypeNature { ID = TypeNatureEnum.Credit, Description = Helper.GetEnumDescription(TypeNatureEnum.Credit) }
            };
        }
    }
}
