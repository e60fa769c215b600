/*
 * Writes a contract line's installments to a new Excel workbook with one sheet named Parcelas,
 * using the EPPlus ExcelPackage API. ExportInstallments first rejects three cases: a contract that
 * is not a consumer contract, a line whose billing type is not Installment, and a null or empty
 * list. It then calls CreateHeaders, FillInstallmentRows and FormatColumns in that order on the
 * same worksheet and saves to the given path. Row 1 holds the headers, and each installment takes
 * one row from row 2 down, in list order.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Exceptions;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class InstallmentExportationService : IInstallmentExportationService
    {
        public void ExportInstallments(List<Installment> installments, string filePath, Contract contract, ContractLine contractLine)
        {
            if (!contract.IsConstumerContract())
                throw new NotInstallmentExportationException(LanguageExtension.i18n("A exportação de parcelas só é permitida para Contratos de Venda."));

            if (contractLine.BillingTypeEnum != BillingTypeEnum.Installment)
                throw new InvalidBillingTypeException();

            // Checked after the contract and billing type, so an invalid contract raises its own
            // exception even when the list is also empty.
            if (installments == null || !installments.Any())
                throw new NoInstallmentsToExportException();

            // The workbook exists only in memory until SaveAs, so nothing is written to filePath
            // if an earlier step throws.
            using (var package = new ExcelPackage())
            {
                var worksheet = package.Workbook.Worksheets.Add("Parcelas");

                // Criação dos cabeçalhos
                CreateHeaders(worksheet);

                // Preenchimento das linhas para as parcelas
                FillInstallmentRows(worksheet, installments);

                // Formatação das colunas
                FormatColumns(worksheet, installments.Count);

                var file = new FileInfo(filePath);
                package.SaveAs(file);
            }
        }

        private void CreateHeaders(ExcelWorksheet worksheet)
        {
            // Escreve os cabeçalhos
            worksheet.Cells[1, 1].Value = Installment.FieldsName.Id;
            worksheet.Cells[1, 2].Value = Installment.FieldsName.Sequence;
            worksheet.Cells[1, 3].Value = Installment.FieldsName.DueDate;
            worksheet.Cells[1, 4].Value = Installment.FieldsName.DateBilling;
            worksheet.Cells[1, 5].Value = Installment.FieldsName.ReferenceDateInitial;
            worksheet.Cells[1, 6].Value = Installment.FieldsName.ReferenceDateFinal;
            worksheet.Cells[1, 7].Value = Installment.FieldsName.DocTotal;
            worksheet.Cells[1, 8].Value = Installment.FieldsName.Discount;
            worksheet.Cells[1, 9].Value = Installment.FieldsName.DiscountContractInstallment;

            // The styled range covers columns 1 to 9, matching the nine values written per
            // installment row.
            using (var range = worksheet.Cells[1, 1, 1, 9])
            {
                range.Style.Font.Bold = true;
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                range.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            }
        }

        private void FillInstallmentRows(ExcelWorksheet worksheet, List<Installment> installments)
        {
            // Row 1 holds the headers, so data starts at row 2; three installments fill rows 2, 3
            // and 4.
            int row = 2;
            foreach (var installment in installments)
            {
                worksheet.Cells[row, 1].Value = installment.Id;
                worksheet.Cells[row, 2].Value = installment.Sequence;

                // Dates are written as dd/MM/yyyy text rather than date values, so columns 3 to 6
                // hold strings and FormatColumns sets no format on them.
                worksheet.Cells[row, 3].Value = installment.DueDate.ToString("dd/MM/yyyy");
                worksheet.Cells[row, 4].Value = installment.DateBilling.ToString("dd/MM/yyyy");
                // When Verify.IsNull reports the reference date as null, the cell gets an empty
                // string instead of a formatted date.
                worksheet.Cells[row, 5].Value = Verify.IsNull(installment.ReferenceDateInitial) ? "" : installment.ReferenceDateInitial.ToString("dd/MM/yyyy");
                worksheet.Cells[row, 6].Value = Verify.IsNull(installment.ReferenceDateFinal) ? "" : installment.ReferenceDateFinal.ToString("dd/MM/yyyy");

                worksheet.Cells[row, 7].Value = installment.DocTotal;
                worksheet.Cells[row, 8].Value = installment.Discount;
                worksheet.Cells[row, 9].Value = installment.DiscountContractInstallment;

                row++;
            }
        }

        /// <summary>
        /// Runs after the rows are filled, so AutoFitColumns sizes columns to their real contents.
        /// rowCount is the number of installments, and the fitted range ends at rowCount + 1 to
        /// include the header; for example, 3 installments fit rows 1 to 4.
        /// </summary>
        private void FormatColumns(ExcelWorksheet worksheet, int rowCount)
        {
            // Formata as colunas com ajuste automático de largura
            worksheet.Column(1).Style.Numberformat.Format = "0";
            worksheet.Column(2).Style.Numberformat.Format = "0";

            // Monetary columns show thousands separators and six decimals, e.g. 1234.5 displays as
            // 1,234.500000.
            worksheet.Column(7).Style.Numberformat.Format = "#,##0.000000";
            worksheet.Column(8).Style.Numberformat.Format = "#,##0.000000";

            // Column 9 uses an integer format, so any fractional value there is displayed rounded.
            worksheet.Column(9).Style.Numberformat.Format = "0";


            worksheet.Cells[1, 1, rowCount + 1, 9].AutoFitColumns();

            // Id and Sequence columns get a solid light yellow fill.
            worksheet.Column(1).Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Column(1).Style.Fill.BackgroundColor.SetColor(Color.LightYellow);

            worksheet.Column(2).Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Column(2).Style.Fill.BackgroundColor.SetColor(Color.LightYellow);
        }
    }
}
