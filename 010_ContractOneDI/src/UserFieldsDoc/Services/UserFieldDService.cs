/*
 * Copies user-defined field values from a stored document row into SAP outgoing representations.
 * The params overloads load one row through the repository together with the field definitions for
 * an approval place and line type. They then copy non-null column values onto the OnSap
 * definitions and hand them to the list overloads. The list overloads send every OnSap field that
 * has a value to ISboDiService, writing it into a StringBuilder, a DI Documents object, or a
 * marketing document or line. Fields that are not OnSap, or whose value is null or DBNull, are
 * never written.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.Common;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using SAPbobsCOM;

namespace ContractOne.DI.UserFieldsDoc.Services
{
    public class UserFieldDService : IUserFieldDService
    {
        private readonly IUserFieldDRepository _userFieldDRepository;
        private readonly ISboDiService _sboDiService;

        public UserFieldDService(IUserFieldDRepository userFieldDRepository, ISboDiService sboDiService)
        {
            _userFieldDRepository = userFieldDRepository;
            _sboDiService = sboDiService;
        }

        #region [ UserFields Custom ]

        public DataTable GetDocument(string tableName, string fieldName, int id)
        {
            return _userFieldDRepository.GetDocument(tableName, fieldName, id);
        }

        #region ...UserFieldById...

        public List<UserFieldD> GetUserFields(ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum documentLineType)
        {
            return _userFieldDRepository.GetUserFields(approvalPlace, documentLineType);
        }

        public void FillDocumentByUserFields(StringBuilder stringBuilder, UserFieldHelperParams userFieldParams)
        {
            DataTable table = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

            foreach (var userField in userFieldDs.Where(c => c.OnSap))
            {
                // Columns are looked up by their prefixed name, and only row 0 is read, so the
                // table must hold at least one row whenever the column exists. A null or DBNull
                // cell leaves the field's existing Value unchanged.
                if (table.Columns.Contains(Prefix.UserFieldName(userField.FieldName)) && !Verify.IsNullOrDbNull(table.Rows[0][Prefix.UserFieldName(userField.FieldName)]))
                    userField.Value = table.Rows[0][Prefix.UserFieldName(userField.FieldName)];
            }
            
            // The values were set on the objects in userFieldDs, so the list overload sees them
            // without any further lookup.
            FillDocumentByUserFields(stringBuilder, userFieldDs);
        }

        public void FillDocumentByUserFields(Documents document, UserFieldHelperParams userFieldParams)
        {
            // Same flow as the StringBuilder variant, but the final write goes into a DI Documents
            // object.
            DataTable table = GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
            List<UserFieldD> userFieldDs = GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

			foreach (var userField in userFieldDs.Where(c => c.OnSap))
			{
				if (table.Columns.Contains(Prefix.UserFieldName(userField.FieldName)) && !Verify.IsNullOrDbNull(table.Rows[0][Prefix.UserFieldName(userField.FieldName)]))
					userField.Value = table.Rows[0][Prefix.UserFieldName(userField.FieldName)];
			}

            FillDocumentByUserFields(document, userFieldDs);
        }

        /// <summary>
        /// The text form of this overload: ISboDiService appends each qualifying field to the
        /// builder.
        /// </summary>
        public void FillDocumentByUserFields(StringBuilder stringBuilder, List<UserFieldD> userFieldDs)
        {
            var userFieldDsOnSap = userFieldDs.Where(c => c.OnSap);
            
            foreach (var userFieldD in userFieldDsOnSap)
            {
                // Skipping null and DBNull values means unset fields are left out of the output
                // rather than written as empty.
                if (Verify.IsNullOrDbNull(userFieldD.Value))
                    continue;
                
                _sboDiService.FillDocumentField(stringBuilder, userFieldD);
            }
        }

        public void FillDocumentByUserFields(Documents document, List<UserFieldD> userFieldDs)
        {
	        var userFieldDsOnSap = userFieldDs.Where(c => c.OnSap);
	        
	        foreach (var userFieldD in userFieldDsOnSap)
	        {
		        if (Verify.IsNullOrDbNull(userFieldD.Value))
			        continue;
		        
		        // Writes directly into the document's UserFields.Fields collection, so the fields
		        // must exist on the document's table.
		        _sboDiService.FillDocumentField(userFieldD, document.UserFields.Fields);
	        }
        }

		public void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs)
		{
			var userFieldDsOnSap = userFieldDs.Where(c => c.OnSap);

			foreach (var userFieldD in userFieldDsOnSap)
			{
				if (Verify.IsNullOrDbNull(userFieldD.Value))
					continue;

				// For marketing documents the service creates a field object, which is then
				// appended, so each call adds new entries instead of overwriting existing ones.
				IMarketingDocumentUserField userField = _sboDiService.FillDocumentField(userFieldD);
				document.UserFields.Add(userField);
			}
		}

		/// <summary>
		/// Line-level counterpart of the IMarketingDocument overload; the fields go to the line's
		/// UserFields collection.
		/// </summary>
		public void FillDocumentByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs)
		{
			var userFieldDsOnSap = userFieldDs.Where(c => c.OnSap);

			foreach (var userFieldD in userFieldDsOnSap)
			{
				if (Verify.IsNullOrDbNull(userFieldD.Value))
					continue;

				IMarketingDocumentUserField userField = _sboDiService.FillDocumentField(userFieldD);
				documentLine.UserFields.Add(userField);
			}
		}
		#endregion

		#endregion
	}
}
