/*
 * Builds table-query definitions for purchase requests and, for stock, runs them. Most request
 * queries join the request table to the undertaking-user table and the project-code table on the
 * project code, then filter by a user name. Only the projects linked to that user produce rows,
 * and each row carries the project name. GetAllBy turns such a query into SQL through the dialect
 * generator and runs it, while GetColumns reuses the same builder only to read its field list.
 * GetRequestQuery builds a line-level query with optional filters, and
 * GetRequestsPendingCorrection loads request objects for the connection's user. GetQuantityOnStock
 * totals on-hand minus committed quantity for one item.
 */
using Obberel.DI;
using ContractOne.DI.Settings;
using Obberel.DI.B1.Projects;
using System;
using System.Data;
using Obberel.Framework;
using System.Linq;
using System.Collections.Generic;
using Obberel.DI.B1.Itens;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Supply;

public class RequestPurchaseQuery
{
    /// <summary>
    /// Runs the user-scoped request query and returns the raw rows, newest request first.
    /// </summary>
    public static DataTable GetAllBy(RequestStatusEnum status, string userName, string companyDb)
    {
        var query = GetRequestQueryAllBy(status, userName, companyDb);
        // The generator returns a pair, and Item1 and Item2 are handed unchanged to SqlServerQuery
        // on the shared connection.
        var sql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetSelectStatment(query);
        return Connection.Instance.SqlServerQuery(sql.Item1, sql.Item2);
    }

    private static TableQuery GetRequestQueryAllBy(RequestStatusEnum status, string userName, string companyDb)
    {
        var req = DBContractOne.CreateObject<RequestPurchase>();
        // Distinct collapses identical rows that appear when more than one UndertakingUser row for
        // the same user and project matches the join.
        var query = new TableQuery(GetUndertakingForUser(req, userName, companyDb)) { Distinct = true };

        // RequestStatusEnum.None means no status condition, so every status for the user's
        // projects is returned.
        if (status != RequestStatusEnum.None)
            query.Where.Add(new QueryParam(req.Collumns[RequestPurchase.FieldsName.StatusId], status.To<int>()));

        // Orders by the request Id in descending order, so the highest Id comes first.
        query.OrderBy.Add(new OrderBy(new QueryParam(req.Collumns[RequestPurchase.FieldsName.Id]), eOrder.Desc));

        return query;
    }

    public static TableAdapterFieldCollection GetColumns(string companyDb)
    {
        // Builds the same query with no status condition and the user name "-1" only to read its
        // Fields; the query is never executed here.
        var query = GetRequestQueryAllBy(RequestStatusEnum.None, "-1", companyDb);
        return query.Fields;
    }

    /// <summary>
    /// Alias of the project-name column, shared by GetUndertakingForUser and
    /// GetRequestsPendingCorrection.
    /// </summary>
    public struct FieldName
    {
        public readonly static string PrjName = "PrjName";
    }

    /// <summary>
    /// Caption attached to that aliased column.
    /// </summary>
    public struct FieldDescription
    {
        public readonly static string PrjName = "Projeto";
    }

