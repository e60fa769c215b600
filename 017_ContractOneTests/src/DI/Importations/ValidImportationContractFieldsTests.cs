/*
 * Drives each static check on ValidImportationContractFields with one failing input and asserts
 * the specific exception type it raises. Some checks take a looked-up object and fail on null or
 * inactive. Others take a precomputed bool, and others compare two values. Where the exception
 * carries arguments, the test also compares its message with one built from the same arguments,
 * which pins how the message is formed.
 */
using ContractOne.DI.Importations;
using ContractOne.DI.Sbo.BusinessPartners.Exeptions;
using ContractOne.DI.Sbo.CenterCostsCodes.Exceptions;
using ContractOne.DI.Sbo.Currencies.Exceptions;
using ContractOne.DI.Sbo.Exceptions;
using ContractOne.DI.Sbo.PaymentMethod.Exceptions;
using ContractOne.DI.Sbo.PaymentTerms.Exceptios;
using ContractOne.DI.Sbo.Usages.Exceptions;
using ContractOne.DI.Sbo.WareHouse.Exceptions;
using ContractOne.DI.Contracts.Exceptions;
using ContractOne.DI.Settings.Exeptions;
using ContractOne.DI.SalesPersons.Exceptions;
using NUnit.Framework;
using System;
using ContractOne.DI.UnitMeasures.Exceptions;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.CenterCosts;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Projects.Exceptions;

namespace ContractOne.Tests.DI.Importations
{
    [TestFixture]
    public class ValidImportationContractFieldsTests
    {
        [Test]
        public void ExistCompanySource_VoltarErro_SeCompanySourceEstiverNull() 
        {            
            // A null company source must be rejected with the dedicated exception rather than a
            // NullReferenceException.
            Assert.Throws<DontExitsThisCompanySourceException>(() => ValidImportationContractFields.ExistCompanySource(null));

        }

        [Test]
        public void ExistBusinessPartner_VoltarErro_SeBusinessPartnerEstiverNull()
        {
            Assert.Throws<ExistBusinessPartnerException>(() => ValidImportationContractFields.ExistBusinessPartner(null));
        }

        [Test]
        public void DateIsValid_VoltarErro_SeDocduedateForMenorQueDacdate()
        {
            // DateIsValid takes the due date first and the start date second. Here the due date is
            // one day before the start (start day 10, due day 9), which must throw.
            var Dacdate = DateTime.Now;
            var Docduedate = Dacdate.AddDays(-1);

            Assert.Throws<EndDateCannotBeEarlierThanTheStartDateException>(() => ValidImportationContractFields.DateIsValid(Docduedate,Dacdate));
        }

        [Test]
        public void ProjectIsActive_VoltarErro_SeProjectAdaptereNaoForAtivo()
        {
            ProjectAdapter projectAdapter = new ProjectAdapter()
            {
                Active = false,
            };
            // Only Active is set, and every other property keeps its default, so the exception can
            // come only from the inactive flag.
            Assert.Throws<IsActiveProjectException>(() => ValidImportationContractFields.ProjectIsActive(projectAdapter));
        }

        [Test]
        public void ExistSalesPerson_VoltarErro_SeSalesPersonForNull()
        {
            Assert.Throws<ExistSalesPersonException>(() => ValidImportationContractFields.ExistSalesPerson(null));
        }

        [Test]
        public void SalesPersonIsActive_VoltarErro_SeSalesPersonNaoForAtivo()
        {
            SalesPerson salesPerson = new SalesPerson()
            {
                Active = Obberel.DI.B1.eYesNo.No
            };
            // Sales person activity uses the eYesNo enum, unlike the bool on ProjectAdapter and
            // the "N" string on CenterCostsCode.
            Assert.Throws<SlpCodeIsActiveException>(() => ValidImportationContractFields.SalesPersonIsActive(salesPerson));
        }

        [Test]
        public void ExistGroupNum_VoltarErro_SeGroupNumEstiverFalso()
        {
            // ExistGroupNum, like ExistUsageId and DimCodeIsActive, receives a bool that was
            // already evaluated rather than an object, so passing false is enough to trigger the
            // error.
            Assert.Throws<ExistGroupNumException>(()=> ValidImportationContractFields.ExistGroupNum(false));
        }

        [Test]
        public void ExitRegistrationWithThisPaumentMethod_VoltarErro_SeExistPayMethodEstiverFalso()
        {
            // Assert.Throws returns the caught exception. Its message must equal that of a new
            // TheFlagNotMarkedException built from the same "teste" argument, so the second
            // argument has to reach the message.
            var error = Assert.Throws<TheFlagNotMarkedException>(() => ValidImportationContractFields.ExitRegistrationWithThisPaumentMethod(false,"teste"));
            Assert.That(error.Message, Is.EqualTo(new TheFlagNotMarkedException("teste").Message));
        }

