-- Cash-flow forecast of the contracts of a company (sp0002GetContractFinancial): the open instalments due in the period,
-- of customer contracts (ContractType 2), supplier contracts (1) or both (0). CashFlowType R is a receipt, P a payment.
CREATE PROCEDURE [IV_C1_CashFlowPrevision]
    @CompanyId INT,
    @ContractType INT,
    @DtBegin DATETIME,
    @DtEnd DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT T0.[ContractId],
           T0.[MeasurementId],
           T0.[CardName] AS [BusinessPartner],
           T0.[DueDate],
           T0.[DocTotal] AS [InsTotal],
           CASE WHEN T1.[ContractTypeId] = 2 THEN 'R' ELSE 'P' END AS [CashFlowType],
           T1.[ContractTypeId],
           T1.[ProjectId]
      FROM [IV_C1_Installment] T0
     INNER JOIN [IV_C1_Contract] T1 ON T1.[Id] = T0.[ContractId]
     WHERE T1.[CompanyId] = @CompanyId
       AND (@ContractType = 0 OR T1.[ContractTypeId] = @ContractType)
       AND T0.[InstallmentStatusId] = 1
       AND T0.[DueDate] BETWEEN @DtBegin AND @DtEnd
     ORDER BY T0.[DueDate], T0.[ContractId];
END
