/*
 * CRUD business layer for ownership document types, with Name as the default list order.
 * OwnershipDocumentTypeDAO is resolved through the DAO factory under two interfaces: one for lists
 * and one for create, update and delete.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.NSI.GetItemStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Infrastructure.Execute;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Key;
using IS.GTNExpert.Platform.BLL.Msg;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.Restriction;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class OwnershipDocumentTypeBLL : AbstractCRUDBLL<OwnershipDocumentType>
    {
        public OwnershipDocumentTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new OnlyMainInspectorateValidateRightItem()) { }

        #region Overrides of AbstractCRUDBLL<OwnershipDocumentType,BaseQueryParam>

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<OwnershipDocumentTypeDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<OwnershipDocumentType> GetCRUDDAO()
        {
            // This is the same DAO class as GetAllDAO uses, requested here through the CRUD
            // interface.
            return GetDAOFactory().GetDAO<OwnershipDocumentTypeDAO, IAbstractDAO<OwnershipDocumentType>>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            // Lists requested without an explicit sort come back ordered by Name.
            return new SortingValue("Name");
        }

        #endregion
    }
}
