/*
 * Holds one undertaking linked to a contract, with the distribution percentage it receives, and
 * owns the list of ContractProduct links for that pairing. Callers reconcile the list with
 * AddOrRemoveContractProducts, which only marks states and adds objects in memory. The after-add
 * and after-update events then copy this row's Id, ContractId and UndertakingId into new links and
 * persist the whole list with SaveLines. Before this row is removed, its links are reloaded from
 * the database and removed first; additions and removals also write ContractUndertakingHist
 * entries. SetProductsAvailable and SetProductsUnavailable reload the links and pass their product
 * ids to the undertaking product service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;
using Obberel.DI;
using System.Linq;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;

namespace ContractOne.DI.Contracts.ContractProducts
{
    public class ContractUndertaking : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractUndertaking");
        }

        public struct FieldsName
        {
            public readonly static string Id = "Id";
            public readonly static string ContractId = "ContractId";
            public readonly static string UndertakingId = "UndertakingId";
            public readonly static string UndertakingCode = "UndertakingCode";
            public readonly static string DistributionPrct = "DistributionPrct";
        }

        public struct FieldsDescription
        {
            public readonly static string Id = i18n("Id");
            public readonly static string ContractId = i18n("Contrato");
            public readonly static string UndertakingId = i18n("Empreendimento");
            public readonly static string UndertakingCode = i18n("Código");
            public readonly static string DistributionPrct = i18n("% Para Distribuição");
        }

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18,6);

        /// <summary>
        /// The child links held in memory. The list starts empty and is replaced wholesale by
        /// FillContractProducts, which drops any in-memory edits made before that call. Every save
        /// handler passes this list to SaveLines.
        /// </summary>
        public List<ContractProduct> ContractProducts { get; set; }

        /// <summary>
        /// The list is created before the handlers are attached, so the save handlers never see it
        /// null unless a caller assigns null.
        /// </summary>
        public ContractUndertaking() : base(Definition.TableName, true)
        {
            ContractProducts = new List<ContractProduct>();
            OnBeforeAdd += ContractUndertaking_OnBeforeAdd;
            OnBeforeUpdate += ContractUndertaking_OnBeforeUpdate;
            OnBeforeRemove += ContractUndertaking_OnBeforeRemove;
            OnAfterAdd += ContractUndertaking_OnAfterAdd;
            OnAfterUpdate += ContractUndertaking_OnAfterUpdate;
            OnAfterRemove += ContractUndertaking_OnAfterRemove;           
        }

        public ContractUndertaking(ContractUndertaking contractUndertaking) : this()
        {
            CopyBy(contractUndertaking);
        }

        /// <summary>
        /// Add and update share the same Validate, so both reject zero ids and percentages outside
        /// 0 to 100.
        /// </summary>
        private void ContractUndertaking_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void ContractUndertaking_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Reloads the saved links by this row's Id, ignoring whatever the in-memory list held. It
        /// then marks each one ToRemove and saves them, so the links go before the parent row does.
        /// </summary>
        private void ContractUndertaking_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillContractProducts();

            ContractProducts.ForEach(c => c.StateRecord = eState.ToRemove);

            SaveLines(ContractProducts);
        }

        /// <summary>
        /// Runs after the insert so Id can be copied into each link. Links built by CreateProducts
        /// carry only the undertaking id, product id and code. ContractProduct.Validate would
        /// reject them without the ContractUndertakingId and ContractId set here.
        /// </summary>
        private void ContractUndertaking_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, i18n("Criação de vínculo do empreendimento no contrato"));

            ContractProducts.ForEach(c =>
            {
                c.ContractUndertakingId = Id;
                c.UndertakingId = UndertakingId;
                c.ContractId = ContractId;
            });

            SaveLines(ContractProducts);
        }

        /// <summary>
        /// Only links still marked ToInsert get the parent ids, since saved links already carry
        /// them. SaveLines still receives the whole list, so links marked ToRemove by
        /// RemoveProducts are handled in the same call. No history entry is written for an update.
        /// </summary>
        private void ContractUndertaking_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            ContractProducts
                .Where(c => eState.ToInsert.Equals(c.StateRecord))
                .ToList()
                .ForEach(c =>
                {
                    c.ContractUndertakingId = Id;
                    c.UndertakingId = UndertakingId;
                    c.ContractId = ContractId;
                });

            SaveLines(ContractProducts);
        }

        private void ContractUndertaking_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, i18n("Exclusão de vínculo do empreendimento no contrato"));
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }

        public decimal DistributionPrct
        {
            get { return m_DistributionPrct.GetDecimal(); }
            set { m_DistributionPrct.Value = value; }
        }
                
        void Validate()
        {
            if (0.Equals(ContractId)) throw new Exception(i18n("Contrato não informado."));
            if (0.Equals(UndertakingId)) throw new Exception(i18n("Empreendimento não informado."));
            ValidDistributionPrct();
        }

        /// <summary>
        /// Accepts 0 and 100 inclusive: 100 passes, while 100.5 or -0.01 throws.
        /// </summary>
        public void ValidDistributionPrct()
        {
            if (DistributionPrct < 0 || DistributionPrct > 100)
                throw new Exception(i18n("Percentual para distribuição inválido."));
        }

        /// <summary>
        /// Replaces the list with every stored link whose ContractUndertakingId equals this row's
        /// Id. Unsaved links and pending state marks are dropped.
        /// </summary>
        public void FillContractProducts()
        {
            ContractProducts = DBContractOne.GetAll<ContractProduct>(
                new KeyValuePair<string, object>(ContractProduct.FieldsName.ContractUndertakingId, Id)
            );
        }

        /// <summary>
        /// Reconciles the links with the wanted product list by matching ProductUnitId to
        /// UndertakingProduct.Id; products must not be null. Example: links exist for products 1, 2
        /// and 3, with 2 already marked ToRemove, and products holds 2 and 4. Product 4 is created,
        /// links 1 and 3 are removed, and link 2 goes back to Unchanged. The row is set to modified
        /// because something was created or removed; restoring a link alone does not set it.
        /// </summary>
        public void AddOrRemoveContractProducts(List<UndertakingProduct> products)
        {
            var productUndertkingToCreate = products
                .Where(p => !ContractProducts.Any(cp => cp.ProductUnitId.Equals(p.Id)))
                .ToList();

            var contractProductsToDelete = ContractProducts
                .Where(cp => !products.Any(p => p.Id.Equals(cp.ProductUnitId)))
                .ToList();

            // A link marked ToRemove by an earlier call is still in the list, so the two queries
            // above neither create it again nor delete it. This loop restores it when its product
            // is wanted again.
            foreach (var cntProd in ContractProducts)
            {
                if (products.Any(p => p.Id.Equals(cntProd.ProductUnitId))
                    && eState.ToRemove.Equals(cntProd.StateRecord))
                    cntProd.StateRecord = eState.Unchanged;
            }

            // Creation runs before removal. If a product fails the checks in CreateProducts, the
            // call throws after earlier products in the batch were already added to the list and
            // before any removal is marked.
            CreateProducts(productUndertkingToCreate);
            RemoveProducts(contractProductsToDelete);

            if (productUndertkingToCreate.Any() || contractProductsToDelete.Any())
                SetModifyState();
        }

        /// <summary>
        /// Each product must belong to this row's undertaking and be Postable; otherwise the call
        /// throws with the product's Id and Code. The new link gets only the undertaking id,
        /// product id and code, and the parent ids are filled when this row is saved.
        /// </summary>
        private void CreateProducts(List<UndertakingProduct> products)
        {
            foreach (var p in products)
            {
                var contractProduct = DBContractOne.CreateObject<ContractProduct>();

                if (p.UndertakingId != UndertakingId) throw new Exception(i18n("O produto [{0}]-[{1}] não está vinculado ao empreendimento [{2}]", p.Id, p.Code, UndertakingCode));
                if (!p.Postable) throw new Exception(i18n("O produto [{0}]-[{1}] não é ativo. Somente produto ativo pode ser vinculado a um contrato.",p.Id, p.Code));
                              
                contractProduct.UndertakingId = p.UndertakingId;
                contractProduct.ProductUnitId = p.Id;
                contractProduct.ProductUnitCode = p.Code;
                ContractProducts.Add(contractProduct);
            }
        }

        /// <summary>
        /// Links in the ToInsert state are taken out of the list, so SaveLines never sees them.
        /// Every other link is marked ToRemove and is deleted on the next save.
        /// </summary>
        private void RemoveProducts(List<ContractProduct> cntProducts)
        {
            foreach (var c in cntProducts)
            {
                if (eState.ToInsert.Equals(c.StateRecord))
                    ContractProducts.Remove(c);
                else
                    c.StateRecord = eState.ToRemove;
            }
        }

        /// <summary>
        /// Reloads the stored links first, so only products already saved against this row are
        /// passed on; unsaved links and pending removals in memory are discarded. The id sequence
        /// is lazy and is read when the service enumerates it.
        /// </summary>
        public void SetProductsAvailable()
        {
            IUndertakingProductService productService = new UndertakingProductService();

            FillContractProducts();

            var productIds = ContractProducts.Select(c => c.ProductUnitId);
            productService.SetAvailable(UndertakingId, productIds);
        }

        /// <summary>
        /// Works like SetProductsAvailable but calls SetUnavailable; the reload likewise replaces
        /// the in-memory list.
        /// </summary>
        public void SetProductsUnavailable()
        {
            IUndertakingProductService productService = new UndertakingProductService();

            FillContractProducts();

            var productIds = ContractProducts.Select(c => c.ProductUnitId);
            productService.SetUnavailable(UndertakingId, productIds);
        }

        /// <summary>
        /// UndertakingCode must be non-empty for this call to succeed.
        /// ContractUndertakingHist.Validate rejects an empty code, while this class's own Validate
        /// does not check it. A failure throws from Add inside the add or remove handler.
        /// </summary>
        void AddHist(ContractUndertaking cntUndertaking, HistSourceEnum source, string historic)
        {
            var cntUndertakingHist = DBContractOne.CreateObject<ContractUndertakingHist>();
            cntUndertakingHist.ContractUndertakingId = cntUndertaking.Id;
            cntUndertakingHist.ContractId = cntUndertaking.ContractId;
            cntUndertakingHist.UndertakingId = cntUndertaking.UndertakingId;
            cntUndertakingHist.UndertakingCode = cntUndertaking.UndertakingCode;
            cntUndertakingHist.LineId = 0;
            cntUndertakingHist.Hist = historic;
            cntUndertakingHist.SourceEnum = source;
            cntUndertakingHist.Add();
        }
    }
}
