/*
 * CRUD business layer for leasing companies. LeasingCompanyDAO is resolved through the DAO factory
 * for both list and CRUD access, and lists are ordered by Name by default. Creation goes through a
 * dedicated create-item strategy factory. The constructor registers a custom delete strategy, so
 * any deletion first checks for leasing records that depend on the company.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.NSI.GetItemStrategy;
using IS.GTNExpert.BLL.Registration.CreateStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategy;
using IS.GTNExpert.Platform.BLL.Enum;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Key;
using IS.GTNExpert.Platform.BLL.Msg;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class LeasingCompanyBLL : AbstractCRUDBLL<LeasingCompany>
    {
        #region Constructors

        public LeasingCompanyBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // Replacing the Delete strategy sends every delete on this BLL through
            // LeasingCompanyDeleteGetItemStrategy, which rejects companies still referenced by
            // leasings. The strategy is built with the DAO from GetCRUDDAO and the same unit of
            // work.
            GetItemStrategyFactory().ReplaceStrategy(ExecuteType.Delete,
                                                        new LeasingCompanyDeleteGetItemStrategy(GetCRUDDAO(), uow));
        }

        #endregion

        #region Overrides of AbstractCRUDBLL<LeasingCompany,BaseQueryParam>


        #region Overrides of BaseBLL<LeasingCompany,BaseQueryParam>

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<LeasingCompanyDAO,IAbstractGetAllDAO>();
        }

        #endregion

        #region Overrides of AbstractCRUDBLL<LeasingCompany,BaseQueryParam>

        public override IAbstractDAO<LeasingCompany> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<LeasingCompanyDAO,IAbstractDAO<LeasingCompany>>();
        }

        #endregion

        protected override SortingValue DefaultSortGetAll()
        {
            // Lists requested without an explicit sort are ordered by the Name property.
            return new SortingValue("Name");
        }

        #region Overrides of BaseBLL<LeasingCompany,BaseQueryParam>

        protected override IGetItemForCreateStrategyFactory<LeasingCompany> GetCreateItemStrategyFactory(
            ICreateParam param)
        {
            // The create factory receives the unit of work, the create parameters, and the current
            // user's inspector and inspectorate.
            return new LeasingCompanyGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector,
                                                                     CurrentUserInspectorate);
        }

        #endregion

        #endregion
    }
}
