/*
 * Keeps a ledger of credits and debits against a contract discount line, with one row per movement
 * and a running total in Amount. Every public entry point follows the same path: create a row,
 * point it at its source (a contract line or a measurement), set AmountIn or AmountOut, and then
 * UpdateBalance computes Amount from the latest prior row for the same line. It then adds the row
 * and copies Amount into the line's DiscBalance before calling Update on the line. The before-add
 * hook validates references and amounts and stamps DateAdd from the server clock. All setters
 * except Id are private, so only the static methods below fill rows.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Measurements;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractDiscountLineBalance : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractDiscountLineId = new TableAdapterField(FieldsName.ContractDiscountLineId, FieldsDescription.ContractDiscountLineId, DbType.Int32);
        /// <summary>
        /// Stores a BalanceLineTypeEnum value; Contract rows carry the ContractId in BaseId, and
        /// Measurement rows carry the MeasurementId.
        /// </summary>
        private TableAdapterField m_BaseTypeId = new TableAdapterField(FieldsName.BaseTypeId, FieldsDescription.BaseTypeId, DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_BaseId = new TableAdapterField(FieldsName.BaseId, FieldsDescription.BaseId, DbType.Int32);
        private TableAdapterField m_AmountIn = new TableAdapterField(FieldsName.AmountIn, FieldsDescription.AmountIn, DbType.Decimal);
        private TableAdapterField m_AmountOut = new TableAdapterField(FieldsName.AmountOut, FieldsDescription.AmountOut, DbType.Decimal);
        /// <summary>
        /// Running total after this row: the previous row's Amount plus AmountIn minus AmountOut.
        /// </summary>
        private TableAdapterField m_Amount = new TableAdapterField(FieldsName.Amount, FieldsDescription.Amount, DbType.Decimal);

        public ContractDiscountLineBalance() : base(ContractDiscountLineBalance.Definition.TableName, false) 
        {
            OnBeforeAdd += ContractDiscountLineBalance_OnBeforeAdd;
        }

        /// <summary>
        /// Rejects a row with no line unless it comes from a measurement, a row with a None source
        /// or a zero BaseId, and a linked row with no movement; DateAdd is set only after all
        /// checks pass.
        /// </summary>
        private void ContractDiscountLineBalance_OnBeforeAdd(Object Sender, TableAdapterEventArgs e)
        {
            if (ContractDiscountLineId == 0 & BaseTypeEnum != BalanceLineTypeEnum.Measurement) throw new Exception($"Obrigatório linha do desconto no extrato do desconto");
            if (BaseTypeEnum == BalanceLineTypeEnum.None) throw new Exception($"Obrigatório origem no extrato do desconto");
            if (BaseId == 0) throw new Exception($"Obrigatório código da origem no extrato do desconto");
            // The line is loaded only to put its Description in the message; a debit of 0, for
            // example a Deduct whose GetDiscValue is 0, throws here.
            if (AmountIn + AmountOut <= 0 && ContractDiscountLineId != 0) 
            {
                var sMeasurementDiscountLine = Factory.DBContractOne.GetByKey<ContractDiscountLine>(ContractDiscountLineId, "Desconto da Medição");
                throw new Exception("Deve haver entrada ou saída no saldo do desconto do extrato do contrato.\n Descrição [{0}]".Fmt(sMeasurementDiscountLine.Description));
            }

            // Uses the server date rather than the local clock.
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Calls this() first so the before-add hook is wired before CopyBy.
        /// </summary>
        public ContractDiscountLineBalance(ContractDiscountLineBalance pContractDiscountLineBalance) : this()
        {
            CopyBy(pContractDiscountLineBalance);
        }
       
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int ContractDiscountLineId { get { return m_ContractDiscountLineId.GetInt32(); } private set { m_ContractDiscountLineId.Value = value; } }
        public int BaseTypeId { get { return m_BaseTypeId.GetInt32(); } private set { m_BaseTypeId.Value = value; } }
        public BalanceLineTypeEnum BaseTypeEnum { get { return (BalanceLineTypeEnum)BaseTypeId; } private set { BaseTypeId = value.To<Int32>(); } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } private set { m_DateAdd.Value = value; } }
        public int BaseId { get { return m_BaseId.GetInt32(); } private set { m_BaseId.Value = value; } }
        public Decimal AmountIn { get { return m_AmountIn.GetDecimal(); } private set { m_AmountIn.Value = value; } }
        public Decimal AmountOut { get { return m_AmountOut.GetDecimal(); } private set { m_AmountOut.Value = value; } }
        public Decimal Amount { get { return m_Amount.GetDecimal(); } private set { m_Amount.Value = value; } }

        /// <summary>
        /// Credits a line from a measurement discount and attributes the row to the measurement,
        /// with BaseTypeEnum.Measurement and BaseId set to MeasurementId.
        /// </summary>
        public static void Append(MeasurementDiscount pMeasurementDiscount)
        {
            var sNewContractDiscountLineBalance = Factory.DBContractOne.CreateObject<ContractDiscountLineBalance>();
            var sContractDiscount = Factory.DBContractOne.GetByKey<ContractDiscountLine>(pMeasurementDiscount.ContractDiscountId);
            // Used only for its ContractId when the line has to be filled in below.
            var sMeasurement = Factory.DBContractOne.GetByKey<Measurement>(pMeasurementDiscount.MeasurementId);

            SetDiscountBalanceReferences(pMeasurementDiscount, sNewContractDiscountLineBalance);

            // When the loaded line has Id 0, its fields are filled from the measurement discount
            // before AppendDiscountBalance calls Update on it.
            if (sContractDiscount.Id == 0)
            {
                sContractDiscount.ContractId = sMeasurement.ContractId;
                sContractDiscount.Description = pMeasurementDiscount.Description;
                sContractDiscount.TypeValueEnum = pMeasurementDiscount.TypeEnum;
                sContractDiscount.DocTotal = pMeasurementDiscount.DocTotal;
                sContractDiscount.DiscValue = pMeasurementDiscount.DiscValue;
                sContractDiscount.DiscTotal = pMeasurementDiscount.DiscTotal;
                sContractDiscount.Manual = pMeasurementDiscount.Manual;
            }

            // The credit is the measurement's stored DiscValue, not a derived total.
            AppendDiscountBalance(sContractDiscount, sNewContractDiscountLineBalance, pMeasurementDiscount.DiscValue);
        }
        /// <summary>
        /// Opening credit for a contract line, called from its after-add hook; AmountIn is
        /// GetDiscTotal(), for example 200 for a 10 percent line on a 2000 total, or DiscValue for
        /// a fixed-value line.
        /// </summary>
        public static void Append(ContractDiscountLine pContractDiscount)
        {
            var sNewContractDiscountLineBalance = Factory.DBContractOne.CreateObject<ContractDiscountLineBalance>();
            SetDiscountBalanceReferences(pContractDiscount, sNewContractDiscountLineBalance);

            AppendDiscountBalance(pContractDiscount, sNewContractDiscountLineBalance, pContractDiscount.GetDiscTotal());
        }
        /// <summary>
        /// Builds a credit-only movement with AmountOut forced to zero.
        /// </summary>
        private static void AppendDiscountBalance(ContractDiscountLine pContractDiscount, ContractDiscountLineBalance pDiscountBalance, decimal pDiscValue)
        {
            pDiscountBalance.AmountIn = pDiscValue;
            pDiscountBalance.AmountOut = decimal.Zero;
            UpdateBalance(pContractDiscount, pDiscountBalance);
        }
        /// <summary>
        /// SetAmount must run before Add so that the lookup of the last row sees only earlier rows;
        /// the line is updated last, so if Add throws, this path leaves the line's DiscBalance
        /// unchanged.
        /// </summary>
        private static void UpdateBalance(ContractDiscountLine pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            SetAmount(pDiscountBalance, pContractDiscount.TypeValueEnum);
            pDiscountBalance.Add();
            UpdateDiscountLine(pContractDiscount, pDiscountBalance);
        }
        private static void UpdateDiscountLine(ContractDiscountLine pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            // After this, DiscBalance equals the Amount of the row just added.
            pContractDiscount.DiscBalance = pDiscountBalance.Amount;
            pContractDiscount.Update();
        }

        private static void SetAmount(ContractDiscountLineBalance pDiscountBalance, TypeValueEnum pDiscountType)
        {
            // For a line with no rows yet, the previous Amount is 0.
            var sLastBalance = GetLastDiscountBalanceByDiscountLineId(pDiscountBalance.ContractDiscountLineId);
            // Example: last Amount 150, AmountIn 0 and AmountOut 40 give 110.
            pDiscountBalance.Amount = sLastBalance.Amount + pDiscountBalance.AmountIn - pDiscountBalance.AmountOut;
        }
        public static ContractDiscountLineBalance GetLastDiscountBalanceByDiscountLineId(int pContractDiscountLineId)
        {
            // Filters by line id and orders by Id ascending, so Last() is the row with the highest
            // Id, which is treated as the newest.
            var sAllContractDiscountLineBalance = Factory.DBContractOne.GetAll<ContractDiscountLineBalance>(
                                new KeyValuePair<string, object>(FieldsName.ContractDiscountLineId, pContractDiscountLineId)).OrderBy(pC => pC.Id);

            ContractDiscountLineBalance sLastBalance;
            if (!sAllContractDiscountLineBalance.IsEmpty())
                sLastBalance = sAllContractDiscountLineBalance.Last();
            else
            {
                // The fallback is an in-memory object with Amount 0 that is never added to the
                // table.
                sLastBalance = new ContractDiscountLineBalance();
                sLastBalance.Amount = decimal.Zero;
            }

            return sLastBalance;
        }

        private static void SetDiscountBalanceReferences(MeasurementDiscount pMeasurementDiscount, ContractDiscountLineBalance pDiscountLineBalance)
        {
            // The line id may be 0 here, which OnBeforeAdd allows only for Measurement rows.
            pDiscountLineBalance.ContractDiscountLineId = pMeasurementDiscount.ContractDiscountId;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            pDiscountLineBalance.BaseId = pMeasurementDiscount.MeasurementId;
        }
        private static void SetDiscountBalanceReferences(ContractDiscountLine pContractDiscount, ContractDiscountLineBalance pDiscountLineBalance)
        {
            // BaseId holds the ContractId, because the line's own Id is already stored in
            // ContractDiscountLineId.
            pDiscountLineBalance.ContractDiscountLineId = pContractDiscount.Id;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Contract;
            pDiscountLineBalance.BaseId = pContractDiscount.ContractId;
        }
        /// <summary>
        /// Brings the ledger total in line with the line's current DiscValue by writing one
        /// correcting row, and writes no row when the two already match.
        /// </summary>
        internal static void AppendOrDeductedByDiscount(ContractDiscountLine pDiscountLine)
        {
            var sNewContractDiscountLineBalance = Factory.DBContractOne.CreateObject<ContractDiscountLineBalance>();
            // Read only to compute the variation; UpdateBalance reads the latest row again when it
            // computes Amount.
            var sLastBalance = GetLastDiscountBalanceByDiscountLineId(pDiscountLine.Id);
            SetDiscountBalanceReferences(pDiscountLine, sNewContractDiscountLineBalance);

            SetVariationBalance(pDiscountLine, sNewContractDiscountLineBalance, sLastBalance);
        }

        /// <summary>
        /// After the correcting row, Amount equals DiscValue: with a current balance of 150 and
        /// DiscValue 100, the row gets AmountOut 50 and Amount 150 - 50 = 100, which also becomes
        /// the line's DiscBalance.
        /// </summary>
        private static void SetVariationBalance(ContractDiscountLine pDiscountLine, ContractDiscountLineBalance pBalance,
                                                    ContractDiscountLineBalance pCurrentBalance)
        {
            // The difference is the current balance minus the line's new value. For example, 150 -
            // 100 = 50 is taken as a debit. 100 - 150 = -50 is credited as AmountIn 50, which raises
            // the total.
            var sDiscountValue = pCurrentBalance.Amount - pDiscountLine.DiscValue;
            // A positive difference records the debit on the new pBalance; no difference records
            // nothing.
            if (sDiscountValue > Decimal.Zero) DeductedBalance(pDiscountLine, pBalance, sDiscountValue);
            else if (sDiscountValue < Decimal.Zero) AppendDiscountBalance(pDiscountLine, pBalance, -sDiscountValue);
        }

        /// <summary>
        /// Debit-only movement with AmountIn forced to zero, then the same UpdateBalance path as a
        /// credit.
        /// </summary>
        private static void DeductedBalance(ContractDiscountLine pDiscountLine, ContractDiscountLineBalance pBalance, decimal pAmount)
        {
            pBalance.AmountIn = decimal.Zero;
            pBalance.AmountOut = pAmount;
            UpdateBalance(pDiscountLine, pBalance);
        }
        /// <summary>
        /// Only measurement discounts linked to a line are checked, and ContractDiscountId 0 skips
        /// the check. Equal values pass: a balance of 100 with a value of 100 is allowed, while 80
        /// against 100 throws. Deduct does not call this itself.
        /// </summary>
        public static void CheckifExistsEnoughBalance(MeasurementDiscount pMeasurementDiscount)
        {
            if (pMeasurementDiscount.ContractDiscountId != 0)
            {
                var sBalance = GetLastDiscountBalanceByDiscountLineId(pMeasurementDiscount.ContractDiscountId);
                if (sBalance.Amount < pMeasurementDiscount.GetDiscValue()) throw new Exception("Valor maior que o saldo não é permitido para o desconto.\nDescrição do Desconto [{0}]\nValor do Desconto [{1:N2}]\nSaldo do descotno [{2:N2}]"
                                                                                                .Fmt(pMeasurementDiscount.Description, pMeasurementDiscount.GetDiscValue(), sBalance.Amount));
            }
        }
        /// <summary>
        /// Debits the line by the measurement discount's GetDiscValue and attributes the row to the
        /// measurement; for example, a balance of 300 and a discount of 120 leave Amount and
        /// DiscBalance at 180.
        /// </summary>
        public static void Deduct(MeasurementDiscount pMeasurementDiscount)
        {
            var sNewContractDiscountLineBalance = Factory.DBContractOne.CreateObject<ContractDiscountLineBalance>();
            var sContractDiscount = Factory.DBContractOne.GetByKey<ContractDiscountLine>(pMeasurementDiscount.ContractDiscountId);
            SetDiscountBalanceReferences(pMeasurementDiscount, sNewContractDiscountLineBalance);
            DeductedBalance(sContractDiscount, sNewContractDiscountLineBalance, pMeasurementDiscount.GetDiscValue());
        }

        public struct Definition
        {
            /// <summary>
            /// The table name comes from the class name through nameof, so renaming the class
            /// changes the table it maps to.
            /// </summary>
            public static readonly String TableName = Prefix.DefaultTableName(nameof(ContractDiscountLineBalance));
        }
        public struct FieldsName
        {
            /// <summary>
            /// Column keys for the fields above; ContractDiscountLineId is also the filter key in
            /// GetLastDiscountBalanceByDiscountLineId.
            /// </summary>
            public static readonly String Id = "Id";
            public static readonly String ContractDiscountLineId = "ContractDiscountLineId";
            public static readonly String BaseTypeId = "BaseTypeId";
            public static readonly String DateAdd = "DateAdd";
            public static readonly String BaseId = "BaseId";
            public static readonly String AmountIn = "AmountIn";
            public static readonly String AmountOut = "AmountOut";
            public static readonly String Amount = "Amount";
        }
        public struct FieldsDescription
        {
            /// <summary>
            /// Column labels: the credit is AmountIn, the debit is AmountOut and the running
            /// balance is Amount.
            /// </summary>
            public static readonly String Id = "Código";
            public static readonly String ContractDiscountLineId = "Linha do Desconto";
            public static readonly String BaseTypeId = "Origem";
            public static readonly String DateAdd = "Data";
            public static readonly String BaseId = "Código da Origem";
            public static readonly String AmountIn = "Crédito (R$)";
            public static readonly String AmountOut = "Débito (R$)";
            public static readonly String Amount = "Saldo ($)";
        }
    }
}
