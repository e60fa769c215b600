/*
 * Static helpers for NUnit tests that set up and drive the approval workflow through the
 * ContractOne approval API. The setup methods build an approval pattern bottom-up: one approver
 * list per user, one sequence per list, every sequence ordered by
 * `ApprovalPatternSeq.PutInSequenceAndModifyState`, all sequences placed in a single range, and
 * the range attached to a pattern that `Add` persists. The action methods load the approval flow
 * rows for a document, place and sequence with `Pega_Fluxo_De_Aprovacao_Pela_Sequencia`, then hand
 * that list to an `ApprovalService` built for the same place to approve, disapprove or send back
 * for correction. The remaining methods query or delete patterns, flows and sequences directly.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOneTesteNUnit.ModelosDeAprovacoes;

public class ModelosAprovacoes
{
    /// <summary>
    /// Sends the contract's flow rows at the given sequence back for correction with the caller's
    /// message; the sequence has no default here, unlike most of the document-level helpers below.
    /// </summary>
    public static void Envia_Contrato_Para_Correcao(string nomeAprovador, int contratoId, int sequencia, string mensagem)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.Contract);
        var ListApproval =  Pega_Fluxo_De_Aprovacao_Pela_Sequencia(contratoId, ApprovalPlaceEnum.Contract, sequenciaId: sequencia);
        ap.SendToCorrection(ListApproval, nomeAprovador, mensagem);
    }

    /// <summary>
    /// Disapproves the contract at the given sequence, with a fixed message that embeds the
    /// contract id.
    /// </summary>
    public static void Disaprova_Contrato(string nomeAprovador, int contratoId, int sequencia)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.Contract);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(contratoId, ApprovalPlaceEnum.Contract, sequenciaId: sequencia);
        ap.Disaprove(ListApproval, nomeAprovador, $"Reprovação do contrato {contratoId}");
    }

    /// <summary>
    /// The service and the flow lookup must use the same place, here `Contract`, or the flows
    /// passed in would belong to a different document kind.
    /// </summary>
    public static void Aprova_Contrato(string nomeAprovador, int contratoId, int sequencia)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.Contract);
        var ListApproval =  Pega_Fluxo_De_Aprovacao_Pela_Sequencia(contratoId, ApprovalPlaceEnum.Contract, sequencia);
        ap.Approve(ListApproval, nomeAprovador, $"Aprovação do contrato {contratoId}", true);
    }

    /// <summary>
    /// Same steps as `Aprova_Contrato` but for the `Measurement` place; the sequence defaults to 1.
    /// </summary>
    public static void Aprova_Medicao(string nomeAprovador, int medicaoId, int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.Measurement);
        var ListApproval =  Pega_Fluxo_De_Aprovacao_Pela_Sequencia(medicaoId, ApprovalPlaceEnum.Measurement, sequencia);
        ap.Approve(ListApproval, nomeAprovador, $"Aprovação da medição: {medicaoId}", true);
    }
    
    
    /// <summary>
    /// Generic form of the approval helpers: the place is a parameter, and it is used both to build
    /// the service and to filter the flows.
    /// </summary>
    public static void Aprovar_Documento(string nomeAprovador, int documentoId, ApprovalPlaceEnum localDeAprovacao, int sequencia = 1 )
    {
        ApprovalService ap = new ApprovalService(localDeAprovacao);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(documentoId, localDeAprovacao, sequencia);
        ap.Approve(ListApproval, nomeAprovador, $"Aprovação do documento: [{documentoId}], do tipo [{localDeAprovacao.ToString()}] ", true);
    }
    

    /// <summary>
    /// Approves a contract additive at the given sequence, default 1, through the
    /// `ContractAdditive` place.
    /// </summary>
    public static void Aprova_Aditivo(string nomeAprovador, int aditivoId, int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.ContractAdditive);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(aditivoId, ApprovalPlaceEnum.ContractAdditive, sequencia);
        ap.Approve(ListApproval, nomeAprovador, $"Aprovação do aditivo: {aditivoId}", true);
    }

    /// <summary>
    /// Disapproves a measurement; the message embeds the measurement id.
    /// </summary>
    public static void Reprova_Medicao(string nomeUsuario, int medicaoId, int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(ApprovalPlaceEnum.Measurement);
        var ListApproval =  Pega_Fluxo_De_Aprovacao_Pela_Sequencia(medicaoId, ApprovalPlaceEnum.Measurement, sequencia);
        ap.Disaprove(ListApproval, nomeUsuario, $"Reprovação da medição: {medicaoId}");
    }
    
    /// <summary>
    /// Disapproves any document kind selected by `localAprovacao`, with a fixed message that embeds
    /// the document id.
    /// </summary>
    public static void Enviar_Documento_Para_Reprovacao(string nomeUsuario, int ducumentoId, ApprovalPlaceEnum localAprovacao, int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(localAprovacao);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(ducumentoId, localAprovacao, sequencia);
        ap.Disaprove(ListApproval, nomeUsuario, $"Reprovação do Documento: {ducumentoId}");
    }
    
    /// <summary>
    /// Same steps as `Enviar_Documento_Para_Reprovacao`, but the caller supplies the message; it
    /// defaults to "teste".
    /// </summary>
    public static void Reprovar_Requisicao_De_Compra(string nomeUsuario, int ducumentoId, ApprovalPlaceEnum localAprovacao, string msg="teste", int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(localAprovacao);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(ducumentoId, localAprovacao, sequencia);
        ap.Disaprove(ListApproval, nomeUsuario, msg);
    }
    
    
    /// <summary>
    /// Place-generic form of `Envia_Contrato_Para_Correcao`; both sequence and message have
    /// defaults.
    /// </summary>
    public static void Envia_Documento_Para_Correcao(string nomeAprovador, int documentoId, ApprovalPlaceEnum localAprovacao, int sequencia=1, string mensagem="teste")
    {
        ApprovalService ap = new ApprovalService(localAprovacao);
        var ListApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(documentoId, localAprovacao, sequenciaId:sequencia);
        ap.SendToCorrection(ListApproval, nomeAprovador, mensagem);
    }


    public static void Cancelar_documento(string usuarioAprovador, int documentoId, ApprovalPlaceEnum localDeAprovacao, int sequencia = 1)
    {
        ApprovalService ap = new ApprovalService(localDeAprovacao);
        List<ApprovalFlow>listApproval = Pega_Fluxo_De_Aprovacao_Pela_Sequencia(documentoId, localDeAprovacao, sequencia);

    }
    
    
    /// <summary>
    /// Creates and persists a contract approval pattern with one approval level per user name, in
    /// argument order. For example, ("a", "b") yields "Nível de Aprovação 0" with approver a and
    /// "Nível de Aprovação 1" with approver b.
    /// </summary>
    public static void Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(params string[] usuarios)
    {
        var listSeq = new List<ApprovalPatternSeq>();
        var nivel = 0;
        
        foreach(var user in usuarios)
        {
            // Each user gets a one-element approver list, so every level has exactly one approver.
            var listUsu = Cria_Usuario_Aprovador(user);
            var seq = Cria_Sequencia_de_Modelo_de_Aprovacao($"Nível de Aprovação {nivel}", listUsu);

            listSeq.Add(seq);
            nivel++;
        }

        // Called after every sequence is built and before the list is copied into the range, so
        // the range receives the sequences in the state this call leaves them in.
        ApprovalPatternSeq.PutInSequenceAndModifyState(listSeq);
        
        var listIntervalo = new List<ApprovalPatternRange>();
        // A single range with `AnyValue` set and both bounds 0 applies these levels regardless of
        // the document's value.
        var intervalo = Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0, 0, listSeq);
        listIntervalo.Add(intervalo);

        // Not automatic and no value ranges; nothing reaches the database until `Add` is called on
        // the pattern.
        var modeloAprovacao = Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, false, listIntervalo);
        modeloAprovacao.Add();
    }
    
    
    /// <summary>
    /// Same as `Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao`, except every level gets
    /// the same `ApproveLowerSequences` flag from `aprovaSeqInferiores`.
    /// </summary>
    public static void Criar_Usuario_Sequencia_De_Aprovacao_Niveis_Inferiores(bool aprovaSeqInferiores, params string[] usuarios)
    {
        var listSeq = new List<ApprovalPatternSeq>();
        var nivel = 0;
        
        foreach(var user in usuarios)
        {
            var listUsu = Cria_Usuario_Aprovador(user);
            var seq = Cria_Sequencia_de_Modelo_de_Aprovacao($"Nível de Aprovação {nivel}", listUsu, aprovaSeqInferiores);

            listSeq.Add(seq);
            nivel++;
        }

        ApprovalPatternSeq.PutInSequenceAndModifyState(listSeq);
        
        var listIntervalo = new List<ApprovalPatternRange>();
        var intervalo = Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0, 0, listSeq);
        listIntervalo.Add(intervalo);

        var modeloAprovacao = Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum.Contract, false, false, listIntervalo);
        modeloAprovacao.Add();
    }

    /// <summary>
    /// Overload for any place; the levels, the single any-value range and the persistence follow
    /// the contract-only version.
    /// </summary>
    public static void Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum approvalPlace, params string[] usuarios)
    {
        var listSeq = new List<ApprovalPatternSeq>();
        var nivel = 0;
        
        foreach(var user in usuarios)
        {
            var listUsu = Cria_Usuario_Aprovador(user);
            var seq = Cria_Sequencia_de_Modelo_de_Aprovacao($"Nível de Aprovação {nivel}", listUsu);

            listSeq.Add(seq);
            nivel++;
        }

        ApprovalPatternSeq.PutInSequenceAndModifyState(listSeq);
        
        var listIntervalo = new List<ApprovalPatternRange>();
        var intervalo = Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0, 0, listSeq);
        listIntervalo.Add(intervalo);

        var modeloAprovacao = Cria_Modelo_de_Aprovacao(approvalPlace, false, false, listIntervalo);
        modeloAprovacao.Add();
    }
    
    /// <summary>
    /// Overload combining a caller-chosen place with the `ApproveLowerSequences` flag applied to
    /// every level.
    /// </summary>
    public static void Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum approvalPlace, bool aprovarSeqInferior, params string[] usuarios)
    {
        var listSeq = new List<ApprovalPatternSeq>();
        var nivel = 0;
        
        foreach(var user in usuarios)
        {
            var listUsu = Cria_Usuario_Aprovador(user);
            var seq = Cria_Sequencia_de_Modelo_de_Aprovacao($"Nível de Aprovação {nivel}", listUsu, aprovarSeqInferior);

            listSeq.Add(seq);
            nivel++;
        }

        ApprovalPatternSeq.PutInSequenceAndModifyState(listSeq);
        
        var listIntervalo = new List<ApprovalPatternRange>();
        var intervalo = Cria_Intervalo_De_Modelo_De_Aprovacao(true, ApprovalRangeTypeEnum.BySeq, 0, 0, listSeq);
        listIntervalo.Add(intervalo);

        var modeloAprovacao = Cria_Modelo_de_Aprovacao(approvalPlace, false, false, listIntervalo);
        modeloAprovacao.Add();
    }

    /// <summary>
    /// Value-bounded overload: the range turns off `AnyValue` and takes the given bounds, and the
    /// pattern sets `HasRange` to true, so the levels apply only inside that value band.
    /// </summary>
    public static void Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum approvalPlace, decimal valorInical, decimal valorFinal,  params string[] usuarios)
    {
        var listSeq = new List<ApprovalPatternSeq>();
        var nivel = 0;
        
        foreach(var user in usuarios)
        {
            var listUsu = Cria_Usuario_Aprovador(user);
            var seq = Cria_Sequencia_de_Modelo_de_Aprovacao($"Nível de Aprovação {nivel}", listUsu);

            listSeq.Add(seq);
            nivel++;
        }

        ApprovalPatternSeq.PutInSequenceAndModifyState(listSeq);
        
        var listIntervalo = new List<ApprovalPatternRange>();
        var intervalo = Cria_Intervalo_De_Modelo_De_Aprovacao(false, ApprovalRangeTypeEnum.BySeq, valorInical, valorFinal, listSeq);
        listIntervalo.Add(intervalo);

        var modeloAprovacao = Cria_Modelo_de_Aprovacao(approvalPlace, false, true, listIntervalo);
        modeloAprovacao.Add();
    }


    /// <summary>
    /// Builds an automatic pattern with no ranges and no sequences and returns it without
    /// persisting it; the caller must call `Add`.
    /// </summary>
    public static ApprovalPattern Cria_Modelo_de_Aprovacao_Automatico( ApprovalPlaceEnum localDeAprovacao )
    {
        // The date is converted to its short string and back, so the time of day is dropped. That
        // matters because the lookup and delete helpers below compare `EffectiveDate` for
        // equality.
        var data = System.DateTime.Now.ToShortDateString().To<System.DateTime>();
        
        var modeloDeAprovacao = DBContractOne.CreateObject<ApprovalPattern>();
        
        // The company id is fixed for every pattern built in this document.
        modeloDeAprovacao.CompanyId = 4;
        modeloDeAprovacao.PlaceEnum = localDeAprovacao;
        modeloDeAprovacao.IsAuto    = true;
        modeloDeAprovacao.HasRange  = false;
        modeloDeAprovacao.EffectiveDate  = data;
        // The owner is the user name of the current connection.
        modeloDeAprovacao.UserName  = Connection.Instance.ConnectionParameter.UserName;
        
        return modeloDeAprovacao;
    }

    /// <summary>
    /// Same fields as `Cria_Modelo_de_Aprovacao_Automatico`, but the pattern is persisted
    /// immediately and nothing is returned.
    /// </summary>
    public static void Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona( ApprovalPlaceEnum localDeAprovacao )
    {
        var data = System.DateTime.Now.ToShortDateString().To<System.DateTime>();
        
        var modeloDeAprovacao = DBContractOne.CreateObject<ApprovalPattern>();
        
        modeloDeAprovacao.CompanyId = 4;
        modeloDeAprovacao.PlaceEnum = localDeAprovacao;
        modeloDeAprovacao.IsAuto    = true;
        modeloDeAprovacao.HasRange  = false;
        modeloDeAprovacao.EffectiveDate  = data;
        modeloDeAprovacao.UserName  = Connection.Instance.ConnectionParameter.UserName;
        
        modeloDeAprovacao.Add();
    }

    /// <summary>
    /// Fills a new, unsaved pattern and appends the given ranges to its `Ranges` collection; the
    /// list's items are added, not replaced. Callers persist it with `Add`.
    /// </summary>
    public static ApprovalPattern Cria_Modelo_de_Aprovacao(ApprovalPlaceEnum localDeAprovacao, bool automatico, bool intervaloDeValores, List<ApprovalPatternRange>intervalosDeAprovacao)
    {
        var data = System.DateTime.Now.ToShortDateString().To<System.DateTime>();
        
        var modeloDeAprovacao = DBContractOne.CreateObject<ApprovalPattern>();
        
        modeloDeAprovacao.CompanyId = 4;
        modeloDeAprovacao.PlaceEnum = localDeAprovacao;
        modeloDeAprovacao.IsAuto    = automatico;
        modeloDeAprovacao.HasRange  = intervaloDeValores;
        modeloDeAprovacao.EffectiveDate  = data;
        modeloDeAprovacao.UserName  = Connection.Instance.ConnectionParameter.UserName;
        modeloDeAprovacao.Ranges.AddRange(intervalosDeAprovacao);
        
        return modeloDeAprovacao;
    }

    /// <summary>
    /// Creates an unsaved range. `qualquerValor` set to true is used with bounds 0 and 0 by the
    /// setup methods; false uses the given bounds. The sequences are appended in list order.
    /// </summary>
    public static ApprovalPatternRange Cria_Intervalo_De_Modelo_De_Aprovacao(bool qualquerValor, ApprovalRangeTypeEnum tipoIntervaloDeValor, decimal valorInicial, decimal valorFinal, List<ApprovalPatternSeq>listaDeSequenciaDeAprovacao)
    {
        var id = DBContractOne.CreateObject<ApprovalPatternRange>();

        id.AnyValue           = qualquerValor;
        id.ApprovalRangeTypeEnum = tipoIntervaloDeValor;
        id.InitialValue       = valorInicial;
        id.EndValue           = valorFinal;
        id.Sequences.AddRange(listaDeSequenciaDeAprovacao);

        return id;
    }

    /// <summary>
    /// Creates an unsaved sequence. `seqId` defaults to 0; the setup methods leave it at 0 and rely
    /// on `PutInSequenceAndModifyState` afterwards.
    /// </summary>
    public static ApprovalPatternSeq Cria_Sequencia_de_Modelo_de_Aprovacao(string nome, List<ApprovalPatternSeqUser>aprovadores, bool aprovaSeqInferiores = false, int seqId = 0)
    {
        var sq = DBContractOne.CreateObject<ApprovalPatternSeq>();
        
        sq.SeqId                 = seqId;
        sq.Name                  = nome;
        sq.ApproveLowerSequences = aprovaSeqInferiores;
        sq.Approvers.AddRange(aprovadores);

        return sq;
    } 
        
    /// <summary>
    /// Wraps each name in a new `ApprovalPatternSeqUser` in argument order; with no names the list
    /// is empty, and the sequence then has no approvers.
    /// </summary>
    public static List<ApprovalPatternSeqUser> Cria_Usuario_Aprovador(params string[] nome_do_Usuario)
    {
        var listaDeUsuarios = new List<ApprovalPatternSeqUser>();
        foreach (var user in nome_do_Usuario)
            listaDeUsuarios.Add(new ApprovalPatternSeqUser {UserName = user});

        return listaDeUsuarios;
    }

    /// <summary>
    /// Finds patterns by place id, cast from the enum, and exact effective date, then returns the
    /// first of them; the date must carry the same time part as the stored one, midnight for
    /// patterns built here.
    /// </summary>
    public static ApprovalPattern Pega_Modelo_De_Aprovacao(ApprovalPlaceEnum localDeAprovacao, System.DateTime data)
    {
        var  lapp = DBContractOne.GetAll<ApprovalPattern>(new KeyValuePair<string,object>(ApprovalPattern.FieldsName.PlaceId, (int) localDeAprovacao), 
                                                                 new KeyValuePair<string,object>(ApprovalPattern.FieldsName.EffectiveDate, data));
        
        return lapp.First();
    }

    /// <summary>
    /// Loads the flow rows of one document at one sequence of one place. Despite the parameter
    /// name, `contratoId` is matched against the generic document id, so it serves measurements,
    /// additives and other places too. The action helpers pass the resulting list, possibly empty,
    /// straight to the service.
    /// </summary>
    public static List<ApprovalFlow> Pega_Fluxo_De_Aprovacao_Pela_Sequencia(int contratoId, ApprovalPlaceEnum localDeSequenciaDeAprovacao, int sequenciaId)
    {
        var flow = DBContractOne.CreateObject<ApprovalFlow>();

        var query = new TableQuery(flow, false);
        query.Wheres.Add(new WhereCollection()
        {
            new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.DocId],contratoId),
            new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.PlaceId],localDeSequenciaDeAprovacao),
            new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.SequenceId],sequenciaId),
        });

        return flow.FillCollection<ApprovalFlow>(query, null);

    }

    /// <summary>
    /// Same query without the sequence filter, so it returns the flow rows of every sequence of the
    /// document at that place.
    /// </summary>
    public static List<ApprovalFlow> Pega_Lista_De_Fluxo_De_Aprovacao(int contratoId, ApprovalPlaceEnum localDeSequenciaDeAprovacao)
    {

        var flow = DBContractOne.CreateObject<ApprovalFlow>();

        var query = new TableQuery(flow, false);
        query.Wheres.Add(new WhereCollection()
        {
            new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.DocId],contratoId),
            new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.PlaceId],localDeSequenciaDeAprovacao),
        });
        
        return flow.FillCollection<ApprovalFlow>(query, null);

    }

    /// <summary>
    /// Looks up patterns by place and exact date and deletes only the first match, by id; when
    /// there is no match it returns without touching the database.
    /// </summary>
    public static void Deleta_Se_Tem_Modelo_De_Aprovacao_Com_Data_Corrente(ApprovalPlaceEnum localDeAprovacao, System.DateTime data)
    {
         var lap = DBContractOne.GetAll<ApprovalPattern>().Where(c => c.PlaceId == (int) localDeAprovacao && c.EffectiveDate == data);

        if (lap.IsEmpty()) return;
        Deletar_Modelo_De_Aprovacao(lap.First().Id);
    }

    /// <summary>
    /// Deletes the pattern row directly with SQL against the pattern's table, bypassing the object
    /// layer.
    /// </summary>
    private static void Deletar_Modelo_De_Aprovacao(int id)
    {
        var conn = Connection.Instance;

        conn.SqlServerExecute($"Delete from {ApprovalPattern.Definition.TableName} where Id = {id}", null);

    }


    /// <summary>
    /// Returns the first approval sequence that has an approver with the given user name, or null
    /// when none does.
    /// </summary>
    public static ApprovalPatternSeq Pega_Sequencia_De_Aprovacao_Pelo_Usuario( string nomeDeUsuario)
    {
        var aps = DBContractOne.CreateObject<ApprovalPatternSeq>();
        var apsu = DBContractOne.CreateObject<ApprovalPatternSeqUser>();

        // T0 and T1 are the table aliases that the join below uses to tell sequences from sequence
        // users.
        var query = new TableQuery(aps, true, "T0");
        var querySeqUser = new TableQuery(apsu, false, "T1");

        // The join condition compares the sequence's `Id` with the approver row's `SequenceId`
        // column, given as a column value instead of a constant.
        var  param = new QueryParam(aps.Collumns[ApprovalPatternSeq.FieldsName.Id]);
        param.Value1Column = new QueryParam(apsu.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId]);

        
        query.Joins.Add(new Join(querySeqUser, new WhereCollection(param)));

        // The user-name filter applies to the joined approver table, not to the sequences.
        query.Where.Add(new QueryParam(apsu.Collumns[ApprovalPatternSeqUser.FieldsName.UserName],nomeDeUsuario));


        return aps.FillCollection<ApprovalPatternSeq>(query, null).FirstOrDefault();

    }
}
