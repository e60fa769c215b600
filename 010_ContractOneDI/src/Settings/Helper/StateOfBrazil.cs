/*
 * Supplies a fixed list of Brazil's federative units as tuples of enum value, two-letter
 * abbreviation and full name. A placeholder entry with empty strings comes first. The ID,
 * Abbreviation and Name properties are not set or read by GetStatesOfBrazil. The list is built
 * again on each call.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.Helper;

#pragma warning disable CS8618, IDE1006, IDE0028
public class StateOfBrazil
{
    public int ID { get; set; }
    public string Abbreviation { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Returns 28 tuples: the Defoult placeholder with empty abbreviation and name, then the 27
    /// units in alphabetical order of their names. A new list is created on every call, so a caller
    /// that changes the result does not affect later calls.
    /// </summary>
    public List<(StatesOfBrazilEnum, string, string)> GetStatesOfBrazil()
    {
        List<(StatesOfBrazilEnum, string, string)> statesOfBrazil = new();

        // Each abbreviation string equals the name of its enum member, for example
        // StatesOfBrazilEnum.SP pairs with "SP" and "São Paulo".
        var dic = new List<(StatesOfBrazilEnum, string, string)>()
        {
            {(StatesOfBrazilEnum.Defoult, "", "")},
            {(StatesOfBrazilEnum.AC, "AC", "Acre")},
            {(StatesOfBrazilEnum.AL, "AL", "Alagoas")},
            {(StatesOfBrazilEnum.AP,"AP", "Amapá")},
            {(StatesOfBrazilEnum.AM,"AM", "Amazonas")},
            {(StatesOfBrazilEnum.BA, "BA", "Bahia")},
            {(StatesOfBrazilEnum.CE, "CE", "Ceará")},
            {(StatesOfBrazilEnum.DF, "DF", "Distrito Federal")},
            {(StatesOfBrazilEnum.ES, "ES", "Espírito Santo")},
            {(StatesOfBrazilEnum.GO, "GO", "Goiás")},
            {(StatesOfBrazilEnum.MA,"MA", "Maranhão")},
            {(StatesOfBrazilEnum.MT,"MT", "Mato Grosso")},
            {(StatesOfBrazilEnum.MS,"MS", "Mato Grosso do Sul")},
            {(StatesOfBrazilEnum.MG,"MG", "Minas Gerais")},
            {(StatesOfBrazilEnum.PA, "PA", "Pará")},
            {(StatesOfBrazilEnum.PB,"PB", "Paraíba")},
            {(StatesOfBrazilEnum.PR, "PR", "Paraná")},
            {(StatesOfBrazilEnum.PE,"PE", "Pernambuco")},
            {(StatesOfBrazilEnum.PI,"PI", "Piauí")},
            {(StatesOfBrazilEnum.RJ, "RJ", "Rio de Janeiro")},
            {(StatesOfBrazilEnum.RN,"RN", "Rio Grande do Norte")},
            {(StatesOfBrazilEnum.RS, "RS", "Rio Grande do Sul")},
            {(StatesOfBrazilEnum.RO, "RO", "Rondônia")},
            {(StatesOfBrazilEnum.RR, "RR", "Roraima")},
            {(StatesOfBrazilEnum.SC, "SC", "Santa Catarina")},
            {(StatesOfBrazilEnum.SP, "SP", "São Paulo")},
            {(StatesOfBrazilEnum.SE, "SE", "Sergipe")},
            {(StatesOfBrazilEnum.TO, "TO", "Tocantins")},
        };
        statesOfBrazil = dic;
        return dic;
    }
}
