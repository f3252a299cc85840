/*
 * Builds the car data printed for an inspection act, taking the act number from the operation and
 * every vehicle detail from its linked temporary registration operation. GRZNumber is split into
 * GrzSerie, GrzNumber and GrzRegion only when GrzCarParse accepts it. GetById simply forwards to
 * the DAO created in the constructor.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class CheckupTempRegistrationCarOperationBLL : BaseBLL<CheckupTempRegistrationCarOperation>
    {
        protected ICheckupTempRegistrationCarOperationDAO checkupTempRegistrationCarOperationDAO;


        public CheckupTempRegistrationCarOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // The DAO is built on the same unit of work that is handed to the base class, so its
            // reads go through that unit of work.
            checkupTempRegistrationCarOperationDAO = new CheckupTempRegistrationCarOperationDAO(uow);
        }

        public CheckupTempRegistrationCarOperation GetById(long id)
        {
            return checkupTempRegistrationCarOperationDAO.GetById(id);
        }


        /// <summary>
        /// Формирует данные машины для печати по операции осмотра
        /// </summary>
        public CarView GetCarViewForPrint(CheckupTempRegistrationCarOperation operation)
        {
            // The operation must have TempRegistrationOperation set, because every field below
            // except the act number is read from it.
            var tempRegistrationOperation = operation.TempRegistrationOperation;

            CarView cV = new CarView()
            {
                CheckupNumberOfAct = operation.NumberOfAct,
                CarName = tempRegistrationOperation.CarNameName,
                Mark = tempRegistrationOperation.MarkName,
                IssueYear = tempRegistrationOperation.IssueYear,
                WorkNumber = tempRegistrationOperation.WorkNumber,
                EngineNumber = tempRegistrationOperation.EngineNumber,
                TransmissionNumber = tempRegistrationOperation.TransmissionNumber,
                MainAxleNumber = tempRegistrationOperation.MainAxleNumber,
                OtherAxleNumbers = tempRegistrationOperation.OtherAxleNumber,
            };

            // When IsParse is false, the three Grz fields of the view keep their default values
            // and the view is still returned.
            ValidateGrzCar vGrz = GrzCarParse.GetGrzCar(tempRegistrationOperation.GRZNumber);
            if (vGrz.IsParse)
            {
                cV.GrzSerie = vGrz.GrzSerie;
                cV.GrzNumber = vGrz.GrzNumber;
                cV.GrzRegion = vGrz.GrzRegion;
            }

            return cV;
        }
    }
}
