/*
 * Extension helpers over the SAP Business One DI API Company. They obtain business objects through
 * GetBusinessObject, such as partners, items, item groups, user object metadata, documents and
 * recordsets. Some of them also load a record by key and turn failure into an exception. The
 * loading helpers release the COM object before they throw. As a result, a caller only ever
 * receives a loaded object and is then responsible for releasing it. CreateSboDoc decodes a signed
 * object type, and GetSboDoc builds on it. SqlExecute runs a statement on a temporary recordset
 * and always releases that recordset.
 */
using SAPbobsCOM;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO
{
    public static class CompanyExtentions
    {
        /// <summary>
        /// Returns an empty, unloaded partner object. Because of the as cast, the result may be
        /// null.
        /// </summary>
        public static BusinessPartners GetNewSboPartner(this Company company)
        {
            var partner = company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;
            return partner;
        }

        public static BusinessPartners GetSboPartner(this Company company, string cardCode)
        {
            var partner = company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;

            Debug.Assert(partner != null, "partner != null");

            // When the key is not found, the object is released here, since the caller never gets
            // the reference. The exception names the key and the company database.
            if (!partner.GetByKey(cardCode))
            {
                partner.ReleaseCom();
                throw new Exception(
                    $"Não encontrado parceiro [{cardCode}] na base de dados [{company.CompanyDB}]");
            }

            return partner;
        }

        public static Items GetSboItem(this Company company)
        {
            var item = company.GetBusinessObject(BoObjectTypes.oItems) as Items;

            Debug.Assert(item != null, "item != null");
            return item;
        }

        public static BusinessPartners GetSboBusinessPartners(this Company company)
        {
            var businessPartners = company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;

            Debug.Assert(businessPartners != null, "businessPartners != null");
            return businessPartners;
        }
        public static ItemGroups GetSboGroupItem(this Company company)
        {
            var itemGroup = company.GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;

            Debug.Assert(itemGroup != null, "itemGroup != null");
            return itemGroup;
        }

        /// <summary>
        /// Same pattern as the item lookup, but keyed by the numeric item group code.
        /// </summary>
        public static ItemGroups GetSboGroupItem(this Company company, int itmGrpCode)
        {
            var itemGroup = company.GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;

            Debug.Assert(itemGroup != null, "itemGroup != null");

            if (!itemGroup.GetByKey(itmGrpCode))
            {
                itemGroup.ReleaseCom();
                throw new Exception(
                    $"Não encontrado grupo [{itmGrpCode}] base de dados [{company.CompanyDB}]");
            }

            return itemGroup;
        }

        public static Items GetSboItem(this Company company, string itemCode)
        {
            var item = company.GetBusinessObject(BoObjectTypes.oItems) as Items;

            Debug.Assert(item != null, "item != null");

            if (!item.GetByKey(itemCode))
            {
                item.ReleaseCom();
                throw new Exception(
                    $"Não encontrado item [{itemCode}] na base de dados [{company.CompanyDB}]");
            }

            return item;
        }

        public static UserObjectsMD GetUserObjectMd(this Company company)
        {
            var userObjectMd = company.GetBusinessObject(BoObjectTypes.oUserObjectsMD)
                as UserObjectsMD;

            Debug.Assert(userObjectMd != null, "userObjectMd != null");
            return userObjectMd;
        }

        /// <summary>
        /// Always throws. Call it right after a DI call reports failure, so that GetLastErrorCode
        /// and GetLastErrorDescription still describe that failure.
        /// </summary>
        public static void ThrowExceptionForLastError(this Company company, string message)
        {
            var extendedMessage = $"{message}:\n Código do Erro [{company.GetLastErrorCode()}] " +
                                  $"- [{company.GetLastErrorDescription()}]";
            throw new Exception(extendedMessage);
        }

        public static AlternateCatNum CreateSboAlternateCatNum(this Company company)
        {
            var altCatNum = company.GetBusinessObject(BoObjectTypes.oAlternateCatNum)
                as AlternateCatNum;

            return altCatNum;
        }

        public static Documents CreateSboDoc(this Company sboCompany, int objTypeId, bool isDraft = false)
        {
            // The sign of objTypeId carries the reserve-invoice flag, and its absolute value is
            // the object type. For example, -13 gives isReserve true and objType
            // (BoObjectTypes)13.
            var isReserve = objTypeId < 0;
            var objType = (BoObjectTypes)Math.Abs(objTypeId);

            // For a draft, the object is created as oDrafts and DocObjectCode records the real
            // type. For a non-draft, DocObjectCode is simply set back to its current value. For
            // example, objTypeId -13 with isDraft true gives a draft whose ReserveInvoice is tYES
            // and whose DocObjectCode is (BoObjectTypes)13.
            var type = isDraft ? BoObjectTypes.oDrafts : objType;
            var sboDoc = sboCompany.GetBusinessObject(type) as Documents;
            if (sboDoc != null)
            {
                sboDoc.ReserveInvoice = isReserve ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                sboDoc.DocObjectCode = isDraft ? objType : sboDoc.DocObjectCode;
            }

            return sboDoc;
        }
        public static Documents GetSboDoc(this Company sboCompany, int objTypeId, bool isDraft, int docEntry)
        {
            // The same sign encoding and draft handling as CreateSboDoc apply before the record is
            // loaded by docEntry.
            var sboDoc = CreateSboDoc(sboCompany, objTypeId, isDraft);

            if (!sboDoc.GetByKey(docEntry))
            {
                sboDoc.ReleaseCom();
                throw new Exception(
                    $"Não encontrado o documento [{docEntry}] na base de dados [{sboCompany.CompanyDB}]");
            }

            return sboDoc;
        }

        /// <summary>
        /// Returns true for null or for a sequence with no elements. A non-array sequence is copied
        /// once with ToArray, so it is enumerated only one time.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            if (source is null)
                return true;
            var enumerable = source as T[] ?? source.ToArray();
            if (!enumerable.Any())
                return true;

            return !enumerable.Any();
        }

        /// <summary>
        /// Extends ICompany rather than Company, so it runs a statement on any ICompany through a
        /// temporary recordset.
        /// </summary>
        public static void SqlExecute(this ICompany sboCompany, string query)
        {
            var recordSet = sboCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            try
            {
                Debug.Assert(recordSet != null, "recordSet != null");
                recordSet.DoQuery(query);
            }
            finally
            {
                // Releasing in finally frees the recordset whether DoQuery succeeds or throws.
                if (Marshal.IsComObject(recordSet)) Marshal.ReleaseComObject(recordSet);
            }
        }
    }
}