    /// <summary>
    /// Returns the request table as T0 with joins to users (T1) and project codes (T2), filtered to
    /// one user name; callers add their own conditions and ordering on top.
    /// </summary>
    public static TableQuery GetUndertakingForUser(RequestPurchase purchase, string pUserName, string companyDb)
    {
        var req = new TableQuery(purchase, true, "T0");
        var user = DBContractOne.CreateObject<UndertakingUser>();
        var usertbl = new TableQuery(user, false, "T1");
        var prj = new ProjectCode(companyDb);
        var prjtbl = new TableQuery(prj, false, "T2");
        // Pulls PrjName from the project table T2 into the result under the alias held in
        // FieldName.PrjName.
        req.Fields.Add(prj.Collumns[ProjectCode.FieldsName.PrjName], prjtbl.Alias, FieldName.PrjName);
        req.Fields[ProjectCode.FieldsName.PrjName].Description = FieldDescription.PrjName;

        // Value1Column makes the condition compare two columns, so this is a join on request
        // PrjCode equal to user PrjCode rather than a comparison with a literal.
        req.Joins.Add(new Join(usertbl,
             new WhereCollection(
                 new QueryParam(purchase.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(user.Collumns[UndertakingUser.FieldsName.PrjCode])
                 }
              ))
        );
        req.Joins.Add(new Join(prjtbl,
             new WhereCollection(
                 new QueryParam(purchase.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(prj.Collumns[ProjectCode.FieldsName.PrjCode])
                 }
              ))
        );
        // Together with the user join, this keeps only requests whose project has a user row with
        // this exact name.
        req.Where.Add(new QueryParam(user.Collumns[UndertakingUser.FieldsName.UserName], pUserName));
        return req;
    }

