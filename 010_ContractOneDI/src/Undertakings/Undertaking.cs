/*
 * Models an undertaking row with a code, a name, address columns and two int-backed status fields,
 * and keeps its business place and product lines in step through the TableAdapter events wired in
 * the constructor. Before an insert or update it stamps CreateDate or UpdateDate from
 * DataBaseAdapter.GetServerDate and runs Validate. After either, it copies its Id onto the
 * business place lines and hands them to SaveLines. Before a removal it reloads both child lists
 * from the database and calls Remove on each line. The handlers here only load and remove
 * Products; they never save them.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;

namespace ContractOne.DI.Undertakings
{
    /// <summary>
    /// Classe para empreendimentos
    /// </summary>
    public class Undertaking : TableAdapter
    {
        /// <summary>
        /// These five subscriptions make every add, update or removal of this object run the
        /// handlers below. Both lists start empty rather than null, so the ForEach calls in the
        /// after-save handlers never run on null for a fresh object. A new record starts as
        /// Available, with product status control set to Yes.
        /// </summary>
        public Undertaking() : base(Definition.TableName, true)
        {
            OnBeforeAdd += Undertaking_OnBeforeAdd;
            OnBeforeUpdate += Undertaking_OnBeforeUpdate;
            OnAfterAdd += Undertaking_OnAfterAdd;
            OnAfterUpdate += Undertaking_OnAfterUpdate;
            OnBeforeRemove += Undertaking_OnBeforeRemove;

            BusinessPlaces = new List<UndertakingBusinessPlace>();
            Products = new List<ContractOne.DI.Undertakings.Products.UndertakingProducts.UndertakingProduct>();
            StatusEnum = UndertakingStatusEnum.Available;
            ProductStatusControlEnum = ProductStatusControlTypeEnum.Yes;
        }

        /// <summary>
        /// Cria um novo undertaking baseado em outro
        /// </summary>
        /// <param name="undertaking">Undertaking a ser copiado</param>
        public Undertaking(Undertaking undertaking)
            : this()
        {
            // this() has already subscribed the handlers and set the defaults, so anything CopyBy
            // assigns overwrites the Available and Yes defaults.
            CopyBy(undertaking);
        }

        /// <summary>
        /// Evento executado antes de um item ser inserido na banco de dados
        /// Preenche a data de criação.
        /// </summary>
        private void Undertaking_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // CreateDate is set before Validate runs, so it is assigned even when Validate then
            // throws on a bad Code or Name.
            CreateDate = DataBaseAdapter.GetServerDate();
            Validate();
        }

        /// <summary>
        /// Evento executado antes de um item ser atualizado na banco de dados
        /// </summary>
        private void Undertaking_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            // The update path mirrors the add path: UpdateDate is stamped first and validation
            // runs afterwards, while CreateDate is left untouched.
            UpdateDate = DataBaseAdapter.GetServerDate();
            Validate();
        }

        /// <summary>
        /// Evento acionado depois de um item for criado na base de dados.
        /// </summary>
        private void Undertaking_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // This runs after the insert and reads Id at that point. It writes Id onto every
            // business place line, so lines built before the parent was stored are linked to it
            // before SaveLines receives the whole list.
            BusinessPlaces.ForEach(c => c.UndertakingId = Id);

            base.SaveLines(BusinessPlaces);
        }

        /// <summary>
        /// Evento acionado depois de um item ser atualizado na base de dados.
        /// </summary>
        private void Undertaking_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // apenas altera o id de quem está inserido. Se tiver marcado para deletar, não faz nada.
            BusinessPlaces
                .Where(c => eState.Insert.Equals(c.StateRecord))
                .ToList()
                .ForEach(c => c.UndertakingId = Id);

            // The whole list goes to SaveLines, including lines in other states, whose
            // UndertakingId is left as it was.
            base.SaveLines(BusinessPlaces);
        }

        /// <summary>
        /// Evento executado antes da remoção; remove as linhas dependentes
        /// </summary>
        private void Undertaking_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            // Both lists are replaced by what is stored for this Id, so in-memory lines that were
            // never saved are dropped and each Remove call targets a stored line. All of this
            // happens inside the before-remove event, ahead of the parent's own removal.
            FillBusinessPlace();
            FillProducts();
            
            // deleta todas as linhas dependentes.
            BusinessPlaces.ForEach(c => c.Remove());
            Products.ForEach(c => c.Remove());
        }

        /// <summary>
        /// FillBusinessPlace and OnBeforeRemove replace this list wholesale. The after-save
        /// handlers write Id into its items and pass it to SaveLines.
        /// </summary>
        public List<UndertakingBusinessPlace> BusinessPlaces { get; set; }

        /// <summary>
        /// Outside the constructor, this class sets the list only in FillProducts and uses it only
        /// in OnBeforeRemove.
        /// </summary>
        public List<UndertakingProduct> Products { get; set; }

        public int TempId { get; set; }

        /// <summary>
        /// Field initializers run before the base constructor call, so every m_ field exists by the
        /// time TableAdapter's constructor and the subscriptions run. Id is the value the
        /// after-save handlers copy onto the lines and the filter value for both Fill methods.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Validate compares Code's length with this field's Size. It also rejects a null or empty
        /// Code and the exact string "0".
        /// </summary>
        private Obberel.DI.TableAdapterField m_Code = new Obberel.DI.TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);

        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_Name = new Obberel.DI.TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_CreateDate = new Obberel.DI.TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);

        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_UpdateDate = new Obberel.DI.TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);

        public DateTime UpdateDate
        {
            get { return m_UpdateDate.GetDateTime(); }
            set { m_UpdateDate.Value = value; }
        }

        /// <summary>
        /// This field holds the raw int. StatusEnum is the typed view, and IsAvailable, IsBlocked
        /// and ValidIfAvailable all read the status through it.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Status = new Obberel.DI.TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        public UndertakingStatusEnum StatusEnum
        {
            // The cast does no range check, so a stored number with no UndertakingStatusEnum
            // member comes back as an unnamed enum value, and IsAvailable and IsBlocked both
            // return false for it.
            get { return (UndertakingStatusEnum)Status; }
            set { Status = (int)value; }
        }

        private Obberel.DI.TableAdapterField m_Country = new Obberel.DI.TableAdapterField(FieldsName.Country, FieldsDescription.Country, 3);

        public string Country
        {
            get { return m_Country.GetString(); }
            set { m_Country.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_State = new Obberel.DI.TableAdapterField(FieldsName.State, FieldsDescription.State, 3);

        public string State
        {
            get { return m_State.GetString(); }
            set { m_State.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_County = new Obberel.DI.TableAdapterField(FieldsName.County, FieldsDescription.County, DbType.Int32);

        public int County
        {
            get { return m_County.GetInt32(); }
            set { m_County.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_Block = new Obberel.DI.TableAdapterField(FieldsName.Block, FieldsDescription.Block, 60);

        public string Block
        {
            get { return m_Block.GetString(); }
            set { m_Block.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_Address = new Obberel.DI.TableAdapterField(FieldsName.Address, FieldsDescription.Address, 255);

        public string Address
        {
            get { return m_Address.GetString(); }
            set { m_Address.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_Completion = new Obberel.DI.TableAdapterField(FieldsName.Completion, FieldsDescription.Completion, 200);

        public string Completion
        {
            get { return m_Completion.GetString(); }
            set { m_Completion.Value = value; }
        }

        private Obberel.DI.TableAdapterField m_Number = new Obberel.DI.TableAdapterField(FieldsName.Number, FieldsDescription.Number, 25);

        public string Number
        {
            get { return m_Number.GetString(); }
            set { m_Number.Value = value; }
        }

        /// <summary>
        /// Controle de status do produto no empreendimento
        /// </summary>
        private Obberel.DI.TableAdapterField m_ProductStatusControl = new Obberel.DI.TableAdapterField(FieldsName.ProductStatusControl, FieldsDescription.ProductStatusControl, System.Data.DbType.Int32);

        public int ProductStatusControl
        {
            get { return m_ProductStatusControl.GetInt32(); }
            set { m_ProductStatusControl.Value = value; }
        }

        public ProductStatusControlTypeEnum ProductStatusControlEnum
        {
            // This casts the same way StatusEnum does. ProductStatusControlYesOrNone treats None
            // like Yes, so only No makes ProductStatusControlNo true, and a stored value outside
            // None, Yes and No makes both checks false.
            get { return (ProductStatusControlTypeEnum)ProductStatusControl; }
            set { ProductStatusControl = (int)value; }
        }

        private Obberel.DI.TableAdapterField m_ZipCode = new Obberel.DI.TableAdapterField(FieldsName.ZipCode, FieldsDescription.ZipCode, 15);

        public string ZipCode
        {
            get { return m_ZipCode.GetString(); }
            set { m_ZipCode.Value = value; }
        }

        /// <summary>
        /// Valida os dados do empreendimento
        /// </summary>
        public void Validate()
        {
            // IsNullOrEmpty runs first, so the Length checks below never see a null string. A
            // whitespace-only Code passes.
            if (string.IsNullOrEmpty(Code))
                throw new Exception("Código não informado.".i18n());

            // This is a plain string comparison: "0" fails, while "00" and " 0" pass.
            if ("0".Equals(Code))
                throw new Exception("Informe um código diferente de zero".i18n());

            // Example: if m_Code.Size is 20, a 21-character code throws with the message filled in
            // as 20 and 21.
            if (Code.Length > m_Code.Size)
                throw new Exception("Campo código não pode conter mais que {0} caracteres. Tamanho atual: {1}".i18n(m_Code.Size, Code.Length));

            // Name gets the same null, empty and length checks, but not the zero rule.
            if (string.IsNullOrEmpty(Name))
                throw new Exception("Nome não informado".i18n());

            if (Name.Length > m_Name.Size)
                throw new Exception("Campo nome não pode conter mais que {0} caracteres. Tamanho atual: {1}".i18n(m_Name.Size, Name.Length));
        }

        /// <summary>
        /// Valida se está disponivel para o uso.
        /// </summary>
        public void ValidIfAvailable()
        {
            // Any status other than Available throws, Blocked included. Code and Name fill the two
            // placeholders in the message.
            if (!IsAvailable())
                throw new Exception("Empreendimento [{0}]-[{1}] não está disponível.".i18n(Code, Name));
        }

        /// <summary>
        /// Busca as filiais cadastradas para o empreendimento.
        /// </summary>
        public void FillBusinessPlace()
        {
            // This replaces the list rather than merging into it, so lines not yet saved are lost.
            // The filter asks for rows whose UndertakingId column equals this Id, which is 0 on a
            // record that has not been stored.
            BusinessPlaces = DBContractOne.GetAll<UndertakingBusinessPlace>(new KeyValuePair<string, object>(UndertakingBusinessPlace.FieldsName.UndertakingId, Id));
        }

        public void FillProducts()
        {
            // This uses the same replace-and-filter pattern as FillBusinessPlace, keyed on
            // UndertakingProduct's own UndertakingId column name.
            Products = DBContractOne.GetAll<UndertakingProduct>(new KeyValuePair<string, object>(UndertakingProduct.FieldsName.UndertakingId, Id));
        }

        /// <summary>
        /// Verifica se o empreedimento está disponível.
        /// </summary>
        public bool IsAvailable() => UndertakingStatusEnum.Available.Equals(StatusEnum);

        /// <summary>
        /// Verifica se o empreendimento está bloqueado
        /// </summary>
        public bool IsBlocked() => UndertakingStatusEnum.Blocked.Equals(StatusEnum);

        /// <summary>
        /// Verifica se o tipo de controle de status do produto é não
        /// </summary>
        public bool ProductStatusControlNo() => ProductStatusControlTypeEnum.No.Equals(ProductStatusControlEnum);

        /// <summary>
        /// Verifica se o tipo de controle de status do produto é sim ou não definido
        /// </summary>
        public bool ProductStatusControlYesOrNone() => ProductStatusControlTypeEnum.None.Equals(ProductStatusControlEnum) || ProductStatusControlTypeEnum.Yes.Equals(ProductStatusControlEnum);

        public struct Definition
        {
            /// <summary>
            /// Prefix.DefaultTableName computes this once, when the struct's statics initialize,
            /// and the constructor passes the result to the base class.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Undertaking");
        }

        /// <summary>
        /// These are column names. The Fill methods filter on the UndertakingId names defined by
        /// UndertakingBusinessPlace and UndertakingProduct, not on anything here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string Status = "Status";
            public static readonly string Country = "Country";
            public static readonly string State = "State";
            public static readonly string County = "County";
            public static readonly string Block = "Block";
            public static readonly string Address = "Address";
            public static readonly string Completion = "Completion";
            public static readonly string Number = "Number";
            public static readonly string ProductStatusControl = "ProductStatusControl";
            public static readonly string ZipCode = "ZipCode";
        }

        /// <summary>
        /// Each label runs through i18n once, at static initialization, and becomes the description
        /// handed to the matching TableAdapterField.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string Code = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string UpdateDate = "Data de Atualização".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string Country = "País".i18n();
            public static readonly string State = "Estado".i18n();
            public static readonly string County = "Cidade".i18n();
            public static readonly string Block = "Bairro".i18n();
            public static readonly string Address = "Endereço".i18n();
            public static readonly string Completion = "Complemento".i18n();
            public static readonly string Number = "Número".i18n();
            public static readonly string ProductStatusControl = "Controlar Status do Produto".i18n();
            public static readonly string ZipCode = "CEP".i18n();
        }
    }
}
