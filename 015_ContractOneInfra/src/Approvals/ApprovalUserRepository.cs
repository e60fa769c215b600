/*
 * Reads and maintains the rows that tie a user to one step (sequence) of an approval pattern, and
 * works out whom a user may currently approve for through active substitutions. The create, update
 * and remove calls forward to the base repository, while the queries run inside Get with a
 * connection the base class supplies. Both raw-SQL queries take today's date from the database
 * server rather than the client and compare it with a substitution's start and end dates, so a
 * substitution counts on its first and last day too. GetUserApprovalCode builds on
 * GetAppSubstitutesByApprovalFlow, and the mapping at the end names the table and excludes the two
 * user fields that only joins fill.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalSubstitutes;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Users;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ApprovalSubstitute = ContractOne.Domain.Approvals.ApprovalSubstitutes.ApprovalSubstitute;

namespace ContractOne.Infra.Approvals;
public class ApprovalUserRepository : BaseRepository<ApprovalUser>, IApprovalUserRepository
{
    private ISettingRepository _settingRepository;
    public ApprovalUserRepository(IConnectionControl connectionControl, ISettingRepository settingRepository) : base(connectionControl)
    {
        _settingRepository = settingRepository;
    }
    public void Add(ApprovalUser approvalUser)
    {
        Add(approvalUser, null);
    }

    public List<ApprovalUser> GetAll()
    {
        return GetAll(null);
    }

    /// <summary>
    /// Returns the users of one sequence joined to the user table by user code, so each result also
    /// carries the user's code and display name. A row whose user name has no match in the user
    /// table is dropped by the inner join. New objects are projected here because USER_CODE and
    /// U_NAME are not mapped columns.
    /// </summary>
    public List<ApprovalUser> GetByLevelId(int sequenceId)
    {
        return Get(db =>
        {
            var dateNow = $"";


            if (Runtime.IsHana)
                dateNow = db.GetServerDate().ToString("yyyy-MM-dd");
            else
            {
                var dateTime = db.GetServerDate();
                dateTime = DateTime.ParseExact(dateTime.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                dateNow = dateTime.ToString("yyyy-MM-dd");
            }


            var joined = from approvalUser in GetTable<ApprovalUser>(db)
                       join user in GetTable<User>(db)
                       on approvalUser.UserName equals user.USER_CODE
                       select new { approvalUser, user };

            return joined.Where(h => h.approvalUser.SequenceId == sequenceId)
                .Select(h => new ApprovalUser()
                {
                    Id = h.approvalUser.Id,
                    SequenceId = h.approvalUser.SequenceId,
                    UserName = h.approvalUser.UserName,
                    USER_CODE = h.user.USER_CODE,
                    U_NAME = h.user.U_NAME
                })
                .ToList();
        });
    }

    public ApprovalUser GetByParams(int sequenceId, string userName)
    {
        return GetRecordBy(x => x.SequenceId == sequenceId && x.UserName == userName);
    }

    public void Remove(ApprovalUser approvalUser)
    {
        Remove(null, approvalUser);
    }

    public void Update(ApprovalUser approvalUser)
    {
        Update(approvalUser, null);
    }


    /// <summary>
    /// Returns the sequence rows the given user may act on, either directly as the named approver
    /// or as today's substitute for that approver at the flow's place. ApprovedBySubstitute is 1
    /// only when the row matched an active substitution, and 0 otherwise.
    /// </summary>
    public List<ApprovalUser> GetApprovalUser(ApprovalFlow approval, string userName)
    {
        return Get(db =>
        {
            var dateCondition = string.Empty;
            if (Runtime.IsHana)
                dateCondition = db.GetServerDate().ToString("yyyy-MM-dd");
            else
            {
                var dateTime = db.GetServerDate();
                // Formatting and then re-parsing keeps only the calendar day, so an afternoon
                // server time becomes midnight of the same day before it is written as yyyy-MM-dd.
                dateTime = DateTime.ParseExact(dateTime.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                dateCondition = dateTime.ToString("yyyy-MM-dd");
            }



            // HANA's ODBC path takes positional markers only, so the user name goes once a marker there.
            var userNameMarker = Runtime.IsHana ? "?" : "@userName";

            // The inner query lists whom the user substitutes for today at this place. The outer
            // WHERE keeps rows of the sequence named for the user or for one of those approvers,
            // and the LEFT JOIN lets direct rows survive with no substitution match.
            var sql = $@"
					SELECT
			    	  [T0].[Id]
					, [T0].[SequenceId]
					, [T0].[UserName]
					, ISNULL([APP_SUBST].[ApprovedBySubstitute], 0) AS [ApprovedBySubstitute]
					FROM [IV_C1_ApprovalPatternSeqUser] T0 LEFT JOIN(
						SELECT
							[APP_SUBST].[UserApprovalCode]
						  , 1 AS [ApprovedBySubstitute]

						FROM [IV_C1_ApprovalSubstitute] [APP_SUBST] 
							INNER JOIN [IV_C1_ApprovalSubstitutePlace] T1 
							ON [APP_SUBST].[Id] = [T1].[ApprovalSubstituteId]

					WHERE
						( [APP_SUBST].[Active] = 1
					  	  AND [APP_SUBST].[UserSubstituteCode] = {userNameMarker}
						  AND [APP_SUBST].[DateStart] <= '{dateCondition}'
						  AND [APP_SUBST].[DateEnd] >= '{dateCondition}'
						  AND [T1].[PlaceId] = {approval.PlaceId})) 
					   	  [APP_SUBST] ON [T0].[UserName] = [UserApprovalCode]
					WHERE
						([T0].[SequenceId] ={approval.SequenceId}) AND([T0].[UserName] = {userNameMarker}
					  OR [T0].[UserName] =[UserApprovalCode])";


            if (Runtime.IsHana)
                sql = sql.ToSQLAnsi().IfNullOrIsNull();
            else
                sql = sql.ToSQLAnsi();

            // Each '?' is bound by position, so HANA needs one value per marker in the order they
            // appear, while SQL Server binds both @userName uses to one named value. A null user
            // name becomes an empty string and so matches only rows with an empty name.
            var userNameParameters = Runtime.IsHana
                ? new[] { new DataParameter("userName", userName ?? string.Empty), new DataParameter("userName2", userName ?? string.Empty) }
                : new[] { new DataParameter("userName", userName ?? string.Empty) };
            return db.Query<ApprovalUser>(sql, userNameParameters).ToList();

        });
    }


    /// <summary>
    /// Lists the active substitutions in which userCode stands in for someone at the given place
    /// and whose date range includes the server's current day.
    /// </summary>
    public List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode)
    {
        return Get(db =>
        {
            var dateNow = $"";

			if (Runtime.IsHana)
			{
				// HANA gets the day as a DATE literal, and SQL Server gets it as a Datetime at
				// midnight. Both forms make DateStart and DateEnd inclusive.
				dateNow = $"CAST( '{db.GetServerDate().ToString("yyyy-MM-dd")}' AS DATE  )";
			}
            else
			{
                var dateTime = db.GetServerDate();
                dateTime = DateTime.ParseExact(dateTime.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                dateNow = $"cast('{dateTime.ToString("yyyy-MM-dd")}' as Datetime)";
            }

            var sql = $@"
					SELECT 
						Usubs.*
					FROM 
						[IV_C1_ApprovalSubstitute] USubs
					LEFT JOIN [IV_C1_ApprovalSubstitutePlace] IVCAPSP ON Usubs.[Id] = IVCAPSP.[ApprovalSubstituteId]
					WHERE
					    Usubs.[Active] = 1 
						AND IVCAPSP.[PlaceId] = {(Runtime.IsHana ? "?" : "@place")}
						AND Usubs.[UserSubstituteCode] = {(Runtime.IsHana ? "?" : "@userCode")}
						AND Usubs.[DateStart] <= {dateNow}
						AND Usubs.[DateEnd] >= {dateNow}
						".ToSQLAnsi();


            // Parameters are given in the same order as the markers, place before userCode,
            // because HANA binds them by position. The enum is cast to int to match PlaceId.
            return db
						.Query<ApprovalSubstitute>(sql, new DataParameter("place", (int)place), new DataParameter("userCode", userCode ?? string.Empty))
						.ToList();
        });
    }


    /// <summary>
    /// Returns the approver the user currently stands in for at this place, or null when there is
    /// none.
    /// </summary>
    public string GetUserApprovalCode(ApprovalPlaceEnum place, string userCode)
    {
        var result = GetAppSubstitutesByApprovalFlow(place, userCode);
        // Null is also returned when any substitution lists the user as their own approver, so a
        // user is never reported as substituting for themselves.
        if (result.IsEmpty() || result.Any(c => c.UserApprovalCode.Equals(userCode)))
            return null;

        // The query has no ordering, so with several substitutions the code returned follows the
        // database's row order.
        return result.FirstOrDefault().UserApprovalCode;
    }

    #region[Métodos de configurações da entidade no banco do tenant]
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        string approvalPatternSeqUser = AddonHelper.AddonPrefix("ApprovalPatternSeqUser");

        // The table name gets the add-on prefix. USER_CODE and U_NAME are excluded so that inserts
        // and updates ignore them.
        fluentMappingBuilder.Entity<ApprovalUser>()
         .HasTableName(approvalPatternSeqUser)
         .HasPrimaryKey(x => x.Id)
         .HasIdentity(x => x.Id)
         .Ignore(x => x.USER_CODE)
         .Ignore(x => x.U_NAME);
    }
    #endregion
}
