/*
 * Provides business logic over registered-car checkup operations. The constructor obtains the DAO
 * through GetDAO and requires it to implement ICheckupRegisteredCarOperationDAO, failing
 * construction otherwise, so later calls can rely on the typed field. GetById delegates directly
 * to that DAO. GetCheckupsThisYear reports whether the car already has a checkup operation dated
 * in the current calendar year, and it returns every error inside the ValidateResult instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.DAL.Registration;

using IS.GTNExpert.BLL.Registration.CheckupRegisteredCarOperation.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

using IS.GTNExpert.DAL.Registration.Checkup.Interface;

namespace IS.GTNExpert.BLL.Registration.CheckupRegisteredCarOperation
{
    public class CheckupRegisteredCarOperationBLL : BaseBLL<Core.Data.CheckupRegisteredCarOperation>, ICheckupRegisteredCarOperationBLL
    {
        /// <summary>
        /// This field holds the DAO as the generic interface; checkupRegisteredCarOperationDAO
        /// holds the same object cast to the specific interface.
        /// </summary>
        private IAbstractDAO<Core.Data.CheckupRegisteredCarOperation> clientDAO;
        protected ICheckupRegisteredCarOperationDAO checkupRegisteredCarOperationDAO;

        #region ctp
        public CheckupRegisteredCarOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            this.clientDAO = this.GetDAO<CheckupRegisteredCarOperationDAO>();

            // The is/as pair checks the type before the cast. A null or mismatched DAO throws
            // here, so no instance leaves this constructor with a null typed DAO.
            if (this.clientDAO is ICheckupRegisteredCarOperationDAO)
            {
                this.checkupRegisteredCarOperationDAO = this.clientDAO as ICheckupRegisteredCarOperationDAO;
            }
            else throw new Exception("Класс бизнес-логики не соответствует типу ICheckupRegisteredCarOperationDAO");
        }
        #endregion

        public Core.Data.CheckupRegisteredCarOperation GetById(long id)
        {
            return checkupRegisteredCarOperationDAO.GetById(id);
        }

        /// <summary>
        /// Метод проверяет, есть ли данное ТС в списке тех, в отношении которых в текущем году уже проходила проверка.
        /// </summary>
        /// <param name="car_id">Идентификатор ТС</param>
        /// <returns>Output.ValidateResult</returns>
        public ValidateResult GetCheckupsThisYear(long? car_id)
        {
            try
            {
                // A missing car id is thrown only to reach the catch below, so it comes back as
                // IsValidate false with this message.
                if (!car_id.HasValue) throw new Exception("Не выбрано транспортное средство!");
                // Only operations of the checkup type that have a date in the year of DateTime.Now
                // count; a checkup dated in December of the previous year does not.
                var checkups = checkupRegisteredCarOperationDAO.Get(car_id.Value).Where(y => y.OperationType_Id == PlatformOperationTypeConsts.CheckupOperation && y.OperationDate.HasValue && y.OperationDate.Value.Year == DateTime.Now.Year);
                // Any match gives IsFound true. Both outcomes set IsValidate true, which tells the
                // caller the check itself ran.
                if (checkups != null && checkups.Count() > 0) return new ValidateResult { IsValidate = true, IsFound = true };
                return new ValidateResult { IsValidate = true, IsFound = false };
            }
            catch (Exception ex)
            {
                // Message carries the top-level exception text, and Data carries the result of
                // ExceptionHelper.GetFullMessage for the same exception.
                return new ValidateResult { IsValidate = false, IsFound = false, Message = ex.Message, Data = Platform.Common.ExceptionHelper.GetFullMessage(ex) };
            }
        }
    }
}
