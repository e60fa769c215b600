/*
 * Manages user field definitions stored in an add-on table. It lists them filtered by approval
 * place and document line type, adds, updates and removes them, checks for duplicates, and runs a
 * raw query that returns column values. The public Add, Update and Remove pass null as the second
 * argument to the base repository's overloads. DefineMappingScheme sets the table name and key
 * that these base operations use.
 */
using ContractOne.Domain;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using static ContractOne.Domain.Helper.AddonHelper;

namespace ContractOne.Infra.Sbo.UserDataDefinitions
{
    public class UserFieldDRepository : BaseRepository<UserFieldD>, IUserFieldDRepository
    {

        public UserFieldDRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<UserFieldD> GetUserFields(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
        {
            // The filter expression comes from UserFieldDFilter. The overload below adds the onSap
            // flag to the same place and line type criteria.
            return GetListBy(UserFieldDFilter.GetByPlaceAndDocLineType(place, lineType));
        }

        public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap)
        {
            return GetListBy(UserFieldDFilter.GetByPlaceAndDocLineType(place, lineType, onSap));
        }

        public void Add(UserFieldD userFieldD)
        {
            Add(userFieldD, null);
        }

        public bool ExistFieldInDatabase(UserFieldD userFieldD)
        {
            // Looks for another definition with the same field name, document type, line type and
            // UFDocLineId. Excluding the record's own Id lets an existing definition be saved
            // again without matching itself.
            return GetWithTable(tabela =>
                                tabela.Any(user => user.FieldName == userFieldD.FieldName &&
                                                   user.Id != userFieldD.Id &&
                                                   user.DocumentType == userFieldD.DocumentType &&
                                                   user.DocumentLineType == userFieldD.DocumentLineType &&
                                                   user.UFDocLineId == userFieldD.UFDocLineId));
        }

        public UserFieldD GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Remove(UserFieldD userFieldD)
        {
            Remove(null, userFieldD);
        }

        public void Update(UserFieldD userFieldD)
        {
            Update(userFieldD, null);
        }

        public Dictionary<string, object>? GetUserFieldColumns(string query)
        {
            // The dictionary is created outside the lambda, so the one returned is this instance,
            // filled by the reader inside Get.
            Dictionary<string, object> userField = new Dictionary<string, object>();

            return Get(db =>
            {
                using (var command = db.CreateCommand())
                {
                    command.CommandText = query;

                    using (var reader = command.ExecuteReader())
                    {
                        // Every column in the result schema is seeded with null before any row is
                        // read, so a query with no rows still returns all column names, each
                        // mapped to null.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string columnNameHeader = reader.GetName(i);
                            if (!userField.ContainsKey(columnNameHeader))
                            {
                                userField[columnNameHeader] = null;
                            }
                        }

                        while (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object fieldValue = reader.GetValue(i);
                                // Only non-null values are stored, and later rows overwrite
                                // earlier ones; rows (A=1, B=null) then (A=null, B=2) give {A=1,
                                // B=2}. Two columns with the same name share one key, so the
                                // right-most non-null value wins.
                                if (fieldValue != DBNull.Value)
                                {
                                    string columnName = reader.GetName(i);
                                    userField[columnName] = fieldValue;
                                }
                            }
                        }
                        return userField;
                    }
                }
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is the add-on prefix applied to the literal "UserFieldD".
            string tableName = AddonHelper.AddonPrefix(nameof(UserFieldD));

            // Id is both primary key and identity, so the database supplies it on insert. The
            // three enum properties are ignored so that they are not mapped to columns.
            fluentMappingBuilder.Entity<UserFieldD>()
                                .HasTableName(tableName)
                                .HasPrimaryKey(c => c.Id)
                                .HasIdentity(c => c.Id)
                                .Ignore(c => c.DocumentTypeEnum)
                                .Ignore(c => c.DocumentLineTypeEnum)
                                .Ignore(c => c.TypeEnum);
        }
    }
}
