-- Stand-in for the ERP's own SBO_SP_PostTransactionNotice procedure of the company database (HANA SQLScript), in its plainest form:
-- the ERP calls it after it has committed a transaction with the object and its keys, and reads back the error and message it selects.
CREATE PROCEDURE "SBO_SP_PostTransactionNotice"
(
	IN object_type NVARCHAR(30),
	IN transaction_type NCHAR(1),
	IN num_of_cols_in_key INT,
	IN list_of_key_cols_tab_del NVARCHAR(255),
	IN list_of_cols_val_tab_del NVARCHAR(255)
)
LANGUAGE SQLSCRIPT
AS
BEGIN
DECLARE error INT;
DECLARE error_message NVARCHAR(200);
error := 0;
error_message := N'Ok';

SELECT :error, :error_message FROM DUMMY;
END;
