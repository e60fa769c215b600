/*
 * Builds a contract and its lines from an SAP Business One purchase request or purchase quotation,
 * and answers which kind of source document the contract is linked to. Each fill method loads the
 * source document by key through the repository and clears the contract's lines. It then walks the
 * source lines, copies only the open ones into new contract lines, and totals them into the
 * header. Header and user fields are copied next, with the user fields read through
 * FillByUserFieldsSbo and ReturnBoolean. Last, each fill method stores the source object type and
 * entry, which the Is and Has helpers at the end read back.
 */
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        public bool ContainsData()
        {
            // A contract counts as holding data only once it has a nonzero Id, so a freshly
            // created object reports false.
            return Id != 0;
        }

        /// <summary>
        ///  Preenche um contrato a partir de uma Solicitação de Compras e suas linhas;
        /// </summary>
        /// <param name="requestId">Número de entrada da solicitação de Compra</param>
        /// <param name="_sboRepository">Banco de dados da empresa</param>
        public void FillByPurchaseRequest(int requestId, ISboRepository _sboRepository)
        {
            // The company handle obtained here is only consumed later by SetPaymentGroup.
            var _sboCompany = ContractSboService.GetSboCompany();
            CurrenciesService currencieService = new CurrenciesService();
            UnitMeasurementService unitMeasurementService = new UnitMeasurementService();
            // The document is always loaded as a purchase request, whatever type the key belongs
            // to.
            Documents request = _sboRepository.GetByKey(BoObjectTypes.oPurchaseRequest, requestId);
            var cont = 0;
            // Clearing first makes a repeated fill replace the lines instead of appending to them.
            Lines.Clear();
            for (int i = 0; i < request.Lines.Count; i++)
            {
                request.Lines.SetCurrentLine(i);
                // Closed source lines are skipped, so the contract can end up with fewer lines
                // than the request, or none.
                if (!ContractSboService.IsDocumentLineOpen(request.Lines))
                    continue;

                ContractLine line = DBContractOne.CreateObject<ContractLine>();
                // The counter is passed by reference, so whatever value SetLineNum leaves in it
                // carries over to the next copied line; skipped lines never touch it.
                line.SetLineNum(ref cont);

                line.ItemCode = request.Lines.ItemCode;
                line.ItemName = request.Lines.ItemDescription;
                line.Quantity = request.Lines.Quantity.To<decimal>();
                line.PriceUnit = request.Lines.Price.To<decimal>();
                // Usage, project and warehouse are copied only when the source has a value, so an
                // empty source field leaves the line's existing value in place.
                if(!string.IsNullOrEmpty(request.Lines.Usage))
                    line.UsageId = request.Lines.Usage.To<int>();
                if (!string.IsNullOrEmpty(request.Lines.ProjectCode))
                    line.PrjCode = request.Lines.ProjectCode;
                if (!string.IsNullOrEmpty(request.Lines.WarehouseCode))
                    line.WhsCode = request.Lines.WarehouseCode;
                // The source line number is kept so the contract line can be traced back to the
                // line it came from.
                line.QuotationLineNum = request.Lines.LineNum;
                line.MeasureUnitId = unitMeasurementService.GetUnitFromPurchaseDocLine(request.Lines, line.ItemCode);

                line.OcrCode = request.Lines.CostingCode;
                line.OcrCode2 = request.Lines.CostingCode2;
                line.OcrCode3 = request.Lines.CostingCode3;
                line.OcrCode4 = request.Lines.CostingCode4;
                line.OcrCode5 = request.Lines.CostingCode5;
                line.SlpCode = request.Lines.SalesPersonCode;
                line.Notes = request.Lines.FreeText;

                // Line user fields are filled before the billing measurement and installment
                // calls, so those calls run on a line that already carries the source values.
                line.FillByUserFieldsSbo(request.Lines.UserFields.Fields);
                line.SetFieldsBillingMeasurement();
                line.RefreshInstallments();
                line.SourceEnum = LineSourceNum.Contract;
                line.FillUserFieldsByDocument(request.Lines);

                Lines.Add(line);
            }
            
            DateConclusion = DateEnd = request.DocDueDate;
            DateStart = request.DocDate;
            
            // The header total is the sum of the copied lines' balances; for open lines of 100 and
            // 50 both Balance and DocTotal become 150, and with no open lines both become 0.
            Balance = DocTotal = Lines.Sum(x => x.LineTotalBalance);

            // Each header value below is overwritten only when the request supplies a nonzero or
            // non-empty value. CardCode, CardName and Currency are not set here at all.
            if (!string.IsNullOrEmpty(request.Project))
                ProjectId = request.Project;
            if (request.SalesPersonCode != decimal.Zero)
                EngineerId = request.SalesPersonCode;
            if (request.SalesPersonCode != decimal.Zero)
                SlpCode = request.SalesPersonCode;
            if(string.IsNullOrEmpty(request.PaymentMethod) == false )
                PaymentMethod = request.PaymentMethod;
            // The payment group code is converted to short before the zero check, and the same
            // conversion is assigned.
            if(request.PaymentGroupCode.To<short>() != decimal.Zero)
                GroupNum = request.PaymentGroupCode.To<short>();
            Comments = request.Comments;
            Header = request.OpeningRemarks;
            Footer = request.ClosingRemarks;
            FillByUserFieldsSbo(request.UserFields.Fields);
            FillUserFieldsByDocument(request);
            SetPaymentGroup(_sboCompany, request);
            // Billing dates are recomputed only after SetPaymentGroup has run, using each line's
            // own BillingMonth and BillingDay.
            Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));
            // The stored object type and entry feed the Is and Has helpers below, so a contract
            // filled here reports a purchase request as its attached document.
            ObjTypeSboEnum = request.DocObjectCode;
            DocEntrySbo = requestId;
        }

        /// <summary>
        ///  Preenche um contrato a partir de uma Cotação de Compras e suas linhas;
        /// </summary>
        /// <param name="purchaseQuotationId">Número de entrada da cotação</param>
        /// <param name="_sboRepository">Banco de dados da empresa</param>
        public void FillByPurchaseQuotations(int purchaseQuotationId, BoObjectTypes boObjectTypes, ISboRepository _sboRepository)
        {
            var _sboCompany = ContractSboService.GetSboCompany();
            CurrenciesService currencieService = new CurrenciesService();
            UnitMeasurementService unitMeasurementService = new UnitMeasurementService();
            Documents request = _sboRepository.GetByKey(boObjectTypes, purchaseQuotationId);
            var cont = 0;
            Lines.Clear();
            for (int i = 0; i < request.Lines.Count; i++)
            {
                request.Lines.SetCurrentLine(i);
                if (!ContractSboService.IsDocumentLineOpen(request.Lines))
                    continue;

                ContractLine line = DBContractOne.CreateObject<ContractLine>();
                line.SetLineNum(ref cont);

                line.ItemCode = request.Lines.ItemCode;
                line.ItemName = request.Lines.ItemDescription;
                line.Quantity = request.Lines.Quantity.To<decimal>();
                line.PriceUnit = request.Lines.Price.To<decimal>();
                // Here usage, project and warehouse are copied unconditionally, so empty source
                // values overwrite the line's defaults.
                line.UsageId = request.Lines.Usage.To<int>();
                line.PrjCode = request.Lines.ProjectCode;
                line.WhsCode = request.Lines.WarehouseCode;
                line.QuotationLineNum = request.Lines.LineNum;
                line.MeasureUnitId = unitMeasurementService.GetUnitFromPurchaseDocLine(request.Lines, line.ItemCode);

                line.OcrCode = request.Lines.CostingCode;
                line.OcrCode2 = request.Lines.CostingCode2;
                line.OcrCode3 = request.Lines.CostingCode3;
                line.OcrCode4 = request.Lines.CostingCode4;
                line.OcrCode5 = request.Lines.CostingCode5;
                line.SlpCode = request.Lines.SalesPersonCode;
                line.Notes = request.Lines.FreeText;

                line.FillByUserFieldsSbo(request.Lines.UserFields.Fields);
                line.SetFieldsBillingMeasurement();
                line.RefreshInstallments();
                line.SourceEnum = LineSourceNum.Contract;
                line.FillUserFieldsByDocument(request.Lines);

                Lines.Add(line);
            }

            // The business partner is copied only in this path.
            CardCode = request.CardCode;
            CardName = request.CardName;
            DateConclusion = DateEnd = request.DocDueDate;
            DateStart = request.DocDate;

            Balance = DocTotal = Lines.Sum(x => x.LineTotalBalance);

            // Header values are assigned unconditionally, so a zero or empty source value replaces
            // whatever the contract held.
            ProjectId = request.Project;
            EngineerId = request.SalesPersonCode;
            SlpCode = request.SalesPersonCode;
            PaymentMethod = request.PaymentMethod;
            GroupNum = request.PaymentGroupCode.To<short>();
            Comments = request.Comments;
            Header = request.OpeningRemarks;
            Footer = request.ClosingRemarks;
            // The currency comes from the currency service, which is given both the document
            // currency and the partner code.
            Currency = currencieService.GetCurrencyFromPartnerIfNecessary(request.DocCurrency, request.CardCode);

            FillByUserFieldsSbo(request.UserFields.Fields);
            FillUserFieldsByDocument(request);
            SetPaymentGroup(_sboCompany, request);
            Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));
            // The recorded type is the caller's parameter and the entry is read back from the
            // loaded document rather than taken from the argument.
            ObjTypeSboEnum = boObjectTypes;
            DocEntrySbo = request.DocEntry;
        }

        /// <summary>
        /// Preenche um contrato a partir dos campos de usuário de um documento Sbo;
        /// </summary>
        /// <param name="fieldsSbo">Campos de usuários associados ao Document no Sbo</param>
        public void FillByUserFieldsSbo(Fields fieldsSbo)
        {
            // Each user field is looked up by its configured name with the "U_" prefix.
            object classificationValue = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.Classification).Value;
            // A null or zero classification leaves ClassificationId unchanged instead of resetting
            // it.
            if (classificationValue != null && classificationValue.To<int>() != 0)
                ClassificationId = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.Classification).Value.To<int>();

            // A database null in a text field becomes an empty string; any other value is
            // converted to string.
            AlternateNumber = !DBNull.Value
                .Equals(fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ContractOriginId).Value)
                ? fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ContractOriginId).Value.To<string>()
                : string.Empty;

            object proBonoValue = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ProBonoRelation).Value;
            // Flag fields go through ReturnBoolean, so anything other than exactly "Y" yields
            // false.
            ProBonoRelationShip = ReturnBoolean(proBonoValue);

            object expensesValue = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ExpensesRefund).Value;
            ExpensesRefund = ReturnBoolean(expensesValue);

            ObjectOfTheContract = !DBNull.Value
                .Equals(fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ObjectContract).Value)
                ? fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.ObjectContract).Value.To<string>()
                : string.Empty;

            Fine = !DBNull.Value.Equals(fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.Fine).Value)
                ? fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.Fine).Value.To<string>()
                : string.Empty;

            object allowAdvanceValue = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.AllowAdvance).Value;
            AllowAdvance = ReturnBoolean(allowAdvanceValue);

            object royaltiesValue = fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.Royalties).Value;
            Royalties = ReturnBoolean(royaltiesValue);

            RoyaltiesDesc = !DBNull.Value
                .Equals(fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.RoyaltiesDesc).Value)
                ? fieldsSbo.Item("U_" + QueryUserService.UserFieldsName.RoyaltiesDesc).Value.To<string>()
                : string.Empty;
        }

        /// <summary>
        /// Recebe um campo de usuário e retorna um booleano com base no valor(Y = true);
        /// </summary>
        /// <param name="value">Campo de usuário de entrada</param>
        /// <returns></returns>
        public bool ReturnBoolean(object value)
        {
            if (value != null)
            {
                // The comparison is exact and case-sensitive, so "Y" gives true while "y", "N" or
                // an empty value give false.
                if (value.To<string>() == "Y")
                    return true;
                else
                    return false;
            }
            else
            {
                // A null value is treated the same as "N".
                return false;
            }
        }

        /// <summary>
        /// Request and quotation types are compared through their integer values, while the other
        /// checks compare the enum directly.
        /// </summary>
        public bool IsPurchaseRequest() => (int)ObjTypeSboEnum == (int)BoObjectTypes.oPurchaseRequest;
        public bool IsPurchaseQuotations() => (int)ObjTypeSboEnum == (int)BoObjectTypes.oPurchaseQuotations;
        public bool IsPurchaseOrder() => ObjTypeSboEnum == BoObjectTypes.oPurchaseOrders;
        public bool IsSalesOrder() => ObjTypeSboEnum == BoObjectTypes.oOrders;
        public bool IsSalesQuotation() => ObjTypeSboEnum == BoObjectTypes.oQuotations;
        public bool IsDocumentSale() => IsSalesQuotation() || IsSalesOrder();
        /// <summary>
        /// A purchase document is any of quotation, order or request, and a sale is a sales
        /// quotation or sales order; any other recorded type counts as neither.
        /// </summary>
        public bool IsDocumentPurchase() => IsPurchaseQuotations() || IsPurchaseOrder() || IsPurchaseRequest();
        /// <summary>
        /// A contract counts as linked to a source document only when DocEntrySbo is nonzero,
        /// whatever object type is stored.
        /// </summary>
        public bool HasDocumentAtached() => DocEntrySbo != decimal.Zero;
        /// <summary>
        /// Each Has check requires both a nonzero entry and a matching stored type; for example,
        /// entry 15 with type oPurchaseOrders makes only HasPurchaseOrderAtached true.
        /// </summary>
        public bool HasSalesQuotationAtached() => HasDocumentAtached() && IsSalesQuotation();
        public bool HasSalesOrderAtached() => HasDocumentAtached() && IsSalesOrder();
        public bool HasPurchaseQuotationAtached() => HasDocumentAtached() && IsPurchaseQuotations();
        public bool HasPurchaseOrderAtached() => HasDocumentAtached() && IsPurchaseOrder();
        public bool HasPurchaseRequestAtached() => HasDocumentAtached() && IsPurchaseRequest();
    }
}
