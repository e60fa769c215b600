using System.Collections.Generic;
using System.Data;
using ContractOne.DependencyInjection;
using ContractOne.Domain.Sbo.BusinessPartners;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Provisão Padrão's release reads how a supplier's instalments are released from the partner's user field
    /// (OCRD.U_ReleaseInstallment, a mixed-case name the database keeps as created), through the repository the add-on's
    /// start binds.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ReleaseInstallmentTypeTests
    {
        [Test]
        public void A_suppliers_release_type_is_read_from_its_user_field()
        {
            var read = AddOn.Instance.OnUi(() =>
            {
                SetReleaseType(1);
                try
                {
                    return AppContractOneKernel.Resolve<IBusinessPartnerRepository>(this).GetReleaseInstallmentType("F0002");
                }
                finally
                {
                    SetReleaseType(null);
                }
            });
            Assert.That(read, Is.EqualTo(1));
        }

        private static void SetReleaseType(int? value) =>
            Connection.Instance.SqlServerExecute(@"UPDATE ""OCRD"" SET ""U_ReleaseInstallment"" = " + SqlDialectFactory.Generator.ParameterMarker(0) + @" WHERE ""CardCode"" = 'F0002'",
                new List<TableAdapterField> { new TableAdapterField("p0", null, DbType.Int32) { Value = value, ParameterName = SqlDialectFactory.Generator.ParameterName(0) } });
    }
}
