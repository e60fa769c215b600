/*
 * Exercises the email manager settings through NUnit: which alert date-base type a manager
 * reports, how NormalizeFieldsByAlertDateBaseType resets days-to-alert, the recurrent flag and the
 * custom query, which inputs Validate rejects, and how result types list and replace template
 * tags. Most tests build a manager through the shared EmailManagerHelper from a date-base type and
 * a days-to-alert value. They optionally call NormalizeFieldsByAlertDateBaseType or Validate, then
 * assert on the manager's properties or on the exception thrown. The numeric values of several
 * enum members are pinned by constants, and the error-message builders on EmailManagerService are
 * checked for the identifiers they embed. Tests that set CustomQuery do so after the helper builds
 * the manager and before normalizing or validating.
 */
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.EmailManagers.Exceptions;
using ContractOne.DI.Settings.EmailManagers.Results;
using static ContractOne.Common.Localizations.LanguageExtension;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    /// <summary>
    /// By default NUnit builds one instance of this fixture and runs every test on it, so the
    /// fields below, including _helper, are shared across tests rather than rebuilt for each one.
    /// </summary>
    [TestFixture]
    public class EmailManagerTests
    {
        /// <summary>
        /// Expected integer values of the AlertDateBaseTypeEnum members checked by the
        /// DeveManterValorNumerico tests; inserting or reordering enum members so that a cast
        /// changes makes those tests fail.
        /// </summary>
        private const int INSTALLMENT_NOT_RELEASED_VALUE = 3;
        private const int CONTRACT_STATUS_CHANGE_VALUE = 4;
        private const int MEASUREMENT_PENDING_APPROVAL_VALUE = 5;
        private const int GUARANTEE_PAYMENT_PENDING_APPROVAL_VALUE = 6;
        private const int CUSTOM_VALUE = 7;

        /// <summary>
        /// Expected to pass Validate for a Custom alert; it selects the contract id under the
        /// ContractId alias.
        /// </summary>
        private const string VALID_CUSTOM_QUERY = "SELECT C.Id AS ContractId FROM Contract C";
        /// <summary>
        /// Validate must reject this statement with InvalidCustomQueryException for Custom, yet
        /// must ignore it for every other date-base type listed in
        /// NaoDeveValidarOScriptNasDemaisDatasBase.
        /// </summary>
        private const string INVALID_CUSTOM_QUERY = "DELETE FROM Contract";

        /// <summary>
        /// Positive day count used to check that normalization keeps DaysToAlert for most date-base
        /// types and zeroes it for ContractStatusChange and Custom.
        /// </summary>
        private const int DAYS_TO_ALERT = 15;
        /// <summary>
        /// Negative counterpart: Validate must accept it for ContractDateEnd, LineBirthdayDate and
        /// InstallmentNotReleased, while the two pending-approval types reject negative counts.
        /// </summary>
        private const int DAYS_TO_ALERT_NEGATIVE = -15;

        /// <summary>
        /// Template id, description and process text fed to the error-message builders; the tests
        /// expect the id and description wrapped in square brackets and the process text embedded
        /// as is.
        /// </summary>
        private const int EMAIL_MANAGER_ID = 7;
        private const string EMAIL_MANAGER_DESCRIPTION = "Aviso de parcelas";
        private const string PROCESS_DESCRIPTION = "parcelas não liberadas";

        /// <summary>
        /// Values copied into the contract and contract-line result objects; after tag replacement
        /// each must appear in the output text, the integers in their ToString form.
        /// </summary>
        private const int CONTRACT_ID = 11595;
        private const string ALTERNATIVE_NUMBER = "NUMERO-ALTERNATIVO";
        private const string CARD_CODE = "CL00001";
        private const string CARD_NAME = "Parceiro de teste";
        private const int COMPANY_ID = 42;
        private const string COMPANY_NAME = "Filial de teste";

        /// <summary>
        /// Factory for the managers under test; its methods take a date-base type and a
        /// days-to-alert value, optionally the recurrent flag, or just a custom query.
        /// </summary>
        private EmailManagerHelper _helper;

        public EmailManagerTests()
        {
            // Created once in the constructor rather than in a SetUp method, so the same helper
            // serves every test in the fixture, and any state it keeps carries from one test to
            // the next.
            _helper = new EmailManagerHelper();
        }

        [Test]
        public void DeveIdentificarGestorDeEmailDeParcelasNaoLiberadas()
        {
            // Every identification test passes 0 days, so these tests do not exercise any effect
            // of the day count on the IsAlert predicates.
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.InstallmentNotReleased, 0);

            Assert.That(emailManager.IsAlertInstallmentNotReleased(), Is.True);
        }

        /// <summary>
        /// Runs once per listed member; together with the test above, IsAlertInstallmentNotReleased
        /// is expected to be true only for InstallmentNotReleased among the nine members covered.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.None)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.Custom)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoParcelasNaoLiberadasOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertInstallmentNotReleased(), Is.False);
        }

        /// <summary>
        /// None and Custom are not in this list, so the tests make no claim about how
        /// IsAlertContractDateEnd treats them.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoFimDoContratoOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertContractDateEnd(), Is.False);
        }

        /// <summary>
        /// None and Custom are not in this list either, so IsAlertLineBirthdayDate is not
        /// checked for them.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoAniversarioDaLinhaOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertLineBirthdayDate(), Is.False);
        }

        [Test]
        public void DeveManterValorNumericoDaDataBaseParcelasNaoLiberadas()
        {
            // Casts the member to int and compares it with the pinned constant, so renumbering
            // InstallmentNotReleased away from 3 fails here.
            Assert.That((int)AlertDateBaseTypeEnum.InstallmentNotReleased, Is.EqualTo(INSTALLMENT_NOT_RELEASED_VALUE));
        }

        [Test]
        public void DeveIdentificarGestorDeEmailDeAlteracaoDeStatusDeContrato()
        {
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.ContractStatusChange, 0);

            Assert.That(emailManager.IsAlertContractStatusChange(), Is.True);
        }

        /// <summary>
        /// With the positive test above, these eight cases leave ContractStatusChange as the only
        /// covered type for which IsAlertContractStatusChange holds.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.None)]
        [TestCase(AlertDateBaseTypeEnum.Custom)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoAlteracaoDeStatusOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertContractStatusChange(), Is.False);
        }

        [Test]
        public void DeveManterValorNumericoDaDataBaseAlteracaoDeStatusDeContrato()
        {
            // Pins ContractStatusChange at 4.
            Assert.That((int)AlertDateBaseTypeEnum.ContractStatusChange, Is.EqualTo(CONTRACT_STATUS_CHANGE_VALUE));
        }

        [Test]
        public void DeveZerarDiasParaAlertaERecorrenteNoAlertaDeAlteracaoDeStatus()
        {
            // Starts from 15 days and recurrent true so that normalization has non-default values
            // to reset; the expected outcome is DaysToAlert 0 and Recurrent false.
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.ContractStatusChange, DAYS_TO_ALERT, recurrent: true);

            emailManager.NormalizeFieldsByAlertDateBaseType();

            // Assert.Multiple evaluates both assertions and reports every failure together instead
            // of stopping at the first.
            Assert.Multiple(() =>
            {
                Assert.That(emailManager.DaysToAlert, Is.Zero);
                Assert.That(emailManager.Recurrent, Is.False);
            });
        }

        /// <summary>
        /// None, ContractNotReadjusted and Custom are missing here. Custom is reset just like status
        /// change (see the Custom region), while None and ContractNotReadjusted are not covered.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        public void NaoDeveZerarDiasParaAlertaERecorrenteNasDemaisDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            // Same starting values as the status-change test, 15 days and recurrent true, but here
            // normalization must leave both untouched.
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, DAYS_TO_ALERT, recurrent: true);

            emailManager.NormalizeFieldsByAlertDateBaseType();

            Assert.Multiple(() =>
            {
                Assert.That(emailManager.DaysToAlert, Is.EqualTo(DAYS_TO_ALERT));
                Assert.That(emailManager.Recurrent, Is.True);
            });
        }

        [Test]
        public void DeveExibirTagsDeFilialNoTemplateDeContrato()
        {
            // ToString on an empty contract result is treated as the tag listing; only the tag
            // names matter, so no field is set.
            var tags = new EmailManagerContractResult().ToString();

            Assert.Multiple(() =>
            {
                // The expected tag is the FieldsName value wrapped in square brackets, built the
                // same way the listing is checked, so renaming a field name changes both sides
                // together.
                Assert.That(tags, Does.Contain($"[{EmailManagerContractResult.FieldsName.CompanyId}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerContractResult.FieldsName.CompanyName}]"));
            });
        }

        [Test]
        public void DeveIdentificarOTemplateNaMensagemDeFalhaDoProcessamento()
        {
            // Expected: the id 7 appears as [7] and the description as [Aviso de parcelas], while
            // the process text is matched without brackets.
            var message = EmailManagerService.GetEmailManagerErrorMessage(EMAIL_MANAGER_ID, EMAIL_MANAGER_DESCRIPTION, PROCESS_DESCRIPTION);

            Assert.Multiple(() =>
            {
                Assert.That(message, Does.Contain($"[{EMAIL_MANAGER_ID}]"));
                Assert.That(message, Does.Contain($"[{EMAIL_MANAGER_DESCRIPTION}]"));
                Assert.That(message, Does.Contain(PROCESS_DESCRIPTION));
            });
        }

        [Test]
        public void DeveIdentificarOContratoNaMensagemDeFalhaDoProcessamento()
        {
            // Here the contract id comes first, then the template id and description; all three
            // are expected in brackets, for example [11595] and [7].
            var message = EmailManagerService.GetContractErrorMessage(CONTRACT_ID, EMAIL_MANAGER_ID, EMAIL_MANAGER_DESCRIPTION);

            Assert.Multiple(() =>
            {
                Assert.That(message, Does.Contain($"[{CONTRACT_ID}]"));
                Assert.That(message, Does.Contain($"[{EMAIL_MANAGER_ID}]"));
                Assert.That(message, Does.Contain($"[{EMAIL_MANAGER_DESCRIPTION}]"));
            });
        }

        [Test]
        public void DeveSubstituirTodasAsTagsDoTemplateDeContrato()
        {
            // Every field shown in the contract template listing is set, so that replacing the
            // tags can leave no placeholder behind.
            var result = new EmailManagerContractResult()
            {
                ContractId = CONTRACT_ID,
                AlternativeNumber = ALTERNATIVE_NUMBER,
                CardCode = CARD_CODE,
                CardName = CARD_NAME,
                CompanyId = COMPANY_ID,
                CompanyName = COMPANY_NAME
            };

            // The result's own ToString listing serves as the template, and ReplaceTags puts this
            // instance's values into it; for example, the ContractId tag is expected to become
            // 11595.
            var message = result.ReplaceTags(result.ToString());

            Assert.Multiple(() =>
            {
                // No '[' may remain, which holds only if every tag in the listing is replaced and
                // the listing contains no other square bracket.
                Assert.That(message, Does.Not.Contain("["));
                // Integer fields are matched by their text form, 11595 and 42.
                Assert.That(message, Does.Contain(CONTRACT_ID.ToString()));
                Assert.That(message, Does.Contain(ALTERNATIVE_NUMBER));
                Assert.That(message, Does.Contain(CARD_CODE));
                Assert.That(message, Does.Contain(CARD_NAME));
                Assert.That(message, Does.Contain(COMPANY_ID.ToString()));
                Assert.That(message, Does.Contain(COMPANY_NAME));
            });
        }

        [Test]
        public void DeveSubstituirTodasAsTagsDoTemplateDeLinhaDoContrato()
        {
            // Same values as the contract template test, but the contract-line result goes through
            // the static EmailManagerService.ReplaceTagsToEmailsByContractLine, which takes the
            // template first and the result second.
            var result = new EmailManagerContractLineResult()
            {
                ContractId = CONTRACT_ID,
                AlternativeNumber = ALTERNATIVE_NUMBER,
                CardCode = CARD_CODE,
                CardName = CARD_NAME,
                CompanyId = COMPANY_ID,
                CompanyName = COMPANY_NAME
            };

            var message = EmailManagerService.ReplaceTagsToEmailsByContractLine(result.ToString(), result);

            Assert.Multiple(() =>
            {
                // Same bracket check as above, this time over the contract-line listing.
                Assert.That(message, Does.Not.Contain("["));
                Assert.That(message, Does.Contain(CONTRACT_ID.ToString()));
                Assert.That(message, Does.Contain(ALTERNATIVE_NUMBER));
                Assert.That(message, Does.Contain(CARD_CODE));
                Assert.That(message, Does.Contain(CARD_NAME));
                Assert.That(message, Does.Contain(COMPANY_ID.ToString()));
                Assert.That(message, Does.Contain(COMPANY_NAME));
            });
        }

        [Test]
        public void DeveExibirTagsDoTemplateDeAlteracaoDeStatusDeContrato()
        {
            // The status-change listing is expected to carry a localized header plus tags for the
            // current and previous status, the change date and the contract id.
            var tags = new EmailManagerContractStatusResult().ToString();

            Assert.Multiple(() =>
            {
                // The expected header goes through the same i18n() extension, so the check holds
                // whichever translation it returns.
                Assert.That(tags, Does.Contain("Tags do template".i18n()));
                Assert.That(tags, Does.Contain($"[{EmailManagerContractStatusResult.FieldsName.ContractStatus}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerContractStatusResult.FieldsName.PreviousContractStatus}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerContractStatusResult.FieldsName.StatusChangeDate}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerContractStatusResult.FieldsName.ContractId}]"));
            });
        }

        #region Mensagens de Medições Pendentes de Aprovação

        [Test]
        public void DeveIdentificarGestorDeEmailDeMedicoesPendentesDeAprovacao()
        {
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.MeasurementPendingApproval, 0);

            Assert.That(emailManager.IsAlertMeasurementPendingApproval(), Is.True);
        }

        /// <summary>
        /// These eight cases and the test above leave MeasurementPendingApproval as the only
        /// covered type for which IsAlertMeasurementPendingApproval holds.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.None)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.Custom)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoMedicoesPendentesDeAprovacaoOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertMeasurementPendingApproval(), Is.False);
        }

        [Test]
        public void DeveManterValorNumericoDaDataBaseMedicoesPendentesDeAprovacao()
        {
            // Pins MeasurementPendingApproval at 5.
            Assert.That((int)AlertDateBaseTypeEnum.MeasurementPendingApproval, Is.EqualTo(MEASUREMENT_PENDING_APPROVAL_VALUE));
        }

        [Test]
        public void DeveExibirTagsDoTemplateDeMedicoesPendentesDeAprovacao()
        {
            // Besides the header, nine tags are expected: ContractId, AlternativeNumber, CardCode
            // and CardName, the start and end dates, and the measurement id, number and creation
            // date.
            var tags = new EmailManagerMeasurementResult().ToString();

            Assert.Multiple(() =>
            {
                Assert.That(tags, Does.Contain("Tags do template".i18n()));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.ContractId}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.AlternativeNumber}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.CardCode}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.CardName}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.DateStart}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.DateEnd}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.MeasurementId}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.MeasurementNumber}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerMeasurementResult.FieldsName.MeasurementCreateDate}]"));
            });
        }

        /// <summary>
        /// Any negative value, from -1 down to -30, must make Validate throw
        /// NegativeDaysToAlertException for measurement alerts.
        /// </summary>
        [Test]
        [TestCase(-1)]
        [TestCase(-5)]
        [TestCase(-30)]
        public void NaoDevePermitirDiasParaAlertaNegativoNasMedicoesPendentesDeAprovacao(int daysToAlert)
        {
            // Only daysToAlert varies between cases, so the expected exception is tied to the
            // negative count.
            var emailManager = _helper.CreateValidEmailManager(AlertDateBaseTypeEnum.MeasurementPendingApproval, daysToAlert);

            Assert.Throws<NegativeDaysToAlertException>(() => emailManager.Validate());
        }

        /// <summary>
        /// Zero is the boundary: 0 must pass here while -1 in the test above must fail.
        /// </summary>
        [Test]
        [TestCase(0)]
        [TestCase(5)]
        [TestCase(7)]
        public void DevePermitirDiasParaAlertaZeroOuPositivoNasMedicoesPendentesDeAprovacao(int daysToAlert)
        {
            var emailManager = _helper.CreateValidEmailManager(AlertDateBaseTypeEnum.MeasurementPendingApproval, daysToAlert);

            Assert.DoesNotThrow(() => emailManager.Validate());
        }

        /// <summary>
        /// Negative counts stay allowed for these three types, so -15 must pass Validate here while
        /// it throws for the pending-approval types.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        public void DeveManterDiasParaAlertaNegativoNasDemaisDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateValidEmailManager(alertDateBaseType, DAYS_TO_ALERT_NEGATIVE);

            Assert.DoesNotThrow(() => emailManager.Validate());
        }

        #endregion

        #region Mensagens de Retenções Pendentes de Aprovação

        [Test]
        public void DeveIdentificarGestorDeEmailDeRetencoesPendentesDeAprovacao()
        {
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval, 0);

            Assert.That(emailManager.IsAlertGuaranteePaymentPendingApproval(), Is.True);
        }

        /// <summary>
        /// Seven cases; Custom is not among them, so IsAlertGuaranteePaymentPendingApproval is not
        /// checked against Custom.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.None)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoRetencoesPendentesDeAprovacaoOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertGuaranteePaymentPendingApproval(), Is.False);
        }

        [Test]
        public void DeveManterValorNumericoDaDataBaseRetencoesPendentesDeAprovacao()
        {
            // Pins GuaranteePaymentPendingApproval at 6.
            Assert.That((int)AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval, Is.EqualTo(GUARANTEE_PAYMENT_PENDING_APPROVAL_VALUE));
        }

        [Test]
        public void DeveExibirTagsDoTemplateDeRetencoesPendentesDeAprovacao()
        {
            // The listing for this result must hold the contract fields, the start and end dates,
            // and the guarantee payment id, total and creation date.
            var tags = new EmailManagerGuaranteePaymentResult().ToString();

            Assert.Multiple(() =>
            {
                Assert.That(tags, Does.Contain("Tags do template".i18n()));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.ContractId}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.AlternativeNumber}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.CardCode}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.CardName}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.DateStart}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.DateEnd}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentId}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentTotal}]"));
                Assert.That(tags, Does.Contain($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentCreateDate}]"));
            });
        }

        /// <summary>
        /// Same negative-day rule as for measurements, now for GuaranteePaymentPendingApproval: -1,
        /// -5 and -30 must each throw.
        /// </summary>
        [Test]
        [TestCase(-1)]
        [TestCase(-5)]
        [TestCase(-30)]
        public void NaoDevePermitirDiasParaAlertaNegativoNasRetencoesPendentesDeAprovacao(int daysToAlert)
        {
            var emailManager = _helper.CreateValidEmailManager(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval, daysToAlert);

            Assert.Throws<NegativeDaysToAlertException>(() => emailManager.Validate());
        }

        /// <summary>
        /// As with measurements, 0 is accepted, so only values below zero are refused.
        /// </summary>
        [Test]
        [TestCase(0)]
        [TestCase(5)]
        [TestCase(7)]
        public void DevePermitirDiasParaAlertaZeroOuPositivoNasRetencoesPendentesDeAprovacao(int daysToAlert)
        {
            var emailManager = _helper.CreateValidEmailManager(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval, daysToAlert);

            Assert.DoesNotThrow(() => emailManager.Validate());
        }

        #endregion

        #region Mensagens de Alerta Personalizado

        [Test]
        public void DeveIdentificarGestorDeEmailPersonalizado()
        {
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.Custom, 0);

            Assert.That(emailManager.IsAlertCustom(), Is.True);
        }

        /// <summary>
        /// With the test above, these eight cases leave Custom as the only covered type for which
        /// IsAlertCustom is true.
        /// </summary>
        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.None)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveIdentificarComoPersonalizadoOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            var emailManager = _helper.CreateEmailManager(alertDateBaseType, 0);

            Assert.That(emailManager.IsAlertCustom(), Is.False);
        }

        [Test]
        public void DeveManterValorNumericoDaDataBasePersonalizada()
        {
            // Pins Custom at 7.
            Assert.That((int)AlertDateBaseTypeEnum.Custom, Is.EqualTo(CUSTOM_VALUE));
        }

        [Test]
        public void DeveZerarDiasParaAlertaERecorrenteNoAlertaPersonalizado()
        {
            // Under normalization Custom is expected to behave like ContractStatusChange: 15 days
            // and recurrent true become 0 and false.
            var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.Custom, DAYS_TO_ALERT, recurrent: true);

            emailManager.NormalizeFieldsByAlertDateBaseType();

            Assert.Multiple(() =>
            {
                Assert.That(emailManager.DaysToAlert, Is.Zero);
                Assert.That(emailManager.Recurrent, Is.False);
            });
        }

        [Test]
        public void DeveManterOScriptNoAlertaPersonalizado()
        {
            // For Custom, normalization must leave the query text equal to the original SELECT
            // statement.
            var emailManager = _helper.CreateValidEmailManagerWithCustomQuery(VALID_CUSTOM_QUERY);

            emailManager.NormalizeFieldsByAlertDateBaseType();

            Assert.That(emailManager.CustomQuery, Is.EqualTo(VALID_CUSTOM_QUERY));
        }

        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void DeveLimparOScriptNasDemaisDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            // CustomQuery is set after the manager is built, so the query comes from the test;
            // normalization must then empty it for each non-Custom type.
            var emailManager = _helper.CreateValidEmailManager(alertDateBaseType, DAYS_TO_ALERT);
            emailManager.CustomQuery = VALID_CUSTOM_QUERY;

            emailManager.NormalizeFieldsByAlertDateBaseType();

            // Is.Empty is met by a zero-length string, so the query must be cleared, not merely
            // altered.
            Assert.That(emailManager.CustomQuery, Is.Empty);
        }

        [Test]
        public void DevePermitirScriptValidoNoAlertaPersonalizado()
        {
            var emailManager = _helper.CreateValidEmailManagerWithCustomQuery(VALID_CUSTOM_QUERY);

            Assert.DoesNotThrow(() => emailManager.Validate());
        }

        /// <summary>
        /// Both the empty string and whitespace-only text count as empty and must raise
        /// EmptyCustomQueryException, separate from the exception for a non-empty query that is
        /// refused.
        /// </summary>
        [Test]
        [TestCase("")]
        [TestCase("   ")]
        public void NaoDevePermitirScriptVazioNoAlertaPersonalizado(string customQuery)
        {
            var emailManager = _helper.CreateValidEmailManagerWithCustomQuery(customQuery);

            Assert.Throws<EmptyCustomQueryException>(() => emailManager.Validate());
        }

        [Test]
        public void NaoDevePermitirScriptInvalidoNoAlertaPersonalizado()
        {
            // The non-empty DELETE statement is expected to raise InvalidCustomQueryException, not
            // the empty-query exception.
            var emailManager = _helper.CreateValidEmailManagerWithCustomQuery(INVALID_CUSTOM_QUERY);

            Assert.Throws<InvalidCustomQueryException>(() => emailManager.Validate());
        }

        [Test]
        [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
        [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
        [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
        [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
        [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
        [TestCase(AlertDateBaseTypeEnum.ContractNotReadjusted)]
        public void NaoDeveValidarOScriptNasDemaisDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
        {
            // With 0 days and the DELETE query set, Validate must not throw for any of these
            // types, so among the types tested the query check applies only to Custom alerts.
            var emailManager = _helper.CreateValidEmailManager(alertDateBaseType, 0);
            emailManager.CustomQuery = INVALID_CUSTOM_QUERY;

            Assert.DoesNotThrow(() => emailManager.Validate());
        }

        #endregion
    }
}
