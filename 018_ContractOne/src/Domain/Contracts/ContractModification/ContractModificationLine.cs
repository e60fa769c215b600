/*
 * Represents one line of a contract modification, pointing at a source document by DocId with its
 * total and recording where the line came from in PlaceId. PlaceEnum casts PlaceId to the nested
 * EContractModificationPlace enum and has a private setter, so outside code changes the place
 * through the SetPlace... methods, although PlaceId itself remains publicly writable.
 */
namespace ContractOne.Domain.Contracts.ContractModification
{
    public class ContractModificationLine
    {
        /// <summary>
        ///  Id
        /// </summary>		
        public int Id { get; set; }

        /// <summary>
        /// Modificação de Contrato
        /// </summary>		
        public int ContractModificationId { get; set; }

        /// <summary>
        /// Local onde foi originado
        /// </summary>		
        public int PlaceId { get; set; }

        /// <summary>
        /// Id da origem
        /// </summary>		
        public int DocId { get; set; }

        /// <summary>
        ///  Valor Total
        /// </summary>		
        public decimal DocTotal { get; set; }

        /// <summary>
        /// Local onde a linha foi gerada
        /// </summary>
        public enum EContractModificationPlace
        {
            /// <summary>
            /// Nenhuma
            /// </summary>
            None = 0,
            
            /// <summary>
            /// Aditivo de Serviço
            /// </summary>
            ServiceAdditive = 1,
            
            /// <summary>
            /// Aditivo de Reajuste
            /// </summary>
            ReadjustAdditive = 2,
            
            /// <summary>
            /// Aditivo de Prazo
            /// </summary>
            DateAdditive = 3,

            /// <summary>
            /// Cancelamento
            /// </summary>
            Disagreement = 4
        }

        /// <summary>
        /// The getter is a plain cast, so a PlaceId outside 0 to 4 yields an unnamed value and
        /// every IsPlace... predicate returns false for it.
        /// </summary>
        public EContractModificationPlace PlaceEnum
        {
            get => (EContractModificationPlace)PlaceId;
            private set => PlaceId = (int)value;
        }

        public bool IsPlaceNone()
        {
            return PlaceEnum == EContractModificationPlace.None;
        }
        
        public bool IsPlaceServiceAdditive()
        {
            return PlaceEnum == EContractModificationPlace.ServiceAdditive;
        }

        public bool IsPlaceReadjustAdditive()
        {
            return PlaceEnum == EContractModificationPlace.ReadjustAdditive;
        }

        public bool IsPlaceDateAdditive()
        {
            return PlaceEnum == EContractModificationPlace.DateAdditive;
        }

        public bool IsPlaceDisagreement()
        {
            return PlaceEnum == EContractModificationPlace.Disagreement;
        }

        /// <summary>
        /// Groups the three additive kinds and excludes Disagreement and None: PlaceId 2 gives
        /// ReadjustAdditive and true, PlaceId 4 gives Disagreement and false.
        /// </summary>
        public bool IsPlaceAdditive()
        {
            return IsPlaceServiceAdditive() || IsPlaceReadjustAdditive() ||
                   IsPlaceDateAdditive();
        }

        /// <summary>
        /// There is no setter method for None; a line returns to None only by writing PlaceId = 0
        /// directly.
        /// </summary>
        public void SetPlaceServiceAdditive()
        {
            PlaceEnum = EContractModificationPlace.ServiceAdditive;
        }

        public void SetPlaceReadjustAdditive()
        {
            PlaceEnum = EContractModificationPlace.ReadjustAdditive;
        }

        public void SetPlaceDateAdditive()
        {
            PlaceEnum = EContractModificationPlace.DateAdditive;
        }

        public void SetPlaceDisagreement()
        {
            PlaceEnum = EContractModificationPlace.Disagreement;
        }
    }
}