        [Test]
        public void ValidCurrency_VoltarErro_SeBusinessParterCurrencyForDiferenteDoDocimportCurrency()
        {
            // ValidCurrency takes the business partner currency first and the imported currency
            // second. Any two unequal strings, such as "teste" and "teste2", must throw.
            Assert.Throws<ExistCurrencieException>(() => ValidImportationContractFields.ValidCurrency("teste","teste2"));
        }

        [Test]
        public void ExistItemCode_VoltarErro_SeItemForNull()
        {
            Assert.Throws<ExistItemCodeException>(()=> ValidImportationContractFields.ExistItemCode(null));
        }

        [Test]
        public void ValidDateLine_VoltarErro_SeBirthdayDateForMenorQueDueDataBase()
        {
            var dueDataBase = DateTime.Now;
            var birthdayDate = dueDataBase.AddDays(-1);
            // ValidDateLine takes the line date first and the due base date second. A line date
            // one day earlier than the base must throw.
            Assert.Throws<BirthdayFateCannotBeEarlierThanTheDueDateBaseException>(()=>ValidImportationContractFields.ValidDateLine(birthdayDate,dueDataBase));
        }

        [Test]
        public void ExistUsageId_VoltarErro_SeExistUsageIdForFalse()
        {
            Assert.Throws<ExistUsageIdException>(()=> ValidImportationContractFields.ExistUsageId(false));
        }

        [Test]
        public void GetUnitMeasure_VoltarErro_SeUnitMeasureForNull()
        {
            // GetUnitMeasure must throw on a null unit rather than returning a value.
            Assert.Throws<ExistMeasurementUnitException>(() => ValidImportationContractFields.GetUnitMeasure(null));
        }

        [Test]
        public void ExistOcrCode_VoltarErro_SeCenterCostsCodeForNull()
        {
            // The message is compared with one built from the same text and number ("teste", 0),
            // so both arguments passed to ExistOcrCode must end up in the exception.
            var error = Assert.Throws<ExistOcrCodeException>(() => ValidImportationContractFields.ExistOcrCode(null, "teste",0));           
            Assert.That(error.Message, Is.EqualTo(new ExistOcrCodeException("teste",0).Message));
        }

        [Test]
        public void OcrCodeIsActive_VoltarErro_SeCenterCostsCodeNorAtivo()
        {
            var centerCostsCode = new CenterCostsCode()
            {
                Active = "N",
            };
            // Cost center activity is the string "N" here. The message again depends on the name
            // and index arguments.
            var error = Assert.Throws<OcrCodeIsActiveException>(() => ValidImportationContractFields.OcrCodeIsActive(centerCostsCode, "teste", 0));
            Assert.That(error.Message, Is.EqualTo(new OcrCodeIsActiveException("teste", 0).Message));
        }

        [Test]
        public void DimCodeIsActive_VoltarErro_SeIsActiveForFalse()
        {
            var error = Assert.Throws<NonActiveDimension>(() => ValidImportationContractFields.DimCodeIsActive(false, 0));
            // NonActiveDimension is built from the dimension number alone, so only the 0 passed to
            // DimCodeIsActive affects its message.
            Assert.That(error.Message, Is.EqualTo(new NonActiveDimension(0).Message));
        }

        [Test]
        public void ExistWhsCode_VoltarErro_SeWarehouseForNull()
        {
            var error = Assert.Throws<ExistWhsCodeException>(() => ValidImportationContractFields.ExistWhsCode(null));
            // ExistWhsCodeException takes no arguments, so its message is fixed and the comparison
            // checks only that the same type was thrown.
            Assert.That(error.Message, Is.EqualTo(new ExistWhsCodeException().Message));
        }

        [Test]
        public void BplidIsValid_VoltarErro_SeBPLidDoWarehouseForDiferenteDoBusinessPlaceId()
        {
            var warehouse = new Obberel.DI.B1.Warehouses.Warehouse()
            {
                BPLid = 1
            };
            // The warehouse's BPLid is 1 and the business place id passed in is 0. Any mismatch
            // must throw.
            var error = Assert.Throws<WrongMembershipWahrehouseException>(() => ValidImportationContractFields.BplidIsValid(warehouse,0));
            Assert.That(error.Message, Is.EqualTo(new WrongMembershipWahrehouseException().Message));
        }

        [Test]
        public void ApportionmentsDate_VoltarErro_SeApportionmentsDateTiverValorInvalido()
        {
            // DateTime.MinValue is the value treated as an invalid or missing effective date.
            var effectiveDate = DateTime.MinValue;

            var error = Assert.Throws<ExistEffectiveDateException>(() => ValidImportationContractFields.ApportionmentsDate(effectiveDate));
            Assert.That(error.Message, Is.EqualTo(new ExistEffectiveDateException().Message));
        }
    }
}
