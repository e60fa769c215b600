using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using Obberel.UI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Distrato > Parcelas: a negative new value typed for an instalment is put back to the instalment's
    /// value (it passed both checks and was kept, to be saved with the disagreement line).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DisagreementInstallmentValueTests
    {
        [Test]
        public void A_negative_new_value_is_put_back_to_the_instalment_value()
        {
            var newValue = AddOn.Instance.OnUi(() =>
            {
                var disagreement = DBContractOne.CreateObject<DisagreementContract>();
                var line = DBContractOne.CreateObject<DisagreementContractLine>();
                var installment = DBContractOne.CreateObject<DisagreementContractLineInstallment>();
                installment.InstallmentId = 1;
                installment.InstallmentValue = 100m;
                installment.InstallmentNewValue = 100m;
                line.Installments.Add(installment);
                using (var form = new DisagreementContractInstallmentForm(disagreement, line, DisagreementContractTypeEnum.Partial, BoFormMode.Update))
                {
                    form.Show();
                    TypeCell(View(form, "gridDisagreementInstallment"), 0, DisagreementContractLineInstallment.FieldsName.InstallmentNewValue, -10m);
                    return installment.InstallmentNewValue;
                }
            });

            Assert.That(newValue, Is.EqualTo(100m));
        }
    }
}
