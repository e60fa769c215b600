-- Balance of a ledger account for the investor-distribution calculation (GetDistributionAccountBalance, read as the
-- first column of the first row): the debits less the credits of the journal lines on pAccount whose entry is dated
-- (OJDT.RefDate) from pDataStar to pDataEnd. A contract line's distribution value belongs to one undertaking: when that
-- undertaking has business places used in accounting, only their lines count, else every line of the account.
CREATE PROCEDURE "IV_C1_GetDistributionAccountBalance" (
    IN pAccount NVARCHAR(30),
    IN pContractId INTEGER,
    IN pContractLineId INTEGER,
    IN pContractLineDistribValueId INTEGER,
    IN pDataStar TIMESTAMP,
    IN pDataEnd TIMESTAMP)
LANGUAGE SQLSCRIPT
READS SQL DATA
AS
BEGIN
    SELECT IFNULL(SUM(T1."Debit" - T1."Credit"), 0) AS "Balance"
      FROM "OJDT" T0
     INNER JOIN "JDT1" T1 ON T1."TransId" = T0."TransId"
     WHERE T1."Account" = :pAccount
       AND T0."RefDate" BETWEEN :pDataStar AND :pDataEnd
       AND (NOT EXISTS (SELECT 1
                          FROM "IV_C1_ContractLineDistributionValue" V
                         INNER JOIN "IV_C1_UndertakingBusinessPlace" B ON B."UndertakingId" = V."UndertakingId"
                         WHERE V."Id" = :pContractLineDistribValueId AND B."UseInAccounting" = 1)
            OR T1."BPLId" IN (SELECT B."BPLId"
                                FROM "IV_C1_ContractLineDistributionValue" V
                               INNER JOIN "IV_C1_UndertakingBusinessPlace" B ON B."UndertakingId" = V."UndertakingId"
                               WHERE V."Id" = :pContractLineDistribValueId AND B."UseInAccounting" = 1));
END
