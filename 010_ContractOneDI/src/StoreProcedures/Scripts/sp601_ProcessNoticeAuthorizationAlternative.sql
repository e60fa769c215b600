-- Called by the ERP's transaction-notice procedure (TransNoticeUpdate) after each transaction, with the add-on's
-- database and the transaction's object, kind and keys. Nothing of the add-on depends on it yet: it accepts the
-- notice and changes nothing.
CREATE PROCEDURE [IV_C1_ProcessNoticeAuthorizationAlternative]
    @contract_plus_db_name NVARCHAR(100),
    @object_type NVARCHAR(30),
    @transaction_type NCHAR(1),
    @num_of_cols_in_key INT,
    @list_of_key_cols_tab_del NVARCHAR(255),
    @list_of_cols_val_tab_del NVARCHAR(255)
AS
BEGIN
    SET NOCOUNT ON;
END
