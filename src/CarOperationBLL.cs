using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IS.GTNExpert.BLL.NSI;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.BLL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    /// <summary>Бизнес слой для операций по ТС</summary>
    public class CarOperationBLL : BaseBLL<CarOperation>
    {
        /// <summary>
        /// This stays null when the two-argument constructor is used. IsValidate reads it without a
        /// check, so validation needs the constructor that takes IGetOption.
        /// </summary>
        protected IGetOption regionOptionDAO;
        protected ICarOperationDAO carOperationDAO;
        protected IInspectorDAO inspectorDAO;

        public CarOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            this.carOperationDAO = new CarOperationDAO(uow);
            this.inspectorDAO = new InspectorDAO(uow);
        }

        public CarOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow, IGetOption igetOption)
            : base(userRights, uow)
        {
            this.regionOptionDAO = igetOption;
            this.carOperationDAO = new CarOperationDAO(uow);
            this.inspectorDAO = new InspectorDAO(uow);
        }

        /// <summary>Возвращает операцию по идентификатору</summary>
        public CarOperation GetById(long id)
        {
            return this.carOperationDAO.GetById(id);
        }

        /// <summary>
        /// Метод возвращает родительскую операция с актуальными данными ГРЗ ПСМ СВР
        /// </summary>
        /// <param name="carOperation">Операция, для которой нудно получить родительскую операцию с актуальными данными ГРЗ ПСМ СВР</param>
        /// <returns></returns>
        public CarOperation GetParentWithActualGrzPsmSvrData(CarOperation carOperation)
        {
            // The parent is the operation that comes before this one for the same car. GRZ, PSM
            // and SVR gaps in the parent are then filled from earlier operations.
            CarOperation co = this.GetActiveOperation(carOperation.Car, carOperation);
            this.GetActualGrzPsmSvrData(co);
            return co;
        }
        
        /// <summary>
        /// Метод определяет последнюю операцию по ТС для указанного объекта CarOperation
        /// определяет либо по датам операции для прошедших операций, либо для тех которые идут в будующем,
        /// но при этом они может быть не сразу исполнены, как правила это отказные операции
        /// </summary>
        /// <param name="car">ТС, машин для которой ищем последнюю операцию</param>
        /// <param name="carOperation">ТС, машин для которой ищем последнюю операцию</param>
        /// <returns>Объект последней опреации</returns>
        public CarOperation GetActiveOperation(Car car, CarOperation carOperation)
        {
            //Метод делегирован
            //По сути идентичный метод, в этот метод входит также идентификатор объекта CarOperation
            return this.GetActiveOperation(car.Id, carOperation);
        }

        /// <summary>
        /// Метод определяет последнюю операцию для 
        /// определяет либо по датам операции для прошедших операций, либо для тех которые идут в будующем,
        /// но при этом они может быть не сразу исполнены, как правила это отказные операции
        /// </summary>
        /// <param name="carId">идентификатор машина для поиска последней операции</param>
        /// <param name="carOperation">Текущая операция для которой ведется поиск</param>
        /// <returns></returns>
        public CarOperation GetActiveOperation(long? carId, CarOperation carOperation)
        {
            // A missing car id, or an id of 0 for a car not yet saved, returns null without
            // querying.
            if (carId == null || carId == 0)
            {
                return null;
            }

            //Дата текущей операции(ее может и не быть, например, если вызвать метод этот метод для прогнозирования по отношению, к примеру, к отказу)
            DateTime? dateCurrentOperation;

            //Все операции по данному ТС за исключением снятия
            var carOperationsWithoutDeregistration = this.carOperationDAO.GetCarOperationsWhithoutDeregistration(carId.Value);

            //Идентификатор последней операции по данному ТС
            long idLastCarOperation = 0;

            //Если не было передано никакой операции, определяем последнюю самую последнюю по датам
            if (carOperation == null || carOperation.Id == 0)
            {
                // With no operation, or one not yet saved (Id 0), the latest operation by date is
                // taken. This covers a planned operation, such as a refusal, that has no record
                // yet.
                idLastCarOperation = (from co in carOperationsWithoutDeregistration orderby co.OperationDate descending select co.Id).FirstOrDefault();
            }
            else
            {
                //Получаем дату операции из базы,
                //т.к. может быть ситуацией, когда дату текущей операции изменили
                dateCurrentOperation = this.carOperationDAO.GetById(carOperation.Id).OperationDate;

                //определяем операцию предшествующую текущей,
                //сначала определяем дату, затем по ней определяем идентификатор
                idLastCarOperation = (from co in carOperationsWithoutDeregistration where co.Id != carOperation.Id && co.OperationDate <= dateCurrentOperation orderby co.OperationDate descending select co.Id).FirstOrDefault();
            }

            // If nothing matches, FirstOrDefault gives 0, so null is returned instead of a lookup.
            return idLastCarOperation <= 0 ? null : this.carOperationDAO.GetById(idLastCarOperation);
        }

        /// <summary>Получаем актуальные данные по предыдущим операциям GRZPSMSVR</summary>
        public void GetActualGrzPsmSvrData(CarOperation carOperation)
        {
            if (carOperation == null)
            {
                // A null operation is left as is. This covers GetActiveOperation returning null
                // for a car with no prior operations.
                return;
            }

            //находим все операции по данному ТС кроме снятия
            var carOperations = this.carOperationDAO.GetCarOperationsWhithoutDeregistration(carOperation.Car_Id.Value);

            //Данные по ГРЗ
            if (string.IsNullOrWhiteSpace(carOperation.GrzSerie))
            {
                // This finds the latest operation up to the current date that issued or reissued a
                // GRZ. A whitespace-only series counts as empty on the current operation, but as
                // present on earlier ones.
                CarOperation operationFromGetActualGrz = carOperations.Where(
                        x => (string.IsNullOrEmpty(x.GrzSerie) == false
                              || string.IsNullOrEmpty(x.ReissueGRZ) == false)
                                && x.OperationDate <= carOperation.OperationDate)
                    .OrderByDescending(x => x.OperationDate)
                    .FirstOrDefault();

                if (operationFromGetActualGrz != null)
                {
                    // Each GRZ part falls back to its reissue field when the operation's own part
                    // is null.
                    carOperation.GrzSerie = operationFromGetActualGrz.GrzSerie ?? operationFromGetActualGrz.ReissueGRZSerie;
                    carOperation.GrzNumber = operationFromGetActualGrz.GrzNumber ?? operationFromGetActualGrz.ReissueGRZNumber;
                    carOperation.GrzCode = operationFromGetActualGrz.GrzCode ?? operationFromGetActualGrz.ReissueGRZCode;
                    // The issuing inspectorate comes from that operation's inspector, so its
                    // Inspector_Id must be set.
                    carOperation.GrzIssue = this.inspectorDAO.GetInspectorateByInspectorId(operationFromGetActualGrz.Inspector_Id.Value).LongPrintName;
                    carOperation.GrzIssueDate = operationFromGetActualGrz.OperationDate;
                }
            }
            else
            {
                // If a GRZ series is already set, it is treated as issued by this operation: the
                // issuer and date are this operation's own.
                carOperation.GrzIssue = this.inspectorDAO.GetInspectorateByInspectorId(carOperation.Inspector_Id.Value).LongPrintName;
                carOperation.GrzIssueDate = carOperation.OperationDate;
            }

            // Данные по ПСМ
            if (string.IsNullOrWhiteSpace(carOperation.PsmSerie))
            {
                // The PSM and SVR blocks below follow the same rule as GRZ, but without reissue
                // fields.
                CarOperation coPsmIssue = carOperations
                    .Where(x => string.IsNullOrEmpty(x.PsmSerie) == false
                                && x.OperationDate <= carOperation.OperationDate)
                    .OrderByDescending(x => x.OperationDate) //определяем операцию предшествующую текущей,
                    //сначала определяем дату, затем по ней определяем идентификатор
                    .FirstOrDefault();

                if (coPsmIssue != null)
                {
                    carOperation.PsmSerie = coPsmIssue.PsmSerie;
                    carOperation.PsmNumber = coPsmIssue.PsmNumber;
                    carOperation.PsmIssue = this.inspectorDAO.GetInspectorateByInspectorId(coPsmIssue.Inspector_Id.Value).LongPrintName;
                    carOperation.PsmIssueDate = coPsmIssue.OperationDate;
                }
            }
            else
            {
                carOperation.PsmIssue = this.inspectorDAO.GetInspectorateByInspectorId(carOperation.Inspector_Id.Value).LongPrintName;
                carOperation.PsmIssueDate = carOperation.OperationDate;
            }

            // Данные по СВР
            if (string.IsNullOrWhiteSpace(carOperation.SvrSerie))
            {
                CarOperation coSvrIssue = carOperations
                    .Where(x => string.IsNullOrEmpty(x.SvrSerie) == false
                                && x.OperationDate <= carOperation.OperationDate)
                    .OrderByDescending(x => x.OperationDate)
                    .FirstOrDefault();

                if (coSvrIssue != null)
                {
                    carOperation.SvrSerie = coSvrIssue.SvrSerie;
                    carOperation.SvrNumber = coSvrIssue.SvrNumber;
                    carOperation.SvrIssue = this.inspectorDAO.GetInspectorateByInspectorId(coSvrIssue.Inspector_Id.Value).LongPrintName;
                    
                    carOperation.SvrIssueDate = coSvrIssue.OperationDate;
                }
            }
            else
            {
                carOperation.SvrIssue = this.inspectorDAO.GetInspectorateByInspectorId(carOperation.Inspector_Id.Value).LongPrintName;
                carOperation.SvrIssueDate = carOperation.OperationDate;
            }
        }

        /// <summary>
        /// Метод осуществляет проверку на корректность даты добавляемой операции
        /// дата операции должна быть не раньше дат предыдущих операций
        /// </summary>
        /// <param name="item">Проверяемая операция</param>
        /// <param name="parent">Последняя операция регистрации, с которой сравниваем, если не указать, получит последнюю из базы</param>
        /// <returns></returns>
        public ValidateResult CheckDateOperation(CarOperation item, CarOperation parent = null)
        {
            // Если не передали родительскую операцию, получаем ее из базы
            if (parent == null)
            {
                // Without an explicit parent, the operation before this one in the database is
                // used. A first operation for a car has none and always passes.
                parent = this.GetActiveOperation(item.Car, item);
            }

            // У данного ТС уже есть операции
            if (parent != null)
            {
                // Equal dates are rejected too, so the new operation must be strictly later. For
                // example, 10.03 12:00 against a parent at 10.03 12:00 fails.
                if (item.OperationDate <= parent.OperationDate)
                {

                    string strMessage;

                    // Если это операция отказа или регистрации, выдаем специализированное сообщение
                    if (parent.OperationType_Id == 8
                        || parent.OperationType_Id == PlatformOperationTypeConsts.TempRegistrationOperation)
                    {
                        strMessage = string.Format("Дата внесения изменений должна быть больше даты регистрации!\nДата Регистрации:{0: dd.MM.yyyy HH:mm}", parent.OperationDate);
                    }
                    else
                    {
                        strMessage = String.Format("Дата операции должна быть больше даты предыдущей операции!\nДата предыдущей операции:{0: dd.MM.yyyy HH:mm}", parent.OperationDate);
                    }
            
                    return new ValidateResult { IsValidate = false, Message = strMessage };
                }
            }

            return new ValidateResult { IsValidate = true };
        }

        #region Переопределенные методы

        public override ValidateResult IsValidate(CarOperation item, BaseParamValidate baseParamValidate)
        {
            ValidateResult result = base.IsValidate(item, baseParamValidate);

            string errorMessage;

            // 109 опция
            // Проверка данных литерного номера на ограничение разрешенных символов
            if (this.regionOptionDAO.GetOptionBoolean(109)
                && !string.IsNullOrEmpty(item.ReissueGRZ)
                && CheckTextBLL.CheckForLatinSymbols(item.ReissueGRZ, out errorMessage) == false)
            {
                result.AddError(string.Format(errorMessage, " в повторной выдаче ГРЗ"));
            }

            #region опция 316 - При регистрации ТС дата выдачи ПСМ должна быть обязательно

            // Option 316 applies only when a presented PSM series is filled in on the car.
            // Item.Car must therefore be loaded.
            if (this.regionOptionDAO.GetOptionBoolean(316) 
                && !string.IsNullOrEmpty(item.Car.DiscardPsmSerie) 
                && !item.Car.DiscardPsmIssueDate.HasValue)
            {
                result.AddError("Не заполнена дата выдачи предъявленного ПСМ");
            }
            #endregion

            // "Минумум объема двигетеля"
            if (this.regionOptionDAO.GetOptionBoolean(378))
            {
                bool isValid = true;
                var strError = new StringBuilder();

                // When option 378 is on, option 377 must exist, because Get returns null for an
                // unset option and ValueData is read.
                string minValueFromOption = this.regionOptionDAO.Get(377).ValueData;
                decimal minVal = 0;

                // The parse uses the current culture. A non-numeric value is reported as an error,
                // and the volume check is then skipped.
                if (!decimal.TryParse(minValueFromOption, out minVal))
                {
                    strError.AppendFormat(string.Concat("Неверное значение в опции минимального объема двигателя:", minValueFromOption, ". Значение должно быть числовым"));
                    isValid = false;
                }

                if (isValid)
                {
                    // A null engine volume is not checked. For example, with option 377 set to
                    // "1000", a volume of 998 fails and 1000 passes.
                    if (item.EngineVolume != null && item.EngineVolume < minVal)
                    {
                        strError.AppendFormat(string.Concat("Объем двигателя должен быть не менее ", minValueFromOption, " см3"));
                        isValid = false;
                    }
                }

                if (!isValid)
                {
                    result.AddError(strError.ToString());
                }
            }

            // The date check always runs, whatever the options are set to.
            ValidateResult vr = this.CheckDateOperation(item);

            if (!vr.IsValidate)
            {
                result.AddError(vr.Message);
            }

            return result;
        }

        #endregion
        /// <summary>Метод определяет последнюю операцию по ТС с наибольшей датой выдачи ПСМ. </summary>
        /// <example>операция по регистрации с указанием даты выдачи ПСМ, операция по внесению изменений с указанием ПСМ(бывает и такое) </example>
        public Operation GetLastCarOperationWithPsmIssue(long carId)
        {

            // Все операции по заданному ТС
            List<Operation> co = carOperationDAO.GetCarOperations(carId);

            // Все ПСМ данного ТС
            List<PsmSvr> psmSvr = carOperationDAO.GetCarPsmSvr(carId);

            //Дата последней операции для данного ТС 
            DateTime? lastDateCarOperationWithPSMIssue =
                psmSvr.Where(x => !string.IsNullOrWhiteSpace(x.PsmSerie))
                                .Max(x => x.OperationDate);

            // Последняя операция по указанной дате с ПСМ
            return co.Where(x => x.OperationDate == lastDateCarOperationWithPSMIssue).FirstOrDefault();

        }
        /// <summary>Метод определяет последнюю операцию по ТС с наибольшей датой выдачи СВР. </summary>
        /// <example>операция по регистрации с указанием даты выдачи СВРи, операция по внесению изменений с указанием СВР(бывает и такое) </example>
        public Operation GetLastCarOperationWithSvrIssue(long carId)
        {

            // Все операции по заданному ТС
            List<Operation> co = carOperationDAO.GetCarOperations(carId);

            // Все ПСМ и СВР данного ТС
            List<PsmSvr> psmSvr = carOperationDAO.GetCarPsmSvr(carId);

            //Дата последней операции для данного ТС 
            DateTime? lastDateCarOperationWithSVRIssue =
                psmSvr.Where(x => !string.IsNullOrWhiteSpace(x.SvrSerie))
                                .Max(x => x.OperationDate);

            // Последняя операция по указанной дате с СВР
            return co.Where(x => x.OperationDate == lastDateCarOperationWithSVRIssue).FirstOrDefault();
        }
    }
}
