/*
 * Plugs AggregateDocumentType into the AbstractCRUDBLL base. It supplies the DAO the base uses for
 * CRUD and list queries, sets GetAll to sort by Name ascending by default, and hands an
 * OnlyMainInspectorateValidateRightItem rights validator to the base constructor.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
	public class AggregateDocumentTypeBLL : AbstractCRUDBLL<AggregateDocumentType>
	{
		public AggregateDocumentTypeBLL(
			List<UserRights> userRights,
			UnitOfWorkBase uow)
			: base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
		{ }
		/// <summary>
		/// Установка DAO
		/// </summary>
		public override IAbstractDAO<AggregateDocumentType> GetCRUDDAO()
		{
			return GetDAOFactory().GetDAO<AggregateDocumentTypeDAO, IAbstractDAO<AggregateDocumentType>>();
		}

		protected override IAbstractGetAllDAO GetAllDAO()
		{
			// The list accessor requests the same AggregateDocumentTypeDAO type as GetCRUDDAO,
			// viewed through the IAbstractGetAllDAO interface.
			return GetDAOFactory().GetDAO<AggregateDocumentTypeDAO, IAbstractGetAllDAO>();
		}

		protected override SortingValue DefaultSortGetAll()
		{
			return new SortingValue("Name", OrderType.ASC);
		}
	}
}
