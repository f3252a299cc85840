/*
 * Business logic for car deregistration operations on AbstractCRUDBLL. Its CRUD DAO and a
 * TransitIssuanceOperationBLL are each created on first use and cached in fields. The transit
 * object is built with this object's user rights and unit of work. Lookup by car goes through the
 * DAO cast to ICarDeregistrationOperationDAO. Deletion is refused while a Transit sign issuance
 * points at the operation.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.Registration.Interface;
using IS.GTNExpert.BLL.Registration.Transit;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
	public class CarDeregistrationOperationBLL : AbstractCRUDBLL<CarDeregistrationOperation>, ICarDeregistrationOperationBLL<CarDeregistrationOperation>
	{ 
	    protected IAbstractDAO<CarDeregistrationOperation> carDeregistrationOperationDAO;

		/// <summary>
		/// Calls GetCRUDDAO on first access and caches the result. Because the field is protected,
		/// a subclass that assigns it beforehand replaces the resolved DAO.
		/// </summary>
		protected IAbstractDAO<CarDeregistrationOperation> CarDeregistrationOperationDAO
	    {
	        get
	        {
	            if (carDeregistrationOperationDAO == null)
	            {
                    carDeregistrationOperationDAO = GetCRUDDAO();
	            }
	            return carDeregistrationOperationDAO;
	        }
	    }

        protected ITransitIssuanceOperationBLL transitIssuanceOperationBLL;
	    protected ITransitIssuanceOperationBLL TransitIssuanceOperationBLL
        {
            get
            {
                if (transitIssuanceOperationBLL == null)
                {
                    // Built with the same _userRights and uow that this object received.
                    transitIssuanceOperationBLL = new TransitIssuanceOperationBLL(_userRights, uow);
                }
                return transitIssuanceOperationBLL;
            }
        }

        public CarDeregistrationOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        { }

		public override IAbstractDAO<CarDeregistrationOperation> GetCRUDDAO()
		{
			return GetDAOFactory().GetDAO<CarDeregistrationOperationDAO, IAbstractDAO<CarDeregistrationOperation>>();
		}

		public CarDeregistrationOperation GetByCarId(long id)
		{
			// The cast requires the DAO returned by GetCRUDDAO to also implement
			// ICarDeregistrationOperationDAO; if it does not, the cast throws
			// InvalidCastException.
			return ((ICarDeregistrationOperationDAO)CarDeregistrationOperationDAO).GetByCarId(id);
		}

        /// <summary>
        /// Delete hook that looks for a transit issuance referencing this operation's Id. If one
        /// exists, the error is set on resultSave and resultSave is returned without calling the
        /// base, so nothing is deleted. Otherwise deletion proceeds through the base.
        /// </summary>
        protected override ResultSave DeleteSaveContext(PrepareItemResult<CarDeregistrationOperation> prepareItemResult, BaseParamValidate baseParamValidate, ResultSave resultSave)
        {
            if (TransitIssuanceOperationBLL.GetByCarDeregistrationId(prepareItemResult.Item.Id) != null)
            {
                resultSave.SetError("Удаление операции невозможно, так как по операции выдан знак Транзит.");
                return resultSave;
            }
            return base.DeleteSaveContext(prepareItemResult, baseParamValidate, resultSave);
        }
    }
}
