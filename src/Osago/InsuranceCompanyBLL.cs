/*
 * Provides CRUD business logic for InsuranceCompany records. It supplies InsuranceCompanyDAO for
 * listing and for CRUD and sets a Name-ascending default sort. List queries get the current user's
 * inspectorate id written into their parameters. Item creation goes through
 * InsuranceCompanyGetItemForCreateStrategyFactory, so new companies come back with IsActive set to
 * true.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.UpdateItem;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.GTNExpert.BLL.Registration.Osago
{
    /// <summary>
    /// Бизнес-логика страховой компании
    /// </summary>
    public class InsuranceCompanyBLL : AbstractCRUDBLL<InsuranceCompany>
    {
        #region ctp
        public InsuranceCompanyBLL(List<UserRights> userRights, UnitOfWorkBase uow)
                : base(userRights, uow)
        {
        }
       
        #endregion

        #region Implementation AbstractCRUDBLL

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<InsuranceCompanyDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<InsuranceCompany> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<InsuranceCompanyDAO, IAbstractDAO<InsuranceCompany>>();
        }

        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            // The id is set before the base fills its defaults, so the base already sees it. Any
            // inspectorate id the caller put in param is overwritten with the current user's.
            param.inspectorate_Id = CurrentUserInspectorate.Id;
            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }

        protected override SortingValue DefaultSortGetAll()
        {
            // Lists are sorted by company Name ascending unless another order is given.
            return new SortingValue(PropertyName<InsuranceCompany>.Get(p => p.Name), OrderType.ASC);
        }

        protected override IGetItemForCreateStrategyFactory<InsuranceCompany> GetCreateItemStrategyFactory(
            ICreateParam param)
        {
            // The factory receives this BLL's unit of work and the create parameters together with
            // the current user and inspectorate.
            return new Registration.CreateStrategy.InsuranceCompanyGetItemForCreateStrategyFactory(this.uow, param,
                CurrentUserInspector, CurrentUserInspectorate);
        }

        #endregion //Implementation AbstractCRUDBLL

    }
}
