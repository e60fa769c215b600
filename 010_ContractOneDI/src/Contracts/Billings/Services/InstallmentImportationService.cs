/*
 * Imports edited values from a spreadsheet DataTable into the existing installments of one
 * installment-billed sale contract line. It also provides the blank template and the sheet's
 * column list. ImportInstallments loads the contract and line and checks preconditions, then walks
 * every row inside one transaction. For each row it fetches the installment by Id, validates it,
 * overwrites it from the row and saves it; a row that throws is recorded as not imported with its
 * message instead. After the loop, a closed installment among the rows or a total mismatch throws
 * before the transaction completes, and start, per-row and end events report progress throughout.
 */
using System.Data;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DI.Properties;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Billings.Services;

public class InstallmentImportationService : IInstallmentImportationService
{
    private readonly IPercentageCalculator _percentageCalculator;
    private readonly ISpreadSheetValidations _spreadSheetValidations;
    private readonly IDirectoryHelper _directoryHelper;
    public event OnProcessDocumentsHandle? OnProcessDoc;
    public event OnProcessDocumentsHandle? OnStartProcessDoc;
    public event OnProcessDocumentsHandle? OnEndProcessDoc;

    public InstallmentImportationService(IPercentageCalculator percentageCalculator, ISpreadSheetValidations spreadSheetValidations,
        IDirectoryHelper directoryHelper)
    {
        _percentageCalculator = percentageCalculator;
        _spreadSheetValidations = spreadSheetValidations;
        _directoryHelper = directoryHelper;
    }

    /// <summary>
    /// Reset to new empty lists on each ImportInstallments call with a non-null table; saved rows
    /// land here, failing rows in InstallmentsNotImported with their error text.
    /// </summary>
    public List<Installment>? InstallmentsImported { get; set; }
    public List<InstallmentNotImported>? InstallmentsNotImported { get; set; }

    /// <summary>
    /// False both when no import has run (the list is null) and when the last import had no failing
    /// rows.
    /// </summary>
    public bool HasInstallmentsNotImported => InstallmentsNotImported?.Any() == true;

    /// <summary>
    /// Column names of the sheet in template order; a new list is built on each get, so a caller
    /// may change the returned list without affecting later reads.
    /// </summary>
    public List<string> InstallmentColumns
    {
        get
        {
            return new List<string>
            {
                Installment.FieldsName.Id,
                Installment.FieldsName.Sequence,
                Installment.FieldsName.DueDate,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal,
                Installment.FieldsName.DocTotal,
                Installment.FieldsName.Discount,
                Installment.FieldsName.DiscountContractInstallment
            };
        }
    }

    public void SaveSheetInDirectory(string targetPath)
    {
        // The base name is localized before the extension is added, so the saved template's file
        // name follows the current language while its content is the embedded Planilha_de_Parcelas
        // resource.
        var fileName = "Planilha de parcelas".i18n();
        var filePath = fileName + ".xlsx";
        _directoryHelper.SaveFileInDirectory(targetPath, filePath, Resources.Planilha_de_Parcelas);
    }

    public void ImportInstallments(DataTable dataTable, int contractId, int contractLineId)
    {
        // A null table returns before the result lists are reset, so the lists from the previous
        // import stay as they were.
        if (dataTable == null) return;

        InstallmentsImported = new List<Installment>();
        InstallmentsNotImported = new List<InstallmentNotImported>();

        // ===== VALIDAÇÕES INICIAIS =====
        var contract = DBContractOne.GetByKey<Contract>(contractId, "Contrato")!;
        // The line must belong to the loaded contract; an unknown line Id throws before any row is
        // read or any transaction is opened.
        var contractLine = contract.Lines.FirstOrDefault(l => l.Id == contractLineId);
        if (contractLine == null)
            throw new Exception(($"Linha do contrato com Id {contractLineId} não encontrada").i18n());

        // Read once before any row is applied and used as the baseline for the total-sum check
        // after the loop.
        var allInstallments = contractLine.GetInstallments();
        ValidateImportPreconditions(dataTable, contract, contractLine, allInstallments);

        // Every row update shares this transaction; an exception thrown after the loop skips
        // trans.Complete and the end event.
        using (var trans = TransManager.GetTrans())
        {
            SetOnStartProcessDoc("Processando parcelas...".i18n());
            ProcessInstallments(dataTable, contractId, contractLineId, contractLine, contract, allInstallments);
            trans.Complete();
            SetOnEndProcessDoc();
        }
    }

