/*
 * A plain row model for a contract delivery report, one partner and product per instance, carrying
 * the contracted, ordered, to-release, returned and pending-return quantities as decimals. The
 * nested FieldsName struct holds one string per property, each equal to that property's name, so
 * columns can be addressed by name when the model is filled or bound.
 */
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.DeliveryReports
{
    public class Delivery : IReportModel
    {
        public int Contrato { get; set; }
        public int Empresa { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public string Produto { get; set; }
        public string NomeProduto { get; set; }
        public decimal QtdContrato { get; set; }
        public decimal QtdPedido { get; set; }
        public decimal QtdLiberar { get; set; }
        public decimal QtdDevolvida { get; set; }
        public decimal QtdPendenteDeDevolucao { get; set; }

        /// <summary>
        /// Each value matches its property name exactly; changing either one alone breaks lookups
        /// made by name.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Contrato = "Contrato";
            public static readonly string Empresa = "Empresa";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string Produto = "Produto";
            public static readonly string NomeProduto = "NomeProduto";
            public static readonly string QtdContrato = "QtdContrato";
            public static readonly string QtdPedido = "QtdPedido";
            public static readonly string QtdLiberar = "QtdLiberar";
            public static readonly string QtdDevolvida = "QtdDevolvida";
            public static readonly string QtdPendenteDeDevolucao = "QtdPendenteDeDevolucao";
        }
    }
}
