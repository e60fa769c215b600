/*
 * Exposes four startup options as typed properties: a service-layer on/off flag, a server string
 * of up to 100 characters, a flag for saving the service-layer payload, and a payload path of up
 * to 200 characters. Column names and captions are not defined here. They are copied from
 * Setting.FieldsName and Setting.FieldsDescription, so these fields line up with the matching
 * Setting columns and follow any rename made there. Each property reads through its field's typed
 * getter and writes the raw value back to the same field.
 */
using Obberel.DI;

using System.Data;

namespace ContractOne.DI.Settings
{
    public class SettingStartupDto : TableAdapter
    {
        /// <summary>
        /// Overridden with an empty body and no call to the base, so the base Create logic does not
        /// run for this type.
        /// </summary>
        public override void Create()
        {
        }

        private readonly TableAdapterField m_UseServiceLayer = new TableAdapterField(FieldsName.UseServiceLayer, FieldsDescription.UseServiceLayer, DbType.Boolean);
        private readonly TableAdapterField m_ServiceLayerServer = new TableAdapterField(FieldsName.ServiceLayerServer, FieldsDescription.ServiceLayerServer, 100);
        private readonly TableAdapterField m_SaveServiceLayerPayload = new TableAdapterField(FieldsName.SaveServiceLayerPayload, FieldsDescription.SaveServiceLayerPayload, DbType.Boolean);
        private readonly TableAdapterField m_ServiceLayerPayloadPath = new TableAdapterField(FieldsName.ServiceLayerPayloadPath, FieldsDescription.ServiceLayerPayloadPath, 200);

        /// <summary>
        /// These are aliases of the Setting names rather than literals, which keeps the two classes
        /// pointing at the same columns.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string UseServiceLayer = Setting.FieldsName.UseServiceLayer;
            public static readonly string ServiceLayerServer = Setting.FieldsName.ServiceLayerServer;
            public static readonly string SaveServiceLayerPayload = Setting.FieldsName.SaveServiceLayerPayload;
            public static readonly string ServiceLayerPayloadPath = Setting.FieldsName.ServiceLayerPayloadPath;
        }

        public struct FieldsDescription
        {
            public static readonly string UseServiceLayer = Setting.FieldsDescription.UseServiceLayer;
            public static readonly string ServiceLayerServer = Setting.FieldsDescription.ServiceLayerServer;
            public static readonly string SaveServiceLayerPayload = Setting.FieldsDescription.SaveServiceLayerPayload;
            public static readonly string ServiceLayerPayloadPath = Setting.FieldsDescription.ServiceLayerPayloadPath;
        }

        public bool UseServiceLayer
        {
            get { return m_UseServiceLayer.GetBoolean(); }
            set { m_UseServiceLayer.Value = value; }
        }

        public string ServiceLayerServer
        {
            get { return m_ServiceLayerServer.GetString(); }
            set { m_ServiceLayerServer.Value = value; }
        }

        public bool SaveServiceLayerPayload
        {
            get { return m_SaveServiceLayerPayload.GetBoolean(); }
            set { m_SaveServiceLayerPayload.Value = value; }
        }

        public string ServiceLayerPayloadPath
        {
            get { return m_ServiceLayerPayloadPath.GetString(); }
            set { m_ServiceLayerPayloadPath.Value = value; }
        }
    }
}
