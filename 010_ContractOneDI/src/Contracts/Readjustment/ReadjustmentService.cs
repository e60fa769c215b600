using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Readjustment
{
    public class ReadjustmentService : IReadjustmentService, IProcess
    {
        private IAdditiveFactory _additiveFactory;
        private readonly IAdditiveDifferenceFactory _additiveDifferenceFactory;
        private readonly IPercentageCalculator _percentageCalculator;
        private IItemService _itemService;
        private IContractAdditiveApportionmentService _additiveAppServ;
        private IInstallmentService _installmentService;
        private ISettingService _settingService;
        private ContractAdditiveQueryService _additiveQueryServ;
        private ContractDownPaymentQueryService _contractDownPaymentQueryServ;
        private MeasurementQuerys _measurementQuerys;

        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        public ReadjustmentService()
        {
            _additiveDifferenceFactory = new AdditiveDifferenceFactory();
            _percentageCalculator = new PercentageCalculator();
            _itemService = new ItemService();
            _additiveAppServ = new ContractAdditiveApportionmentService();
            _additiveQueryServ = new ContractAdditiveQueryService();
            _installmentService = new Billings.Services.InstallmentService();
            _contractDownPaymentQueryServ = new ContractDownPaymentQueryService();
            _measurementQuerys = new MeasurementQuerys();
        }

        #region Reajuste de Itens de Contratos

        /// <summary>
        /// Builds the query for lines eligible for readjustment: active contracts, birthday date
        /// inside the filter range, and optional company, partner, contract, representative and
        /// classification filters. Index, quotation, representative and partner joins are left
        /// joins, so lines without them still appear.
        /// </summary>
        public TableQuery GetReadjustmentLines(ReadjustmentQueryFilters filters)
        {
            string tableCompanyDb = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;

            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery tbQryContract = new TableQuery(contract, false, "T0");


            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            TableQuery tbQryContractLine = new TableQuery(contractLine, false, "T1");

            var financialIndex = DBContractOne.CreateObject<FinancialIndex>();
            TableQuery tbQryFinancialIndex = new TableQuery(financialIndex, false, "T2");

            var financialIndexQuotation = DBContractOne.CreateObject<FinancialIndexQuotation>();
            TableQuery tbQryFinancialIndexQuotation = new TableQuery(financialIndexQuotation, false, "T3");

            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            TableQuery tbQryRepresentative = new TableQuery(contractRepresentative, false, "T4");


            BusinessPartner bp = new BusinessPartner(tableCompanyDb);
            TableQuery tbQryBp = new TableQuery(bp, false, "T6");

            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ContractId]);


            tbQryContract.Fields.Add(contract.Collumns[ReadjustmentContractLine.FieldsName.ContractTypeId]);
            tbQryContract.Fields.Add(contract.Collumns[ReadjustmentContractLine.FieldsName.CardCode]);
            tbQryContract.Fields.Add(contract.Collumns[ReadjustmentContractLine.FieldsName.CardName]);
            tbQryContract.Fields.Add(bp.Collumns[BusinessPartner.FieldsName.State1]);

            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Id]);
            tbQryContract.Fields[ContractLine.FieldsName.Id].Description = "Nº da Linha";

            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ItemCode]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ItemName]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.BillingType]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.RecurrenceType]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ReferenceDate]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.DueDateBase]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.BirthdayDate]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.InstallmentsTotal]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.PriceUnit]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.LineTotal]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.QuantityBalance]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.LineTotalBalance]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.OcrCode]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.OcrCode2]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.OcrCode3]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.OcrCode4]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.OcrCode5]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Guaranteed]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.GuaranteedSeq]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ReadjustmentValueType]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.DueDateBaseDay]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.DateBillingBaseDay]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.SourceId]);
            tbQryContract.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Quantity]);
            tbQryContract.Fields.Add(financialIndex.Collumns[FinancialIndex.FieldsName.ID]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);

            tbQryContract.Fields[FinancialIndex.FieldsName.ID].Alias = ContractLine.FieldsName.FinancialIndexId;
            tbQryContract.Fields[FinancialIndex.FieldsName.ID].Description = ContractLine.FieldsDescription.FinancialIndexId;

            tbQryContract.Fields.Add(financialIndex.Collumns[FinancialIndex.FieldsName.Symbol]);
            tbQryContract.Fields[FinancialIndex.FieldsName.Symbol].Description = "Índice";
            tbQryContract.Fields.Add(contract.Collumns[ReadjustmentContractLine.FieldsName.ContractTypeId]);
            AddQueryFields(tbQryContract);
            // The quotation join repeats a line once per quotation of its index, and no quotation
            // column is selected, so Distinct collapses these back to one row per line.
            tbQryContract.Distinct = true;

            QueryParam qParam = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            qParam.Value1Column = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId]);
            tbQryContract.Joins.Add(new Join(tbQryContractLine, new WhereCollection(qParam)));

            QueryParam qParam2 = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.FinancialIndexId]);
            qParam2.Value1Column = new QueryParam(financialIndex.Collumns[FinancialIndex.FieldsName.ID]);
            tbQryContract.Joins.Add(new Join(tbQryFinancialIndex, new WhereCollection(qParam2)));
            tbQryContract.Joins.Last().RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin;

            QueryParam qParam3 = new QueryParam(financialIndex.Collumns[FinancialIndex.FieldsName.ID]);
            qParam3.Value1Column = new QueryParam(financialIndexQuotation.Collumns[FinancialIndexQuotation.FieldsName.FinancialIndex]);

            tbQryContract.Joins.Add(new Join(tbQryFinancialIndexQuotation, new WhereCollection(qParam3)));
            tbQryContract.Joins.Last().RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin;

            QueryParam qParam4 = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            qParam4.Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]);
            var wParam2 = new WhereCollection(qParam4);
            wParam2.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], Obberel.DI.eCondition.Equal, 1));
            tbQryContract.Joins.Add(new Join(tbQryRepresentative, wParam2));
            tbQryContract.Joins.Last().RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin;


            QueryParam qParam5 = new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]);
            qParam5.Value1Column = new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardCode]);
            tbQryContract.Joins.Add(new Join(tbQryBp, new WhereCollection(qParam5)) { RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin });

            // Lines not yet readjusted, plus installment and measurement lines whatever their
            // Readjusted flag, so those kinds can be readjusted again.
            WhereCollection wcLineReadjusted = new WhereCollection();
            wcLineReadjusted.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Readjusted], Obberel.DI.eCondition.Equal, 0));
            wcLineReadjusted.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.Installment) { Relationship = eRelationship.Or });
            wcLineReadjusted.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.Measurement) { Relationship = eRelationship.Or });
            tbQryContract.Wheres.Add(wcLineReadjusted);

            var whereDisagreement = new WhereCollection();
            whereDisagreement.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.Diferent, DisagreementContractTypeEnum.Total));
            whereDisagreement.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.IsNull, DisagreementContractTypeEnum.Total) { Relationship = eRelationship.Or });
            tbQryContract.Wheres.Add(whereDisagreement);

            WhereCollection wc = new WhereCollection();
            wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            if (filters.CompanyId > 0) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));
            if (filters.ContractId > 0) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));
            if (!string.IsNullOrEmpty(filters.Representative)) { wc.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative)); }
            if (!0m.Equals(filters.ClassificationId)) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            // The end date is stretched to 23:59:59 so birthday dates on that last day, whatever
            // their time, are included.
            wc.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.BirthdayDate], eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            tbQryContract.Wheres.Add(wc);
            return tbQryContract;
        }

        /// <summary>
        /// Adds empty calculated columns the grid needs. Amounts start at 0 and dates at the
        /// server's current date, written for HANA or SQL Server. SetFields fills the real values
        /// afterwards.
        /// </summary>
        private void AddQueryFields(TableQuery tbQryContract)
        {
            string getDate = SqlFormat.IsHana() ? $"(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.SuggestedPercentage, ReadjustmentContractLine.FieldsDescription.SuggestedPercentage, DbType.Decimal) { FieldType = eFieldType.CalculatedField, Value = 0d });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.SuggestedReadJustment, ReadjustmentContractLine.FieldsDescription.SuggestedReadJustment, DbType.Decimal) { FieldType = eFieldType.CalculatedField, Value = 0d });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.ReadjustmentPercent, ReadjustmentContractLine.FieldsDescription.ReadjustmentPercent, DbType.Decimal) { FieldType = eFieldType.CalculatedField, Value = 0d });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.ReadjustmentValue, ReadjustmentContractLine.FieldsDescription.ReadjustmentValue, DbType.Decimal) { FieldType = eFieldType.CalculatedField, Value = 0d });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.NewInstallmentTotal, ReadjustmentContractLine.FieldsDescription.NewInstallmentTotal, DbType.Int32) { FieldType = eFieldType.CalculatedField, Value = 0d });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.NewDueDateBase, ReadjustmentContractLine.FieldsDescription.NewDueDateBase, DbType.DateTime) { FieldType = eFieldType.CalculatedField, Value = getDate });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.NewBirthdayDate, ReadjustmentContractLine.FieldsDescription.NewBirthdayDate, DbType.DateTime) { FieldType = eFieldType.CalculatedField, Value = getDate });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.NewDateBillingBase, ReadjustmentContractLine.FieldsDescription.NewDateBillingBase, DbType.DateTime) { FieldType = eFieldType.CalculatedField, Value = getDate });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.NewReferenceDate, ReadjustmentContractLine.FieldsDescription.NewReferenceDate, DbType.DateTime) { FieldType = eFieldType.CalculatedField, Value = getDate });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.KeepApportionmentConfig, ReadjustmentContractLine.FieldsDescription.KeepApportionmentConfig, DbType.Boolean) { FieldType = eFieldType.CalculatedField, Value = 0 });
            tbQryContract.Fields.Add(new TableAdapterField(ReadjustmentContractLine.FieldsName.GenerateReadjustmentDiff, ReadjustmentContractLine.FieldsDescription.GenerateReadjustmentDiff, DbType.Boolean) { FieldType = eFieldType.CalculatedField, Value = 0 });
        }

        /// <summary>
        /// Preenche os campos dos reajustes com base no tipo de faturamento
        /// </summary>
        /// <param name="lines"></param>
        /// <returns>Lista de reajustes preenchidas com os cálculos necessários</returns>
        public List<ReadjustmentContractLine> SetFields(List<ReadjustmentContractLine> lines)
        {
            foreach (var row in lines)
            {
                switch (row.BillingType)
                {
                    case (int)BillingTypeEnum.Recurrent:
                        SetFieldsRecurrents(row);
                        break;
                    case (int)BillingTypeEnum.Installment:
                        SetFieldsInstallments(row);
                        break;
                    case (int)BillingTypeEnum.Measurement:
                        SetFieldsMeasurement(row);
                        break;
                    case (int)BillingTypeEnum.MeasuredInstallment:
                        SetFieldsMeasuredInstallment(row);
                        break;
                }
            }
            return lines;
        }

        /// <summary>
        /// Recupera a próxima data de vencimento com base no recorrência e período informado
        /// </summary>
        /// <param name="date">Data da parcela atual</param>
        /// <param name="recurrenceType">Tipo de recorrência da parcela atual</param>
        /// <param name="period">Período da recorrência</param>
        /// <returns></returns>
        public DateTime GetNextDate(DateTime date, RecurrenceTypeEnum recurrenceType, int period)
        {
            DateTime now = date;
            switch (recurrenceType)
            {
                case RecurrenceTypeEnum.Monthly: now = date.AddMonths(period); break;
                case RecurrenceTypeEnum.Yearly: now = date.AddYears(period); break;
                case RecurrenceTypeEnum.Bimonthly: now = date.AddMonths(period * 2); break;
                case RecurrenceTypeEnum.Trimester: now = date.AddMonths(period * 3); break;
                case RecurrenceTypeEnum.Semester: now = date.AddMonths(period * 6); break;
            }
            return now;
        }

        /// <summary>
        /// Recupera a data base de faturamento da parcela atual
        /// </summary>
        /// <param name="contractLineId">Código da linha do contrato</param>
        /// <returns></returns>
        private DateTime GetBillingDate(int contractLineId)
        {
            var query = SqlFormat.FormatQuery(@$"SELECT MIN([DateBilling]) AS DateBilling 
                           FROM [{Installment.Definition.TableName}] 
                           WHERE [ContractLineId] = {contractLineId}");
            DataTable table = Connection.Instance.SqlServerQuery(query, null);

            var row = table.Rows[0]["DateBilling"];

            return row == null || row is DBNull ? DataBaseAdapter.GetServerDate() : row.To<DateTime>();
        }

        /// <summary>
        /// Define os campos do reajuste para o tipo de faturamento recorrente
        /// Ex.: NewInstallmentTotal, NewBirthdayDate, NewDueDateBase e DateBillingBase
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        private void SetFieldsRecurrents(ReadjustmentContractLine row)
        {
            int financialIndex = row.FinancialIndexId;
            DateTime dueDateBase = row.DueDateBase;
            DateTime oldBirthdatDate = row.BirthdayDate.To<DateTime>();
            int contractLineId = row.Id;

            decimal suggestedPercentage;
            decimal suggestedReadjustmentValue;


            if (row.IsPriceList()) //Se o item da linha está sendo controlado por lista de preços
            {
                var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                decimal priceCurrent = _itemService.GetItemPriceByBusinessPartner(companyDb, row.CardCode, row.ItemCode);
                suggestedReadjustmentValue = priceCurrent;
                suggestedPercentage = CalcPercentApplied(suggestedReadjustmentValue, row.PriceUnit);
            }
            else
            {
                //Busca a lista de cotações cadastradas com base na data base de reajuste
                var financialIndexQuotationList = GetFinancialQuotation(financialIndex, dueDateBase, oldBirthdatDate);

                //Calculado o percentual de aumento dessa linha
                suggestedPercentage = GetReadjustmentPercentage(financialIndexQuotationList);

                //Calcula o novo valor com base no percentual de reajuste
                suggestedReadjustmentValue = CalcReadjustmentValue(row.PriceUnit, suggestedPercentage);
            }


            var recurrenceType = (RecurrenceTypeEnum)row.RecurrenceType;
            int qtdInstallments = row.InstallmentsTotal;

            var oldBirthdayDateDate = row.BirthdayDate.To<DateTime>();
            // Each date moves forward by one full cycle of InstallmentsTotal periods. Example:
            // monthly with 12 installments moves 10 Jan to 10 Jan of the next year.
            var newBirthdayDate = GetNextDate(oldBirthdayDateDate, recurrenceType, qtdInstallments); //Se o tipo de recorrência for recorrente, atualiza a data de vencimento da próxima parcela e a data de faturamento

            var oldDueDateBase = row.DueDateBase;
            var newDueDateBase = GetNextDate(oldDueDateBase, recurrenceType, qtdInstallments);

            var billingDate = GetBillingDate(contractLineId); //Busca a data de faturamento da um parcela
            var newBillingDate = GetNextDate(billingDate, recurrenceType, qtdInstallments); //Se o tipo de recorrência for recorrente, atualiza a data de vencimento da próxima parcela e a data de faturamento

            var oldReferenceDate = row.ReferenceDate;

            row.SuggestedPercentage = suggestedPercentage;
            row.SuggestedReadJustment = suggestedReadjustmentValue;
            row.ReadjustmentPercent = suggestedPercentage;
            row.ReadjustmentValue = suggestedReadjustmentValue;
            row.NewInstallmentTotal = qtdInstallments;
            row.NewDueDateBase = newDueDateBase;
            row.NewBirthdayDate = newBirthdayDate;
            row.NewDateBillingBase = newBillingDate;


            // MinValue marks a line with no reference date, and such a line gets no new one.
            if (!DateTime.MinValue.Equals(oldReferenceDate))
            {
                var newReferenceDate = GetNextDate(oldReferenceDate, recurrenceType, qtdInstallments);
                row.NewReferenceDate = newReferenceDate;
            }

            // Runs after every new date is set, because it reads and rewrites them.
            SetBaseDays(row);
        }

        /// <summary>
        /// Define os campos do reajuste para o tipo de faturamento medição por parcela
        /// Ex.: NewInstallmentTotal, NewBirthdayDate, NewDueDateBase e DateBillingBase
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        private void SetFieldsMeasuredInstallment(ReadjustmentContractLine row)
        {
            int financialIndex = row.FinancialIndexId;
            DateTime dueDateBase = row.DueDateBase;
            DateTime oldBirthdatDate = row.BirthdayDate.To<DateTime>();
            int contractLineId = row.Id;

            decimal suggestedPercentage;
            decimal suggestedReadjustmentValue;


            if (row.IsPriceList()) //Se o item da linha está sendo controlado por lista de preços
            {
                var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                decimal priceCurrent = _itemService.GetItemPriceByBusinessPartner(companyDb, row.CardCode, row.ItemCode);
                suggestedReadjustmentValue = priceCurrent;
                suggestedPercentage = CalcPercentApplied(suggestedReadjustmentValue, row.PriceUnit);
            }
            else
            {
                //Busca a lista de cotações cadastradas com base na data base de reajuste
                var financialIndexQuotationList = GetFinancialQuotation(financialIndex, dueDateBase, oldBirthdatDate);

                //Calculado o percentual de aumento dessa linha
                suggestedPercentage = GetReadjustmentPercentage(financialIndexQuotationList);

                //Calcula o novo valor com base no percentual de reajuste
                suggestedReadjustmentValue = CalcReadjustmentValue(row.PriceUnit, suggestedPercentage);
            }


            var recurrenceType = (RecurrenceTypeEnum)row.RecurrenceType;
            int qtdInstallments = row.InstallmentsTotal;

            var oldBirthdayDateDate = row.BirthdayDate.To<DateTime>();
            var newBirthdayDate = GetNextDate(oldBirthdayDateDate, recurrenceType, qtdInstallments); //Se o tipo de recorrência for recorrente, atualiza a data de vencimento da próxima parcela e a data de faturamento

            var oldDueDateBase = row.DueDateBase;
            var newDueDateBase = GetNextDate(oldDueDateBase, recurrenceType, qtdInstallments);

            var billingDate = GetBillingDate(contractLineId); //Busca a data de faturamento da um parcela
            var newBillingDate = GetNextDate(billingDate, recurrenceType, qtdInstallments); //Se o tipo de recorrência for recorrente, atualiza a data de vencimento da próxima parcela e a data de faturamento

            var oldReferenceDate = row.ReferenceDate;

            row.SuggestedPercentage = suggestedPercentage;
            row.SuggestedReadJustment = suggestedReadjustmentValue;
            row.ReadjustmentPercent = suggestedPercentage;
            row.ReadjustmentValue = suggestedReadjustmentValue;
            row.NewInstallmentTotal = qtdInstallments;
            row.NewDueDateBase = newDueDateBase;
            row.NewBirthdayDate = newBirthdayDate;
            row.NewDateBillingBase = newBillingDate;


            if (!DateTime.MinValue.Equals(oldReferenceDate))
            {
                var newReferenceDate = GetNextDate(oldReferenceDate, recurrenceType, qtdInstallments);
                row.NewReferenceDate = newReferenceDate;
            }

            SetBaseDays(row);
        }

        /// <summary>
        /// Define os campos do reajuste para o tipo de faturamento parcelado
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        private void SetFieldsInstallments(ReadjustmentContractLine row)
        {
            int financialIndex = row.FinancialIndexId;

            DateTime oldBirthdayDate = row.BirthdayDate.To<DateTime>();
            DateTime newBirthdayDate = oldBirthdayDate.AddYears(1);

            //Busca a lista de cotações cadastradas com base na data base de reajuste
            var financialIndexQuotationList = GetFinancialQuotation(financialIndex, oldBirthdayDate.AddYears(-1), oldBirthdayDate);

            //Calculado o percentual de aumento dessa linha
            decimal suggestedPercentage = GetReadjustmentPercentage(financialIndexQuotationList);

            decimal docTotalInstallments = CalcSumDocTotalOfInstallments(row);
            decimal suggestedReadjustmentValue = CalcReadjustmentValue(docTotalInstallments, suggestedPercentage);

            int newInstallmentTotal = 0;

            row.SuggestedPercentage = suggestedPercentage;
            row.SuggestedReadJustment = suggestedReadjustmentValue;
            row.ReadjustmentPercent = suggestedPercentage;
            row.ReadjustmentValue = suggestedReadjustmentValue;
            row.NewInstallmentTotal = newInstallmentTotal;
            row.NewBirthdayDate = newBirthdayDate;
        }

        /// <summary>
        /// Define os campos do reajuste para o tipo de faturamento por medição
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        private void SetFieldsMeasurement(ReadjustmentContractLine row)
        {
            int financialIndex = row.FinancialIndexId;
            DateTime dueDateBase = row.DueDateBase;
            DateTime birthdayDate = row.BirthdayDate.To<DateTime>();

            //Busca a lista de cotações cadastradas com base na data base de reajuste
            var financialIndexQuotationList = GetFinancialQuotation(financialIndex, dueDateBase, birthdayDate);

            //Calculado o percentual de aumento dessa linha
            decimal suggestedPercentage = GetReadjustmentPercentage(financialIndexQuotationList);

            decimal lineTotalBalance = row.LineTotalBalance;
            decimal suggestedReadjustmentValue = CalcReadjustmentValue(lineTotalBalance, suggestedPercentage);

            int newInstallmentTotal = 0;

            row.SuggestedPercentage = suggestedPercentage;
            row.SuggestedReadJustment = suggestedReadjustmentValue;
            row.ReadjustmentPercent = suggestedPercentage;
            row.ReadjustmentValue = suggestedReadjustmentValue;
            row.NewInstallmentTotal = newInstallmentTotal;
            row.NewBirthdayDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Busca a maior data de vencimento
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDateLastInstallment(int contractLineId)
        {
            var parcel = DBContractOne.CreateObject<Installment>();
            TableQuery tbQry = new TableQuery(parcel, false, "T0");

            tbQry.Fields.Add(new TableAdapterField("MaxDate", $"Maior Data".i18n(), DbType.DateTime) { FieldType = eFieldType.CalculatedField, Value = "Max(DueDate)" });
            tbQry.Where.Add(new QueryParam(parcel.Collumns[Installment.FieldsName.ContractLineId], contractLineId));

            return parcel.GetData(tbQry);
        }

        /// <summary>
        /// Busca a soma do DocTotal das parcelas com data de vencimento posterior a data informada
        /// </summary>
        /// <returns>Soma do DocTotal</returns>
        public decimal SumDocTotalOfInstallments(int contractLineId, DateTime birthdayDate)
        {
            var parcel = DBContractOne.CreateObject<Installment>();
            TableQuery tbQry = new TableQuery(parcel, true, "T0");
            tbQry.Where.Add(new QueryParam(parcel.Collumns[Installment.FieldsName.ContractLineId], contractLineId));
            tbQry.Where.Add(new QueryParam(parcel.Collumns[Installment.FieldsName.DueDate], eCondition.GreatOrEqualThan, birthdayDate.FirstHour()));
            List<Installment> list = parcel.FillCollection<Installment>(tbQry);

            return list.Sum(c => c.DocTotal);
        }

        /// <summary>
        /// Busca as cotações do índice financeiro com as datas informadas
        /// </summary>
        /// <param name="financialIndexId">Código da cotação do índice financeiro</param>
        /// <param name="startDate">Data de busca inicial, se informado uma data inicial, a data final não pode ser default/min</param>
        /// <param name="endDate">Data de busca final, se informado uma data final, a data inicial não pode ser default/min</param>
        /// <returns>Lista de FinancialIndexQuotation</returns>
        public List<FinancialIndexQuotation> GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate)
        {
            var financial = DBContractOne.CreateObject<FinancialIndexQuotation>();
            TableQuery tbQry = new TableQuery(financial, false);
            WhereCollection param = new WhereCollection();
            param.Add(new QueryParam(financial.Collumns[FinancialIndexQuotation.FieldsName.FinancialIndex], financialIndexId));
            if (startDate > DateTime.MinValue && endDate > DateTime.MinValue) param.Add(new QueryParam(financial.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.Between, startDate.FirstHour(), endDate.LastHour()));
            if (startDate > DateTime.MinValue && endDate == DateTime.MinValue) tbQry.Where.Add(new QueryParam(financial.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.GreatOrEqualThan, startDate.FirstHour()));
            if (startDate == DateTime.MinValue && endDate > DateTime.MinValue) tbQry.Where.Add(new QueryParam(financial.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.LessOrEqualThan, endDate.LastHour()));
            tbQry.Wheres.Add(param);
            return financial.FillCollection<FinancialIndexQuotation>(tbQry);
        }

        /// <summary>
        /// Calcula o percentual de aumento baseado em uma lista de cotações
        /// </summary>
        /// <param name="financialIndexList">Lista de cotações</param>
        /// <returns>Retorna um decimal</returns>
        public decimal GetReadjustmentPercentage(List<FinancialIndexQuotation> financialIndexList)
        {
            decimal amount, amountNext, accumulated = default;

            for (int i = 0; i < financialIndexList.Count; i++)
            {
                var financialIndex = financialIndexList[i];

                // The first quotation is only used as the left operand of the first pair. An empty
                // list or a single quotation therefore yields 0.
                if (i == 0) continue;

                // Zero means no pair has been combined yet, so the first two rates are combined
                // directly. After that the running total takes the place of the left rate.
                if (accumulated == 0)
                {
                    amount = financialIndexList[i - 1].AmountIndex;
                    amountNext = financialIndex.AmountIndex;
                    accumulated = ((amount * amountNext) / 100) + amount + amountNext;
                }
                else
                {
                    amount = accumulated;
                    amountNext = financialIndex.AmountIndex;
                    accumulated = ((amount * amountNext) / 100) + amount + amountNext;
                }

            }


            return Math.Round(accumulated, 5);
        }

        /// <summary>
        /// Auto calcula o campos NewInstallmentTotal
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        public void ChangeNewInstallmentTotal(ReadjustmentContractLine row)
        {
            if (!row.IsBillingByLineValue()) return; //Retorna caso o tipo do faturamento não seja recorrente, parcelado, medição por parcela - SOMENTE PODE SER ALTERADO EM LINHAS RECORRENTES
            ValidNewBirthdayDate(row);
            ValidNewDueDateBase(row);
            int newInstallmentTotal = CalcQtdInstallments(row.NewDueDateBase, row.NewBirthdayDate, row.RecurrenceTypeEnum);
            row.NewInstallmentTotal = newInstallmentTotal;
        }

        /// <summary>
        /// Auto calcula o campos ReadjustmentValue
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        public void ChangeReadjustmentValue(ReadjustmentContractLine row)
        {
            ValidReadjustmentPercent(row);

            decimal valueToReadjust = GetValueToReadjust(row);
            decimal readjustmentValue = CalcReadjustmentValue(valueToReadjust, row.ReadjustmentPercent);
            row.ReadjustmentValue = readjustmentValue;
        }

        /// <summary>
        /// Auto calcula o campos ReadjustmentPercent
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        public void ChangeReadjustmentePercentage(ReadjustmentContractLine row)
        {
            var valueToReadjust = GetValueToReadjust(row);
            decimal percentReadjust = CalcPercentApplied(row.ReadjustmentValue, valueToReadjust);
            row.ReadjustmentPercent = percentReadjust;
        }

        /// <summary>
        /// Retorna o total a ser recalculado com base no tipo de faturamento
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        /// <returns>Total a ser recalculado</returns>
        private decimal GetValueToReadjust(ReadjustmentContractLine row)
        {
            decimal valueToReadjust = default;
            switch (row.BillingType)
            {
                case (int)BillingTypeEnum.Recurrent:
                    valueToReadjust = row.PriceUnit;
                    break;
                case (int)BillingTypeEnum.Installment: //Busca a soma dos documentos/parcelas em aberto com data de vencimento posterior a data base de aniversário
                    valueToReadjust = CalcSumDocTotalOfInstallments(row);
                    ValidReadjustmentValueFromInstallment(row, valueToReadjust);
                    break;
                case (int)BillingTypeEnum.Measurement:
                    valueToReadjust = row.LineTotalBalance;
                    if (valueToReadjust <= 0) throw new Exception("Não há saldo disponível para reajuste do item [{0}] - [{1}], linha com código [{2}] do contrato [{3}].".i18n(row.ItemCode, row.ItemName, row.Id, row.ContractId));
                    break;
                case (int)BillingTypeEnum.MeasuredInstallment:
                    valueToReadjust = row.PriceUnit;
                    break;
            }

            return valueToReadjust;
        }

        /// <summary>
        /// Calcula o valor do reajuste com base no tipo de faturamento
        /// </summary>
        /// <param name="itemValue">Valor do item (Item.PriceUnit)</param>
        /// <param name="quotationIndexAmount">Percentual de reajuste baseado nas cotações (FinancialIndexQuotation.AmountIndex)</param>
        /// <returns>Retorna o novo valor a ser reajustado</returns>
        public decimal CalcReadjustmentValue(decimal itemValue, decimal quotationIndexAmount)
        {
            return itemValue * (1 + (quotationIndexAmount / 100));
        }

        /// <summary>
        /// Calcula o reajuste aplicado, o valor armazenado nesse campo é o valor da parcela atual + o reajuste aplicado menos o valor antigo
        /// </summary>
        /// <param name="newValue">Valor novo</param>
        /// <param name="oldValue">Valor antigo</param>
        /// <returns>Retorna a diferença entre o novo valor e o antigo</returns>
        public decimal CalcReadJustmentApplied(decimal newValue, decimal oldValue)
        {
            return newValue - oldValue;
        }

        /// <summary>
        /// Calcula o percentual de reajuste aplicado, o valor armazenado nesse campo é o percentual de aumento da parcela atual
        /// </summary>
        /// <param name="newValue">Valor novo</param>
        /// <param name="oldValue">Valor antigo</param>
        /// <returns>Retorna o percentual de aumento da parcela</returns>
        public decimal CalcPercentApplied(decimal newValue, decimal oldValue)
        {
            if (newValue == oldValue || decimal.Zero.Equals(oldValue))
                return decimal.Zero;
            return newValue <= oldValue
                ? (oldValue - newValue) / oldValue * 100 * decimal.MinusOne
                : (newValue - oldValue) / oldValue * 100;
        }

        /// <summary>
        /// Calcula a quantidade de parcelas
        /// </summary>
        /// <param name="oldBirthdayDate"></param>
        /// <param name="newBirthdayDate"></param>
        /// <param name="recurrence"></param>
        /// <returns></returns>
        public int CalcQtdInstallments(DateTime oldBirthdayDate, DateTime newBirthdayDate, RecurrenceTypeEnum recurrence)
        {
            int qtdInstallments = 0;
            while (oldBirthdayDate <= newBirthdayDate)
            {
                switch (recurrence)
                {
                    case RecurrenceTypeEnum.Monthly:
                        oldBirthdayDate = oldBirthdayDate.AddMonths(1);
                        break;

                    case RecurrenceTypeEnum.Yearly:
                        oldBirthdayDate = oldBirthdayDate.AddYears(1);
                        break;

                    case RecurrenceTypeEnum.Bimonthly:
                        oldBirthdayDate = oldBirthdayDate.AddMonths(2);
                        break;

                    case RecurrenceTypeEnum.Trimester:
                        oldBirthdayDate = oldBirthdayDate.AddMonths(3);
                        break;

                    case RecurrenceTypeEnum.Semester:
                        oldBirthdayDate = oldBirthdayDate.AddMonths(6);
                        break;
                }
                qtdInstallments++;
            }

            return qtdInstallments;
        }

        /// <summary>
        /// Calcula a soma do DocTotal das parcelas com a data de Vencimento posterior a data base de aniversário
        /// </summary>
        /// <param name="row">Linha do contrato</param>
        /// <returns>Retorna soma do docTotal</returns>
        public decimal CalcSumDocTotalOfInstallments(ReadjustmentContractLine row)
        {
            int contractLineId = row.Id;
            DateTime birthdayDate = row.BirthdayDate.To<DateTime>();
            decimal valueToReadjust = SumDocTotalOfInstallments(contractLineId, birthdayDate);

            return valueToReadjust;
        }

        /// <summary>
        /// Retorna um novo objeto do tipo ContractAdditive com base no contrato informado
        /// </summary>
        /// <param name="contractId">Código do contrato</param>
        /// <returns></returns>
        public ContractAdditive SetAdditiveByContract(int contractId, ContractAdditiveTypeEnum typeEnum)
        {
            Contract contract = new ContractQuery().GetContractById(contractId);
            ContractAdditive additive = DBContractOne.CreateObject<ContractAdditive>();
            additive.TypeEnum = typeEnum;
            additive.FillByContract(contract);

            return additive;
        }

        /// <summary>
        /// Define os campos da additiveLine com o base no tipo de aditivo e na linha do contrato informado
        /// </summary>
        /// <param name="additive">Objeto da possível additive</param>
        /// <param name="contractLineId">Código da possíver additiveLine</param>
        /// <returns></returns>
        public ContractAdditiveLine SetAdditiveLinesByContract(ContractAdditive additive, int contractLineId)
        {
            ContractLine contractLine = DBContractOne.GetByKey<ContractLine>(contractLineId, "Linha do Contrato".i18n());
            ValidLineRecurrente(contractLine);
            ContractAdditiveLine additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            additiveLine.WhsCode = contractLine.WhsCode;
            additiveLine.TypeEnum = additive.TypeEnum;
            additiveLine.Readjustment = true;
            additiveLine.FillByContractLine(contractLine);

            additiveLine.DueDate = contractLine.DueDateBase;

            if (Verify.IsValidDate(contractLine.DateBillingBase))
                additiveLine.DateBillingBase = contractLine.DateBillingBase;

            if (Verify.IsValidDate(contractLine.ReferenceDate))
                additiveLine.ReferenceDate = contractLine.ReferenceDate;

            additiveLine.IsDefaultApportionment = additive.IsConstumerContract();
            additiveLine.SourceEnum = LineSourceNum.Additive;
            additiveLine.ValidUserFieldFromAutomaticAdditive(contractLine);

            return additiveLine;
        }

        /// <summary>
        /// Valida se a linha do contrato pode ser reajustada, caso o faturamento seja recorrente
        /// </summary>
        /// <param name="contractLine">Linha do contrato</param>
        /// <exception cref="Exception">Lança mensagem caso a linha ja tenha sido reajustada e seja recorrente</exception>
        private void ValidLineRecurrente(ContractLine contractLine)
        {
            if (contractLine.Readjusted && contractLine.IsBillingByLineValue())
                throw new Exception("O item [{0}] - [{1}], linha com código [{2}] do contrato [{3}], já foi reajustado. Atualize a listagem de itens antes de prosseguir.".i18n(contractLine.ItemCode, contractLine.ItemName, contractLine.Id, contractLine.ContractId));
        }

        /// <summary>
        /// Salva as informações referentes ao contrato na aba de configuração de rateio
        /// </summary>
        /// <param name="additive">Objeto da additive carregado com as informações do contrato</param>
        /// <param name="additiveLine">Objeto do additiveLine carregado com as informações da linha do contrato</param>
        public void AddAdditiveApportionment(ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            additiveLine.RefreshDefaultApportionment(additive.CardCode, additive.CompanyId);
        }

        /// <summary>
        /// Recupera a query que será base para listar as Readjusteds, agrupadas por contrato e item para o formulário de reajuste de itens
        /// </summary>
        /// <param name="filters">Filtros de pesquisa</param>
        /// <returns></returns>
        public TableQuery GetReadjustmentAdditivesQuery(ReadjustmentQueryFilters filters)
        {
            string tableCompanyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            ContractAdditiveLine additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            TableQuery tbQryAdditiveLine = new TableQuery(additiveLine, true, "T0");

            ContractAdditive additive = DBContractOne.CreateObject<ContractAdditive>();
            TableQuery tbQryAdditive = new TableQuery(additive, false, "T1");


            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery tbQryContract = new TableQuery(contract, false, "T2");

            ContractRepresentative contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            TableQuery tbQryRepresentative = new TableQuery(contractRepresentative, false, "T3");


            BusinessPartner bp = new BusinessPartner(tableCompanyDb);
            TableQuery tbQryBp = new TableQuery(bp, false, "T4");

            QueryParam qParam = new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId]);
            qParam.Value1Column = new QueryParam(additive.Collumns[ContractAdditive.FieldsName.Id]);
            tbQryAdditiveLine.Joins.Add(new Join(tbQryAdditive, new WhereCollection(qParam)));

            QueryParam qParam2 = new QueryParam(additive.Collumns[ContractAdditive.FieldsName.ContractId]);
            qParam2.Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            tbQryAdditiveLine.Joins.Add(new Join(tbQryContract, new WhereCollection(qParam2)));

            QueryParam qParam3 = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            qParam3.Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]);
            var wParam3 = new WhereCollection(qParam3);
            wParam3.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], Obberel.DI.eCondition.Equal, 1));
            tbQryAdditiveLine.Joins.Add(new Join(tbQryRepresentative, wParam3));
            tbQryAdditiveLine.Joins.Last().RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin;

            QueryParam qParam4 = new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]);
            qParam4.Value1Column = new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardCode]);
            tbQryAdditiveLine.Joins.Add(new Join(tbQryBp, new WhereCollection(qParam4)) { RelationShip = Obberel.DI.eJoinRelationShip.LeftJoin });


            tbQryAdditiveLine.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.UserName]);

            tbQryAdditiveLine.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.CardCode]);
            tbQryAdditiveLine.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.CardName]);
            tbQryAdditiveLine.Fields.Add(bp.Collumns[BusinessPartner.FieldsName.State1]);


            WhereCollection wc = new WhereCollection();
            wc.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));

            wc.Add(new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.Readjustment], 1));
            if (filters.CompanyId > 0) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));
            if (filters.ContractId > 0) wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));
            if (!string.IsNullOrEmpty(filters.Representative)) { wc.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative)); }
            wc.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.DateAdd], eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            tbQryAdditiveLine.Wheres.Add(wc);

            return tbQryAdditiveLine;
        }

        /// <summary>
        /// Fornece as colunas que são utilizadas na consulta dos itens reajustados
        /// </summary>
        /// <param name="filters">Filtros de pesquisa</param>
        /// <returns></returns>
        public TableAdapterFieldCollection GetReadjustmentedsCollumns(ReadjustmentQueryFilters filters)
        {
            return GetReadjustmentAdditivesQuery(filters).Fields;
        }

        /// <summary>
        /// Recupera os itens reajustados agrupados por contrato e item para o formulário de reajustes
        /// </summary>
        /// <param name="filters">Filtros de pesquisa</param>
        /// <returns></returns>
        public DataTable GetReadjusteds(ReadjustmentQueryFilters filters)
        {
            var additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            TableQuery tbQry = new TableQuery(GetReadjustmentAdditivesQuery(filters));
            return additiveLine.GetData(tbQry);
        }

        /// <summary>
        /// Recupera as colunas que são utilizadas na consulta dos itens que irão ser reajustados
        /// </summary>
        /// <param name="filters">Filtros de pesquisa</param>
        /// <returns></returns>
        public TableAdapterFieldCollection GetReadjustmentsCollumns(ReadjustmentQueryFilters filters)
        {
            return GetReadjustmentLines(filters).Fields;
        }

        /// <summary>
        /// Recupera a lista de itens que irão ser reajustados
        /// </summary>
        /// <param name="filters">Filtros de pesquisa</param>
        /// <param name="considerCalculatedQuantityWhenReleasing"></param>
        /// <returns></returns>
        public List<ReadjustmentContractLine> GetReadjustments(ReadjustmentQueryFilters filters, bool considerCalculatedQuantityWhenReleasing)
        {
            var contractLines = DBContractOne.CreateObject<ReadjustmentContractLine>();
            var query = GetReadjustmentLines(filters);
            var rows = contractLines.GetData(query);
            var listContractLines = contractLines.FillCollection<ReadjustmentContractLine>(rows.Rows);

            List<ReadjustmentContractLine> listContrctLinesNotQtdBalance = new List<ReadjustmentContractLine>();

            foreach (var contractLine in listContractLines)
            {
                var removeRow = contractLine.IsBillingByCalculation()
                    || (contractLine.IsBillingByMeasuement() && contractLine.LineTotalBalance <= 0)
                    || (considerCalculatedQuantityWhenReleasing && contractLine.ContractTypeEnum == ContractTypeEnum.Customer && !contractLine.IsBillingByMeasuement());

                if (removeRow) continue;
                listContrctLinesNotQtdBalance.Add(contractLine);
            }
            return listContrctLinesNotQtdBalance;
        }


        /// <summary>
        /// Define os todos os valores (installments, docTotal) do aditivo parcelado com base no tipo de reajuste e valor definidos
        /// </summary>
        /// <param name="additiveLine">Linha do aditivo</param>
        /// <param name="contractLine">Linha do contrato</param>
        /// <param name="contract">Contrato</param>
        /// <param name="readjustmentValue">Valor do reajuste</param>
        /// <param name="birthdayDate">Data de aniversário a partir da qual as parcelas são recalculadas</param>
        public void SetInstallmentsAndContractLine(ContractAdditiveLine additiveLine, ContractLine contractLine, Contract contract, decimal readjustmentValue, DateTime? birthdayDate)
        {
            if (additiveLine.IsBillingByMeasuement() || contractLine.IsBillingByMeasurement()) return; //Retorna caso o tipo do faturamento não seja por parcelas

            // Only the amount being added is spread over the installments. With 300 open and
            // readjustmentValue 330, difference is 30, and the chosen installments end up summing
            // to their old total plus 30.
            var installments = GetInstallments(additiveLine.ContractLineId);
            decimal docTotalOpenInstallmentsDeprecated = installments.Where(c => c.IsOpen).Sum(c => c.DocTotal); //Soma de todas as parcelas em aberto
            decimal difference = readjustmentValue - docTotalOpenInstallmentsDeprecated; //Diferença de todas as parcelas em aberto, pois o novo total adiciona as parcelas com data posterior ao vencimento

            if (additiveLine.IsBillingByMeasuredInstallment())
            {
                List<Installment> installmentsToUpdate = GetInstallmentsToUpdate(installments);
                _installmentService.RefreshDocTotalOfInstallments(installmentsToUpdate, contract, contractLine, difference);
            }
            else
            {
                List<Installment> installmentsToUpdate = additiveLine.Readjustment ? GetInstallmentsToUpdate(installments, birthdayDate) : GetInstallmentsToUpdate(installments); //Busca a lista das parcelas
                ValidInstallmentsFromReadjustment(contractLine, installmentsToUpdate, additiveLine.Readjustment, birthdayDate);
                ChangeDocTotalByReadjustment(difference, installmentsToUpdate); //Atualiza o DocTotal das parcelas com o valor da diferença
            }
        }

        /// <summary>
        /// Busca as parcelas que devem ser recalculadas com base na data informada, quando parcelado
        /// </summary>
        /// <param name="installments">Lista de parcelas</param>
        /// <param name="birthdayDate">Data de busca das parcelas apartir</param>
        /// <returns>Retorna a lista de parcelas do DocTotal devem ser recalculadas</returns>
        private List<Installment> GetInstallmentsToUpdate(List<Installment> installments, DateTime? birthdayDate)
        {
            return installments.Where(c => c.IsOpen && c.DocTotal > 0 && c.DueDate >= birthdayDate).ToList();
        }

        public List<Installment> GetInstallmentsToUpdate(List<Installment> installments)
        {
            return installments.Where(c => c.IsOpen && c.DocTotal > 0).ToList();
        }

        /// <summary>
        /// Define o DocTotal da lista de parcelas com base na diferença do reajuste
        /// </summary>
        /// <param name="differenceOfReadjustment">Diferença do reajuste calculada</param>
        /// <param name="installments">Lista de parcelas a serem recalculadas</param>
        public void ChangeDocTotalByReadjustment(decimal differenceOfReadjustment, List<Installment> installments)
        {
            decimal sumDocTotal = installments.Sum(c => c.DocTotal) + differenceOfReadjustment;
            decimal sumRounded = 0;

            foreach (var installment in installments)
            {
                // The share is recomputed on each pass from the same sumDocTotal and count, so
                // every installment except the last gets the same rounded value.
                var round = decimal.Round(sumDocTotal / installments.Count, 2);

                // The last installment is found by Id, so the Ids in the list must be distinct or
                // the remainder lands on more than one installment. An empty list updates nothing.
                if (installment.Id != installments.Last().Id)
                {
                    installment.DocTotal = round;
                    installment.MinimumValue = round;
                }
                else
                {
                    installment.DocTotal = sumDocTotal - sumRounded;
                    installment.MinimumValue = sumDocTotal - sumRounded;
                }

                sumRounded += round;
                installment.StateRecord = eState.Modified;

                installment.Update();
            }
        }

        /// <summary>
        /// Valida se existe pelo menos uma parcela a ser recalculada
        /// </summary>
        /// <param name="contractLine">Linha do contrato</param>
        /// <param name="installments">Lista de parcelas</param>
        /// <exception cref="Exception">Lança uma exception se a lista de parcelas estiver vazia</exception>
        public void ValidInstallmentsFromReadjustment(ContractLine contractLine, List<Installment> installments, bool readjustment, DateTime? birthdayDate)
        {
            var localization = System.Globalization.CultureInfo.CurrentCulture.Name;

            if (readjustment && installments.IsEmpty()) throw new Exception("Não foram encontradas parcelas com vencimento posterior à data de aniversário [{0}] para o item [{1}] - [{2}], linha com código [{3}] do contrato [{4}].".i18n(birthdayDate.Value.ToString(LocalizedDateFormat.ObterFormatoDeDataPara(localization)), contractLine.ItemCode, contractLine.ItemName, contractLine.Id, contractLine.ContractId));
            if (!readjustment && installments.IsEmpty()) throw new Exception("Não foram encontradas parcelas em aberto para o item [{0}] - [{1}], linha com código [{2}] do contrato [{3}].".i18n(contractLine.ItemCode, contractLine.ItemName, contractLine.Id, contractLine.ContractId));
        }

        /// <summary>
        /// Recupera as parcelas da linha do contrato informada
        /// </summary>
        /// <param name="contractLineId">Código da linha do contrato/aditivo</param>
        /// <returns>Lista de Parcelas</returns>
        public List<Installment> GetInstallments(int contractLineId)
        {
            return DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLineId));
        }

        /// <summary>
        /// Recupera o representante principal do contrato
        /// </summary>
        /// <param name="contractId">Código do contrato</param>
        /// <returns>ContractRepresentative</returns>
        public ContractRepresentative GetMainContractRepresentative(int contractId)
        {
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            TableQuery tbQry = new TableQuery(contractRepresentative, false);
            tbQry.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId], contractId));
            tbQry.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], true));
            return contractRepresentative.FillCollection<ContractRepresentative>(tbQry).FirstOrDefault();
        }

        /// <summary>
        /// Valida se algum documento do contrato esta com aprovação pendente
        /// </summary>
        /// <param name="rows">Linhas do contrato</param>
        public void CheckForAdditiveApprovalPending(List<ReadjustmentContractLine> rows)
        {
            var setting = Setting.GetSetting();

            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i];
                int contractLineId = row.Id;
                if (ExistAdditiveLinesPending(contractLineId)) throw new Exception("O item [{0}] - [{1}], linha com código [{2}] do contrato [{3}], possui aditivo pendente de aprovação. Aprove ou reprove o aditivo antes de realizar o reajuste.".i18n(row.ItemCode, row.ItemName, row.Id, row.ContractId));
            }

            var listGrouped = rows.GroupBy(c => c.ContractId);

            foreach (var item in listGrouped)
            {
                var itemRows = item.First();
                ValidateDocLinkedContract(itemRows.ContractId, setting, itemRows.ContractTypeEnum);
            }
        }

        /// <summary>
        /// Valida se existe aditivos abertos
        /// </summary>
        /// <param name="rows"></param>
        public void CheckForAdditiveApprovalPending(List<DistributionValueReadjustment> rows)
        {
            var setting = Setting.GetSetting();

            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i];
                int contractLineId = row.ContractLineId;
                if (ExistAdditiveLinesPending(contractLineId)) throw new Exception("O contrato [{0}] possui aditivo pendente de aprovação. Aprove ou reprove o aditivo antes de realizar o reajuste.".i18n(row.ContractId, row.ContractLineId));
            }

            var listGrouped = rows.GroupBy(c => c.ContractId);

            foreach (var item in listGrouped)
            {
                var itemRows = item.First();
                ValidateDocLinkedContract(itemRows.ContractId, setting, itemRows.ContractTypeEnum);
            }
        }

        /// <summary>
        /// Valida se o aditivo para a linha do contrato informado esta aberto e do tipo serviço ou Reajuste
        /// </summary>
        /// <param name="contractLineId">Código da linha do contrato</param>
        /// <returns></returns>
        private bool ExistAdditiveLinesPending(int contractLineId)
        {
            var listTypes = new List<ContractAdditiveTypeEnum>() { ContractAdditiveTypeEnum.Service, ContractAdditiveTypeEnum.Readjust };
            return _additiveQueryServ.ExistAdditivePendingByTypeAndLine(contractLineId, listTypes);
        }

        public void ValidReadjustmentPercent(ReadjustmentContractLine row)
        {
            if (Verify.IsNullOrZero(row.ReadjustmentPercent) && !row.IsBillingByLineValue()) throw new Exception("Informe o percentual de reajuste para o item [{0}] - [{1}], linha com código [{2}] do contrato [{3}]. O percentual é obrigatório para tipos de faturamento diferentes de Recorrente.".i18n(row.ItemCode, row.ItemName, row.Id, row.ContractId));
        }

        /// <summary>
        /// Clears the value and the percentage before throwing, so the row does not keep figures
        /// from an earlier calculation.
        /// </summary>
        private void ValidReadjustmentValueFromInstallment(ReadjustmentContractLine row, decimal valueToReadjust)
        {
            if (decimal.Zero.Equals(valueToReadjust))
            {
                var itemCode = row.ItemCode;
                var itemName = row.ItemName;
                row.ReadjustmentValue = decimal.Zero;
                row.ReadjustmentPercent = decimal.Zero;
                throw new Exception("O item [{0}] - [{1}], linha com código [{2}] do contrato [{3}], não possui parcelas com saldo maior que zero disponíveis para reajuste.".i18n(itemCode, itemName, row.Id, row.ContractId));
            }
        }

        /// <summary>
        /// Any down payment, pending or approved, blocks the readjustment. For provider contracts
        /// with the approved-measurement setting enabled, only pending measurements, or
        /// measurements awaiting correction, block it. Otherwise approved ones block it too.
        /// Measurements released for billing, a pending disagreement, and the additive rules
        /// checked last also block it.
        /// </summary>
        public void ValidateDocLinkedContract(int contractId, Setting setting, ContractTypeEnum contractType)
        {
            if (_contractDownPaymentQueryServ.ExistAnyPendingOrApproved(contractId)) throw new Exception("O contrato [{0}] possui adiantamento pendente de aprovação ou já aprovado. Conclua o processo de adiantamento antes de realizar o reajuste.".i18n(contractId));

            if (contractType == ContractTypeEnum.Provider && setting.AllowAdjustmentInContractWithAprovedMsr)
            {
                if (_measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrection(contractId)) throw new Exception("O contrato [{0}] possui medição pendente de aprovação ou correção. Regularize as medições antes de prosseguir com o reajuste.".i18n(contractId));
            }
            else
            {
                if (_measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId)) throw new ContractInBillingOrProvisioningProcessException(contractId);
            }

            if (_measurementQuerys.HasMsrBillingAllowedWithAllowBillingByC1(contractId)) throw new Exception("O contrato [{0}] possui medição liberada para faturamento. Finalize o faturamento antes de realizar o reajuste.".i18n(contractId));
            if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId)) throw new Exception("O contrato [{0}] está em processo de distrato. Não é possível realizar reajuste enquanto houver distrato pendente.".i18n(contractId));
            _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
        }

        public void SetQtdOfInstallmentsRecurrents(List<ReadjustmentContractLine> rows, int quantity)
        {
            foreach (ReadjustmentContractLine row in rows)
            {
                if (row.BillingType != (int)BillingTypeEnum.Recurrent) continue;
                SetQtdOfInstallmentRecurrent(row, quantity);
            }
        }

        /// <summary>
        /// Rebuilds the new birthday date so the line gets exactly quantity installments counted
        /// from NewDueDateBase.
        /// </summary>
        public void SetQtdOfInstallmentRecurrent(ReadjustmentContractLine row, int quantity)
        {
            var recurrenceType = (RecurrenceTypeEnum)row.RecurrenceType;
            var dueDateBase = row.NewDueDateBase;

            var year = dueDateBase.Year;
            var month = dueDateBase.Month;

            var lastDayThisMonth = dueDateBase.LastDayOfMonth().Day;
            var birthdayDate = row.NewBirthdayDate.Day;
            // The start keeps the day of NewBirthdayDate within the month of NewDueDateBase. A day
            // past the month's end rolls to the first day of the next month. Example: day 31 in a
            // 30-day month gives the 1st of the following month.
            var subscriptionStartDate = birthdayDate > lastDayThisMonth ? new DateTime(year, month, lastDayThisMonth).AddDays(1) : new DateTime(year, month, birthdayDate);

            // quantity - 1 periods forward, because CalcQtdInstallments counts both end dates. The
            // count is then checked, and any shortfall or excess is corrected by shifting the date
            // by the difference in periods.
            var newBirthdayDate = GetNextDate(subscriptionStartDate, recurrenceType, quantity - 1);
            var qtdInstallments = CalcQtdInstallments(dueDateBase, newBirthdayDate, recurrenceType);

            if (quantity != qtdInstallments)
            {
                var difference = quantity - qtdInstallments;
                newBirthdayDate = GetNextDate(newBirthdayDate, recurrenceType, difference);
            }

            row.NewInstallmentTotal = quantity;
            row.NewBirthdayDate = newBirthdayDate;
        }

        /// <summary>
        /// Persiste os aditivos no banco de dados com base na lista de reajustados
        /// </summary>
        /// <param name="rows">Lista de itens que deverão ser reajustados</param>
        public void AddAndSaveAdditives(List<ReadjustmentContractLine> rows, IReadjustmentDiffParam readjustmentDiffParam)
        {
            ValidAdditiveDiffParams(rows, readjustmentDiffParam); //Valida se os parametros informado em readjustmentDiffParam estão corretos com base na listagem de itens informado

            List<ContractAdditive> additivesNotLinkedsDiff = new List<ContractAdditive>();

            // Each row lands in at most one of these lists through its own billing check; a row
            // matching none of them gets no additive.
            var onlyRecurrent = rows.Where(c => c.IsBillingByLineValue()).ToList();
            var onlyInstallments = rows.Where(c => c.IsBillingByContract()).ToList();
            var onlyMeasurements = rows.Where(c => c.IsBillingByMeasuement()).ToList();
            var onlyMeasureInstallments = rows.Where(c => c.IsBillingByMeasuredInstallment()).ToList();

            SetOnStartProcessDoc("Reajuste de Contrato".i18n());

            //Additives Recorrentes: Retorna a lista de aditivos para cada item, parcialmente finalizado
            _additiveFactory = new AdditiveRecorrentFactory();
            // _additiveFactory is replaced before each billing kind, so it always holds the last
            // factory used.
            List<ContractAdditive> additivesRecurrent = _additiveFactory.AddAdditives(this, onlyRecurrent, readjustmentDiffParam.NotCopyUserFieldsToNewItem);
            additivesNotLinkedsDiff.AddRange(additivesRecurrent);

            //Additives Parcelados: Retorna a lista de aditivos para cada item, parcialmente finalizado
            _additiveFactory = new AdditiveInstallmentFactory();
            var additivesInstallments = _additiveFactory.AddAdditives(this, onlyInstallments, readjustmentDiffParam.NotCopyUserFieldsToNewItem);
            additivesNotLinkedsDiff.AddRange(additivesInstallments);

            //Additives de Medição: Retorna a lista de aditivos para cada item, parcialmente finalizado
            _additiveFactory = new AdditiveMeasurementFactory();
            var additiveMeasurements = _additiveFactory.AddAdditives(this, onlyMeasurements, readjustmentDiffParam.NotCopyUserFieldsToNewItem);
            additivesNotLinkedsDiff.AddRange(additiveMeasurements);

            //Additives de Medição por Parcela: Retorna a lista de aditivos para cada item, parcialmente finalizado
            _additiveFactory = new AdditiveMeasuredInstallmentFactory();
            var additiveMeasuredInstallments = _additiveFactory.AddAdditives(this, onlyMeasureInstallments, readjustmentDiffParam.NotCopyUserFieldsToNewItem);
            additivesNotLinkedsDiff.AddRange(additiveMeasuredInstallments);

            // The difference factory receives every readjustment additive built above, so it must
            // run after all four factories.
            var additivesLinkedsDiff = _additiveDifferenceFactory.CreateAdditivesByDiff(this, additivesNotLinkedsDiff, readjustmentDiffParam); //Retorna a lista de aditivos de diferenca, caso tenha sido solicitado, parcialmente finalizado
            additivesNotLinkedsDiff.AddRange(additivesLinkedsDiff);

            SaveAdditives(additivesNotLinkedsDiff);
            SetOnEndProcessDoc("");
        }

        /// <summary>
        /// Agrupa os aditivos criados pelo contrato do item a ser reajustado para evitar locks no banco de dados
        /// </summary>
        /// <param name="additives">Lista de aditivos a serem persistidos</param>
        public void SaveAdditives(List<ContractAdditive> additives)
        {
            int qtdTotal = additives.Count;
            int rowIndex = 0;
            foreach (var list in additives.GroupBy(c => c.ContractId))
            {
                var additiveDest = list.FirstOrDefault(c => c.IsProcessAdditiveDifference());

                // With a difference additive in the group, the customer readjustment additives and
                // the difference additive are saved in one transaction together with their links.
                // AddAdditivesDifference reads the Ids given by Add, so it must run after both
                // saves. The readjustment additives with no line set to generate a difference are
                // saved afterwards, each in its own transaction.
                if (additiveDest != null) //Caso a opção de diferenciação tenha sido marcada, irá vincular os additives parceiails
                {
                    var notLinkedsDiffCustomer = list.Where(c => c.Lines.Any(x => x.GenerateReadjustmentDiff) && c.IsProcessContractReadjustment());
                    var notLinkedsDiffProvider = list.Where(c => !c.Lines.Any(x => x.GenerateReadjustmentDiff) && c.IsProcessContractReadjustment());

                    // A failure here rolls back the customer additives, the difference additive
                    // and the links together.
                    using (TransManager transManager = TransManager.GetTrans())
                    {
                        AddAdditives(notLinkedsDiffCustomer, qtdTotal, ref rowIndex);
                        AddAdditives(new List<ContractAdditive> { additiveDest }, qtdTotal, ref rowIndex);

                        AddAdditivesDifference(additiveDest, notLinkedsDiffCustomer);

                        transManager.Complete();
                    }

                    AddAdditivesWithTransaction(notLinkedsDiffProvider, qtdTotal, ref rowIndex);
                }
                else
                {
                    AddAdditivesWithTransaction(list, qtdTotal, ref rowIndex);
                }
            }
        }

        /// <summary>
        /// Persiste os additives no banco de dados com base na lista informada
        /// </summary>
        /// <param name="additives"></param>
        /// <param name="qtdTotal"></param>
        /// <param name="rowIndex"></param>
        public void AddAdditives(IEnumerable<ContractAdditive> additives, int qtdTotal, ref int rowIndex)
        {
            foreach (ContractAdditive additive in additives)
            {
                rowIndex++;
                additive.Add();
                SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(rowIndex, qtdTotal));
            }
        }

        /// <summary>
        /// Each additive is committed on its own, so a failure leaves the earlier ones saved.
        /// </summary>
        public void AddAdditivesWithTransaction(IEnumerable<ContractAdditive> additives, int qtdTotal, ref int rowIndex)
        {
            foreach (ContractAdditive additive in additives)
            {
                rowIndex++;
                using (TransManager transManager = TransManager.GetTrans())
                {
                    additive.Add();
                    transManager.Complete();
                }

                SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(rowIndex, qtdTotal));
            }
        }

        /// <summary>
        /// Insere os aditivos na tabla de ContractAdditiveDifference de acordo com a lista de additives informada
        /// </summary>
        /// <param name="additiveDest">Aditivo de destino, onde atrelarar os demais</param>
        /// <param name="additivesLinkedsDiff">Lista de additives a serem inseridos</param>
        public void AddAdditivesDifference(ContractAdditive additiveDest, IEnumerable<ContractAdditive> additivesLinkedsDiff)
        {
            foreach (var additiveSourceDiff in additivesLinkedsDiff)
            {
                var additiveDiff = DBContractOne.CreateObject<ContractAdditiveDifference>();

                additiveDiff.AdditiveDestId = additiveDest.Id;
                additiveDiff.AdditiveSourceId = additiveSourceDiff.Id;
                additiveDiff.DifferenceTotal = additiveSourceDiff.Lines.Sum(c => c.ReadJustmentValue);

                additiveDiff.Add();
            }
        }

        /// <summary>
        /// Valida se os parametros foram informados quando necessário
        /// </summary>
        /// <param name="rows">Linhas do contrato</param>
        /// <param name="readjustmentDiffParam">Objeto com os parametros adicionais para criar aditivos por parceiro de negócio</param>
        public void ValidAdditiveDiffParams(List<ReadjustmentContractLine> rows, IReadjustmentDiffParam readjustmentDiffParam)
        {
            if (rows.Any(c => c.UseAdditiveDiffToCustomer())) readjustmentDiffParam.ValidCustomerParams();
            if (rows.Any(c => c.UseAdditiveDiffToProvider())) readjustmentDiffParam.ValidProviderParams();
        }

        public void ValidNewBirthdayDate(ReadjustmentContractLine row)
        {
            if (!Verify.IsValidDate(row.NewBirthdayDate)) throw new Exception("Informe a nova data de aniversário para o item [{0}] - [{1}], linha com código [{2}] do contrato [{3}].".i18n(row.ItemCode, row.ItemName, row.Id, row.ContractId));
        }
        public void ValidNewDueDateBase(ReadjustmentContractLine row)
        {
            if (!Verify.IsValidDate(row.NewDueDateBase)) throw new Exception("Informe a nova data de vencimento para o item [{0}] - [{1}], linha com código [{2}] do contrato [{3}].".i18n(row.ItemCode, row.ItemName, row.Id, row.ContractId));
        }

        /// <summary>
        /// Método responsável por aplicar as datas do reajuste e recalcular a quantidade de parcelas
        /// </summary>
        /// <param name="readjustmentParams">Parâmetros do reajuste</param>
        /// <param name="lines">Lista de reajustes</param>
        public void SetDatesAndRound(ReadjustmentParams readjustmentParams, List<ReadjustmentContractLine> lines)
        {
            foreach (ReadjustmentContractLine row in lines)
            {
                if (row.IsBillingByLineValue()) //Caso o tipo de faturamento seja recorrente, reajustar as datas
                {
                    if (Verify.IsValidDate(readjustmentParams.NewDueDateBase)) row.NewDueDateBase = readjustmentParams.NewDueDateBase;
                    if (Verify.IsValidDate(readjustmentParams.NewDateBillingBase)) row.NewDateBillingBase = readjustmentParams.NewDateBillingBase;
                    if (!DateTime.MinValue.Equals(readjustmentParams.NewReferenceDate) && Verify.IsValidDate(readjustmentParams.NewReferenceDate)) row.NewReferenceDate = readjustmentParams.NewReferenceDate;
                    // The apportionment is kept only on customer recurring lines, whatever the
                    // parameter says.
                    row.KeepApportionmentConfig = readjustmentParams.KeepApportionmentConfig && row.IsLineFromCustomerRecurrent();
                }
                if (Verify.IsValidDate(readjustmentParams.NewBirthdayDate)) row.NewBirthdayDate = readjustmentParams.NewBirthdayDate;
                ChangeNewInstallmentTotal(row);
            }
        }

        /// <summary>
        /// Insere o rateio caso a opção seja marcada
        /// </summary>
        public void AddAdditiveApportionment(ContractAdditive additive, ContractAdditiveLine additiveLine, bool keepApportionmentConfig)
        {
            if (keepApportionmentConfig) _additiveAppServ.AddAdditiveApportionments(additive, additiveLine);
            else AddAdditiveApportionment(additive, additiveLine);
        }

        /// <summary>
        /// A stored base day of zero means no fixed day, so the computed dates keep the day that
        /// GetNextDate produced. The birthday date follows DueDateBaseDay, not its own day.
        /// </summary>
        private void SetBaseDays(ReadjustmentContractLine line)
        {
            if (decimal.Zero.Equals(line.DueDateBaseDay) == false)
            {
                SetNewDueDateBaseDay(line);
                SetNewBirthdayDateDay(line);
            }
            if (decimal.Zero.Equals(line.DateBillingBaseDay) == false) SetNewDateBillingBaseDay(line);
        }

        /// <summary>
        /// Forces the stored base day into the new month, clamped to its length. Example: day 31 in
        /// April becomes 30, and in a non-leap February becomes 28.
        /// </summary>
        private void SetNewDueDateBaseDay(ReadjustmentContractLine line)
        {
            var daysInMonth = DateTime.DaysInMonth(line.NewDueDateBase.Year, line.NewDueDateBase.Month);
            var day = line.DueDateBaseDay > daysInMonth ? daysInMonth : line.DueDateBaseDay;
            line.NewDueDateBase = new DateTime(line.NewDueDateBase.Year, line.NewDueDateBase.Month, day);
        }

        private void SetNewBirthdayDateDay(ReadjustmentContractLine line)
        {
            var daysInMonth = DateTime.DaysInMonth(line.NewBirthdayDate.Year, line.NewBirthdayDate.Month);
            var day = line.DueDateBaseDay > daysInMonth ? daysInMonth : line.DueDateBaseDay;
            line.NewBirthdayDate = new DateTime(line.NewBirthdayDate.Year, line.NewBirthdayDate.Month, day);
        }

        private void SetNewDateBillingBaseDay(ReadjustmentContractLine line)
        {
            var daysInMonth = DateTime.DaysInMonth(line.NewDateBillingBase.Year, line.NewDateBillingBase.Month);
            var day = line.DateBillingBaseDay > daysInMonth ? daysInMonth : line.DateBillingBaseDay;
            line.NewDateBillingBase = new DateTime(line.NewDateBillingBase.Year, line.NewDateBillingBase.Month, day);
        }

        #endregion

        #region Processamento do reajuste de redistribuição

        /// <summary>
        /// Start and end always report 0 and 100. Nothing is raised when no handler is attached.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
        }

        /// <summary>
        /// Define e invoca o evento OnProcessDoc com o percentual informado
        /// </summary>
        /// <param name="percent">Percentual de progresso do processamento</param>
        /// <param name="showProgressBar">Mostrar o processamento da barra?</param>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
        }

        #endregion

    }
}
