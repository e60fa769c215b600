/*
 * Adds history entries for user fields, reads one by key, and lists all entries for one UserFieldD
 * id; no update or removal is declared.
 */
using ContractOne.Domain.Sbo.UserDataDefinitions;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Sbo.UserDataDefinitions
{
    public interface IUserFieldDHistService
    {
		void Add(UserFieldDHist userFieldDHist);
		UserFieldDHist GetByKey(int id);
		List<UserFieldDHist> GetByUserFieldDId(int userFieldDId);
	}
}
