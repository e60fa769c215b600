/*
 * NUnit tests check that a contract amendment (ContractAdditive) refuses Add and Update when it
 * lacks a contract id, a user name or a creation date, and that a conclusion-date amendment is
 * stored and moves the contract's conclusion date. Contracts come from AddContract, which makes
 * sure an automatic contract approval pattern exists before saving the base class's setup
 * contract. Amendments come from Criar_Um_Ditivo and AtribuirValor, which fill them from a setup
 * contract and then overwrite the contract id, date added and user name. This lets each test blank
 * one field at a time. Update checks run on the amendment reloaded with GetByKey, so they act on
 * the stored record.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using NUnit.Framework;

namespace ContractOneTesteNUnit.ContratosTestes.Aditivos
{
    [TestFixture]
    public class Aditivo_De_Data_de_Conclusao_Test : ContractTestBase
    {
        [Test]
        public void Todo_Aditivo_Precisa_Estar_Vinculado_A_Um_Contrato()
        {
            var contrato = AddContract();
            // No contractId is passed, so AtribuirValor writes 0 and the first Add below has no
            // contract to attach to.
            var aditivo = Criar_Um_Ditivo(dateAdd: DateTime.Now, userName: "usuario.teste");
            Criar_Local_de_Aprovacao_Auomatico_Caso_Nao_Tenha_Nenhum(ApprovalPlaceEnum.ContractAdditive);

            Assert.Throws<Exception>(() => aditivo.Add()); //Deve estar adicionado a um contrato para ser salvo;
            // A conclusion date is set before the Add that must succeed, as every passing Add in
            // this fixture does.
            aditivo.DateConclusion.NewDate = DataBaseAdapter.GetServerDate();
            aditivo.ContractId = contrato.Id;
            Assert.DoesNotThrow(() => aditivo.Add());

            // Reloads the saved amendment so the Update checks act on the persisted record rather
            // than the in-memory one.
            aditivo = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            aditivo.ContractId = 0;
            Assert.Throws<Exception>(() => aditivo.Update()); //Deve estar adicionado a um contrato para ser salvo;

            aditivo.ContractId = contrato.Id;
            Assert.DoesNotThrow(() => aditivo.Update());
        }

        [Test()]
        public void Todo_Aditivo_Precisa_Ter_Uma_Usuario()
        {
            var contrato = AddContract();
            // The contract is reloaded and activated before any amendment is attached to it.
            contrato.GetByKey();
            contrato.Active();

            // userName is left out, so AtribuirValor writes null into the UserName column.
            var aditivo = Criar_Um_Ditivo(contractId: contrato.Id, dateAdd: DateTime.Now);
            Assert.Throws<Exception>(() => aditivo.Add(), "Todo aditivo deve ter um usuário. O campo usuário é obrigatório.");
            // AtribuirValor changes the same instance and returns it, so the reassignment keeps
            // the same object; it also runs FillByContract again with a fresh setup contract.
            aditivo = AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: DateTime.Now, userName: "usuario.teste");
            aditivo.DateConclusion.NewDate = DateTime.Now;
            Assert.DoesNotThrow(() => aditivo.Add());

            aditivo = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            aditivo = AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: DateTime.Now, userName: null);
            Assert.Throws<Exception>(() => aditivo.Update(), "Todo aditivo deve ter um usuário. O campo usuário é obrigatório.");
            aditivo = AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: DateTime.Now, userName: "usuario.teste");
            Assert.DoesNotThrow(() => aditivo.Update());
        }


        [Test()]
        public void Todo_Aditivo_Precisa_Ter_Uma_Data_Criacao()
        {
            var contrato = AddContract();
            contrato.GetByKey();
            contrato.Active();

            // dateAdd is left out, so the `?? default` in AtribuirValor writes the default
            // DateTime into DateAdd, not a real date.
            var aditivo = Criar_Um_Ditivo(contractId: contrato.Id, userName: "usuario.teste");
            Assert.Throws<Exception>(() => aditivo.Add(), "Todo aditivo deve ter uma data de criação. O campo Data de Criação é obrigatório.");
            // The return value is ignored; the call still works because AtribuirValor changes
            // aditivo in place.
            AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: DateTime.Now, userName: "usuario.teste");
            aditivo.DateConclusion.NewDate = DateTime.Now;
            Assert.DoesNotThrow(() => aditivo.Add());

            aditivo = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: null, userName: "usuario.teste");
            Assert.Throws<Exception>(() => aditivo.Update(), "Todo aditivo deve ter uma data de criação. O campo Data de Criação é obrigatório.");

            AtribuirValor(aditivo, contractId: contrato.Id, dateAdd: DateTime.Now, userName: "usuario.teste");
            Assert.DoesNotThrow(() => aditivo.Update());
        }

        private ContractAdditive Criar_Um_Ditivo(int contractId = 0, DateTime? dateAdd = null, string userName = null)
        {
            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            AtribuirValor(aditivo, contractId, dateAdd, userName);
            return aditivo;
        }

        /// <summary>
        /// Copies the setup contract's data into the amendment first and then writes ContractId,
        /// DateAdd and UserName afterwards. Those three therefore take precedence over whatever
        /// FillByContract set for them. Null userName and null dateAdd are written as they come out
        /// of the parameters, which is how the tests produce a missing field.
        /// </summary>
        private ContractAdditive AtribuirValor(ContractAdditive novoAditivo, int contractId = 0, DateTime? dateAdd = null, string? userName = null)
        {
            var contrato = GetSetupContract();
            novoAditivo.FillByContract(contrato);
            novoAditivo.ContractId = contractId;
            novoAditivo.Collumns[ContractAdditive.FieldsName.DateAdd].Value = dateAdd ?? default;
            novoAditivo.Collumns[ContractAdditive.FieldsName.UserName].Value = userName;

            return novoAditivo;
        }

        [Test]
        public void Posso_Ter_Aditivo_Que_Altera_A_Data_De_Conclusao_do_Contrato()
        {
            // Saves the setup contract directly, without the approval-pattern check that
            // AddContract performs.
            var contrato = GetSetupContract();
            contrato.Add();
            contrato.GetByKey();
            contrato.Active();
            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            aditivo.FillByContract(contrato);
            aditivo.ContractId = contrato.Id;
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Service;

            DateTime dataDeTeste;
            // DateTime.Today has no time of day, so the value read back after the reload can be
            // compared exactly with AreEqual.
            aditivo.DateConclusion.NewDate = dataDeTeste = DateTime.Today.AddDays(10);

            Assert.DoesNotThrow(() => aditivo.Add());

            var aditivoAdicionado = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");

            // A non-zero ContractAdditiveId equal to the amendment's Id shows that the
            // conclusion-date record was saved and linked to this amendment.
            Assert.AreNotEqual(0, aditivoAdicionado.DateConclusion.ContractAdditiveId);
            Assert.AreEqual(aditivo.Id, aditivoAdicionado.DateConclusion.ContractAdditiveId);
            // Compares against the reloaded amendment, so it shows the value stored by Add.
            Assert.AreEqual(dataDeTeste, aditivoAdicionado.DateConclusion.NewDate); //Verifica se a data do aditivo foi alterada
        }

        [Test]
        public void Deve_Permitir_Atualizar_A_Data_De_Contrato_Depois_De_Adicionado_Um_Aditivo()
        {
            var contrato = AddContract();
            contrato.GetByKey();
            contrato.Active();
            // Makes sure an approval pattern exists for amendments as well as for contracts before
            // the amendment is added.
            Criar_Local_de_Aprovacao_Auomatico_Caso_Nao_Tenha_Nenhum(ApprovalPlaceEnum.ContractAdditive);

            // Captured before Add so the reload below can show that the contract's conclusion date
            // changed.
            var dataDoContratoAntesDoAditivo = contrato.DateConclusion;
            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            // ContractId is not assigned here, unlike in the other tests; the amendment gets its
            // contract data only from FillByContract.
            aditivo.FillByContract(contrato);

            aditivo.TypeEnum = ContractAdditiveTypeEnum.Service;
            aditivo.DateConclusion.NewDate = DateTime.Now.AddDays(10d);
            Assert.DoesNotThrow(() => aditivo.Add());

            // Reloads the contract so DateConclusion reflects what the amendment's Add stored.
            contrato.GetByKey();

            // Both dates are compared as invariant-culture strings, which stop at whole seconds. A
            // stored value that differs from DateTime.Now only below one second therefore still
            // matches.
            Assert.AreNotEqual(dataDoContratoAntesDoAditivo.ToString(System.Globalization.CultureInfo.InvariantCulture), contrato.DateConclusion.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.AreEqual(aditivo.DateConclusion.NewDate.ToString(System.Globalization.CultureInfo.InvariantCulture), contrato.DateConclusion.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Verifica se a data do aditivo foi alterada
        }

        /// <summary>
        /// Adds an automatic approval pattern for the given place only when none exists, so
        /// repeated runs do not pile up patterns. The new pattern belongs to company 4, has no
        /// range and no sequence, and takes effect from today's short date.
        /// </summary>
        private void Criar_Local_de_Aprovacao_Auomatico_Caso_Nao_Tenha_Nenhum(ApprovalPlaceEnum localDeAprovacao)
        {
            // Loads every approval pattern and filters by PlaceId in memory.
            var modeloDeAprovacoes = DBContractOne.GetAll<ApprovalPattern>().Where(c => c.PlaceId == (int)localDeAprovacao);
            if (modeloDeAprovacoes.IsEmpty())
            {
                //Cria Modelo de Aprovações
                var hoje = DateTime.Now.ToShortDateString();

                var modeloDeAprovacao = DBContractOne.CreateObject<ApprovalPattern>();
                modeloDeAprovacao.CompanyId = 4;
                modeloDeAprovacao.PlaceEnum = localDeAprovacao;
                modeloDeAprovacao.IsAuto = true;
                modeloDeAprovacao.HasRange = false;
                modeloDeAprovacao.HasSeq = false;
                modeloDeAprovacao.EffectiveDate = hoje.To<DateTime>();
                modeloDeAprovacao.UserName = "manager";
                modeloDeAprovacao.Add();
            }
        }

        [Test()]
        private ContractAdditive Criar_e_Salvar_Um_Aditivo_Com_Data_De_Conclusao_Valida()
        {
            var contrato = AddContract();
            contrato.GetByKey();
            contrato.Active();

            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            aditivo.ContractId = contrato.Id;
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Service;
            aditivo.FillByContract(contrato);

            DateTime dataDeTeste;
            aditivo.DateConclusion.NewDate = dataDeTeste = DateTime.Today.AddDays(10);

            Assert.DoesNotThrow(() => aditivo.Add());

            var aditivoAdicionado = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            Assert.AreNotEqual(0, aditivoAdicionado.DateConclusion.ContractAdditiveId);
            Assert.AreEqual(aditivo.Id, aditivoAdicionado.DateConclusion.ContractAdditiveId);
            Assert.AreEqual(dataDeTeste, aditivoAdicionado.DateConclusion.NewDate); //Verifica se a data do aditivo foi alterada
            return aditivo;
        }

        /// <summary>
        /// Makes sure a contract approval pattern exists before saving the setup contract. It does
        /// not reload or activate the contract, so callers call GetByKey and Active when they need
        /// it.
        /// </summary>
        public Contract AddContract()
        {
            Criar_Local_de_Aprovacao_Auomatico_Caso_Nao_Tenha_Nenhum(ApprovalPlaceEnum.Contract);
            var contrato = GetSetupContract();
            contrato.Add();
            return contrato;
        }
    }
}
