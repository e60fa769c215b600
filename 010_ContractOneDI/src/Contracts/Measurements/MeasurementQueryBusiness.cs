/*
 * Builds and runs database queries for contract measurements, and holds the checks and
 * cancellation steps that follow from a measurement's state. The listing query is built once in
 * GetTableQuery and shared by GetAll and GetAllColumns; the active Setting decides which joins and
 * filters it gets. The validation methods each look up related measurements through
 * GetMeasurementWithLineGuaranteed or GetMeasurementGenerateToOwner and throw a localized
 * exception on the first conflict. CancelDocLinkedInMeasurement picks a cancel path from the
 * measurement's state, and each path loads the linked apportionment or billing before handing it
 * to ServiceBilling. ThereIsInvoiceNotCanceled follows a sales order through its invoice lines to
 * decide whether provisioned measurements may be cancelled.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.Approvals;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ConvertExtentions = Obberel.Framework.ConvertExtentions;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementQueryBusiness
    {
        /// <summary>
        /// Builds the measurement listing query with measurements as T0, contracts as T1 and
        /// undertaking users as T2. A contractId or pStatusId of 0 adds no filter for that value.
        /// pUserName is used only when the project or classification restriction settings are on.
        /// The query is returned without being run, so callers can add more columns first. Rows are
        /// ordered by measurement id, newest first.
        /// </summary>
        private static TableQuery GetTableQuery(int contractId, int pStatusId, string pUserName, 
            IClassificationService classificationService, string searchValue = null)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            var msrsQuery = new TableQuery(measurement, true, "T0");
            msrsQuery.Distinct = true;

            var contarct = DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contarct, false, "T1");

            var undertaking = DBContractOne.CreateObject<UndertakingUser>();
            var undertakingQuery = new TableQuery(undertaking, false, "T2");

            var setting = Setting.GetSetting();

            // The approval status column is added only when the approval process is enabled, so
            // the column list differs with this setting.
            if (setting.UseDocumentApprovalProcess)
            {
                TableAdapterField fields = MeasurementQueryService.GetFieldStatusApprovalDocument();
                msrsQuery.Fields.Add(fields); 
            }

            msrsQuery.Fields.Add(contarct.Collumns[Contract.FieldsName.CompanyId]);
            msrsQuery.Fields.AddRange(MeasurementQueryService.GetMsrFields());

            // Links each measurement to its contract by matching the measurement's contract id to
            // the contract id column.
            var joinContract =
                new Join(contractQuery, new WhereCollection(
                    new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId])
                    {
                        Value1Column = new QueryParam(contarct.Collumns[Contract.FieldsName.Id])
                    }));

            msrsQuery.Joins.Add(joinContract);

            // The undertaking join is added only under this setting. The user name filter below
            // checks the same flag, so T2 is filtered only when it has actually been joined.
            if (setting.RestrictContractByProject)
            {
                var joinUndertaking = new Join(undertakingQuery, new WhereCollection(
                        new QueryParam(contarct.Collumns[Contract.FieldsName.ProjectId])
                        {
                            Value1Column = new QueryParam(undertaking.Collumns[UndertakingUser.FieldsName.PrjCode])
                        }));

                msrsQuery.Joins.Add(joinUndertaking);
            }

            if (pStatusId != 0)
                msrsQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], pStatusId));

            if(setting.RestrictContractByProject)
                msrsQuery.Where.Add(new QueryParam(undertaking.Collumns[UndertakingUser.FieldsName.UserName], pUserName));

            if (contractId != 0)
                msrsQuery.Where.Add(new QueryParam(contarct.Collumns[Contract.FieldsName.Id], contractId));

            // Free-text search is added as a separate condition group so that its Or conditions do
            // not loosen the other filters.
            if (!string.IsNullOrEmpty(searchValue))
                msrsQuery.Wheres.Add(GetSearchWheres(measurement, contarct, searchValue));

            // The classification service receives the contract table and user name so it can add
            // its own access restriction to this query.
            if (setting.RestrictMeasurementByClassification)
                classificationService.AddJoinRestrictAccessByClassification(msrsQuery, contarct, pUserName);

            msrsQuery.OrderBy.Add(new OrderBy(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]), eOrder.Descending));

            return msrsQuery;
        }

        /// <summary>
        /// Builds one group of search conditions that match if any of several contract text fields
        /// contain the value. Numeric input can also match contract or measurement ids exactly. For
        /// example, "123" adds contract id = 123 and measurement id = 123 to the text matches,
        /// while "abc" only searches the text fields.
        /// </summary>
        private static WhereCollection GetSearchWheres(Measurement measurement, Contract contract, string searchValue)
        {
            var wheres = new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Contains, searchValue),
            };

            if(int.TryParse(searchValue, out var number))
            {
                wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], number));
                wheres.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id], number));
            }

            // The group is joined to the rest of the query with And, and each condition inside it
            // is joined to the others with Or.
            wheres.Relation = eRelationship.And;
            wheres.ForEach(c => c.Relationship = eRelationship.Or);

            return wheres;
        }

        /// <summary>
        /// Builds the listing query only to read its field list; the query is never run, so the -1
        /// contract id and the None status have no effect on the columns.
        /// </summary>
        public TableAdapterFieldCollection GetAllColumns(IClassificationService classificationService) => 
            GetTableQuery(-1, ConvertExtentions.To<int>(MeasurementStatusEnum.None), string.Empty, classificationService).Fields;

        /// <summary>
        /// Runs the listing query after adding cost center columns and header user fields. These
        /// extra columns are appended to the query from GetTableQuery, so they come after its base
        /// fields.
        /// </summary>
        public DataTable GetAll(int contractID,
            MeasurementStatusEnum pStatus, string pUserName,
            IClassificationService classificationService, DimensionService dimensionService, 
            string searchValue = null)
        {
            TableQuery msrQuery = GetTableQuery(contractID, ConvertExtentions.To<int>(pStatus), pUserName, 
                classificationService, searchValue);

            // This must stay the same as the alias given to the contract query in GetTableQuery,
            // because the cost center fields are attached to that table.
            var tableNameContract = "T1";

            dimensionService.AddFieldsCenterCost(msrQuery, tableNameContract);

            var userFieldHelper = new UserFieldHelper();

            userFieldHelper.AddUserFieldsColumns(
                msrQuery, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header);

            return DBContractOne.CreateObject<Measurement>().GetData(msrQuery);
        }

        /// <summary>
        /// Returns a query, without running it, over documents of the given type for the
        /// measurement's card code and pay total. The query also filters on the cancel flag and on
        /// the measure id user field.
        /// </summary>
        public static TableQuery GetSalesInvoice(string companyDb, Measurement measurement, eDocumentObjectType documentObjectType)
        {
            var invoice = new Document(companyDb, documentObjectType);

            var invoiceQuery = new TableQuery(invoice, false);
            var nIndicator = LanguageExtension.i18n("N");
            var fieldMeasure = new TableAdapterField("U_MeasureId", LanguageExtension.i18n("Nº da Medição"), DbType.Int32);
            // The measure id user field is registered in the document's columns first, because the
            // filter below looks it up by name.
            invoice.Collumns.Add(fieldMeasure);
            invoiceQuery.Where.Add(new QueryParam(invoice.Collumns[Document.FieldsName.CANCELED], nIndicator));
            invoiceQuery.Where.Add(new QueryParam(invoice.Collumns["U_MeasureId"], eCondition.GreaterThan));
            invoiceQuery.Where.Add(new QueryParam(invoice.Collumns[Document.FieldsName.CardCode],measurement.CardCode));
            invoiceQuery.Where.Add(new QueryParam(invoice.Collumns[Document.FieldsName.DocTotal],measurement.PayTotal));

            return invoiceQuery;

        }

        /// <summary>
        /// Loads a contract's down payments whose status is pending approval, pending correction or
        /// approved. Other statuses are left out.
        /// </summary>
        public static List<ContractDownPayment> GetContractDownPaymentsOpened(int contractId)
        {
            var downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            var downQuery = new TableQuery(downPayment);

            var statuses = new List<ContractStatusEnum>() 
            { 
                ContractStatusEnum.PendingApproval, 
                ContractStatusEnum.PendingCorrection, 
                ContractStatusEnum.Approved 
            };

            downQuery.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.ContractId], contractId));
            downQuery.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.StatusId], eCondition.OneOf, statuses));

            return downPayment.FillCollection<ContractDownPayment>(downQuery);
        }

        /// <summary>
        /// Finds another measurement, excluding measurementId itself, whose lines have guaranteed
        /// records that refer to the given measurement line. Only measurements with payment
        /// provisioned or billing allowed status count. Joins go measurement to line (T1) to
        /// guaranteed record (T2). Returns the first match or null.
        /// </summary>
        public Measurement GetMeasurementWithLineGuaranteed(int measurementLineId, int measurementId)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            var msrLine = DBContractOne.CreateObject<MeasurementLine>();
            var msrGuaranteed = DBContractOne.CreateObject<MeasurementLineGuaranteed>();

            var query = new TableQuery(measurement, combineObjects:true, "T0");
            var queryMsrLine = new TableQuery(msrLine, false, "T1");
            var queryMsrGuaranteed = new TableQuery(msrGuaranteed, false, "T2");


            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);

            query.Joins.Add(new Join(queryMsrLine, 
                new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
                {
                    Value1Column = new QueryParam(msrLine.Collumns[MeasurementLine.FieldsName.MeasurementId])
                })));

            query.Joins.Add(new Join(queryMsrGuaranteed, 
                new WhereCollection(new QueryParam(msrLine.Collumns[MeasurementLine.FieldsName.Id])
                {
                    Value1Column = new QueryParam(msrGuaranteed.Collumns[MeasurementLineGuaranteed.FieldsName.MeasurementLineId])
                })));

            query.Where.Add(new QueryParam(msrGuaranteed.Collumns[MeasurementLineGuaranteed.FieldsName.MeasurementLineRefId], measurementLineId));
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id], eCondition.NotEquals, measurementId));
            
            // The second status condition is marked Or, so the group accepts either status while
            // still being combined with the other filters.
            query.Wheres.Add(new WhereCollection()
            { 
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PaymentProvisioned),
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed) 
                    { Relationship = eRelationship.Or }
            });

            return measurement.FillCollection<Measurement>(query).FirstOrDefault();
        }

        /// <summary>
        /// Finds the measurement that owns the given line, but only if that measurement is payment
        /// provisioned or billing allowed; otherwise it returns null.
        /// </summary>
        public Measurement GetMeasurementGenerateToOwner(int measurementLineId)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            var msrLine = DBContractOne.CreateObject<MeasurementLine>();

            var query = new TableQuery(measurement, combineObjects:true, "T0");
            var queryMsrLine = new TableQuery(msrLine, false, "T1");

            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);
            query.Joins.Add(new Join(queryMsrLine, 
                new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
                {
                    Value1Column = new QueryParam(msrLine.Collumns[MeasurementLine.FieldsName.MeasurementId])
                })));

            query.Where.Add(new QueryParam(msrLine.Collumns[MeasurementLine.FieldsName.Id], measurementLineId));

            query.Wheres.Add(new WhereCollection()
            { 
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PaymentProvisioned),
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed) 
                    { Relationship = eRelationship.Or }
            });

            return measurement.FillCollection<Measurement>(query).FirstOrDefault();
        }

        /// <summary>
        /// Blocks cancellation when a guaranteed line, or a line linked to the minimum value
        /// calculation, has been counted in another measurement's billing. The error names the
        /// first line found and that other measurement's id.
        /// </summary>
        public void ValidIfHasLineGuaranteed(Measurement measurement)
        {
            // The title shown in the error depends on whether the measurement is provisioning
            // payment. The same choice is repeated in the other validation methods.
            string textForTitle = measurement.IsProvisioningPayment() ? LanguageExtension.i18n("Fatura") : LanguageExtension.i18n("pré-fatura");

            var lines = measurement.Lines.Where(c => c.IsGuaranteedStatus() || c.IsLinkedAtCalculationMinimumValue());

            foreach (var line in lines)
            {
                var hasAllowedToBilled = GetMeasurementWithLineGuaranteed(line.Id, line.MeasurementId);

                if (hasAllowedToBilled != null)
                    throw new Exception(
                        LanguageExtension.i18n("Não é possível cancelar {0}.{1}O valor do item [{2}]-[{3}] garantido foi considerado " +
                        "para cálculo do faturamento da medição Nº [{4}].",
                        textForTitle, Environment.NewLine, line.ItemCode, line.ItemName, hasAllowedToBilled.Id));
            }
        }

        /// <summary>
        /// For lines with report calculation type, this loads their guaranteed records and takes
        /// the first owner-type one. It throws if the owner line it refers to belongs to a
        /// measurement that is already provisioned or allowed for billing. Lines with no owner-type
        /// record are skipped.
        /// </summary>
        public void ValidIfHasMeasurementGuaranteedToOwner(Measurement measurement)
        {
            string textForTitle = measurement.IsProvisioningPayment() ? LanguageExtension.i18n("Fatura") : LanguageExtension.i18n("pré-fatura");

            var lines = measurement.Lines.Where(c => c.IsCalculationTypeReport());

            foreach (var line in lines)
            {
                line.FillGuaranteeds();

                var gtd = line.Guaranteeds.FirstOrDefault(c => c.IsTypeOwner());

                // Lines without an owner guarantee have nothing generated for the owner, so there
                // is nothing to check.
                if (gtd == null) continue;

                var hasMsrGenerateToOwner = GetMeasurementGenerateToOwner(gtd.MeasurementLineRefOwnerId);

                if (hasMsrGenerateToOwner != null)
                {
                    var msrApp = GetMsrApportionmentByMeasurementId(hasMsrGenerateToOwner.Id);
                    // The label depends on whether the owner measurement's apportionment has an
                    // approval pending. It is shown together with that apportionment's sales order
                    // entry.
                    var statusApp = msrApp.CheckApproval() ? LanguageExtension.i18n("Esboço") : LanguageExtension.i18n("Pré-fatura");

                    throw new Exception(
                        LanguageExtension.i18n("Não é possível cancelar {0}.{1}O item [{2}]-[{3}] garantido foi considerado na geração da medição Nº [{4}] " +
                        "para o proprietário do contrato.{1}{5}:[{6}]",
                        textForTitle, Environment.NewLine, line.ItemCode, line.ItemName, hasMsrGenerateToOwner.Id, 
                        statusApp, msrApp.SalesOrderDocEntry));
                }
            }
        }
        /// <summary>
        /// Same check as the previous method, but for lines with expression calculation type. The
        /// owner line is found through the line's measurement negotiation, which
        /// FillMeasurementOwner must load first.
        /// </summary>
        public void ValidIfHasMeasurementToOwner(Measurement measurement)
        {
            string textForTitle = measurement.IsProvisioningPayment() ? LanguageExtension.i18n("Fatura") : LanguageExtension.i18n("pré-fatura");

            var lines = measurement.Lines.Where(c => c.IsCalculationTypeExpression());

            foreach (var line in lines)
            {
                line.FillMeasurementOwner();

                var negotiation = line.MeasurementNegotiation;

                if (negotiation == null) continue;

                var hasMsrGenerateToOwner = GetMeasurementGenerateToOwner(negotiation.MeasurementLineToOwnerId);

                if (hasMsrGenerateToOwner != null)
                {
                    var msrApp = GetMsrApportionmentByMeasurementId(hasMsrGenerateToOwner.Id);
                    var statusApp = msrApp.CheckApproval() ? LanguageExtension.i18n("Esboço") : LanguageExtension.i18n("Pré-fatura");

                    throw new Exception(
                        LanguageExtension.i18n("Não é possível cancelar {0}.{1}O item [{2}]-[{3}] foi considerado na geração da medição Nº [{4}] " +
                        "para o proprietário do contrato.{1}{5}: [{6}]",
                        textForTitle, Environment.NewLine, line.ItemCode, line.ItemName, hasMsrGenerateToOwner.Id, 
                        statusApp, msrApp.SalesOrderDocEntry));

                }
            }
        }

        /// <summary>
        /// Blocks cancellation when the contract, or any contract line used by the measurement, has
        /// been terminated. The contract-level check runs before any line lookup.
        /// </summary>
        public void ValidContractLineStatus(Measurement measurement)
        {
            var contractQuery = new ContractQuery();
            var contract = contractQuery.GetContractById(measurement.ContractId);

            // Grouping by contract line means each contract line is loaded only once. For example,
            // five measurement lines spread over two contract lines cause two lookups.
            var groupLines = measurement.Lines
                .GroupBy(c => c.ContractLineId);

            if (contract.IsDisagreement())
                throw new Exception(LanguageExtension.i18n("Não é possível realizar o cancelamento. O contrato [{0}] foi distratado.", measurement.ContractId));

            foreach(var lines in groupLines)
            {
                var line = lines.FirstOrDefault();
                var contractLine = contractQuery.GetContractLineById(line.ContractLineId);

                if (contractLine.IsDisagreementTotalOrConclusion())
                    throw new Exception(LanguageExtension.i18n("Não é possível realizar o cancelamento. Uma das linhas do contrato [{0}] vinculada a medição foi distratada.", measurement.ContractId));
            }
        }

        /// <summary>
        /// Chooses how to cancel based on the measurement state, checked in this order. A
        /// measurement allowed for billing that is waiting for its sales order is cancelled
        /// directly and nothing else runs. Otherwise it cancels the allowed apportionment, the
        /// partially released apportionment, or, for provisioned payments, the billing or the
        /// directly billed apportionment. If no state matches, nothing is cancelled.
        /// </summary>
        public void CancelDocLinkedInMeasurement(Measurement measurement, string u_TX_Just)
        {
            // This must come before the plain allowed-to-billing branch below, which would
            // otherwise cancel the apportionment instead.
            if (measurement.IsAllowedToBilling() && measurement.IsWaitingAllowSalesOrder())
            {
                measurement.Cancel(false);
                return;
            }

            if (measurement.IsAllowedToBilling())
                CancelMeasurementApportionmentAllowed(measurement);
            else if (measurement.IsPartiallyReleased())
                CancelMeasurementApportionmentWaitingRelease(measurement);
            else if (measurement.IsProvisioningPayment())
            {
                // A provisioned billing linked through the apportionment is cancelled as a
                // billing. Without one, the measurement is treated as billed in the ERP and goes
                // through the invoice check.
                var billing = GetBillingByMsrId(measurement.Id);

                if (billing == null)
                    CancelMeasurementApportionmenBilledOnSap(measurement);
                else
                    CancelBilling(measurement, billing, u_TX_Just);
            }
        }

        /// <summary>
        /// Copies the measurement's default cancel reason and the justification onto the billing
        /// before passing it to ServiceBilling as a single-item list.
        /// </summary>
        public void CancelBilling(Measurement measurement, Billing billing, string u_TX_Just)
        {
            ServiceBilling serviceBilling = new ServiceBilling();
            billing.DefaultReasonIdToCancelInMemory = measurement.DefaultReasonToCancel;
            billing.U_TX_Just = u_TX_Just;

            serviceBilling.CancelBilling(new List<Billings.Interfaces.ICancelable>() { billing }, false);
        }

        /// <summary>
        /// Sets the default cancel reason and loads the apportionment's lines before cancelling it
        /// through ServiceBilling.
        /// </summary>
        public void CancelMeasurementApportionment(Measurement measurement, MeasurementApportionment msrApp)
        {
            ServiceBilling serviceBilling = new ServiceBilling();

            msrApp.DefaultReasonIdToCancelInMemory = measurement.DefaultReasonToCancel;
            msrApp.FillLines();

            serviceBilling.CancelBilling(new List<Billings.Interfaces.ICancelable>() { msrApp }, false);
        }

        /// <summary>
        /// Throws if the measurement has no apportionment with billing allowed status; otherwise it
        /// cancels that apportionment.
        /// </summary>
        public void CancelMeasurementApportionmentAllowed(Measurement measurement)
        {
            var msrApp = GetMsrApportionmentByMsrId(measurement.Id, MeasurementApportionmentStatusEnum.BillingAllowed) ??
                throw new Exception(LanguageExtension.i18n("Não encontrado rateio de medição com status liberado para faturamento referente a medição Nº [{0}]", measurement.Id));

            CancelMeasurementApportionment(measurement, msrApp);
        }

        /// <summary>
        /// Throws if the measurement has no apportionment waiting for release; otherwise it cancels
        /// that apportionment.
        /// </summary>
        public void CancelMeasurementApportionmentWaitingRelease(Measurement measurement)
        {
            var msrApp = GetMsrApportionmentByMsrId(measurement.Id, MeasurementApportionmentStatusEnum.WaitingRelease)
                 ?? throw new Exception(LanguageExtension.i18n("Não encontrado rateio de medição com status aguardando liberação referente a medição Nº [{0}]", measurement.Id));

            CancelMeasurementApportionment(measurement, msrApp);
        }

        /// <summary>
        /// Cancels the apportionment of a provisioned measurement, but only when no uncancelled
        /// invoice exists for its sales order. Measurements that are not provisioning payment
        /// return without doing anything.
        /// </summary>
        public void CancelMeasurementApportionmenBilledOnSap(Measurement measurement)
        {
            if (!measurement.IsProvisioningPayment())
                return;

            var msrApp = GetMsrApportionmentByMeasurementId(measurement.Id) ??
                throw new Exception(LanguageExtension.i18n("Não encontrado rateio de medição referente a medição Nº [{0}]", measurement.Id));

            var thereInvoice = ThereIsInvoiceNotCanceled(msrApp.SalesOrderDocEntry);

            if (thereInvoice)
                throw new Exception(LanguageExtension.i18n("Não é possível cancelar medição faturada pelo sap. Existe nota fiscal não cancelada vinculada ao pedido da medição."));

            CancelMeasurementApportionment(measurement, msrApp);
        }

        /// <summary>
        /// Returns the first apportionment of the measurement whatever its status, or null when
        /// there is none.
        /// </summary>
        private MeasurementApportionment GetMsrApportionmentByMeasurementId(int msrId)
        {
            var msrApp = DBContractOne.CreateObject<MeasurementApportionment>();

            var query = new TableQuery(msrApp);

            query.Where.Add(new QueryParam(msrApp.Collumns[MeasurementApportionment.FieldsName.MeasurementId], msrId));

            return msrApp.FillCollection<MeasurementApportionment>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first apportionment of the measurement. It is filtered by status unless the
        /// status is None, in which case any status matches.
        /// </summary>
        public MeasurementApportionment GetMsrApportionmentByMsrId(int measurementId,
            MeasurementApportionmentStatusEnum msrApportionmentStatus)
        {
            var msrApp = DBContractOne.CreateObject<MeasurementApportionment>();
            var query = new TableQuery(msrApp);

            query.Where.Add(new QueryParam(msrApp.Collumns[MeasurementApportionment.FieldsName.MeasurementId], measurementId));

            if (msrApportionmentStatus != MeasurementApportionmentStatusEnum.None)
                query.Where.Add(
                    new QueryParam(msrApp.Collumns[MeasurementApportionment.FieldsName.StatusId], msrApportionmentStatus));

            return msrApp.FillCollection<MeasurementApportionment>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns the payment-provisioned billing that an apportionment of this measurement points
        /// to, or null. The billing is joined to the apportionment through the apportionment's
        /// billing id.
        /// </summary>
        public Billing GetBillingByMsrId(int measurementId)
        {
            var billing = DBContractOne.CreateObject<Billing>();
            var msrApp = DBContractOne.CreateObject<MeasurementApportionment>();

            var query = new TableQuery(billing, true, "T0");
            var queryMsrApp = new TableQuery(msrApp, false, "T1");

            query.Joins.Add(
                new Join(queryMsrApp, new WhereCollection(
                    new QueryParam(billing.Collumns[Billing.FieldsName.Id])
                    {
                        Value1Column = new QueryParam(msrApp.Collumns[MeasurementApportionment.FieldsName.BillingId])
                    })));

            query.Where.Add(new QueryParam(msrApp.Collumns[MeasurementApportionment.FieldsName.MeasurementId], measurementId));
            query.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.BillingStatusId], BillingStatusEnum.PaymentProvisioned));

            var data = billing.FillCollection<Billing>(query).FirstOrDefault();

            return data;
        }

        /// <summary>
        /// Follows a sales order to its invoices: the order header (T0) goes to order lines whose
        /// target is an invoice (T1), then to invoice lines based on those order lines (T2), then
        /// to the invoice headers (T3). Only the invoice cancel flag is selected.
        /// </summary>
        public bool ThereIsInvoiceNotCanceled(int docEntry)
        {
            // The company database comes from the shared connection, so all four documents are
            // read from the current company.
            var companyDB = Connection.Instance.ConnectionParameter.CompanyDb;

            var order = new Document(companyDB, eDocumentObjectType.Order);
            var orderLine = new Line(companyDB, eDocumentObjectType.Order);

            var invoiceLine = new Line(companyDB, eDocumentObjectType.Invoice);
            var invoiceDoc = new Document(companyDB, eDocumentObjectType.Invoice);

            var queryOrder = new TableQuery(order, false, "T0");
            var queryOrderLine = new TableQuery(orderLine, false, "T1");
            var queryInvoiceLine = new TableQuery(invoiceLine, false, "T2");
            var queryInvoice = new TableQuery(invoiceDoc, false, "T3");

            // The alias is set before the field is added, so the selected cancel flag fills the
            // StringColumn property of each TableAdapterString row.
            invoiceDoc.Collumns[Document.FieldsName.CANCELED].Alias = TableAdapterString.FieldsName.StringColumn;
            queryOrder.Fields.Add(invoiceDoc.Collumns[Document.FieldsName.CANCELED]);
            
            queryOrder.Joins.Add(new Join(queryOrderLine, new WhereCollection()
            { 
                new QueryParam(order.Collumns[Document.FieldsName.DocEntry])
                { 
                    Value1Column = new QueryParam(orderLine.Collumns[Line.FieldsName.DocEntry]) 
                },
                new QueryParam(orderLine.Collumns[Line.FieldsName.TargetType], eDocumentObjectType.Invoice)
            }));

            queryOrder.Joins.Add(new Join(queryInvoiceLine, new WhereCollection()
            { 
                new QueryParam(orderLine.Collumns[Line.FieldsName.DocEntry])
                {
                    // Invoice lines are matched on base entry and base line together with base
                    // type Order, which ties each invoice line to one specific order line.
                    Value1Column = new QueryParam(invoiceLine.Collumns[Line.FieldsName.BaseEntry])
                },
                new QueryParam(orderLine.Collumns[Line.FieldsName.LineNum])
                {
                    Value1Column = new QueryParam(invoiceLine.Collumns[Line.FieldsName.BaseLine])
                },
                new QueryParam(invoiceLine.Collumns[Line.FieldsName.BaseType], eDocumentObjectType.Order)
            }));

            queryOrder.Joins.Add(new Join(queryInvoice, new WhereCollection()
            { 
                new QueryParam(invoiceLine.Collumns[Line.FieldsName.DocEntry])
                {
                    Value1Column = new QueryParam(invoiceDoc.Collumns[Document.FieldsName.DocEntry])
                }
            }));

            queryOrder.Where.Add(new QueryParam(order.Collumns[Document.FieldsName.DocEntry], docEntry));

            var adapters = order.FillCollection<TableAdapterString>(queryOrder);

            // Returns true when at least one linked invoice row has its cancel flag set to "N". It
            // returns false when the order has no linked invoices.
            return adapters.Any() && adapters.Any(c => c.StringColumn == "N");
        }
    }
}
