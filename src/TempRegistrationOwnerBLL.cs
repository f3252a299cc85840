/*
 * CRUD business layer for temporary registration owners. Both list and CRUD operations resolve
 * TempRegistrationOwnerDAO through the DAO factory. New owner items are prepared by
 * TempRegistrationOwnerGetItemForCreateStrategyFactory instead of the default create path. No
 * default sort order is overridden here.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.Registration.CreateStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Key;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class TempRegistrationOwnerBLL : AbstractCRUDBLL<TempRegistrationOwner>
    {
        public TempRegistrationOwnerBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow) { }

        #region Overrides of BaseBLL<TempRegistrationOwner,BaseQueryParam>

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<TempRegistrationOwnerDAO, IAbstractGetAllDAO>();
        }

        #endregion

        #region Overrides of AbstractCRUDBLL<TempRegistrationOwner,BaseQueryParam>

        public override IAbstractDAO<TempRegistrationOwner> GetCRUDDAO()
        {
            // This is the same DAO class as GetAllDAO uses, requested through the CRUD interface.
            return GetDAOFactory().GetDAO<TempRegistrationOwnerDAO, IAbstractDAO<TempRegistrationOwner>>();
        }

        #endregion

        #region Overrides of BaseBLL<TempRegistrationOwner,BaseQueryParam>

        protected override IGetItemForCreateStrategyFactory<TempRegistrationOwner> GetCreateItemStrategyFactory(
            ICreateParam param)
        {
            // A new factory is built on each call from the unit of work, the given create
            // parameters, and the current user's inspector and inspectorate.
            return new TempRegistrationOwnerGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector,
                                                                            CurrentUserInspectorate);
        }

        #endregion
    }
}
