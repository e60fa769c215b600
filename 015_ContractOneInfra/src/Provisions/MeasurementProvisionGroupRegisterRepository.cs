/*
 * Stores and looks up measurement provision group registers. Adding and updating call the entity's
 * own Add and Update. Each lookup creates a fresh empty entity through DBContractOne.CreateObject,
 * puts one equality condition on a single column into a TableQuery and lets FillCollection run it,
 * so no query state carries over between calls.
 */
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Provisions
{
    public class MeasurementProvisionGroupRegisterRepository : IMeasurementProvisionGroupRegisterRepository
    {
        public void AddMeasurementProvisionGroupRegister(MeasurementProvisionGroupRegister measurementProvisionGroupRegister)
        {
            measurementProvisionGroupRegister.Add();
        }

        /// <summary>
        /// Returns the first register whose MeasurementId matches rather than a bool; a null result
        /// means no register exists for that measurement.
        /// </summary>
        public MeasurementProvisionGroupRegister ExistMeasurementId(int measurementId)
        {
            MeasurementProvisionGroupRegister mpgr = DBContractOne.CreateObject<MeasurementProvisionGroupRegister>();
            TableQuery tbQry = new TableQuery(mpgr);

            tbQry.Where.Add(new QueryParam(mpgr.Collumns[MeasurementProvisionGroupRegister.FieldsName.MeasurementId], measurementId));
            List<MeasurementProvisionGroupRegister> measurementProvisionGroupRegister = mpgr.FillCollection<MeasurementProvisionGroupRegister>(tbQry);

            return measurementProvisionGroupRegister.FirstOrDefault();
        }

        public List<MeasurementProvisionGroupRegister> GetAllByDocEntry(int docEntry)
        {
            MeasurementProvisionGroupRegister mpgr = DBContractOne.CreateObject<MeasurementProvisionGroupRegister>();
            TableQuery tbQry = new TableQuery(mpgr);

            // Matches on DocEntry and adds no OrderBy, so the registers come back in whatever
            // order the database returns them.
            tbQry.Where.Add(new QueryParam(mpgr.Collumns[MeasurementProvisionGroupRegister.FieldsName.DocEntry], docEntry));
            List<MeasurementProvisionGroupRegister> measurementProvisionGroupRegister = mpgr.FillCollection<MeasurementProvisionGroupRegister>(tbQry);

            return measurementProvisionGroupRegister;
        }

        public void Update(MeasurementProvisionGroupRegister measurementProvisionGroupRegister)
        {
            measurementProvisionGroupRegister.Update();
        }
    }
}
