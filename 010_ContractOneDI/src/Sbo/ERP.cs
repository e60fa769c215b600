namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// Values the add-on stores in the ERP's own documents.
    /// </summary>
    public static class ERP
    {
        /// <summary>
        /// The application that created an ERP document (the U_CreatedBy user field of the documents).
        /// </summary>
        public enum eReferenceSourceApplication
        {
            NaoDefinido = 0,
            ContractPlus = 1,
            ContractWeb = 2
        }
    }
}
