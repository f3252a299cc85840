/*
 * Returns the list of engine types through a business-layer class whose only data access is an
 * engine-type DAO created on the unit of work passed to the constructor.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.NSI;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    /// <summary>Бизнес слой для типов двигателей</summary>
    public class EngineTypeBLL : BaseBLL<EngineType>
    {
        protected IEngineTypeDAO engineTypeDAO;

        public EngineTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // The DAO is built on the caller's unit of work, so its reads go through the same unit
            // of work as other objects created with it.
            this.engineTypeDAO = new EngineTypeDAO(uow);
        }


        /// <summary>Метод получения списка типов двигателей</summary>
        public List <EngineType> GetEngineTypes()
        {
            // Returns whatever GetAll yields, with no filtering or ordering applied here.
            return this.engineTypeDAO.GetAll();
        }
    }
}