    private void ValidateImportPreconditions(DataTable dataTable, Contract contract, ContractLine contractLine, List<Installment> allInstallments)
    {
        // Validação de faturamento parcelado
        if (!contract.IsConstumerContract())
            throw new Exception("A importação de parcelas só é permitida para Contratos de Venda.".i18n());

        if (contractLine.BillingTypeEnum != BillingTypeEnum.Installment)
            throw new Exception("A importação de parcelas só é permitida para linhas de contrato com faturamento 'Parcelado'.".i18n());
    }

    private void ProcessInstallments(DataTable dataTable, int contractId, int contractLineId, ContractLine contractLine,
        Contract contract, List<Installment> allInstallments)
    {
        var totalRows = dataTable.Rows.Count;
        // Collects the DocTotal of every row whose value converts, including rows that later fail
        // validation, so the final sum covers the whole sheet.
        var updatingInstallment = new List<decimal>();
        var installment = new Installment();
        // Every installment found by Id is kept, so the closed-status check can run once after all
        // rows.
        var closedInstallments = new List<Installment>();

        foreach (DataRow row in dataTable.Rows)
        {
            // 1-based position of the row, used only to compute the progress percentage.
            var rowIndex = dataTable.Rows.IndexOf(row) + 1;
            var progressPercentage = _percentageCalculator.CalcPercentageProcess(rowIndex, totalRows);

            try
            {
                // Captured before the lookup; a DocTotal that cannot convert throws here, and the
                // row is reported as not imported without adding to the sum.
                updatingInstallment.Add(row[Installment.FieldsName.DocTotal].To<decimal>());

                // BUSCA a parcela existente primeiro
                int installmentId = row[Installment.FieldsName.Id].To<int>();
                // An Id with no record still yields null here, and ValidateInstallment turns that
                // into a not-found error for this row only.
                installment = DBContractOne.GetByKey<Installment>(installmentId, "Parcela")!;

                if (installment != null)
                    closedInstallments.Add(installment);

                // ATUALIZA a parcela existente com os dados do Excel
                installment = UpdateInstallmentFromRow(row, contractId, contractLineId, contractLine, contract, allInstallments, installment);
                installment.Update();
                InstallmentsImported.Add(installment);
            }
            catch (Exception ex)
            {
                // Any exception from conversion, validation or Update is caught per row, so one
                // bad row does not stop the rest; the report re-reads the row's raw cells.
                InstallmentsNotImported.Add(CreateInstallmentNotImported(row, ex.Message));
            }

            // Raised for failed rows too, so the percentage keeps advancing to the last row.
            SetOnProcessDoc(progressPercentage);
        }

        // Checked only after every row has been processed and updated: a single closed installment
        // in the sheet makes the whole import throw before the transaction completes.
        if(closedInstallments.Any(x => x.InstallmentStatusEnum == InstallmentStatusEnum.Closed))
            throw new Exception("Não é possivel alterar parcelas ja fechadas");

        ValidateTotalSum(contractLine, updatingInstallment, allInstallments);
    }

