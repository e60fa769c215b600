/*
 * Serializable record holding Embiente, database name, user and password for one SAP database.
 */
using System;

namespace ContractOne.Services.Configuration;

[Serializable]
public class BancoDeDadosSap
{
    public string Embiente { get; set; }

    public string BancoDeDados { get; set; }

    public string Usuario { get; set; }
    public string Senha { get; set; }
}
