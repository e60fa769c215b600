/*
 * Lookup table for EmailManagerSendUserTypeEnum, the type stored in EmailManagerSendHist.UserType.
 * The constructor hooks OnBeforeLoadValues so that, when the event fires, InicialValues holds one
 * row per enum member with a Portuguese description.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public class EmailManagerSendUserType : TableAdapterDomain<EmailManagerSendUserTypeEnum>
    {
        public EmailManagerSendUserType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += EmailManagerSendUserType_OnBeforeLoadValues;
        }

        /// <summary>
        /// Builds a fresh list each time the event fires, covering None, User, BusinessPartner and
        /// BusinessPartnerContact; a new enum member has no description until a row is added here.
        /// </summary>
        void EmailManagerSendUserType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new EmailManagerSendUserType{ ID = EmailManagerSendUserTypeEnum.None,                   Description = "Não Informado" },
                new EmailManagerSendUserType{ ID = EmailManagerSendUserTypeEnum.User,                   Description = "Usuario" },
                new EmailManagerSendUserType{ ID = EmailManagerSendUserTypeEnum.BusinessPartner,        Description = "Parceiro de negocio" },
                new EmailManagerSendUserType{ ID = EmailManagerSendUserTypeEnum.BusinessPartnerContact, Description = "Contato do parceiro de negócios" },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("EmailManagerSendUserType");
        }
    }
}
