using System;
using System.Text;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    /// <summary>
    /// Classe responsável por manipular a tabela de solicitações DI. CT_SignProviderRequest
    /// </summary>
    public class SignProviderRequestService: ISignProviderRequestService
    {
        private const int INCREMENT = 1;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private ISignProviderRequestRepository _signProviderRequestRepository;
        private ISignProviderIntegrationRepository _integrationRepository;
        private ISignProviderService _signProviderService;

        public SignProviderRequestService(
            IDataBaseHelperRepository dataBaseHelperRepository,
            ISignProviderRequestRepository signProviderRequestRepository,
            ISignProviderIntegrationRepository integrationRepository,
            ISignProviderService signProviderService)
        {
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _signProviderRequestRepository = signProviderRequestRepository;
            _integrationRepository = integrationRepository;
            _signProviderService = signProviderService;
        }

        /// <summary>
        /// Informações para executar solicitação de teste.
        /// </summary>
        /// <returns> Informações como quantidade de minutos para enviar a próxima solicitação
        /// e quantidade de solicitações bem sucedidas.
        /// </returns>
        public string GetInfoToExecuteRequestTest()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("Requisitos para Go-Live:".i18n());
            builder.AppendLine($"• {"Ter pelo menos 20 chamadas bem-sucedidas (consecutivas) em ambiente de desenvolvimento".i18n()}");
            builder.AppendLine($"• {"Cada chamada deverá ser feita em um prazo mínimo de {0} minutos".i18n(MinutesToSendRequest)}");

            return builder.ToString();
        }

        /// <summary>
        /// Retorna solicitação tabela CT_SignProviderRequest
        /// </summary>
        /// <returns> Solicitação tabela CT_SignProviderRequest </returns>
        public SignProviderRequest Get(int id)
        {
            return _signProviderRequestRepository.Get(id);
        }


        /// <summary>
        /// Envia solicitação de teste para o webservice da integração solicitando lista de documentos
        /// a partir de uma data aleatória anterior a hoje.
        /// </summary>
        /// <param name="signProvider">Parâmetros gerais</param>
        public SignProviderRequest ExecuteRequestTest(SignProvider signProvider)
        {
            ValidSignProvider(signProvider);

            SignProviderRequest request = GetOrCreateSignProviderRequest(signProvider.RequestId);
            SignProviderRequestItem requestLine = DBContractOne.CreateObject<SignProviderRequestItem>();
            // Read before saving, because saving moves the state to Consulted and the provider
            // must be linked to a new request only once.
            bool isNewRegister = Verify.IsEqualStateRecord(request, eState.New);

            // The wait check runs before the call, so a blocked attempt is neither sent nor
            // recorded.
            ValidIfCanSendTestRequest(request);
            SendTestRequest(signProvider, request, requestLine);

            // Server time, not local time, so the 15-minute window matches the comparison in
            // CanSendTestRequest.
            request.LastRequestDate = requestLine.RequestDate = _dataBaseHelperRepository.GetServerDate();
            request.Lines.Add(requestLine);

            // A failed test call is still saved as a line, because SendTestRequest catches the
            // exception.
            SaveSignProviderRequest(request);

            if (isNewRegister)
                LinkToProvider(request, signProvider);

            return request;
        }

        /// <summary>
        /// Pode ser enviada a solicitação quando a data da última solicitação somada a
        /// [MinutesToSendRequest] for menor que a data atual
        /// </summary>
        public bool CanSendTestRequest(SignProviderRequest request)
        {
            // A request that was never sent has no last date and may always send.
            if (DateTime.MinValue.Equals(request.LastRequestDate))
                return true;

            DateTime fromDate = request.LastRequestDate;
            DateTime nextSendDate = fromDate.AddMinutes(MinutesToSendRequest);
            DateTime now = _dataBaseHelperRepository.GetServerDate();
            // Strictly later: last send at 8:20 gives a next allowed time after 8:35, so a try at
            // exactly 8:35 is refused.
            return now > nextSendDate;
        }

        /// <summary>
        /// Quantidade de minutos para enviar solicitação para o webservice 
        /// ex: Data da última solicitação: 19/2/2023 8:20
        /// Só poderá ser enviada após  19/2/2023 8:35 se quantidade de minutos = 15.
        /// </summary>
        public int MinutesToSendRequest
        {
            get { return 15; }
        }

        /// <summary>
        /// Salva solicitação na tabela CT_SignProviderRequest
        /// </summary>
        private void SaveSignProviderRequest(SignProviderRequest request)
        {
            // Both are called; at most one acts, depending on StateRecord, so new and loaded
            // requests share this path.
            AddSignProviderRquest(request);
            UpdateSignProviderRquest(request);
        }


        /// <summary>
        /// Adiciona solicitação na tabela CT_SignProviderRequest
        /// </summary>
        private void AddSignProviderRquest(SignProviderRequest request)
        {
            if (!eState.New.Equals(request.StateRecord))
                return;

            request.Validate();
            _signProviderRequestRepository.Add(request);
            request.StateRecord = eState.Consulted;
        }

        /// <summary>
        /// Atualiza solicitação na tabela CT_SignProviderRequest
        /// </summary>
        private void UpdateSignProviderRquest(SignProviderRequest request)
        {
            if (!eState.Modify.Equals(request.StateRecord))
                return;

            request.Validate();
            _signProviderRequestRepository.Update(request);
            request.StateRecord = eState.Consulted;
        }

        /// <summary>
        /// Faz vínculo do provedor de assinatura com a solicitação.
        /// Utilizado para verificar o número de solicitações sucedidas para descobrir
        /// se o ambiente está em modo produção/desenvolvimento
        /// </summary>
        private void LinkToProvider(SignProviderRequest request, SignProvider signProvider)
        {
            // Stores the new request id on the provider so the success counts can be found from
            // the provider later.
            signProvider.SetModifyState();
            signProvider.RequestId = request.Id;
            _signProviderService.Save(signProvider);
        }


        /// <summary>
        /// Envia solicitação de teste para o webservice da integração solicitando lista de documentos
        /// a partir de uma data aleatória anterior a hoje.
        /// Em caso de sucesso incrementa as solicitações bem-sucedidas
        /// Em caso de falha inclui mensagem na solicitação (linha)
        /// </summary>
        private void SendTestRequest(SignProvider signProvider, SignProviderRequest request, SignProviderRequestItem requestLine)
        {
            try
            {
                DateTime from = GetRandomFromDate();
                _integrationRepository.TestCall(signProvider, from);
                SetSuccessfulRequest(request, requestLine);
            }
            catch (Exception e)
            {
                SetFailedRequest(request, requestLine, e.Message);
            }
        }

        /// <summary>
        /// Retorna data menos número aleatório de dias de hoje
        /// </summary>
        private DateTime GetRandomFromDate()
        {
            Random random = new Random();
            // Next's upper bound is exclusive, so the offset is 1 to 9 days back.
            int randomDays = random.Next(1, 10);
            DateTime from = DateTime.Now.AddDays(-randomDays);
            return from;
        }

        /// <summary>
        /// Retorna solicitação da tabela CT_SignProviderRequest de acordo com o id
        /// Caso encontre a solicitação, coloca no estado de alteração. 
        /// Senão instância um novo registro retornando no estado de adicionar
        /// </summary>
        private SignProviderRequest GetOrCreateSignProviderRequest(int id)
        {
            SignProviderRequest request = Get(id);

            if (request == null)
                return DBContractOne.CreateObject<SignProviderRequest>();

            request.SetModifyState();

            return request;
        }

        /// <summary>
        /// Incrementa número de solicitações bem-sucedidas.
        /// Grava mensagem na linha
        /// </summary>
        private void SetSuccessfulRequest(SignProviderRequest request, SignProviderRequestItem requestLine)
        {
            request.SuccessfulRequestTotal += INCREMENT;
            // ConsSuccessfulRequestTotal counts consecutive successes toward the go-live need of
            // 20. SuccessfulRequestTotal never resets.
            request.ConsSuccessfulRequestTotal += INCREMENT;
            requestLine.Message = "Solicitação bem-sucedida".i18n();
            requestLine.Successful = true;
        }

        /// <summary>
        /// Incrementa número de solicitações falhas.
        /// Grava mensagem de erro na linha
        /// </summary>
        private void SetFailedRequest(SignProviderRequest request, SignProviderRequestItem requestLine, string message)
        {
            request.FailedRequestTotal += INCREMENT;
            // Any failure restarts the consecutive count at zero, while the overall success total
            // is kept.
            request.ConsSuccessfulRequestTotal = 0;

            // The message is cut to the column size, so a long provider error does not make the
            // save fail.
            int size = requestLine.Collumns[SignProviderRequestItem.FieldsName.Message].Size;
            string failMessage = "Solicitação com falha. Erro: {0}".i18n(message);
            requestLine.Message = failMessage.Length > size ? failMessage.Substring(0, size) : failMessage;
            requestLine.Successful = false;
        }

        /// <summary>
        /// Verifica se provedor está no estado de consulta (diferente de adicionar)
        /// e se está em ambiente de desenvolvimento.
        /// </summary>
        private void ValidSignProvider(SignProvider signProvider)
        {
            // The test must attach its request to a saved provider, so an unsaved provider is
            // refused.
            if (Verify.IsEqualStateRecord(signProvider, eState.New))
                throw new Exception("Necessário atualizar provedor de assinatura".i18n());

            if (!signProvider.IsEnviromentDeveloper())
                throw new Exception("Solicitação disponível apenas para ambiente de desenvolvimento.".i18n());
        }

        /// <summary>
        /// Verifica se pode enviar solicitação
        /// </summary>
        private void ValidIfCanSendTestRequest(SignProviderRequest request)
        {
            if (!CanSendTestRequest(request))
                throw new Exception(
                    "Necessário aguardar {0} minutos para enviar solicitação de teste.{1}Data/hora da última solicitação: {2}"
                        .i18n(MinutesToSendRequest, Environment.NewLine, $"{request.LastRequestDate:dd/MM/yyyy HH:mm}"));
        }
    }
}
