/*
 * Reads and shapes the data that links classifications to users. GetClassificationUsers fetches
 * the link rows for one classification and user code. AddJoinRestrictAccessByClassification
 * changes a caller's query in place so that contracts are joined to those link rows.
 * GetClassificationUserRestrictAccess reads the settings flags that decide which areas are
 * restricted by classification. The methods share no state, and each builds its own objects
 * through DBContractOne.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts
{
    public class ClassificationUserRepository : IClassificationUserRepository
    {
        /// <summary>
        /// Passes the classification id and the user code to GetAll as two field/value pairs and
        /// returns that list unchanged.
        /// </summary>
        public List<ClassificationUser> GetClassificationUsers(int classificationId, string userCode)
        {
            var classificationsUsers = DBContractOne.GetAll<ClassificationUser>(
                new KeyValuePair<string, object>(ClassificationUser.FieldsName.ClassificationId, classificationId),
                new KeyValuePair<string, object>(ClassificationUser.FieldsName.UserCode, userCode));

            return classificationsUsers;
        }

        /// <summary>
        /// Adds to tableQuery.Joins instead of returning a new query, so the caller's query is
        /// changed in place. The join compares the contract's ClassificationId column with the link
        /// table's ClassificationId through Value1Column, which makes it a column-to-column match,
        /// and it fixes the link's UserCode to userCode. The contract supplies that left-hand
        /// column, so it should be the object the query was built on.
        /// </summary>
        public void AddJoinRestrictAccessByClassification(TableQuery tableQuery, Contract contract, string userCode)
        {
            var classificationUser = DBContractOne.CreateObject<ClassificationUser>();
            // Calling this method twice on one query adds a second join under the same CLASS_USER
            // alias.
            var tableQueryClassUser = new TableQuery(classificationUser, false, "CLASS_USER");
            var joins = tableQuery.Joins;
            joins.Add(new Join(
                    tableQueryClassUser,
                    new WhereCollection
                    {
                        new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.ClassificationId]) },
                        new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.UserCode], userCode)
                    }
                )
            );
        }

        /// <summary>
        /// Selects the nine restriction flags from the settings table without any filter and maps
        /// the first row into ClassificationUserRestrictAccess. It returns null when the table has
        /// no rows.
        /// </summary>
        public ClassificationUserRestrictAccess GetClassificationUserRestrictAccess()
        {
            var classificationUserRestrictAccess = DBContractOne.CreateObject<ClassificationUserRestrictAccess>();
            var setting = DBContractOne.CreateObject<Setting>();

            var tableQuery = new TableQuery(setting, false, "T0");

            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictAccessByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictApprovalByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictContractByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictAdditiveByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictDownPaymentByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictMeasurementByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictDisagreementByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictGuaranteeByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictCntModificationByClassification]);

            return classificationUserRestrictAccess.FillCollection<ClassificationUserRestrictAccess>(tableQuery).FirstOrDefault();
        }
    }
}
