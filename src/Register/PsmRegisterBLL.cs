/*
 * Provides read-only list logic for PsmRegisterView records queried with RegisterQueryParam. Lists
 * come from PsmRegisterViewNewDAO through the DAO factory. The default order is OperationDate
 * descending.
 */
using System;
using System.Collections.Generic;

using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Core.Data;

using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.BLL.Registration.Register
{
    public class PsmRegisterBLL : BaseBLL<PsmRegisterView, RegisterQueryParam>
    {
        #region ctp
        public PsmRegisterBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }
        #endregion

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<PsmRegisterViewNewDAO, IAbstractGetAllDAO>();
        }
       
        protected override SortingValue DefaultSortGetAll()
        {
            // Descending order puts the latest operation first when no other sort is given.
            return new SortingValue(PropertyName<PsmRegisterView>.Get(p => p.OperationDate), OrderType.DESC);
        }
    }
}
