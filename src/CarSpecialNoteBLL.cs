/*
 * Wires CarSpecialNote into AbstractCRUDBLL. CarSpecialNoteDAO serves both the GetAll list
 * interface and the CRUD interface, and GetAll defaults to Name ascending. The base constructor
 * receives an OnlyMainInspectorateValidateRightItem as the rights validator for these records.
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
	public class CarSpecialNoteBLL : AbstractCRUDBLL<CarSpecialNote>
	{
		public CarSpecialNoteBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        { }

		protected override IAbstractGetAllDAO GetAllDAO()
		{
			return GetDAOFactory().GetDAO<CarSpecialNoteDAO, IAbstractGetAllDAO>();
		}

		public override IAbstractDAO<CarSpecialNote> GetCRUDDAO()
		{
			return GetDAOFactory().GetDAO<CarSpecialNoteDAO, IAbstractDAO<CarSpecialNote>>();
		}

		protected override SortingValue DefaultSortGetAll()
		{
			return new SortingValue("Name", OrderType.ASC);
		}
	}
}