    private Installment UpdateInstallmentFromRow(DataRow row, int contractId, int contractLineId,
        ContractLine contractLine, Contract contract, List<Installment> allInstallments, Installment installment)
    {
        // Validações
        ValidateFields(row);
        // Field types are checked before ownership, so a badly typed row fails on format even when
        // its Id belongs to another contract.
        ValidateInstallment(installment, contractId, contractLineId);

        // Preenchimento dos campos editáveis
        if (!DateTime.MinValue.Equals(ConvertExcelValue(row[Installment.FieldsName.ReferenceDateInitial])))
            installment.ReferenceDateInitial = ConvertExcelValue(row[Installment.FieldsName.ReferenceDateInitial]);
        if (!DateTime.MinValue.Equals(ConvertExcelValue(row[Installment.FieldsName.ReferenceDateFinal])))
            installment.ReferenceDateFinal = ConvertExcelValue(row[Installment.FieldsName.ReferenceDateFinal]);

        // Datas e valores monetários
        installment.DueDate = ConvertExcelValue(row[Installment.FieldsName.DueDate]);
        installment.DateBilling = ConvertExcelValue(row[Installment.FieldsName.DateBilling]);
        installment.DocTotal = row[Installment.FieldsName.DocTotal].To<decimal>();
        installment.Discount = row[Installment.FieldsName.Discount].To<decimal>();
        
        // The modify state and percentage flag are set whenever the discount is not negative. A zero
        // discount sets DiscPercent to zero.
        if (installment.Discount >= decimal.Zero)
        {
            installment.SetModifyState();
            installment.UpdateDiscPercent = true;
            // Percentage of DocTotal computed as 100 / DocTotal * Discount; for DocTotal 200 and
            // Discount 50 that is 0.5 * 50 = 25, and a zero discount gives 0.
            installment.DiscPercent = 100 / installment.DocTotal * installment.Discount;
        }

        // Zero means no discount reason; a positive value must match a DefaultReason key, which
        // ValidateInstallmentData checks.
        installment.DiscountContractInstallment = row[Installment.FieldsName.DiscountContractInstallment].To<int>();

        // Validações de negócio
        ValidateInstallmentData(installment, contract, contractLine, allInstallments);

        return installment;
    }

    private void ValidateFields(DataRow row)
    {
        // Only Id, DueDate, DateBilling and DocTotal are type-checked here; Sequence, Discount and
        // the reason column depend on their later conversions.
        _spreadSheetValidations.ValidFields(row, Installment.FieldsName.Id, DbType.Int32);
        _spreadSheetValidations.ValidFields(row, Installment.FieldsName.DueDate, DbType.DateTime);
        _spreadSheetValidations.ValidFields(row, Installment.FieldsName.DateBilling, DbType.DateTime);
        _spreadSheetValidations.ValidFields(row, Installment.FieldsName.DocTotal, DbType.Decimal);
    }

    private void ValidateInstallment(Installment installment, int contractId, int contractLineId)
    {
        if (installment == null)
            throw new Exception("Parcela não encontrada".i18n());

        if (installment.ContractId != contractId)
            throw new Exception("Parcela não pertence ao contrato informado".i18n());

        if (installment.ContractLineId != contractLineId)
            throw new Exception("Parcela não pertence à linha do contrato".i18n());
    }

    private void ValidateInstallmentData(Installment installment, Contract contract, ContractLine contractLine, List<Installment> allInstallments)
    {
        // Validação de data de faturamento parcelado
        if (installment.DueDate.Date < contract.DateStart.Date)
            throw new Exception("Data de vencimento não pode ser anterior ao início do contrato".i18n());

        if (installment.DateBilling.Date > installment.DueDate.Date)
            throw new Exception("Data de faturamento deve ser anterior à data de vencimento".i18n());

        if (installment.DocTotal <= decimal.Zero)
            throw new Exception("Valor da parcela deve ser positivo".i18n());

        if (installment.Discount < decimal.Zero)
            throw new Exception("Desconto não pode ser negativo".i18n());

        if (installment.Discount > installment.DocTotal)
            throw new Exception("Desconto não pode ser maior que o valor da parcela".i18n());

        // Validação do motivo do desconto
        if (installment.DiscountContractInstallment > 0)
        {
            var defaultReason = DBContractOne.GetByKey<DefaultReason>(installment.DiscountContractInstallment);
            if (defaultReason == null)
                throw new Exception("Motivo de desconto não encontrado no cadastro de Motivos Padrões".i18n());
        }
    }

