/*
 * A BaseBLL for CarChangeReason entries. It overrides only the list DAO, which is
 * CarChangeReasonDAO, and the default GetAll ordering, which is Name ascending.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
	public class CarChangeReasonBLL : BaseBLL<CarChangeReason>
	{
		public CarChangeReasonBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow) { }

		protected override IAbstractGetAllDAO GetAllDAO()
		{
			return GetDAOFactory().GetDAO<CarChangeReasonDAO, IAbstractGetAllDAO>();
		}

		protected override SortingValue DefaultSortGetAll()
		{
			return new SortingValue("Name", OrderType.ASC);
		}
	}
}
