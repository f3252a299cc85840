/*
 * Read-only register of aggregate documents. It uses RegisterQueryParam instead of the base query
 * parameter type, reads AggregateDocumentRegisterView rows from
 * AggregateDocumentRegisterViewNewDAO, and orders them by OperationDate when no sort is given.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Key;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class RegisterAggregateDocumentBLL : BaseBLL<AggregateDocumentRegisterView, RegisterQueryParam>
    {
        public RegisterAggregateDocumentBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow) { }

        #region Overrides of BaseBLL<AggregateDocumentRegisterView, RegisterQueryParam>

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<AggregateDocumentRegisterViewNewDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            // Default ordering for the register when the query names no sort.
            return new SortingValue("OperationDate");
        }

        #endregion
    }
}
