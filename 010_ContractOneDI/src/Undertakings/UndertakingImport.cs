/*
 * Groups one Undertaking with the business places, products, owners and beneficiaries imported
 * alongside it. The constructor makes all four lists empty rather than null, but Undertaking stays
 * null until it is set. These lists are separate objects from the Undertaking's own BusinessPlaces
 * and Products lists.
 */
using System.Collections.Generic;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;

namespace ContractOne.DI.Undertakings
{
    /// <summary>
    /// Classe para importar empreendimentos
    /// </summary>
    public class UndertakingImport
    {
        public Undertaking Undertaking { get; set; }

        public List<UndertakingBusinessPlace> BusinesPlaces { get; set; }

        public List<UndertakingProduct> Products { get; set; }

        public List<ContractOne.DI.Undertakings.Products.UndertakingProducts.UndertakingProductOwner> Owners { get; set; }

        public List<ContractOne.DI.Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary> Beneficiaries { get; set; }
        

        public UndertakingImport()
        {
            BusinesPlaces = new List<UndertakingBusinessPlace>();
            Products = new List<UndertakingProduct>();
            Owners = new List<UndertakingProductOwner>();
            Beneficiaries = new List<UndertakingProductBeneficiary>();
        }
    }
}
