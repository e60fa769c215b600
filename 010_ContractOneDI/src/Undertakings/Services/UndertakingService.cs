/*
 * Carries the business rules for undertakings: lookups by key, code or business place; queries
 * joining undertakings to business places, products, contracts and company sources; and the add,
 * update, delete and block or unlock operations. Writes run inside a TransManager scope and reach
 * Complete only after every check and write succeeds, though Add can leave the scope to its
 * caller. Adding checks that the code is free, inserts the record, writes a history entry and asks
 * the injected product service for a default product. Deleting first runs two link-count queries
 * and refuses if either finds a link. Queries are built from TableQuery, Join and QueryParam,
 * mostly aliased T0, T1 and T2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Historics;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using Obberel.DI;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Undertakings.Services
{
    public class UndertakingService : IUndertakingService
    {
        /// <summary>
        /// Injected product service, used only when adding an undertaking, to create its default
        /// product.
        /// </summary>
        private IUndertakingProductService _prodUnitServ;
        public UndertakingService(IUndertakingProductService prodUnitServ)
        {
            _prodUnitServ = prodUnitServ;
        }

        public List<Undertaking> GetAll()
        {
            var list = DBContractOne.GetAll<Undertaking>();

            return list;
        }

        public Undertaking GetByKey(int id)
        {
            var contractType = DBContractOne.GetByKey<Undertaking>(id, "empreendimento");
            return contractType;
        }

        public Undertaking GetByCode(string code)
        {
            var listKeys = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>(Undertaking.FieldsName.Code, code)
            };

            // FirstOrDefault yields null when no undertaking has the code, and Add relies on that
            // to detect a free code; if several share the code, only one is returned.
            var undertaking = DBContractOne.GetAll<Undertaking>(listKeys.ToArray()).FirstOrDefault();
            return undertaking;
        }

        public List<UndertakingBusinessPlace> GetUndBusinessPlaceListByUndertakingId(int undertakingId)
        {

            // Returns the business place rows whose UndertakingId matches.
            var undBpList = DBContractOne.GetAll<UndertakingBusinessPlace>(new KeyValuePair<string, object>(UndertakingBusinessPlace.FieldsName.UndertakingId, undertakingId));
            return undBpList;
        }

        /// <summary>
        /// Lists available undertakings reachable through their business places. When the
        /// multi-branch setting is on, the list is narrowed to the business places of companyId;
        /// when it is off, companyId is ignored.
        /// </summary>
        public List<Undertaking> GetProductsLinked(int companyId)
        {
            var cntUndt = DBContractOne.CreateObject<ContractUndertaking>();

            // Read once so that the company-source join and the companyId filter are added
            // together; the filter uses T2 columns, which exist in the query only after that join.
            var existIsMultiBranch = Setting.IsMultiBranch();

            var undertaking = DBContractOne.CreateObject<Undertaking>();
            var undertakingBusPlace = DBContractOne.CreateObject<UndertakingBusinessPlace>();
            var companySource = DBContractOne.CreateObject<CompanySource>();

            var qry = new TableQuery(undertaking, true, "T0");

            var joinUndBP = new TableQuery(undertakingBusPlace, false, "T1");
            var joinCompanySource = new TableQuery(companySource, false, "T2");

            qry.Joins.Add(new Join(joinUndBP,
                new WhereCollection()
                {
                    new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                    {
                        // Value1Column compares against another column instead of a literal,
                        // giving the join condition T0.Id = T1.UndertakingId.
                        Value1Column = new QueryParam(undertakingBusPlace.Collumns[UndertakingBusinessPlace.FieldsName.UndertakingId])
                    },
                }));

            if (existIsMultiBranch)
                qry.Joins.Add(new Join(joinCompanySource,
                    new WhereCollection()
                    {
                        new QueryParam(undertakingBusPlace.Collumns[UndertakingBusinessPlace.FieldsName.BPLId])
                        {
                            Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                        },
                    }));

            if (existIsMultiBranch)     //*** se multi-BPL, deve retornar somente as unidades de acordo com a filial da empresa de cada requisição ***
                qry.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], companyId));

            // Applied in both modes: only undertakings whose Status equals
            // UndertakingProductStatusEnum.Available are kept.
            qry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingProductStatusEnum.Available));

            // The join repeats an undertaking once per business place; GroupBy on Id keeps the
            // first row, so an undertaking with three business places appears once.
            return undertaking.FillCollection<Undertaking>(qry).GroupBy(u => u.Id).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Builds, without running it, a query of contract-undertaking rows joined to their
        /// contracts, with a group of not-equal conditions on the contract status.
        /// </summary>
        private TableQuery GetContractUndertakingSubQuery(ContractUndertaking contractUndt)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var qry = new TableQuery(contractUndt, true, "CNTUNDT");

            var joinContract = new TableQuery(contract, false, "CNT");

            qry.Joins.Add(new Join(joinContract,
                new WhereCollection()
                {
                    new QueryParam(contractUndt.Collumns[ContractUndertaking.FieldsName.ContractId])
                    {
                        Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                    },
                }));

            // The four statuses go into one WhereCollection added to Wheres, separate from the
            // single Where list used elsewhere.
            qry.Wheres.Add(new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotEqualTo,  ContractStatusEnum.Disapproved),
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotEqualTo,  ContractStatusEnum.Canceled),
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotEqualTo,  ContractStatusEnum.Closed),
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotEqualTo,  ContractStatusEnum.Disagreement)
            });

            return qry;
        }

        /// <summary>
        /// Returns the query without running it. It selects undertakings joined to the
        /// contract-undertaking rows of contractId, so the caller decides how to run or extend it.
        /// </summary>
        public TableQuery GetTableQryUndertakingByContractUndertakings(int contractId)
        {
            var undt = DBContractOne.CreateObject<Undertaking>();
            var cntUndtProd = DBContractOne.CreateObject<ContractUndertaking>();

            var qry = new TableQuery(undt, true, "T0");
            var joinUndtProd = new TableQuery(cntUndtProd, false, "T1");

            qry.Joins.Add(new Join(joinUndtProd,
                new WhereCollection()
                {
                    new QueryParam(undt.Collumns[Undertaking.FieldsName.Id])
                    {
                        Value1Column = new QueryParam(cntUndtProd.Collumns[ContractUndertaking.FieldsName.UndertakingId])
                    },
                }));

            qry.Where.Add(new QueryParam(cntUndtProd.Collumns[ContractUndertaking.FieldsName.ContractId], contractId));

            return qry;
        }

        /// <summary>
        /// Counts links from this undertaking through its products to contract products:
        /// undertaking Id to UndertakingProduct.UndertakingId, then UndertakingProduct.Id to
        /// ContractProduct.ProductUnitId.
        /// </summary>
        public QueryQuantity GetQueryQtdByProductAndContractProduct(Undertaking undertaking)
        {
            var qryQtd = DBContractOne.CreateObject<QueryQuantity>();
            var undProduct = DBContractOne.CreateObject<UndertakingProduct>();
            var cntProduct = DBContractOne.CreateObject<Contracts.ContractProducts.ContractProduct>();

            var qry = new TableQuery(undertaking, false, "T0");
            var joinUndProduct = new TableQuery(undProduct, false, "T1");
            var joinCntProduct = new TableQuery(cntProduct, false, "T2");

            // The select list holds only the ReturnQuantity column of QueryQuantity, and the rows
            // are filled into QueryQuantity objects; Delete reads the first one as the count.
            qry.Fields.Add(qryQtd.Collumns[QueryQuantity.FieldsName.ReturnQuantity]);

            //** join para saber se unidade está vinculada a um produto
            qry.Joins.Add(new Join(joinUndProduct,
                new WhereCollection()
                {
                    new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                    {
                        Value1Column = new QueryParam(undProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId])
                    },
                }));

            //** join para saber se unidade está vinculada a um contrato
            qry.Joins.Add(new Join(joinCntProduct,
                new WhereCollection()
                {
                    new QueryParam(undProduct.Collumns[UndertakingProduct.FieldsName.Id])
                    {
                        Value1Column = new QueryParam(cntProduct.Collumns[Contracts.ContractProducts.ContractProduct.FieldsName.ProductUnitId])
                    },
                }));

            // Filters on the Id already held by the passed object, so that Id must be set before
            // the call.
            qry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id], undertaking.Id));

            return qryQtd.FillCollection<QueryQuantity>(qry).FirstOrDefault();
        }

        #region [+] Validations

        /// <summary>
        /// Same counting pattern, linking contracts to contract-undertaking rows and keeping those
        /// for undertakingId; Delete refuses removal when the result is above zero.
        /// </summary>
        public QueryQuantity GetQueryQtdFromContractByUndertaking(int undertakingId)
        {
            var queryQtd = DBContractOne.CreateObject<QueryQuantity>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();

            var qry = new TableQuery(contract, false, "T0");
            var joinCntUndertaking = new TableQuery(contractUndertaking, false, "T1");

            qry.Fields.Add(queryQtd.Collumns[QueryQuantity.FieldsName.ReturnQuantity]);

            //** join para saber se unidade está vinculada a um contrato
            qry.Joins.Add(new Join(joinCntUndertaking,
                new WhereCollection()
                {
                    new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                    {
                        Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId])
                    },
                }));

            qry.Where.Add(new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId], undertakingId));

            return queryQtd.FillCollection<QueryQuantity>(qry).FirstOrDefault();
        }

        /// <summary>
        /// True when a contract product of this undertaking belongs to a contract whose company
        /// source has business place bplId. The query goes from ContractProduct to Contract by
        /// ContractId, then from Contract.CompanyId to CompanySource.Id.
        /// </summary>
        public bool IsContractLinked(int undertakingId, int bplId)     //**** para saber se tem contrato associado com a filial selecionada
        {
            var cntProduct = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractProducts.ContractProduct>();
            var cnt = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            var companySource = DBContractOne.CreateObject<ContractOne.DI.Settings.CompanySource>();

            var qry = new TableQuery(cntProduct, false, "T0");
            var join1 = new TableQuery(cnt, false, "T1");
            var join2 = new TableQuery(companySource, false, "T2");

            qry.Fields.Add(cntProduct.Collumns[ContractOne.DI.Contracts.ContractProducts.ContractProduct.FieldsName.Id]);

            qry.Joins.Add(new Join(join1,
                new WhereCollection()
                {
                    new QueryParam(cntProduct.Collumns[ContractOne.DI.Contracts.ContractProducts.ContractProduct.FieldsName.ContractId])
                    {
                        Value1Column = new QueryParam(cnt.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.Id])
                    },
                }));

            qry.Joins.Add(new Join(join2,
               new WhereCollection()
               {
                   new QueryParam(cnt.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.CompanyId])
                   {
                       Value1Column = new QueryParam(companySource.Collumns[ContractOne.DI.Settings.CompanySource.FieldsName.Id])
                   },
               }));

            qry.Where.Add(new QueryParam(cntProduct.Collumns[ContractOne.DI.Contracts.ContractProducts.ContractProduct.FieldsName.UndertakingId], undertakingId));
            qry.Where.Add(new QueryParam(companySource.Collumns[ContractOne.DI.Settings.CompanySource.FieldsName.BusinessPlaceId], bplId));

            var table = cntProduct.GetData(qry);

            // Any matching row makes the result true; the selected Id values themselves are not
            // read.
            return table.Rows.Count > 0;
        }

        #endregion

        /// <summary>
        /// Only builds the history object; AddHist validates and stores it. LineId is always 0
        /// here, and Id, Code and Name are copied from the undertaking as they are at call time.
        /// </summary>
        public UndertakingHist CreateHist(Undertaking undertaking, HistSourceEnum source, string historic)
        {
            var hist = DBContractOne.CreateObject<UndertakingHist>();
            hist.UndertakingId = undertaking.Id;
            hist.Code = undertaking.Code;
            hist.Name = undertaking.Name;
            hist.LineId = 0;
            hist.Hist = historic;
            hist.SourceEnum = source;
            return hist;
        }

        public void ValidIfRemoveUndertakingBusinessPlace(UndertakingBusinessPlace undBusPlace)
        {
            // Throws with BPLId, BPLName and a line break when IsContractLinked finds a contract
            // at that business place; otherwise it returns without effect.
            if (IsContractLinked(undBusPlace.UndertakingId, undBusPlace.BPLId))
                throw new Exception(i18n("Não é possível remover a filial {0}-{1}.{2} Existe contrato associado a filial selecionada e vinculado a empresa",
                                        undBusPlace.BPLId, undBusPlace.BPLName, Environment.NewLine));
        }

        public void BlockOrUnlockUndertaking(Undertaking undertaking)
        {
            using (TransManager tm = TransManager.GetTrans())
            {
                // The direction follows the stored status, not the passed object's status.
                var databaseUndertaking = DBContractOne.GetByKey<Undertaking>(undertaking.Id, "empreendimento");

                // A stored Blocked status leads to UnlockUndertaking, and any other status to
                // BlockUndertaking. Each then rechecks the passed object, so a stored Blocked with
                // a passed Available throws instead of toggling.
                if (databaseUndertaking.IsBlocked())
                    UnlockUndertaking(undertaking);
                else
                    BlockUndertaking(undertaking);

                // Reached only when nothing above threw; a failed check skips Complete.
                tm.Complete();
            }
        }

        private void BlockUndertaking(Undertaking undertaking)
        {
            // Blocking requires IsAvailable on the passed object; otherwise it throws before any
            // write.
            if (!undertaking.IsAvailable())
                throw new Exception(i18n("Empreendimento não está disponível"));

            SetUndertakingStatus(undertaking, UndertakingStatusEnum.Blocked);
        }

        private void UnlockUndertaking(Undertaking undertaking)
        {
            // Unlocking requires the passed object to report IsBlocked, and then sets Available.
            if (!undertaking.IsBlocked())
                throw new Exception(i18n("Empreendimento não está bloqueado"));

            SetUndertakingStatus(undertaking, UndertakingStatusEnum.Available);
        }

        private void SetUndertakingStatus(Undertaking undertaking, UndertakingStatusEnum status)
        {
            // The status is written onto the caller's object, which therefore shows the new status
            // after the call.
            undertaking.StatusEnum = status;
            undertaking.SetModifyState();
            undertaking.Update();
        }

        /// <summary>
        /// With useTransaction false, no TransManager scope is opened here, and transaction
        /// handling is left to the caller.
        /// </summary>
        public void Add(Undertaking undertaking, bool useTransaction = true)
        {
            if (useTransaction)
            {
                using (TransManager tm = TransManager.GetTrans())
                {
                    // Resolves to the private one-parameter Add, since C# prefers the overload
                    // without an omitted optional argument; this is not recursion.
                    Add(undertaking);

                    tm.Complete();
                }
            }
            else
                Add(undertaking);
        }

        private void Add(Undertaking undertaking)
        {
            // A non-null lookup by code means the code is taken, and nothing is written.
            var databaseUndertakingByCode = GetByCode(undertaking.Code);
            if (databaseUndertakingByCode != null)
                throw new Exception(i18n("Já existe empreendimento com o código {0}", undertaking.Code));

            undertaking.Add();

            // History is written after Add, so it copies the Id as it stands after insertion; then
            // the injected service adds the default product.
            AddHist(undertaking, i18n("Criação de empreendimento"));

            _prodUnitServ.AddDefaultProduct(undertaking);
        }

        public void AddHist(Undertaking undertaking, string historic)
        {
            var hist = CreateHist(undertaking, HistSourceEnum.Undertaking, historic);
            // Validate runs first, so an invalid history entry throws before anything is stored
            // and, inside a transaction, before Complete.
            hist.Validate();
            hist.Add();
        }

        public void Update(Undertaking undertaking)
        {
            using (TransManager tm = TransManager.GetTrans())
            {
                // Checks code uniqueness against the other records before the update.
                ValidIfExistInDatabase(undertaking);

                undertaking.Update();

                tm.Complete();
            }
        }

        public void Delete(Undertaking undertaking)
        {
            using (TransManager tm = TransManager.GetTrans())
            {
                var undertakingId = undertaking.Id;

                DBContractOne.GetByKey<Undertaking>(undertakingId, "empreendimento");

                // Both link checks run before Remove, so an undertaking with products under
                // contract or a direct contract link is not removed.
                ValidIfExistProductLinkedToContract(undertaking);

                ValidIfExistContractLinked(undertakingId);

                undertaking.Remove();

                // The history entry is added after removal and takes Id, Code and Name from the
                // in-memory object.
                AddHist(undertaking, i18n("Exclusão de empreendimento"));

                tm.Complete();
            }
        }

        #region [+] Validations
        /// <summary>
        /// Looks for rows with a different Id and the same Code. Editing Id 5 with code A1 throws
        /// when Id 8 already holds A1, while Id 5 keeping its own code passes.
        /// </summary>
        private void ValidIfExistInDatabase(Undertaking undertaking)
        {
            var qry = new TableQuery(undertaking);

            qry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id], eCondition.NotEqualTo, undertaking.Id));
            qry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Code], undertaking.Code));

            var orcamentoCollection = undertaking.FillCollection<Undertaking>(qry);

            if (orcamentoCollection.Any())
                throw new Exception(i18n("Já existe empreendimento com o código {0}", undertaking.Code));
        }

        private void ValidIfExistProductLinkedToContract(Undertaking undertaking)
        {
            var queryQtdByProductAndC = GetQueryQtdByProductAndContractProduct(undertaking);
            // Any count above zero blocks deletion, and the message names the undertaking's Code
            // and Name.
            if (queryQtdByProductAndC.ReturnQuantity > 0)
                throw new Exception(i18n("Não é possível remover o empreendimento {0}-{1}.{2} Há produto(s) do empreendimento vinculado a contrato.",
                                                undertaking.Code, undertaking.Name, Environment.NewLine));
        }

        private void ValidIfExistContractLinked(int undertakingId)
        {
            var queryQtd = GetQueryQtdFromContractByUndertaking(undertakingId);
            // Any contract-undertaking row for this Id blocks deletion.
            if (queryQtd.ReturnQuantity > 0)
                throw new Exception(i18n("Não é possível remover o empreendimento. Há contrato com o empreendimento vinculado."));
        }
        #endregion
    }
}
