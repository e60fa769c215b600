/*
 * Reads, validates and changes undertaking product records through DBContractOne, either with
 * single-field GetAll filters or with TableQuery objects built from an entity's Collumns and run
 * by FillCollection. One contract-product query joins contracts and screens out four contract
 * statuses. It is shared by the linked-products listing and the contract-link check, and the same
 * joins and status filters are rebuilt to guard removal. Add and Update check that the code is
 * unique within the undertaking and open their own TransManager unless told not to. Delete reloads
 * the product, removes its children by parent code before the product itself, and writes a history
 * row, all in one transaction.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts.Services
{
    public class UndertakingProductService : IUndertakingProductService
    {
        /// <summary>
        /// Value compared against the Postable column: GetTableQueryByUndertaking and
        /// GetProductsLinked return only postable products, while products whose Postable is false
        /// or null are treated as level titles by GetLevelTitles.
        /// </summary>
        private const bool POSTABLE = true;

        public List<UndertakingProduct> GetAll()
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>();

            return products;
        }

        /// <summary>
        /// Filters by undertaking id only, so both postable products and level titles come back;
        /// GetTableQueryByUndertaking is the variant narrowed to postable ones.
        /// </summary>
        public List<UndertakingProduct> GetByUndertaking(int id)
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProduct.FieldsName.UndertakingId, id
                                                                        )
                                                            );

            return products;
        }

        /// <summary>
        /// Builds the query but does not run it, so executing it is left to the caller; its two
        /// Where conditions restrict it to postable products of the given undertaking.
        /// </summary>
        public TableQuery GetTableQueryByUndertaking(int undertakingId)
        {
            UndertakingProduct undertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            TableQuery query = new TableQuery(undertakingProduct);

            query.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId], undertakingId));
            query.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], POSTABLE));

            return query;
        }


        /// <summary>
        /// Returns postable products of one undertaking, with optional company scoping. Under
        /// multi-branch settings the undertaking is tied through its business places to
        /// CompanySource rows and companyId must match; otherwise companyId is not used at all. The
        /// contract-product subquery is left-joined on product id, so products without any row in
        /// it can still come back.
        /// </summary>
        public List<UndertakingProduct> GetProductsLinked(int companyId, int undertakingId)
        {
            // Created before the subquery is built because the subquery is built on this same
            // object, so its Collumns can be used in the left join and the grouped filter below.
            ContractProduct contractProduct = DBContractOne.CreateObject<ContractProduct>();
            // Read once and used for both the CompanySource join and the companyId filter, which
            // have to go together: the filter refers to the T3 table that only the join brings in.
            bool MB = Setting.IsMultiBranch();

            UndertakingProduct product = DBContractOne.CreateObject<UndertakingProduct>();
            Undertaking undertaking = DBContractOne.CreateObject<Undertaking>();
            UndertakingBusinessPlace bpUndertaking = DBContractOne.CreateObject<UndertakingBusinessPlace>();
            CompanySource mbCompanySource = DBContractOne.CreateObject<CompanySource>();


            // Aliases T0 to T3 name the tables in the composed statement; the product query T0 is
            // the one executed, and the others only enter it through the joins below.
            TableQuery prodUnitQuery = new TableQuery(product, true, "T0");
            TableQuery undertakingQuery = new TableQuery(undertaking, false, "T1");
            TableQuery bpUndertakingQuery = new TableQuery(bpUndertaking, false, "T2");
            TableQuery companySourceQuery = new TableQuery(mbCompanySource, false, "T3");

            TableQuery subquery = GetContractProductSubQuery(contractProduct);

            // Join chain: product.UndertakingId to Undertaking.Id, then Undertaking.Id to
            // UndertakingBusinessPlace.UndertakingId, then, under multi-branch only, BPLId to
            // CompanySource.BusinessPlaceId.
            prodUnitQuery.Joins.Add(new Join(undertakingQuery, new WhereCollection(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) })));

            prodUnitQuery.Joins.Add(new Join(bpUndertakingQuery, new WhereCollection(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(bpUndertaking.Collumns[UndertakingBusinessPlace.FieldsName.UndertakingId]) })));

            if (MB)
                prodUnitQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(bpUndertaking.Collumns[UndertakingBusinessPlace.FieldsName.BPLId]) { Value1Column = new QueryParam(mbCompanySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]) })));

            // Only this join sets RelationShip to Left; the other joins keep the Join default.
            prodUnitQuery.Joins.Add(new Join(subquery, new WhereCollection(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ProductUnitId]) })) { RelationShip = eJoinRelationShip.Left });


            prodUnitQuery.Where.Add(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.Postable], POSTABLE));
            if (MB)
                prodUnitQuery.Where.Add(new QueryParam(mbCompanySource.Collumns[CompanySource.FieldsName.Id], companyId));
            prodUnitQuery.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingProductStatusEnum.Available));
            prodUnitQuery.Where.Add(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.UndertakingId], undertakingId));


            prodUnitQuery.Wheres.Add(new WhereCollection(
                        new QueryParam(
                                contractProduct.Collumns[ContractProduct.FieldsName.Id],
                                eCondition.ItsNull, decimal.Zero), //Buscar somente os produtos que não estão vinculados
                        new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.Id], eCondition.ItsNotNull) { Relationship = eRelationship.Or }
                                                                //Ou buscar todos os produtos que estão vinculados a um contrato não recusado, cancelado, encerrado e desacordo
                        ));


            return product.FillCollection<UndertakingProduct>(prodUnitQuery);
        }

        /// <summary>
        /// Builds the contract-product query aliased CNTPROD and joins it to contracts as CNT. Its
        /// grouped WhereCollection holds four conditions, each excluding one contract status:
        /// Disapproved, Canceled, Closed or Disagreement. The ContractProduct instance comes from
        /// the caller, so the caller's column references such as ProductUnitId point at this
        /// query's table. The query is returned unexecuted: GetProductsLinked joins it, and
        /// IsProductLinkedAtContract adds a product filter and runs it.
        /// </summary>
        private TableQuery GetContractProductSubQuery(ContractProduct contractProd)
        {
            Contract contract = DBContractOne.CreateObject<Contract>();

            TableQuery subquery = new TableQuery(contractProd, true, "CNTPROD");
            TableQuery contractQuery = new TableQuery(contract, false, "CNT");

            subquery.Joins.Add(new Join(contractQuery, new WhereCollection
                                            (new QueryParam(contractProd.Collumns[ContractProduct.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));


            subquery.Wheres.Add(new WhereCollection(
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Disapproved),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Canceled),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Closed),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Disagreement)
                       ));

            return subquery;
        }


        /// <summary>
        /// True when at least one contract-product row for this product passes the shared
        /// subquery's status conditions, meaning it sits on a contract outside the four excluded
        /// statuses.
        /// </summary>
        public bool IsProductLinkedAtContract(int productId)
        {
            ContractProduct contractProd = DBContractOne.CreateObject<ContractProduct>();

            TableQuery subquery = GetContractProductSubQuery(contractProd);
            subquery.Wheres.Add(new WhereCollection(
                       new QueryParam(contractProd.Collumns[ContractProduct.FieldsName.ProductUnitId], productId)));


            List<ContractProduct> list = contractProd.FillCollection<ContractProduct>(subquery);

            return list.Any();
        }

        /// <summary>
        /// ValidIfExistInDatabase keeps codes unique per undertaking, so at most one match is
        /// expected; FirstOrDefault yields null when there is none.
        /// </summary>
        public UndertakingProduct GetByUndertakingIdAndCode(int undertakingId, string code)
        {
            UndertakingProduct UndertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            TableQuery query = new TableQuery(UndertakingProduct);

            query.Where.Add(new QueryParam(UndertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId], undertakingId));
            query.Where.Add(new QueryParam(UndertakingProduct.Collumns[UndertakingProduct.FieldsName.Code], code));

            return UndertakingProduct.FillCollection<UndertakingProduct>(query).FirstOrDefault();
        }
        /// <summary>
        /// Matches ParentCode across every undertaking; DeleteProducts narrows the result to one
        /// undertaking itself.
        /// </summary>
        public List<UndertakingProduct> GetByParentCode(string code)
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProduct.FieldsName.ParentCode, code
                                                                        )
                                                            );

            return products;
        }

        /// <summary>
        /// Level titles are the undertaking's products whose Postable is false or null. Both tests
        /// sit in their own WhereCollection joined by Or, grouped apart from the undertaking filter
        /// in Where.
        /// </summary>
        public List<UndertakingProduct> GetLevelTitles(int undertakingId)
        {
            UndertakingProduct undertaking = DBContractOne.CreateObject<UndertakingProduct>();

            TableQuery query = new TableQuery(undertaking);
            query.Where.Add(new QueryParam(undertaking.Collumns[UndertakingProduct.FieldsName.UndertakingId], undertakingId));

            WhereCollection where = new WhereCollection();
            where.Add(new QueryParam(undertaking.Collumns[UndertakingProduct.FieldsName.Postable], false));
            where.Add(new QueryParam(undertaking.Collumns[UndertakingProduct.FieldsName.Postable], eCondition.ItsNull) { Relationship = eRelationship.Or });
            query.Wheres.Add(where);

            return undertaking.FillCollection<UndertakingProduct>(query);
        }

        /// <summary>
        /// Maps each level title's Code to its Name; Dictionary.Add throws ArgumentException if two
        /// titles in the undertaking share a code.
        /// </summary>
        public Dictionary<object, string> GetLevelTitlesDictionary(int undertakingId)
        {
            List<UndertakingProduct> products = GetLevelTitles(undertakingId);

            Dictionary<object, string> dic = new Dictionary<object, string>();
            foreach (UndertakingProduct prod in products)
                dic.Add(prod.Code, prod.Name);

            return dic;
        }

        /// <summary>
        /// Maps status id to display text, preferring the user's wording. For example, a status
        /// with UserDescription empty and Description "Available" maps to "Available", while a
        /// non-empty UserDescription replaces it.
        /// </summary>
        public Dictionary<object, string> GetStatusDic()
        {
            var productsStatus = DBContractOne
                                                       .GetAll<UndertakingProductStatus>();


            Dictionary<object, string > dic = new Dictionary<object, string>();
            foreach (UndertakingProductStatus prod in productsStatus)
            {
                string description = string.IsNullOrEmpty(prod.UserDescription) ? prod.Description : prod.UserDescription;

                dic.Add(prod.Id, description);
            }

            return dic;
        }

        /// <summary>
        /// This method and the next two return products sharing one lookup value, each through the
        /// same single-field GetAll filter.
        /// </summary>
        public List<UndertakingProduct> GetProductByUnitAreaId(int unitAreaId)
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProduct.FieldsName.AreaTypeId, unitAreaId
                                                                        )
                                                            );

            return products;
        }
        public List<UndertakingProduct> GetProductByProdUnitType(int prodTypeId)
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProduct.FieldsName.ProductUnitTypeId, prodTypeId
                                                                        )
                                                            );

            return products;
        }

        public List<UndertakingProduct> GetProductByProdUnitActivityGroup(int prodActivityGroupId)
        {
            List<UndertakingProduct> products = DBContractOne
                                                    .GetAll<UndertakingProduct>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProduct.FieldsName.ActivityGroupId, prodActivityGroupId
                                                                        )
                                                            );

            return products;
        }


        /// <summary>
        /// The given id is matched against the PropertyTypeId column of the quantity rows.
        /// </summary>
        public List<UndertakingProductPropertyQuantity> GetPropertyQtdUnitByPropertyId(int propertyId)
        {
            List<UndertakingProductPropertyQuantity> properties = DBContractOne
                                                    .GetAll<UndertakingProductPropertyQuantity>
                                                            (
                                                                new KeyValuePair<string, object>
                                                                        (
                                                                            UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId, propertyId
                                                                        )
                                                            );

            return properties;
        }


        /// <summary>
        /// Builds an unsaved history entry that snapshots the product's id, undertaking, code and
        /// name at call time, with LineId set to 0. AddHist is the path that validates and stores
        /// it.
        /// </summary>
        public UndertakingProductHist CreateHist(UndertakingProduct product, HistSourceEnum source, string historic)
        {
            UndertakingProductHist hist = DBContractOne.CreateObject<UndertakingProductHist>();

            hist.UndertakingProductId = product.Id;
            hist.UndertakingId = product.UndertakingId;
            hist.Code = product.Code;
            hist.Name = product.Name;
            hist.LineId = 0;
            hist.Hist = historic;
            hist.SourceEnum = source;



            return hist;
        }

        /// <summary>
        /// Toggles a product between Blocked and Available inside one transaction. Status is read
        /// from a fresh load by id, so only the passed object's Id matters. A product that is
        /// neither blocked nor available reaches BlockProduct and throws there.
        /// </summary>
        public void BlockOrUnlockProduct(UndertakingProduct product)
        {
            using (TransManager trans = TransManager.GetTrans())
            {
                UndertakingProduct actualProd = DBContractOne.GetByKey<UndertakingProduct>(product.Id);

                if (actualProd.IsBlocked())
                    UnlockProduct(actualProd);
                else
                    BlockProduct(actualProd);

                // Reached only when the status change did not throw.
                trans.Complete();
            }
        }

        private void BlockProduct(UndertakingProduct product)
        {
            if (!product.IsAvailable())
                throw new Exception(LanguageExtension.i18n("Produto não está disponível"));

            SetProductStatus(product, UndertakingProductStatusEnum.Blocked);
        }

        private void UnlockProduct(UndertakingProduct product)
        {
            if (!product.IsBlocked())
                throw new Exception(LanguageExtension.i18n("Produto não está bloqueado"));


            SetProductStatus(product, UndertakingProductStatusEnum.Available);
        }

        /// <summary>
        /// Shared by block and unlock: marks the entity modified and then calls Update, the same
        /// sequence the private SetAvailable and SetUnavailable use.
        /// </summary>
        private void SetProductStatus(UndertakingProduct product, UndertakingProductStatusEnum status)
        {
            product.StatusEnum = status;
            product.SetModifyState();
            product.Update();
        }

        /// <summary>
        /// Every entry written here records HistSourceEnum.Undertaking as its source, and Validate
        /// runs on the built entry before Add.
        /// </summary>
        public void AddHist(UndertakingProduct product, string historic)
        {
            UndertakingProductHist hist = CreateHist(product, HistSourceEnum.Undertaking, historic);
            hist.Validate();
            hist.Add();
        }

        /// <summary>
        /// Creates the root entry of an undertaking: a non-postable product with the undertaking's
        /// own code and name, so it counts as a level title. Going through AddProduct, it fails if
        /// the undertaking already has a product with that code, and it gets a creation history
        /// row.
        /// </summary>
        public void AddDefaultProduct(Undertaking undertaking)
        {
            UndertakingProduct prod = DBContractOne.CreateObject<UndertakingProduct>();
            prod.UndertakingId = undertaking.Id;
            prod.Code = undertaking.Code;
            prod.Name = undertaking.Name;
            prod.Postable = false;

            AddProduct(prod);
        }

        /// <summary>
        /// The code check runs before the insert, and the history row is written after it so it
        /// describes the stored product.
        /// </summary>
        private void AddProduct(UndertakingProduct productUnit)
        {
            ValidIfExistInDatabase(productUnit, false);
            productUnit.Add();
            AddHist(productUnit, LanguageExtension.i18n("Criação de produto"));
        }

        /// <summary>
        /// Passes true so the uniqueness check skips the product's own row; otherwise an update
        /// that keeps its code would collide with itself.
        /// </summary>
        private void UpdateProduct(UndertakingProduct productUnit)
        {
            ValidIfExistInDatabase(productUnit, true);
            productUnit.Update();
        }

        /// <summary>
        /// With useTransaction false, the insert and its history row run under whatever transaction
        /// the caller already holds, letting a caller group several adds in a transaction of its
        /// own.
        /// </summary>
        public void Add(UndertakingProduct productUnit, bool useTransaction = true)
        {

            if (useTransaction)
            {
                using (TransManager trans = TransManager.GetTrans())
                {
                    AddProduct(productUnit);
                    trans.Complete();
                }
            }
            else
                AddProduct(productUnit);

        }

        /// <summary>
        /// Same transaction choice as Add; updates write no history row.
        /// </summary>
        public void Update(UndertakingProduct productUnit, bool useTransaction = true)
        {
            if (useTransaction)
            {
                using (TransManager trans = TransManager.GetTrans())
                {
                    UpdateProduct(productUnit);
                    trans.Complete();
                }
            }
            else
                UpdateProduct(productUnit);

        }

        /// <summary>
        /// Works from the id only: the loaded record replaces the argument, so unsaved changes on
        /// the passed object play no part.
        /// </summary>
        public void Delete(UndertakingProduct productUnit)
        {
            using (TransManager trans = TransManager.GetTrans())
            {
                // Loads the stored record, throwing when the id no longer exists, so validation
                // uses its current status.
                productUnit = DBContractOne.GetByKey<UndertakingProduct>(productUnit.Id, LanguageExtension.i18n("produto"));

                // Fails for an unavailable product before any child is touched; DeleteProducts
                // repeats the check for each product through ValidIfRemove.
                ValidIfAvailable(productUnit);
                DeleteProducts(productUnit);
                // The history row is written after removal from the loaded object, so it keeps
                // the code and name of the deleted product.
                AddHist(productUnit, LanguageExtension.i18n("Exclusão de produto"));
                trans.Complete();
            }
        }

        /// <summary>
        /// Recurses depth-first through children matched by ParentCode before removing the parent,
        /// so any child that is unavailable or under contract aborts the whole delete. Children are
        /// looked up by code within the same undertaking.
        /// </summary>
        private void DeleteProducts(UndertakingProduct productUnit)
        {
            // The undertaking filter matters because the same code can exist in other
            // undertakings. Example: deleting code 10 with children 10.1 and 10.2, which have no
            // children, handles 10.1, then 10.2, then 10.
            List<UndertakingProduct> products = GetByParentCode(productUnit.Code).Where(p => p.UndertakingId == productUnit.UndertakingId).ToList();

            if (products.Any())
            {
                foreach (UndertakingProduct prod in products)
                    DeleteProducts(prod);
            }

            // Runs after the children are processed, so a parent's own availability and contract
            // link are checked only once its whole subtree has passed.
            ValidIfRemove(productUnit);


            // The object gets FillQuantities and is flagged with eState.Delete before Update, and
            // Remove runs last on that same object.
            productUnit.FillQuantities();
            productUnit.StateRecord = eState.Delete;
               productUnit.Update();
            productUnit.Remove();
        }

        /// <summary>
        /// Each id is loaded and set Available one at a time; no TransManager is opened here, so
        /// the transaction scope is left to the caller.
        /// </summary>
        public void SetAvailable(int undertakingId, IEnumerable<int> productsId)
        {
            foreach (int productId in productsId)
                SetAvailable(productId);
        }

        /// <summary>
        /// Does nothing when the undertaking's ProductStatusControlYesOrNone returns false.
        /// Otherwise ids are processed in order, and the first product that is not available
        /// throws, with earlier ids in the list already updated within this call.
        /// </summary>
        public void SetUnavailable(int undertakingId, IEnumerable<int> productsId)
        {
            Undertaking undertaking = DBContractOne.GetByKey<Undertaking>(undertakingId);

            if (!undertaking.ProductStatusControlYesOrNone())
                return;

            foreach (int productId in productsId)
                SetUnavailable(productId);
        }

        /// <summary>
        /// An already available product returns without an update, so repeating the call writes
        /// nothing; any other status, Blocked included, is overwritten with Available.
        /// </summary>
        private void SetAvailable(int productUnitId)
        {
            var product = DBContractOne.GetByKey<UndertakingProduct>(productUnitId, LanguageExtension.i18n("produto"));

            if (product.IsAvailable())
                return;

            product.StatusEnum = UndertakingProductStatusEnum.Available;
            product.SetModifyState();
            product.Update();
        }

        /// <summary>
        /// Stricter than SetAvailable: only an available product may become Unavailable, and any
        /// other status throws with the product's Id in the message.
        /// </summary>
        private void SetUnavailable(int productUnitId)
        {
            var product = DBContractOne.GetByKey<UndertakingProduct>(productUnitId, LanguageExtension.i18n("produto"));

            if (!product.IsAvailable())
                throw new Exception(LanguageExtension.i18n("Produto com o código [{0}] não está disponível", product.Id));

            product.StatusEnum = UndertakingProductStatusEnum.Unavailable;
            product.SetModifyState();
            product.Update();
        }

        /// <summary>
        /// Enforces code uniqueness per undertaking, so the same code in another undertaking is
        /// allowed. With validId true, the row carrying the product's own Id is excluded. Example:
        /// updating id 5 to code A1 in undertaking 3 throws only if another row in undertaking 3
        /// has code A1.
        /// </summary>
        private void ValidIfExistInDatabase(UndertakingProduct product, bool validId)
        {
            TableQuery query = new TableQuery(product);

            if (validId)
                query.Where.Add(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.Id], eCondition.Not, product.Id));

            query.Where.Add(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.Code], product.Code));
            query.Where.Add(new QueryParam(product.Collumns[UndertakingProduct.FieldsName.UndertakingId], product.UndertakingId));

            var products = product.FillCollection<UndertakingProduct>(query);

            if (products.Any())
                throw new Exception(LanguageExtension.i18n("Já existe produto com o código [{0}]", product.Code));
        }


        /// <summary>
        /// Removal needs an available status and no link to a contract outside the Disapproved,
        /// Canceled, Closed and Disagreement statuses. The query repeats the joins and status
        /// conditions of GetContractProductSubQuery under aliases T0 and T1, plus a ProductUnitId
        /// filter. The error names the ContractId of the first row returned.
        /// </summary>
        private void ValidIfRemove(UndertakingProduct product)
        {
            ValidIfAvailable(product);

            ContractProduct contractProd = DBContractOne.CreateObject<ContractProduct>();
            Contract contract = DBContractOne.CreateObject<Contract>();

            TableQuery subquery = new TableQuery(contractProd, true, "T0");
            TableQuery contractQuery = new TableQuery(contract, false, "T1");

            subquery.Joins.Add(new Join(contractQuery, new WhereCollection
                                            (new QueryParam(contractProd.Collumns[ContractProduct.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));

            subquery.Where.Add(new QueryParam(contractProd.Collumns[ContractProduct.FieldsName.ProductUnitId], product.Id));
            subquery.Wheres.Add(new WhereCollection(
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Disapproved),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Canceled),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Closed),
                       new QueryParam(
                               contract.Collumns[Contract.FieldsName.ContractStatusId],
                               eCondition.Not, ContractStatusEnum.Disagreement)
                       ));

            var list = contractProd.FillCollection<ContractProduct>(subquery);
            if (list.Any())
                throw new Exception(LanguageExtension.i18n("Não é possível remover o produto [{0}]-[{1}].{2}Ele está vinculado ao contrato Nº: [{3}]", product.Code, product.Name, Environment.NewLine, list.First().ContractId));

        }

        /// <summary>
        /// Shared by Delete and ValidIfRemove; the message names the product by code and name.
        /// </summary>
        private void ValidIfAvailable(UndertakingProduct product)
        {
            if (!product.IsAvailable())
                throw new Exception(LanguageExtension.i18n("Produto [{0}]-[{1}] não está disponível.", product.Code, product.Name));
        }




        /// <summary>
        /// Public guard around IsProductLinkedAtContract; the message puts the product id in {0}
        /// and the given code in {1}.
        /// </summary>
        public void ValidIfLinkedAtContract(int productId, string productCode)
        {
            if (IsProductLinkedAtContract(productId))
                throw new Exception(
                    LanguageExtension.i18n("O produto [{0}]-[{1}] já está vinculado a um contrato.", productId, productCode)
                    );
        }
    }
}
