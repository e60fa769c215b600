/*
 * Works out which approvers a user may act for as a substitute, and builds the query fields, joins
 * and conditions that approval queries use to include items a substitute may approve. A substitute
 * row counts when Active is true, UserSubstituteCode is the given user, the server date lies
 * between DateStart and DateEnd, and a linked ApprovalSubstitutePlace row has the requested place.
 * GetAppSubstitutes, GetAppSubstituteTableQuery and GetAppSubstituteQueryField apply those
 * filters, and GetAppSubstitutesByApprovalFlow also requires a pending approval flow. The
 * GetUserApprovalCode methods turn those rows into user codes and fall back to the caller's own
 * code. Save splits a list by record state and runs updates, then adds, then removals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using Obberel.DI.B1.Departments;
using Obberel.DI.B1.Users;
using Obberel.Framework;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstituteService : IApprovalSubstituteService
    {
        /// <summary>
        /// Alias of the substitute subquery built by GetAppSubstituteTableQuery.
        /// </summary>
        public const string APP_SUBST = "APP_SUBST";
        /// <summary>
        /// Column name of the flag that the substitute subquery returns as a constant 1 and that
        /// GetFieldAppSubstitute reads back; it is also the description of the field from
        /// GetAppSubstituteQueryField.
        /// </summary>
        public const string ApprovedBySubstitute = "ApprovedBySubstitute";

        /// <summary>
        /// Builds a SQL subquery field, named UserName on alias T4, that yields for each approval
        /// flow row the approver code the user stands in for in that flow, or the user's own code
        /// when none matches; tableFlowAlias must be the outer query's alias for the approval flow
        /// table, because the subquery correlates on its Id.
        /// </summary>
        public TableAdapterField GetAppSubstituteQueryField(ApprovalPlaceEnum place, string userCode, string tableFlowAlias)
        {
            // Uses the database server's date, formatted yyyy-MM-dd, so it can be placed as a
            // literal in the BETWEEN against DateStart and DateEnd.
            var dateNow = $"{DataBaseAdapter.GetServerDate().Date:yyyy-MM-dd}";
            // Doubles single quotes because the code is spliced into SQL string literals, so a'b
            // becomes a''b; a null userCode stays null and interpolates as an empty string.
            var safeUserCode = userCode?.Replace("'", "''");
            
            // The inner SELECT is an aggregate without GROUP BY, so it returns one row holding the
            // highest matching UserApprovalCode, or NULL when nothing matches. The outer CASE
            // turns NULL or an empty value into the user's own code and otherwise keeps that
            // maximum.
            var uapprovalCode = $@"(SELECT
			                        CASE ISNULL(SUBSTITUTE.[UserApprovalCode], '')
			                         WHEN '' THEN '{safeUserCode}'
			                         ELSE MAX(SUBSTITUTE.[UserApprovalCode])
			                        END
		                        FROM
		                        (
			                        SELECT
			                        MAX(APPSUB.[UserApprovalCode]) AS 'UserApprovalCode'
			                        FROM 
			                        [IV_C1_ApprovalFlow] FLOW
			                        INNER JOIN [IV_C1_ApprovalPatternSeqUser] SEQUSER ON FLOW.[SequenceId] = SEQUSER.[SequenceId]
			                        INNER JOIN [IV_C1_ApprovalSubstitute] APPSUB ON SEQUSER.[UserName] = APPSUB.[UserApprovalCode]
			                        INNER JOIN [IV_C1_ApprovalSubstitutePlace] SUBPLACE ON APPSUB.[Id] = SUBPLACE.[ApprovalSubstituteId]
			                        WHERE (FLOW.[Id] = [{tableFlowAlias}].[Id]
				                           AND APPSUB.[Active] =1
				                           AND APPSUB.[UserSubstituteCode] ='{safeUserCode}'
                                           AND '{dateNow}' BETWEEN APPSUB.[DateStart] AND APPSUB.[DateEnd]
				                           AND SUBPLACE.[PlaceId] = {(int)place})
		                        ) SUBSTITUTE
		                        GROUP BY SUBSTITUTE.[UserApprovalCode]
	                           )";

            // Passes the text through SqlFormat and names ISNULL and IFNULL as the two spellings
            // of the null-check function, so the query can be adapted to the target database.
            string userCodewithFun = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(uapprovalCode), "ISNULL", "IFNULL");
            
            
            // FieldType SubQuery with the SQL text in Value makes the outer query select this
            // expression under the field instead of reading a stored column; 4000 is the field
            // length.
            var tableAdapterField = new TableAdapterField("UserName", ApprovedBySubstitute, 4000)
            {
                TableAlias = "T4",
                FieldType = eFieldType.SubQuery,
                Value = userCodewithFun
            };

            return tableAdapterField;
        }

        /// <summary>
        /// Adds one grouped condition: the sequence user's UserName equals userName, OR it equals
        /// the UserApprovalCode column. The UserApprovalCode field is given without a table, so the
        /// query must also hold a source for that column, such as the join added by
        /// AddApprovalSubstituteJoinIn.
        /// </summary>
        public void AddUserNameCondition(TableQuery query, ApprovalPatternSeqUser seqUser, string userName)
        {
            var wheres = new WhereCollection(new QueryParam(seqUser.Collumns[ApprovalPatternSeqUser.FieldsName.UserName], userName));

            wheres.Add(new QueryParam(seqUser.Collumns[ApprovalPatternSeqUser.FieldsName.UserName])
            {
                Value1Column = new QueryParam(new TableAdapterField(ApprovalSubstitute.FieldsName.UserApprovalCode, null, DbType.Int32)),
                Relationship = eRelationship.Or
            });
            query.Wheres.Add(wheres);
        }

        /// <summary>
        /// Returns a boolean ApprovedBySubstitute computed as ISNULL(alias.ApprovedBySubstitute,
        /// 0), so a row with no matching substitute after a left join reads 0 instead of NULL.
        /// </summary>
        public TableAdapterField GetFieldAppSubstitute(string tableAlias)
        {
            return new TableAdapterField(ApprovedBySubstitute, ApprovedBySubstitute, DbType.Boolean)
            {
                FieldType = eFieldType.Function,
                Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($"ISNULL({tableAlias}.[{ApprovedBySubstitute}], 0)"), "ISNULL", "IFNULL")
            };
        }

        /// <summary>
        /// Left-joins userName's current substitutes for the place onto the query, matching the
        /// sequence user's UserName to the substitute's UserApprovalCode, and adds the
        /// ApprovedBySubstitute flag to the selected fields; because the join is a left join, rows
        /// without a substitute remain and their flag reads 0.
        /// </summary>
        public void AddApprovalSubstituteJoinIn(TableQuery query, ApprovalPatternSeqUser seqUser, string userName, ApprovalPlaceEnum place, bool addFieldAppSubstitute = false)
        {
            var appSubstTableQuery = GetAppSubstituteTableQuery(place, userName);
            var fieldAppSubst = GetFieldAppSubstitute(appSubstTableQuery.Alias);

            query.Fields.Add(fieldAppSubst);
            query.Joins.Add(new Join(appSubstTableQuery,
                new WhereCollection(new QueryParam(seqUser.Collumns[ApprovalPatternSeqUser.FieldsName.UserName])
                {
                    Value1Column = new QueryParam(new TableAdapterField(ApprovalSubstitute.FieldsName.UserApprovalCode, null, DbType.Int32))
                }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });
        }
        
        /// <summary>
        /// Builds the APP_SUBST subquery over active substitutes of userCode whose date range
        /// covers the server date and that have a place row for place; it selects UserApprovalCode
        /// and the ApprovedBySubstitute flag.
        /// </summary>
        public TableQuery GetAppSubstituteTableQuery(ApprovalPlaceEnum place, string userCode)
        {
            var dateNow = $"{DataBaseAdapter.GetServerDate().Date:yyyy-MM-dd}";
            var approvalSubstitute = DBContractOne.CreateObject<ApprovalSubstitute>();
            var approvalSubstitutePlace = DBContractOne.CreateObject<ApprovalSubstitutePlace>();

            var tableQuery = new TableQuery(approvalSubstitute, false, APP_SUBST);
            var appSubstPlaceTableQuery = new TableQuery(approvalSubstitutePlace, false, "T1");

            // The constant 1 is stored as a function value, so every row this subquery returns
            // carries the flag set.
            var fieldApprovedBySubst = new TableAdapterField(ApprovedBySubstitute, ApprovedBySubstitute, DbType.Boolean)
            {
                FieldType = eFieldType.Function,
                Value = $"{decimal.One}"
            };

            tableQuery.Fields.Add(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.UserApprovalCode]);
            tableQuery.Fields.Add(fieldApprovedBySubst);
            
            tableQuery.Joins.Add(new Join(appSubstPlaceTableQuery, new WhereCollection(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Id])
            {
                Value1Column = new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.ApprovalSubstituteId])
            })));
            
            tableQuery.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Active], true));
            tableQuery.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.UserSubstituteCode], userCode));
            tableQuery.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateStart], eCondition.LessEqual, dateNow));
            tableQuery.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateEnd], eCondition.GreaterEqual, dateNow));
            tableQuery.Where.Add(new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.PlaceId], place));

            return tableQuery;
        }
        
        /// <summary>
        /// Returns the user's own code when no substitute in a pending flow exists or when one of
        /// the rows has the user as its approver; otherwise it returns the code from the first
        /// returned row. For example, user B who stands in only for A gets A.
        /// </summary>
        public string GetUserApprovalCode(ApprovalPlaceEnum place, string userCode)
        {
            var substitutes = GetAppSubstitutesByApprovalFlow(place, userCode);

            if (substitutes.IsEmpty() || substitutes.Any(c => c.UserApprovalCode.Equals(userCode)))
                return userCode;
            
            return substitutes.FirstOrDefault().UserApprovalCode;
        }
        
        /// <summary>
        /// Like GetUserApprovalCodes, but the user's own code is appended: B standing in for A and
        /// C gets A, C, B, and with no substitutes B gets only B.
        /// </summary>
        public List<string> GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum place, string userCode)
        {
            var substitutes = GetAppSubstitutes(place, userCode);

            if (substitutes.IsEmpty() || substitutes.Any(c => c.UserApprovalCode.Equals(userCode)))
                return new List<string> { userCode };

            var listUserApprovalCode = substitutes.Select(c => c.UserApprovalCode).ToList();
            if (!listUserApprovalCode.Any(userApprovalCode => userApprovalCode == userCode)) listUserApprovalCode.Add(userCode);

            return listUserApprovalCode;
        }

        /// <summary>
        /// Returns the approver codes the user stands in for at the place. It returns only the
        /// user's own code when there are none or when any row names the user as its approver.
        /// </summary>
        public List<string> GetUserApprovalCodes(ApprovalPlaceEnum place, string userCode)
        {
            var substitutes = GetAppSubstitutes(place, userCode);
            
            if (substitutes.IsEmpty() 
                || substitutes.Any(c => c.UserApprovalCode.Equals(userCode)))
                return new List<string> { userCode };

            return substitutes.Select(c => c.UserApprovalCode).ToList();
        }

        /// <summary>
        /// Uses the same filters as GetAppSubstitutes, narrowed to approvers who are sequence users
        /// in an approval flow at the same place. Distinct is set because the flow joins can return
        /// the same substitute once for each matching flow.
        /// </summary>
        public List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode)
        {
            var dateNow = $"{DataBaseAdapter.GetServerDate().Date:yyyy-MM-dd}";
            
            var approvalSubstitute = DBContractOne.CreateObject<ApprovalSubstitute>();
            var approvalSubstitutePlace = DBContractOne.CreateObject<ApprovalSubstitutePlace>();
            var approPatternSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var approvalFlow = DBContractOne.CreateObject<ApprovalFlow>();

            var query = new TableQuery(approvalSubstitute, true, "T0");
            var substitutePlaceQuery = new TableQuery(approvalSubstitutePlace, false, "T1");
            var seqUserQuery = new TableQuery(approPatternSeqUser, false, "T2");
            var approvalFlowQuery = new TableQuery(approvalFlow, false, "T3");

            query.Distinct = true;

            query.Joins.Add(new Join(substitutePlaceQuery, new WhereCollection(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Id])
            {
                Value1Column = new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.ApprovalSubstituteId])
            })));
            query.Joins.Add(new Join(seqUserQuery, new WhereCollection(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.UserApprovalCode])
            {
                Value1Column = new QueryParam(approPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.UserName])
            })));
            query.Joins.Add(new Join(approvalFlowQuery, new WhereCollection(new QueryParam(approPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId])
            {
                Value1Column = new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId])
            })));
            
            
            query.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], place));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Active], true));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.UserSubstituteCode], userCode));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateStart], eCondition.LessEqual, dateNow));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateEnd], eCondition.GreaterEqual, dateNow));
            query.Where.Add(new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.PlaceId], place));
            // Added as its own group through Wheres, so the OR between Pending and PengingSeq
            // stays inside the group and does not loosen the AND filters above.
            query.Wheres.Add(new WhereCollection { new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending),
                                                 new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.PengingSeq)
                                                 {
                                                     Relationship = eRelationship.Or
                                                 } });

            var substitutes = approvalSubstitute.FillCollection<ApprovalSubstitute>(query);
            return substitutes;
        }

        /// <summary>
        /// Loads every substitute row where userCode is the substitute, Active is true, the server
        /// date falls between DateStart and DateEnd, and a place row matches place. Unlike
        /// GetAppSubstitutesByApprovalFlow, no approval flow is required.
        /// </summary>
        public List<ApprovalSubstitute> GetAppSubstitutes(ApprovalPlaceEnum place, string userCode)
        {
            var dateNow = $"{DataBaseAdapter.GetServerDate().Date:yyyy-MM-dd}";
            var approvalSubstitute = DBContractOne.CreateObject<ApprovalSubstitute>();
            var approvalSubstitutePlace = DBContractOne.CreateObject<ApprovalSubstitutePlace>();

            var query = new TableQuery(approvalSubstitute, true, "T0");
            var substitutePlaceQuery = new TableQuery(approvalSubstitutePlace, false, "T1");

            query.Joins.Add(new Join(substitutePlaceQuery, new WhereCollection(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Id])
            {
                Value1Column = new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.ApprovalSubstituteId])
            })));

            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.Active], true));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.UserSubstituteCode], userCode));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateStart], eCondition.LessEqual, dateNow));
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateEnd], eCondition.GreaterEqual, dateNow));
            query.Where.Add(new QueryParam(approvalSubstitutePlace.Collumns[ApprovalSubstitutePlace.FieldsName.PlaceId], place));
            
            var substitutes = approvalSubstitute.FillCollection<ApprovalSubstitute>(query);
            
            return substitutes;
        }

        /// <summary>
        /// Builds a query over the company database's users with code, name, lock flag and
        /// department name, keeping only users whose Locked equals locked ("N" by default); the
        /// left join keeps users who have no department.
        /// </summary>
        public TableQuery GetUsersQuery( string companyDb, string locked = "N")
        {
            var user = new User(companyDb);
            var department = new Department(companyDb);
            var tableQuery = new TableQuery(user, false, "T0");
            var tableQuerydep = new TableQuery(department, false, "T1");
            
            tableQuery.Fields.Add(user.Collumns[User.FieldsName.USER_CODE]);
            tableQuery.Fields.Add(user.Collumns[User.FieldsName.U_NAME]);
            tableQuery.Fields.Add(user.Collumns[User.FieldsName.Locked]);
            tableQuery.Fields.Add(department.Collumns[Department.FieldsName.Name]);
            
            tableQuery.Joins.Add(new Join(tableQuerydep, new WhereCollection(new QueryParam(user.Collumns[User.FieldsName.Department])
            {
                Value1Column = new QueryParam(department.Collumns[Department.FieldsName.Code])
            }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });
            
            tableQuery.Where.Add(new QueryParam(user.Collumns[User.FieldsName.Locked], locked));
            
            return tableQuery;
        }
        
        /// <summary>
        /// Lists all approval places except None and RequestPurchase.
        /// </summary>
        public List<ApprovalPlace> GetAppPlacesToAppSubstitute()
        {
            var place = DBContractOne.CreateObject<ApprovalPlace>();
            var query = new TableQuery(place, false);
            
            query.Where.Add(new QueryParam(place.Collumns[ApprovalPlace.FieldsName.ID], eCondition.NotEqual, ApprovalPlaceEnum.None));
            query.Where.Add(new QueryParam(place.Collumns[ApprovalPlace.FieldsName.ID], eCondition.NotEqual, ApprovalPlaceEnum.RequestPurchase));
            
            return place.FillCollection<ApprovalPlace>(query);
        }
        
        public List<ApprovalSubstitute> GetAll()
        {
            return DBContractOne.GetAll<ApprovalSubstitute>();
        }

        /// <summary>
        /// Returns substitute rows whose DateEnd is on or after the server date; Active is not
        /// filtered, so inactive rows are included.
        /// </summary>
        public List<ApprovalSubstitute> GetByDateEnd()
        {
            var dateTime = DataBaseAdapter.GetServerDate().Date;
            
            var approvalSubstitute = DBContractOne.CreateObject<ApprovalSubstitute>();
            var query = new TableQuery(approvalSubstitute, false);
            
            query.Where.Add(new QueryParam(approvalSubstitute.Collumns[ApprovalSubstitute.FieldsName.DateEnd], eCondition.GreaterEqual, dateTime));
            
            return approvalSubstitute.FillCollection<ApprovalSubstitute>(query);
        }

        /// <summary>
        /// ValidDateInterval checks against stored rows, so running updates before adds lets a new
        /// row be checked against dates that were just edited instead of the old ones.
        /// </summary>
        public void Save(List<ApprovalSubstitute> approvalSubstitutes)
        {
            var addeds = approvalSubstitutes.Addes();
            var updateds = approvalSubstitutes.Updates();
            var removeds = approvalSubstitutes.Removeds();

            Update(updateds);
            Add(addeds);
            Remove(removeds);
        }

        /// <summary>
        /// Checks each row for an overlapping period and then inserts it, setting the row and its
        /// places to the Active state. A check that throws stops the loop, and the rows before it
        /// stay added.
        /// </summary>
        public void Add(List<ApprovalSubstitute> approvalSubstitutes)
        {
            foreach (var approvalSubstitute in approvalSubstitutes)
            {
                ValidDateInterval(approvalSubstitute);

                approvalSubstitute.Add();
                approvalSubstitute.StateRecord = eState.Active;
                approvalSubstitute.Places.ForEach(c => c.StateRecord = eState.Active);
            }
        }

        public void Update(List<ApprovalSubstitute> approvalSubstitutes)
        {
            // False sorts before true, so deactivated rows are saved first and are no longer found
            // as active when the overlap check runs for active rows; inactive rows skip the check.
            var orderByActive = approvalSubstitutes.OrderBy(c => c.Active);
            
            foreach (var approvalSubstitute in orderByActive)
            {
                if(approvalSubstitute.Active)
                    ValidDateInterval(approvalSubstitute);

                approvalSubstitute.Update();
                approvalSubstitute.StateRecord = eState.Active;
                approvalSubstitute.Places.ForEach(c => c.StateRecord = eState.Active);
            }
        }

        public void Remove(List<ApprovalSubstitute> approvalSubstitutes)
        {
            DBContractOne.SaveLines(approvalSubstitutes);
        }

        /// <summary>
        /// Queries stored active rows for the same approver whose DateEnd is on or after this row's
        /// DateStart; only the start date limits the search.
        /// </summary>
        public void ValidDateInterval(ApprovalSubstitute approvalSubstitute)
        {
            var table = DBContractOne.CreateObject<ApprovalSubstitute>();
            
            var query = new TableQuery(table, false, "T0");
            query.Fields.Add(table.Collumns[ApprovalSubstitute.FieldsName.Id]);

            query.Where.Add(new QueryParam(table.Collumns[ApprovalSubstitute.FieldsName.Active], true));
            query.Where.Add(new QueryParam(table.Collumns[ApprovalSubstitute.FieldsName.UserApprovalCode], approvalSubstitute.UserApprovalCode));
            query.Where.Add(new QueryParam(table.Collumns[ApprovalSubstitute.FieldsName.DateEnd], eCondition.GreaterEqual, approvalSubstitute.DateStart.Date));
            
            // On update, the row's own Id is excluded so that its stored copy is not matched
            // against itself.
            if(eState.Update.Equals(approvalSubstitute.StateRecord))
                query.Where.Add(new QueryParam(table.Collumns[ApprovalSubstitute.FieldsName.Id], eCondition.NotEqual, approvalSubstitute.Id));
            
            var data = table.GetData(query);

            if(!decimal.Zero.Equals(data.Rows.Count))
                throw new Exception($"{"Há configuração para o aprovador {0} com o intervalo {1} à {2}".i18n(approvalSubstitute.UserApprovalCode, $"{approvalSubstitute.DateStart:dd/MM/yyyy}", $"{approvalSubstitute.DateEnd:dd/MM/yyyy}")}");
        }
    }
}
