-- Called by the ERP's transaction-notification procedure (TransNotificationUpdate) before each transaction commits, with
-- the add-on's schema, the object type, the object's key values and the transaction type; a non-zero pErrorId refuses
-- the transaction with pErrorMesage. The validations of IV_C1_QueryValidation are SQL Server queries, so on HANA there
-- is none it can run: it accepts the transaction.
CREATE PROCEDURE "IV_C1_TransNotificationValidate" (
    IN pDbName NVARCHAR(100),
    IN pObjectType NVARCHAR(30),
    IN pObjectEntry NVARCHAR(255),
    IN pTransactionType NCHAR(1),
    OUT pErrorId INTEGER,
    OUT pErrorMesage NVARCHAR(200))
LANGUAGE SQLSCRIPT
AS
BEGIN
    pErrorId := 0;
    pErrorMesage := N'Ok';
END
