-- Called by the ERP's transaction-notice procedure (TransNoticeUpdate) after each transaction, with the add-on's
-- schema and the transaction's object, kind and keys. Nothing of the add-on depends on it yet: it accepts the
-- notice and changes nothing.
CREATE PROCEDURE "IV_C1_ProcessNoticeAuthorizationAlternative" (
    IN contract_plus_db_name NVARCHAR(100),
    IN object_type NVARCHAR(30),
    IN transaction_type NCHAR(1),
    IN num_of_cols_in_key INTEGER,
    IN list_of_key_cols_tab_del NVARCHAR(255),
    IN list_of_cols_val_tab_del NVARCHAR(255))
LANGUAGE SQLSCRIPT
AS
BEGIN
END