    /// <summary>
    /// Adds the sheet's DocTotals to those of installments already closed and requires the result
    /// to equal the total of the line's installments as read before the import. With originals 100,
    /// 100 and 100, one of them closed, a sheet of 150 and 50 gives 200 + 100 = 300 and passes,
    /// while 150 and 100 gives 350 and throws; the message reports LineTotal as its second value.
    /// </summary>
    private void ValidateTotalSum(ContractLine contractLine, List<decimal> updatingInstallment, List<Installment> allInstallments)
    {
        var updatingTotal = updatingInstallment.Sum();
        var closedInstallments = allInstallments.Where(x => x.InstallmentStatusEnum == InstallmentStatusEnum.Closed).ToList();
        updatingTotal += closedInstallments.Sum(x => x.DocTotal);
        if (updatingTotal != allInstallments.Sum(x => x.DocTotal))
            throw new Exception("Soma total das parcelas ({0}) difere do valor da linha ({1})"
                .i18n(updatingTotal, contractLine.LineTotal));
    }

    private InstallmentNotImported CreateInstallmentNotImported(DataRow row, string errorMessage)
    {
        // Filled from the raw row rather than the partly updated installment, so the report shows
        // what the sheet contained for the failed row.
        var notImported = DBContractOne.CreateObject<InstallmentNotImported>();

        // Campos originais do Excel
        if (!DateTime.MinValue.Equals(ConvertExcelValue(row[Installment.FieldsName.ReferenceDateInitial])))
            notImported.ReferenceDateInitial = ConvertExcelValue(row[Installment.FieldsName.ReferenceDateInitial]);
        if (!DateTime.MinValue.Equals(ConvertExcelValue(row[Installment.FieldsName.ReferenceDateFinal])))
            notImported.ReferenceDateFinal = ConvertExcelValue(row[Installment.FieldsName.ReferenceDateFinal]);
        notImported.DueDate = ConvertExcelValue(row[Installment.FieldsName.DueDate]);
        notImported.DateBilling = ConvertExcelValue(row[Installment.FieldsName.DateBilling]);
        
        // Campos numéricos preservados
        notImported.Id = row[Installment.FieldsName.Id].To<int>();
        notImported.Sequence = row[Installment.FieldsName.Sequence].To<int>();
        notImported.DocTotal = row[Installment.FieldsName.DocTotal].To<decimal>();
        notImported.Discount = row[Installment.FieldsName.Discount].To<decimal>();
        notImported.DiscountContractInstallment = row[Installment.FieldsName.DiscountContractInstallment].To<int>();
        
        // Mensagem de erro
        notImported.ErrorMessage = errorMessage;

        return notImported;
    }

    /// <summary>
    /// Converte valores do Excel em data de forma segura
    /// </summary>
    private DateTime ConvertExcelValue(object value)
    {
        // DBNull is what a DataTable holds for an empty cell; it and null both map to
        // DateTime.MinValue, which callers read as no value. Numbers, and strings that parse as
        // numbers in the current culture's format, are read as Excel serial dates; other values
        // fall back to To<DateTime>, and every branch drops the time of day.
        if (value == null || value == DBNull.Value)
            return DateTime.MinValue;

        // Se for DateTime, ok
        if (value is DateTime dateTime)
            return dateTime.Date;

        // Se for número decimal (formato interno do Excel)
        if (value is double dblValue)
            return DateTime.FromOADate(dblValue).Date;

        // Se for string (pode ser data formatada ou número em texto)
        if (value is string strValue)
        {
            // Tentar conversão numérica primeiro
            if (double.TryParse(strValue, out var numValue))
            {
                // Se for um número válido, converter para data do OLE
                return DateTime.FromOADate(numValue).Date;
            }
        }

        // Fallback: usar To<DateTime> apenas como último recurso
        return value.To<DateTime>().Date;
    }
    public void SetOnStartProcessDoc(string description)
    {
        // Starts the sequence at 0% with the description, which is passed through i18n again here
        // on top of the caller's own localization.
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description.i18n(), true, ""));
    }

    public void SetOnProcessDoc(int percent)
    {
        // Carries only the percentage; the description stays empty while rows are processed.
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, string.Empty, true, ""));
    }

    public void SetOnEndProcessDoc()
    {
        // Always reports 100% with the flag false; ImportInstallments raises it only after
        // trans.Complete has run.
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, string.Empty, false, ""));
    }
}
