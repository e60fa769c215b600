/*
 * Reads the settings table. Get returns its first row. GetRestrictAccessClassification selects
 * only the seven restrict-by-classification flags. InformDefaultReasonForCancellation reads one
 * flag through a boolean adapter. The query methods build a TableQuery over a fresh Setting
 * instance and take the first row of the result, so the settings table is treated as holding a
 * single row.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Settings.Repositories;

namespace ContractOne.Infra.Settings
{
    public class SettingRepository : ISettingRepository
    {
        public Setting? Get()
        {
            var result = DBContractOne.GetAll<Setting>([]);
            return result
                .FirstOrDefault();
        }

        public ClassificationUserRestrictAccess? GetRestrictAccessClassification()
        {
            var instance = DBContractOne.CreateObject<ClassificationUserRestrictAccess>();
            var setting = DBContractOne.CreateObject<Setting>();
            // The query runs against the Setting table under alias T0, even though the results are
            // filled into a ClassificationUserRestrictAccess.
            var tableQuery = new Obberel.DI.TableQuery(setting, false, "T0");

            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictAccessByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictContractByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictAdditiveByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictDownPaymentByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictMeasurementByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictDisagreementByClassification]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.RestrictGuaranteeByClassification]);

            // The selected Setting columns are read into ClassificationUserRestrictAccess objects.
            // This gives null when the settings table has no row.
            var result = instance.FillCollection<ClassificationUserRestrictAccess>(tableQuery);
            return result.FirstOrDefault();
        }

        public bool InformDefaultReasonForCancellation()
        {
            var instance = DBContractOne.CreateObject<Setting>();
            var tableQuery = new Obberel.DI.TableQuery(instance, false, "T0");

            // The alias maps the flag to TableAdapterBoolean's BooleanColumn so FillCollection can
            // populate the adapter.
            instance.Collumns[Setting.FieldsName.InformDefaultReasonForCancellation].Alias = AdapterHelper.TableAdapterBoolean.FieldsName.BooleanColumn;
            tableQuery.Fields.Add(instance.Collumns[Setting.FieldsName.InformDefaultReasonForCancellation]);

            var result = instance.FillCollection<AdapterHelper.TableAdapterBoolean>(tableQuery);
            var setting = result.FirstOrDefault();
            // With no settings row, the result is false.
            return setting?.BooleanColumn ?? false;
        }
    }
}