    /// <summary>
    /// Returns an unexecuted query with one row per request line, joining lines (T2), items (T5),
    /// item groups (T6), company (T3), users (T1) and projects (T4) onto the request (T0).
    /// </summary>
    public static TableQuery GetRequestQuery(RequestPurchaseFilter filter)
    {
        var companyDb = filter.CompanyDb;
        var req = DBContractOne.CreateObject<RequestPurchase>();
        var reqtbl = new TableQuery(req, false, "T0");
        var user = DBContractOne.CreateObject<UndertakingUser>();
        var usertbl = new TableQuery(user, false, "T1");
        var requestLine = DBContractOne.CreateObject<RequestPurchaseLine>();
        var requestLinetbl = new TableQuery(requestLine, false, "T2");
        var compsource = DBContractOne.CreateObject<CompanySource>();
        var compsourcetbl = new TableQuery(compsource, false, "T3");
        var prj = new ProjectCode(companyDb);
        var prjtbl = new TableQuery(prj, false, "T4");
        var itens = new Item(companyDb);
        var itenstbl = new TableQuery(itens, false, "T5");
        var itensClass = new ItemGroup(companyDb);
        var itensClasstbl = new TableQuery(itensClass, false, "T6");
        reqtbl.Distinct = true;


        reqtbl.Fields.Add(compsource.Collumns[CompanySource.FieldsName.CompanyName]);
        // The request Id and the line Id are given the distinct aliases Id and LineId so the two
        // Id columns do not collide in the result.
        reqtbl.Fields.Add(req.Collumns[RequestPurchase.FieldsName.Id], "T0", "Id");
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.DateNeed]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Id], "T2", "LineId");
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.StatusId]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.ItemCode]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.ItemName]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Quantity]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.QuantityApproval]);
        // The item-group name is reached through the chain line ItemCode to item, then item
        // ItmsGrpCod to group.
        reqtbl.Fields.Add(itensClass.Collumns["ItmsGrpNam"]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Mark]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.AddInfo]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Comments]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode2]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode3]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode4]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode5]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Quantity]);
        reqtbl.Fields.Add(req.Collumns[RequestPurchase.FieldsName.PrjCode]);
        reqtbl.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Urgent]);

        //REQUEST |   LINE
        reqtbl.Joins.Add(new Join(requestLinetbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.Id])
                 {
                     Value1Column = new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.RequestId])
                 }
              ))
        );
        //ITEM |   LINE
        reqtbl.Joins.Add(new Join(itenstbl,
             new WhereCollection(
                 new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.ItemCode])
                 {
                     Value1Column = new QueryParam(itens.Collumns[Item.FieldsName.ItemCode])
                 }
              ))
        );

        //Classe  |   ITEM
        reqtbl.Joins.Add(new Join(itensClasstbl,
        new WhereCollection(
            new QueryParam(itens.Collumns[Item.FieldsName.ItmsGrpCod])
            {
                Value1Column = new QueryParam(itensClass.Collumns["ItmsGrpCod"])
            }
         ))
        );

        //REQUEST | EMPRESA
        reqtbl.Joins.Add(new Join(compsourcetbl,
             new WhereCollection(
                 new QueryParam(compsource.Collumns[CompanySource.FieldsName.Id])
                 {
                     Value1Column = new QueryParam(req.Collumns[RequestPurchase.FieldsName.CompanyId])
                 }
              ))
        );

        //REQUEST |   USUARIO
        reqtbl.Fields.Add(user.Collumns[UndertakingUser.FieldsName.UserName]);
        // User name and project name come from the two tables joined below, both matched on the
        // request's PrjCode.
        reqtbl.Fields.Add(prj.Collumns[ProjectCode.FieldsName.PrjName]);
        reqtbl.Joins.Add(new Join(usertbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(user.Collumns[UndertakingUser.FieldsName.PrjCode])
                 }
              ))
        );
        reqtbl.Joins.Add(new Join(prjtbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(prj.Collumns[ProjectCode.FieldsName.PrjCode])
                 }
              ))
        );
        // Each filter is added only when it is set: an empty user name, status None, GroupId zero
        // or below, CompanyId zero, or an empty project or requester adds no condition. For
        // example, a filter with only UserName set adds just that condition besides the fixed one
        // below.
        if (!string.IsNullOrEmpty(filter.UserName))
            reqtbl.Where.Add(new QueryParam(user.Collumns[UndertakingUser.FieldsName.UserName], filter.UserName));
        if (filter.Status != RequestStatusEnum.None)
            reqtbl.Where.Add(new QueryParam(requestLine.Collumns[RequestPurchase.FieldsName.StatusId], (int)filter.Status));
        if (filter.GroupId > 0)
            reqtbl.Where.Add(new QueryParam(itens.Collumns[Item.FieldsName.ItmsGrpCod], filter.GroupId));
        // Unlike GroupId, CompanyId filters on any non-zero value, including negative ones.
        if (filter.CompanyId != 0)
            reqtbl.Where.Add(new QueryParam(compsource.Collumns[CompanySource.FieldsName.Id], eCondition.Equals, filter.CompanyId));
        if (!string.IsNullOrEmpty(filter.ProjectCode))
            reqtbl.Where.Add(new QueryParam(prj.Collumns[ProjectCode.FieldsName.PrjCode], eCondition.Equals, filter.ProjectCode));
        if (!string.IsNullOrEmpty(filter.RequesterId))
            reqtbl.Where.Add(new QueryParam(req.Collumns[RequestPurchase.FieldsName.RequesterId], eCondition.Equals, filter.RequesterId));
        // This line-status condition is added on every call, whatever the filter holds.
        reqtbl.Where.Add(new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.StatusId], 3));

        if (!string.IsNullOrEmpty(filter.Description))
        {
            // A text search matches the line's ItemCode or ItemName containing the text; searching
            // "PAR" finds a line with code "PAR-10" even if its name lacks it.
            var wheres = new WhereCollection(
                  new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.ItemCode], eCondition.Contains, filter.Description));
            wheres.Add(new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.ItemName], eCondition.Contains, filter.Description));
            // Each condition in the group is set to Or, and the group is added through Wheres as
            // its own group, so the Or stays inside it while the other conditions still apply
            // alongside it.
            wheres.ForEach(c => c.Relationship = eRelationship.Or);
            reqtbl.Wheres.Add(wheres);
        }

        return reqtbl;
    }

    /// <summary>
    /// Loads full RequestPurchase objects for the current connection's user that have at least one
    /// line in RequestCorrection status.
    /// </summary>
    public static List<RequestPurchase> GetRequestsPendingCorrection(string companyDb)
    {
        var req = DBContractOne.CreateObject<RequestPurchase>();
        var reqtbl = new TableQuery(req, true, "T0");
        var requestLine = DBContractOne.CreateObject<RequestPurchaseLine>();
        var requestLinetbl = new TableQuery(requestLine, true, "T1");
        var user = DBContractOne.CreateObject<UndertakingUser>();
        var usertbl = new TableQuery(user, false, "T2");
        var prj = new ProjectCode(companyDb);
        var prjtbl = new TableQuery(prj, false, "T3");

        reqtbl.Joins.Add(new Join(requestLinetbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.Id])
                 {
                     Value1Column = new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.RequestId])
                 }
              ))
        );
        // Adds the aliased and captioned project name, the same way GetUndertakingForUser does.
        reqtbl.Fields.Add(prj.Collumns[ProjectCode.FieldsName.PrjName], prjtbl.Alias, FieldName.PrjName);
        reqtbl.Fields[ProjectCode.FieldsName.PrjName].Description = FieldDescription.PrjName;

        reqtbl.Joins.Add(new Join(usertbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(user.Collumns[UndertakingUser.FieldsName.PrjCode])
                 }
              ))
        );
        reqtbl.Joins.Add(new Join(prjtbl,
             new WhereCollection(
                 new QueryParam(req.Collumns[RequestPurchase.FieldsName.PrjCode])
                 {
                     Value1Column = new QueryParam(prj.Collumns[ProjectCode.FieldsName.PrjCode])
                 }
              ))
        );
        // The user name comes from the live connection parameters, not from an argument.
        reqtbl.Where.Add(new QueryParam(user.Collumns[UndertakingUser.FieldsName.UserName], Connection.Instance.ConnectionParameter.UserName));
        reqtbl.Where.Add(new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.StatusId], eCondition.Equals, RequestStatusEnum.RequestCorrection));
        // FillCollection runs the query and maps each row onto a RequestPurchase.
        return req.FillCollection<RequestPurchase>(reqtbl);
    }

    /// <summary>
    /// Instance method, unlike the static builders above; joins the item (T1) to its warehouse rows
    /// (T2) on ItemCode.
    /// </summary>
    public decimal GetQuantityOnStock(string companyDb, string itemCode)
    {
        var item = new Item(companyDb);
        var itemwhs = new ItemWareHouse(companyDb);
        var itemtbl = new TableQuery(item, false, "T1");
        var itemWhstbl = new TableQuery(itemwhs, false, "T2");
        itemtbl.Fields.Add(itemwhs.Collumns[ItemWareHouse.FieldsName.OnHand]);
        itemtbl.Fields.Add(itemwhs.Collumns[ItemWareHouse.FieldsName.IsCommited]);

        var compareQueryParam = new QueryParam(item.Collumns[Item.FieldsName.ItemCode])
        {
            Value1Column = new QueryParam(itemwhs.Collumns[ItemWareHouse.FieldsName.ItemCode])
        };

        itemtbl.Joins.Add(new Join(itemWhstbl,
            new WhereCollection(compareQueryParam)
        ));

        itemtbl.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItemCode], itemCode));

        DataTable dt = item.GetData(itemtbl);

        var data = new List<decimal>();

        foreach (DataRow row in dt.Rows)
        {
            // A DBNull OnHand or IsCommited counts as zero, so a warehouse row with no values adds
            // nothing.
            decimal onhand = !DBNull.Value.Equals(row[ItemWareHouse.FieldsName.OnHand]) ? row[ItemWareHouse.FieldsName.OnHand].To<decimal>() : decimal.Zero;

            decimal commited = !DBNull.Value.Equals(row[ItemWareHouse.FieldsName.IsCommited]) ? row[ItemWareHouse.FieldsName.IsCommited].To<decimal>() : decimal.Zero;
            // Free quantity per warehouse row; for rows 10/3 and 5/0 the list holds 7 and 5.
            data.Add(onhand - commited);
        }

        // Sums all rows (12 in that example); an unknown item code gives no rows and a result of
        // zero.
        return data.Sum();
    }
}
