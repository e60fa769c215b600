/*
 * Holds static guard checks for the fields of an imported contract. Each method takes a value the
 * caller has already looked up or computed, throws a specific exception when the check fails, and
 * returns nothing otherwise. A lookup arrives either as the found object, with null meaning not
 * found, or as a bool result. The checks that read a property of an object (project, sales person,
 * cost center code, warehouse) do not test for null themselves, so the matching Exist method must
 * run first.
 */
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Exeptions;
using ContractOne.DI.Settings.Projects;

namespace ContractOne.DI.Importations
{
    public static class ValidImportationContractFields
    {
        public static void ExistCompanySource(CompanySource companySource)
        {
            if (companySource == null)
                throw new DontExitsThisCompanySourceException();
        }
        public static void ExistBusinessPartner(Obberel.DI.B1.BusinessPartners.BusinessPartner existBusinessPartner)
        {
            if (existBusinessPartner == null)
                throw new Sbo.BusinessPartners.Exeptions.ExistBusinessPartnerException();
        }
        /// <summary>
        /// Equal dates pass. Only a due date strictly earlier than dacdate throws, for example a
        /// due date one day before it.
        /// </summary>
        public static void DateIsValid(DateTime docduedate, DateTime dacdate)
        {
            if (docduedate < dacdate)
                throw new Sbo.BusinessPartners.Exeptions.EndDateCannotBeEarlierThanTheStartDateException();
        }
        public static void ExistProject(ProjectAdapter project)
        {
            if (project is null)
                throw new Settings.Projects.Exceptions.ExistProjectException();
        }
        /// <summary>
        /// Reads Active directly, so a null project raises a NullReferenceException instead of the
        /// domain exception; ExistProject must come first.
        /// </summary>
        public static void ProjectIsActive(ProjectAdapter project)
        {
            if (!project.Active)
                throw new Settings.Projects.Exceptions.IsActiveProjectException();
        }
        public static void ExistSalesPerson(Obberel.DI.B1.SalesPersons.SalesPerson salesPerson)
        {
            if (salesPerson == null)
                throw new SalesPersons.Exceptions.ExistSalesPersonException();
        }
        public static void SalesPersonIsActive(Obberel.DI.B1.SalesPersons.SalesPerson salesPerson)
        {
            // Only eYesNo.Yes counts as active; any other value of Active throws.
            if (!(Obberel.DI.B1.eYesNo.Yes == salesPerson.Active))
                throw new SalesPersons.Exceptions.SlpCodeIsActiveException();
        }
        public static void ExistGroupNum(bool groupNum) 
        {
            if (!groupNum)
                throw new Sbo.PaymentTerms.Exceptios.ExistGroupNumException();
        }
        public static void ExistPayMethod(bool payMethod)
        {
            if (!payMethod)
                throw new Sbo.PaymentMethod.Exceptions.ExistPayMethodException();
        }
        public static void ExitRegistrationWithThisPaumentMethod(bool existPayMethod, string payMethod)
        {
            // Throws when existPayMethod is false, handing payMethod to the exception's
            // constructor.
            if (!existPayMethod)
                throw new Sbo.PaymentMethod.Exceptions.TheFlagNotMarkedException(payMethod);
        }
        public static void ValidCurrency(string businessParterCurrency, string docimportCurrency)
        {
            // Compares the two codes with exact, case-sensitive string equality. Two null codes
            // count as equal and pass.
            if(businessParterCurrency != docimportCurrency)
                throw new Sbo.Currencies.Exceptions.ExistCurrencieException();
        }
        public static void ValidProductSaleReportType(Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum docImportProductSaleReportTypeEnum)
        {
            // Accepts only the members listed here. Any other value throws, including an integer
            // cast to the enum that names no member.
            HashSet<Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum> validProductSaleReportType = new HashSet<Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum>
            {
                Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum.Item,
                Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum.Contract,
                Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum.None
            };
            if (!validProductSaleReportType.Contains(docImportProductSaleReportTypeEnum))
                throw new Undertakings.Products.ProductSaleReports.Exceptions.ExistProductSaleReportTypeException();
        }
        public static void ExistItemCode(Obberel.DI.B1.Itens.Item itemService)
        {
            if (itemService == null)
                throw new Sbo.Exceptions.ExistItemCodeException();
        }
        public static void ValidBillingTypeEnum(Contracts.Billings.BillingTypeEnum documentLineBillingTypeEnum)
        {
            // Lists the five billing types allowed on a document line; a value outside them throws
            // ExistBillingTypeException.
            HashSet<Contracts.Billings.BillingTypeEnum> validBillingTypeEnum = new HashSet<Contracts.Billings.BillingTypeEnum>
            {
                Contracts.Billings.BillingTypeEnum.Measurement,
                Contracts.Billings.BillingTypeEnum.Installment,
                Contracts.Billings.BillingTypeEnum.Recurrence,
                Contracts.Billings.BillingTypeEnum.Calculation,
                Contracts.Billings.BillingTypeEnum.MeasuredInstallment                
            };
            if (!validBillingTypeEnum.Contains(documentLineBillingTypeEnum))
                throw new Contracts.Billings.Exceptions.ExistBillingTypeException();
        }
        public static void ValidRecurrenceTypeEnum(Contracts.Billings.RecurrenceTypeEnum documentLineRecurrenceTypeEnum)
        {
            HashSet<Contracts.Billings.RecurrenceTypeEnum> validBillingTypeEnum = new HashSet<Contracts.Billings.RecurrenceTypeEnum>
            {
                Contracts.Billings.RecurrenceTypeEnum.NoRecurrence,
                Contracts.Billings.RecurrenceTypeEnum.Monthly,
                Contracts.Billings.RecurrenceTypeEnum.Yearly,
                Contracts.Billings.RecurrenceTypeEnum.Bimonthly,
                Contracts.Billings.RecurrenceTypeEnum.Trimester,
                Contracts.Billings.RecurrenceTypeEnum.Semester
            };
            if (!validBillingTypeEnum.Contains(documentLineRecurrenceTypeEnum))
                throw new Contracts.Billings.Exceptions.ExistRecurrenceTypeException();
        }
        public static void ValidDateLine(DateTime birthdayDate, DateTime dueDataBase)
        {
            // Same rule as DateIsValid, applied to a line: a birthdayDate equal to dueDataBase
            // passes, and an earlier birthdayDate throws.
            if (birthdayDate < dueDataBase)
                throw new Sbo.BusinessPartners.Exeptions.BirthdayFateCannotBeEarlierThanTheDueDateBaseException();
        }
        public static void ExistUsageId(bool existUsageId)
        {
            if (!existUsageId)
                throw new Sbo.Usages.Exceptions.ExistUsageIdException();
        }
        /// <summary>
        /// Despite the Get in its name, this returns nothing and only throws when unitMeasure is
        /// null.
        /// </summary>
        public static void GetUnitMeasure(UnitMeasures.UnitMeasure unitMeasure)
        {
            if (unitMeasure == null)
                throw new UnitMeasures.Exceptions.ExistMeasurementUnitException();
        }
        public static void ExistOcrCode(Obberel.DI.B1.CenterCosts.CenterCostsCode centerCostsCode, string ocrCode, int dimCode)
        {
            // ocrCode and dimCode are not checked here; they are only passed to the exception.
            if (centerCostsCode == null)
                throw new Sbo.CenterCostsCodes.Exceptions.ExistOcrCodeException(ocrCode, dimCode);
        }
        public static void OcrCodeIsActive(Obberel.DI.B1.CenterCosts.CenterCostsCode centerCostsCode, string ocrCode, int dimCode)
        {
            // Only the exact string Y counts as active, so a lowercase y or a null value throws.
            if (centerCostsCode.Active != "Y")
                throw new Sbo.CenterCostsCodes.Exceptions.OcrCodeIsActiveException(ocrCode, dimCode);
        }
        public static void DimCodeIsValid(Obberel.DI.B1.CenterCosts.CenterCostsCode centerCostsCode, string ocrCode, int dimCode)
        {
            // Throws when the cost center code belongs to a dimension other than dimCode. The
            // exception receives dimCode before ocrCode.
            if (!(centerCostsCode.DimCode == dimCode))
                throw new Sbo.CenterCostsCodes.Exceptions.DimensionDoesNotMatchException(dimCode, ocrCode);
        }
        public static void DimCodeIsActive(bool isActive, int dimCode)
        {
            if (!isActive)
                throw new Sbo.CenterCostsCodes.Exceptions.NonActiveDimension(dimCode);
        }
        public static void ExistWhsCode(Obberel.DI.B1.Warehouses.Warehouse warehouse)
        {
            if (warehouse == null)
                throw new Sbo.WareHouse.Exceptions.ExistWhsCodeException();
        }
        public static void BplidIsValid(Obberel.DI.B1.Warehouses.Warehouse warehouse, int businessPlaceId)
        {
            // The warehouse must belong to the given business place, meaning its BPLid must equal
            // businessPlaceId. Because warehouse is read without a null test, ExistWhsCode runs
            // first.
            if (!(warehouse.BPLid == businessPlaceId))
                throw new Sbo.WareHouse.Exceptions.WrongMembershipWahrehouseException();
        }
        /// <summary>
        /// This overload shares its name with the recurrence check above but validates
        /// MeasurementByEnum, allowing only ByValue, ByPercent and ByQuantity.
        /// </summary>
        public static void ValidRecurrenceTypeEnum(Contracts.MeasurementByEnum documentLineMeasurementByEnum)
        {
            HashSet<Contracts.MeasurementByEnum> validMeasurementByEnum = new HashSet<Contracts.MeasurementByEnum>
            {
                Contracts.MeasurementByEnum.ByValue,
                Contracts.MeasurementByEnum.ByPercent,
                Contracts.MeasurementByEnum.ByQuantity                
            };
            if (!validMeasurementByEnum.Contains(documentLineMeasurementByEnum))
                throw new Contracts.Exceptions.ExistMeasurementByEnumException();
        }
        public static void ApportionmentsDate(DateTime effectiveDate)
        {
            // DateTime.MinValue is the default of an unassigned DateTime, so it is treated as a
            // date that was never informed.
            if (effectiveDate == DateTime.MinValue)
                throw new Contracts.Exceptions.ExistEffectiveDateException();            
        }
        public static void IsActiveClassification(bool notActive)
        {
            // The flag is true when the classification is not active, and a true value is what
            // throws.
            if (notActive)
                throw new Contracts.ClassificationExceptions.IsActiveClassificationException();
        }        
    }
}
