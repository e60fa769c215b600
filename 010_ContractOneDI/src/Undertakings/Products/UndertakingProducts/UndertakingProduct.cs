/*
 * Represents a product unit row of an undertaking: codes, names, land measures, profit-center
 * codes, cost factors and a status, plus two child lists, property quantities and periods, that
 * are saved along with it. The constructor wires five table hooks. Before add and before update,
 * it stamps server dates and runs Validate. After add and after update, it copies the product Id
 * onto the children and saves both lists through SaveLines. Before remove, it reloads the children
 * from the database, marks them eDelete and saves them. Status is kept as an int and read through
 * StatusEnum, which all availability checks use.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProduct : TableAdapter
    {
        #region Texto da tabela

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingProduct");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string ParentCode = "ParentCode";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string AreaTypeId = "AreaTypeId";
            public static readonly string ProductUnitTypeId = "ProductUnitTypeId";
            public static readonly string ActivityGroupId = "ActivityGroupId";
            public static readonly string Postable = "Postable";
            public static readonly string Status = "Status";
            public static readonly string Place = "Place";
            public static readonly string Comments = "Comments";
            public static readonly string LeftLand = "LeftLand";
            public static readonly string RightLand = "RightLand";
            public static readonly string FundLand = "FundLand";
            public static readonly string FreightLand = "FreightLand";
            public static readonly string AreaTotal = "AreaTotal";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string CalculationFactor = "CalculationFactor";
            public static readonly string Weight = "Weight";
            public static readonly string CommonCharges = "CommonCharges";
            public static readonly string CondominiumFee = "CondominiumFee";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Id");
            public static readonly string UndertakingId = LanguageExtension.i18n("Empreendimento");
            public static readonly string Code = LanguageExtension.i18n("Código");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            /// <summary>
            /// Unlike the other descriptions, this is the plain column name and is not passed
            /// through i18n.
            /// </summary>
            public static readonly string ParentCode = "ParentCode";
            public static readonly string CreateDate = LanguageExtension.i18n("Data de Cadastro");
            public static readonly string UpdateDate = LanguageExtension.i18n("Data de Atualização");
            public static readonly string AreaTypeId = LanguageExtension.i18n("Tipo de Área");
            public static readonly string ProductUnitTypeId = LanguageExtension.i18n("Tipo de Produto");
            public static readonly string ActivityGroupId = LanguageExtension.i18n("Grupo de Atividade");
            public static readonly string Postable = LanguageExtension.i18n("Ativa/Título");
            public static readonly string Status = LanguageExtension.i18n("Status");
            public static readonly string Place = LanguageExtension.i18n("Local");
            public static readonly string Comments = LanguageExtension.i18n("Observações");
            public static readonly string LeftLand = LanguageExtension.i18n("Lateral Esquerda");
            public static readonly string RightLand = LanguageExtension.i18n("Lateral Direita");
            public static readonly string FundLand = LanguageExtension.i18n("Fundo");
            public static readonly string FreightLand = LanguageExtension.i18n("Frente");
            public static readonly string AreaTotal = LanguageExtension.i18n("Área Total");
            public static readonly string PrjCode = LanguageExtension.i18n("Projeto");
            public static readonly string OcrCode = LanguageExtension.i18n("Centro de Lucro 1");
            public static readonly string OcrCode2 = LanguageExtension.i18n("Centro de Lucro 2");
            public static readonly string OcrCode3 = LanguageExtension.i18n("Centro de Lucro 3");
            public static readonly string OcrCode4 = LanguageExtension.i18n("Centro de Lucro 4");
            public static readonly string OcrCode5 = LanguageExtension.i18n("Centro de Lucro 5");
            public static readonly string CalculationFactor = LanguageExtension.i18n("Fator de Cálculo");
            public static readonly string Weight = LanguageExtension.i18n("Peso (Distribuição)");
            public static readonly string CommonCharges = LanguageExtension.i18n("Encargos Comuns");
            public static readonly string CondominiumFee = LanguageExtension.i18n("Taxa de Condomínio");
        }

        #endregion

        #region Campos

        /// <summary>
        /// The properties below store nothing themselves; each one reads and writes through one of
        /// these readonly fields. Validate compares the lengths of Code, Name, Place and Comments
        /// against the Size of their fields.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);
        private readonly TableAdapterField m_ParentCode = new TableAdapterField(FieldsName.ParentCode, FieldsDescription.ParentCode, 20);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);
        private readonly TableAdapterField m_AreaTypeId = new TableAdapterField(FieldsName.AreaTypeId, FieldsDescription.AreaTypeId, DbType.Int32);
        private readonly TableAdapterField m_ProductUnitTypeId = new TableAdapterField(FieldsName.ProductUnitTypeId, FieldsDescription.ProductUnitTypeId, DbType.Int32);
        private readonly TableAdapterField m_ActivityGroupId = new TableAdapterField(FieldsName.ActivityGroupId, FieldsDescription.ActivityGroupId, DbType.Int32);
        private readonly TableAdapterField m_Postable = new TableAdapterField(FieldsName.Postable, FieldsDescription.Postable, DbType.Boolean);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_Place = new TableAdapterField(FieldsName.Place, FieldsDescription.Place, 400);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 4000);
        private readonly TableAdapterField m_LeftLand = new TableAdapterField(FieldsName.LeftLand, FieldsDescription.LeftLand, DbType.Decimal);
        private readonly TableAdapterField m_RightLand = new TableAdapterField(FieldsName.RightLand, FieldsDescription.RightLand, DbType.Decimal);
        private readonly TableAdapterField m_FundLand = new TableAdapterField(FieldsName.FundLand, FieldsDescription.FundLand, DbType.Decimal);
        private readonly TableAdapterField m_FreightLand = new TableAdapterField(FieldsName.FreightLand, FieldsDescription.FreightLand, DbType.Decimal);
        private readonly TableAdapterField m_AreaTotal = new TableAdapterField(FieldsName.AreaTotal, FieldsDescription.AreaTotal, DbType.Decimal);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_CalculationFactor = new TableAdapterField(FieldsName.CalculationFactor, FieldsDescription.CalculationFactor, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CommonCharges = new TableAdapterField(FieldsName.CommonCharges, FieldsDescription.CommonCharges, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumFee = new TableAdapterField(FieldsName.CondominiumFee, FieldsDescription.CondominiumFee, DbType.Decimal, 18, 6);

        #endregion

        #region Construtores

        /// <summary>
        /// The child lists are created before any hook can fire, so the after-save and remove
        /// handlers can iterate them even when no children were added.
        /// </summary>
        public UndertakingProduct() : base(Definition.TableName, true)
        {
            PropertyQuantities = new List<UndertakingProductPropertyQuantity>();
            Periods = new List<UndertakingProductPeriod>();

            OnBeforeAdd += Product_OnBeforeAdd;
            OnBeforeUpdate += Product_OnBeforeUpdate;
            OnAfterAdd += ProductUnit_OnAfterAdd;
            OnAfterUpdate += ProductUnit_OnAfterUpdate;
            OnBeforeRemove += ProductUnit_OnBeforeRemove;

            // Every new product starts as Available, so IsAvailable, ValidIfAvailable and
            // CanAddNewPeriod all pass for a fresh instance until Status is changed.
            StatusEnum = UndertakingProductStatusEnum.Available;
        }

        /// <summary>
        /// this() runs first, so the lists, hooks and Available status are in place before CopyBy
        /// applies the source's values.
        /// </summary>
        public UndertakingProduct(UndertakingProduct product)
            : this()
        {
            CopyBy(product);
        }

        #endregion

        #region Eventos da Classe

        private void Product_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // CreateDate is taken from the database server clock, not the local machine, and it is
            // set before validation. A failed Validate therefore still leaves the new date in
            // memory.
            CreateDate = DataBaseAdapter.GetServerDate();

            if (decimal.Zero.Equals(UndertakingId))
                throw new Exception(LanguageExtension.i18n("Código do empreendimento não informado."));

            // Validate runs after the dates are stamped, so any exception it throws stops the add.
            Validate();
        }

        private void Product_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only UpdateDate is stamped on update; CreateDate keeps its stored value.
            UpdateDate = DataBaseAdapter.GetServerDate();

            Validate();
        }

        /// <summary>
        /// Runs after the insert. Every quantity gets this product's Id as ProductUnitId and every
        /// period gets it as ProductId before SaveLines is called, quantities first and then
        /// periods.
        /// </summary>
        private void ProductUnit_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            PropertyQuantities.ForEach(c => c.ProductUnitId = Id);
            Periods.ForEach(c => c.ProductId = Id);

            SaveLines(PropertyQuantities);
            SaveLines(Periods);
        }

        private void ProductUnit_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Every quantity is re-pointed to Id on each update, whatever its state.
            PropertyQuantities.ForEach(c => c.ProductUnitId = Id);
            // Only periods whose StateRecord is eNew get ProductId here; existing periods keep the
            // ProductId they already carry when passed to SaveLines.
            Periods.Where(c => eState.eNew.Equals(c.StateRecord))
                .ToList().ForEach(c => c.ProductId = Id);

            SaveLines(PropertyQuantities);
            SaveLines(Periods);
        }

        private void ProductUnit_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            // Reloading replaces the in-memory lists with what the database holds for this Id. Any
            // unsaved children added in memory are dropped and are never saved or deleted.
            FillQuantities();
            FillPeriods();

            // Every reloaded child is marked eDelete and handed to SaveLines, quantities before
            // periods, from the OnBeforeRemove hook of the product itself.
            PropertyQuantities.ForEach(c => c.StateRecord = eState.eDelete);
            Periods.ForEach(c => c.StateRecord = eState.eDelete);

            SaveLines(PropertyQuantities);
            SaveLines(Periods);
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Both lists are public and settable, and FillQuantities and FillPeriods replace them
        /// wholesale rather than merging. A caller that sets either to null makes the save and
        /// remove handlers fail on ForEach.
        /// </summary>
        public List<UndertakingProductPropertyQuantity> PropertyQuantities { get; set; }
        public List<UndertakingProductPeriod> Periods { get; set; }

        /// <summary>
        /// TempId and UndertakingTempId are plain auto-properties, not backed by a
        /// TableAdapterField like the column properties around them.
        /// </summary>
        public int TempId { get; set; }
        public int UndertakingTempId { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        /// <summary>
        /// Código da Unidade
        /// </summary>
        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        /// <summary>
        /// Nome da Unidade
        /// </summary>
        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        /// <summary>
        /// Código do Título
        /// </summary>
        public string ParentCode
        {
            get { return m_ParentCode.GetString(); }
            set { m_ParentCode.Value = value; }
        }

        /// <summary>
        /// Data de criação
        /// </summary>
        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }

        /// <summary>
        /// Data de Atualização
        /// </summary>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate.GetDateTime(); }
            set { m_UpdateDate.Value = value; }
        }

        /// <summary>
        /// Código do Tipo de Área
        /// </summary>
        public int AreaTypeId
        {
            get { return m_AreaTypeId.GetInt32(); }
            set { m_AreaTypeId.Value = value; }
        }

        /// <summary>
        /// Tipo de Produto
        /// </summary>
        public int ProductUnitTypeId
        {
            get { return m_ProductUnitTypeId.GetInt32(); }
            set { m_ProductUnitTypeId.Value = value; }
        }

        /// <summary>
        /// Grupo de Atividade
        /// </summary>
        public int ActivityGroupId
        {
            get { return m_ActivityGroupId.GetInt32(); }
            set { m_ActivityGroupId.Value = value; }
        }

        /// <summary>
        /// Ativa/Título
        /// </summary>
        public bool Postable
        {
            get { return m_Postable.GetBoolean(); }
            set { m_Postable.Value = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        /// <summary>
        /// A cast view over Status: setting it writes the int, and reading casts whatever int is
        /// stored. Example: Status 99 reads back as (UndertakingProductStatusEnum)99 with no named
        /// member, and IsAvailable, IsUnavailable and IsBlocked all return false.
        /// </summary>
        public UndertakingProductStatusEnum StatusEnum
        {
            get { return (UndertakingProductStatusEnum)Status; }
            set { Status = (int)value; }
        }

        /// <summary>
        /// Local da Unidade
        /// </summary>
        public string Place
        {
            get { return m_Place.GetString(); }
            set { m_Place.Value = value; }
        }

        /// <summary>
        /// Comentários
        /// </summary>
        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        /// <summary>
        /// Lateral Esquerda
        /// </summary>
        public decimal LeftLand
        {
            get { return m_LeftLand.GetDecimal(); }
            set { m_LeftLand.Value = value; }
        }

        /// <summary>
        /// Lateral Direita
        /// </summary>
        public decimal RightLand
        {
            get { return m_RightLand.GetDecimal(); }
            set { m_RightLand.Value = value; }
        }

        /// <summary>
        /// Fundo
        /// </summary>
        public decimal FundLand
        {
            get { return m_FundLand.GetDecimal(); }
            set { m_FundLand.Value = value; }
        }

        /// <summary>
        /// Frente
        /// </summary>
        public decimal FreightLand
        {
            get { return m_FreightLand.GetDecimal(); }
            set { m_FreightLand.Value = value; }
        }

        /// <summary>
        /// Área Total
        /// </summary>
        public decimal AreaTotal
        {
            get { return m_AreaTotal.GetDecimal(); }
            set { m_AreaTotal.Value = value; }
        }

        /// <summary>
        /// Projeto
        /// </summary>
        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }

        /// <summary>
        /// Centro de Lucro 1
        /// </summary>
        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        /// <summary>
        /// Centro de Lucro 2
        /// </summary>
        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }

        /// <summary>
        /// Centro de Lucro 3
        /// </summary>
        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }

        /// <summary>
        /// Centro de Lucro 4
        /// </summary>
        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }

        /// <summary>
        /// Centro de Lucro 5
        /// </summary>
        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }

        /// <summary>
        /// Fator de Cálculo
        /// </summary>
        public decimal CalculationFactor
        {
            get { return m_CalculationFactor.GetDecimal(); }
            set { m_CalculationFactor.Value = value; }
        }

        /// <summary>
        /// Peso (Distribuição)
        /// </summary>
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }

        /// <summary>
        /// Encargos Comuns
        /// </summary>
        public decimal CommonCharges
        {
            get { return m_CommonCharges.GetDecimal(); }
            set { m_CommonCharges.Value = value; }
        }

        /// <summary>
        /// Taxa de Condomínio
        /// </summary>
        public decimal CondominiumFee
        {
            get { return m_CondominiumFee.GetDecimal(); }
            set { m_CondominiumFee.Value = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws so later checks never run. The
        /// order is: Code empty, Code equal to "0", Code too long, Name empty, Name too long, Place
        /// too long, Comments too long, then the period dates.
        /// </summary>
        public void Validate()
        {
            #region Campos Obrigatórios

            if (String.IsNullOrEmpty(Code))
                throw new Exception(LanguageExtension.i18n("Código não informado."));

            // This compares the exact text, so only "0" is rejected. Example: "00" or " 0" passes
            // this check and goes on to the length test.
            if ("0".Equals(Code))
                throw new Exception(LanguageExtension.i18n("Informe um código diferente de zero"));

            // The message receives the field Size as {0} and the current length as {1}. Example: a
            // Code three characters over Size reports both numbers so the user sees the excess.
            if (Code.Length > m_Code.Size)
                throw new Exception(LanguageExtension.i18n("Campo código não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Code.Size, Code.Length));

            if (String.IsNullOrEmpty(Name))
                throw new Exception(LanguageExtension.i18n("Nome não informado"));

            if (Name.Length > m_Name.Size)
                throw new Exception(LanguageExtension.i18n("Campo nome não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Name.Size, Name.Length));

            // Place and Comments are optional; only their length is checked, never emptiness.
            if (Place.Length > m_Place.Size)
                throw new Exception(LanguageExtension.i18n("Campo local não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Place.Size, Place.Length));

            if (Comments.Length > m_Comments.Size)
                throw new Exception(LanguageExtension.i18n("Campo observações não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Comments.Size, Comments.Length));

            // Period dates are checked last, so a product with a bad code or name reports that
            // before any period conflict.
            ValidateEffectiveDates(Periods);

            #endregion
        }

        /// <summary>
        /// Throws unless the status is exactly Available. Unavailable, Blocked and any unnamed
        /// value all fail, and the message carries Code and Name to identify the product.
        /// </summary>
        public void ValidIfAvailable()
        {
            if (!IsAvailable())
                throw new Exception(LanguageExtension.i18n("Produto [{0}]-[{1}] não está disponível.", Code, Name));
        }

        /// <summary>
        /// NotDeleteds gives the periods to consider, and each one is checked against that same
        /// list through CheckIfExistDuplicateInitalEffDate. Periods marked for deletion are thus
        /// left out as both subject and comparison.
        /// </summary>
        private void ValidateEffectiveDates(List<UndertakingProductPeriod> periods)
        {
            var periodsList = periods.NotDeleteds();

            foreach (var p in periodsList)
            {
                p.CheckIfExistDuplicateInitalEffDate(periodsList);
            }
        }

        public void FillQuantities()
        {
            // The query filters by ProductUnitId equal to the current Id, so call it only after Id
            // holds the stored key. With Id still 0, it looks up children of key 0.
            PropertyQuantities = Factory.DBContractOne
                .GetAll<UndertakingProductPropertyQuantity>(new KeyValuePair<string, object>(UndertakingProductPropertyQuantity.FieldsName.ProductUnitId, Id));
        }

        public void FillPeriods()
        {
            // Same pattern as FillQuantities, filtered by ProductId. The result replaces Periods,
            // discarding any periods that were only in memory.
            Periods = Factory.DBContractOne
                .GetAll<UndertakingProductPeriod>(new KeyValuePair<string, object>(UndertakingProductPeriod.FieldsName.ProductId, Id));
        }

        public bool IsAvailable()
        {
            // Compares against the single Available member; no other status counts as available.
            return UndertakingProductStatusEnum.Available.Equals(StatusEnum);
        }

        public bool IsUnavailable()
        {
            return UndertakingProductStatusEnum.Unavailable.Equals(StatusEnum);
        }

        public bool IsBlocked()
        {
            return UndertakingProductStatusEnum.Blocked.Equals(StatusEnum);
        }
 
        /// <summary>
        /// True for Available or Unavailable. False for Blocked and for any other stored status
        /// value, so only those two states accept a new period.
        /// </summary>
        public bool CanAddNewPeriod()
        {
            return IsAvailable() || IsUnavailable();
        }

        #endregion
    }
}
