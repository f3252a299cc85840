/*
 * Tests CarOperationBLL and CarViewBLL against the Db test database. The constructor gives each
 * test a user and one car with a dated chain of four operations. The tests ask which operation is
 * active, which one carries the current GRZ, PSM and SVR data, which dates pass, and what region
 * options add to validation. The last test looks stored car views up by document text, owner
 * number and a list of ids.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.Registration.Tests
{
    public class CarOperationTests
    {
        #region Операции по ТС

        /// <summary>
        /// xUnit makes a new class instance for every test, so each test runs on a fresh context
        /// with its own car, user and operations.
        /// </summary>
        private readonly UnitOfWork uow = Db.NewUow();

        private readonly List<UserRights> user;

        private readonly Car car;

        private readonly CarOperation registration, change, current;

        /// <summary>
        /// Регистрация (ГРЗ, ПСМ, СВР), изменение (новый СВР), снятие с учета, текущая операция без документов
        /// </summary>
        public CarOperationTests()
        {
            // The user belongs to an inspectorate that is not the main one, and its inspector is
            // set as the author of all four operations below.
            user = Db.User(uow, false);
            long inspectorId = user[0].Inspector.Id;
            car = Db.Add(uow, new Car());
            // Registration (2020-01-01) is the only operation with GRZ and PSM. Change
            // (2020-06-01) sets only a new SVR, the deregistration (2021-01-01) has SVR 444, and
            // current (2022-01-01) has no documents.
            registration = Db.Add(uow, new CarOperation
            {
                Car = car, Inspector_Id = inspectorId, OperationType_Id = 8, OperationDate = new DateTime(2020, 1, 1),
                GrzSerie = "АВ", GrzNumber = 1234, GrzCode = 77, PsmSerie = "СА", PsmNumber = 111, SvrSerie = "ВН", SvrNumber = 222
            });
            change = Db.Add(uow, new CarOperation { Car = car, Inspector_Id = inspectorId, OperationDate = new DateTime(2020, 6, 1), SvrSerie = "ВН", SvrNumber = 333 });
            Db.Add(uow, new CarDeregistrationOperation { Car = car, Inspector_Id = inspectorId, OperationDate = new DateTime(2021, 1, 1), SvrSerie = "ВН", SvrNumber = 444 });
            current = Db.Add(uow, new CarOperation { Car = car, Inspector_Id = inspectorId, OperationDate = new DateTime(2022, 1, 1) });
        }

        private CarOperationBLL NewBLL()
        {
            return new CarOperationBLL(user, uow, new RegionOptionDAO(uow));
        }

        [Fact]
        public void ActiveOperationAndActualGrzPsmSvr()
        {
            var bll = NewBLL();
            // With current passed, the expected active operation is change, not the later
            // deregistration. With no current operation passed, the latest one (current) is
            // expected. With no car id, null is expected.
            Assert.Same(change, bll.GetActiveOperation(car.Id, current));
            Assert.Same(current, bll.GetActiveOperation(car.Id, null));
            Assert.Null(bll.GetActiveOperation((long?)null, current));

            // The result is the change instance itself, so the asserts show GRZ and PSM from
            // registration, dated 2020-01-01, written onto it beside its own SVR 333 dated
            // 2020-06-01. The issuer is the user's inspectorate print name.
            CarOperation parent = bll.GetParentWithActualGrzPsmSvrData(current);
            Assert.Same(change, parent);
            string issue = user[0].Inspector.Inspectorate.LongPrintName;
            Assert.Equal(new object[] { "АВ", 1234, 77, issue, registration.OperationDate }, new object[] { parent.GrzSerie, parent.GrzNumber, parent.GrzCode, parent.GrzIssue, parent.GrzIssueDate });
            Assert.Equal(new object[] { "СА", 111, issue, registration.OperationDate }, new object[] { parent.PsmSerie, parent.PsmNumber, parent.PsmIssue, parent.PsmIssueDate });
            Assert.Equal(new object[] { "ВН", 333, issue, change.OperationDate }, new object[] { parent.SvrSerie, parent.SvrNumber, parent.SvrIssue, parent.SvrIssueDate });
        }

        [Fact]
        public void DateAndRegionOptionChecks()
        {
            var bll = NewBLL();
            var early = new CarOperation { Car = car, OperationDate = new DateTime(2019, 1, 1) };
            // A 2019 date precedes every stored operation. Passing registration switches the check
            // to the registration date and its message.
            Assert.Contains("больше даты предыдущей операции", bll.CheckDateOperation(early).Message);
            Assert.Contains("больше даты регистрации", bll.CheckDateOperation(early, registration).Message);
            Assert.True(bll.CheckDateOperation(new CarOperation { Car = car, OperationDate = new DateTime(2023, 1, 1) }).IsValidate);

            var item = new CarOperation { Car = new Car { Id = car.Id, DiscardPsmSerie = "СА" }, OperationDate = new DateTime(2023, 1, 1), ReissueGRZ = "1234 AB 77", EngineVolume = 10 };
            Assert.True(bll.IsValidate(item, null).IsValidate);

            // With these options stored, EngineVolume 10 fails against the minimum of 50 held by
            // the option kept in volume.
            Db.Add(uow, new RegionOption { Id = 109, ValueData = "1" });
            Db.Add(uow, new RegionOption { Id = 316, ValueData = "true" });
            Db.Add(uow, new RegionOption { Id = 378, ValueData = "1" });
            var volume = Db.Add(uow, new RegionOption { Id = 377, ValueData = "50" });
            string message = bll.IsValidate(item, null).Message;
            Assert.Contains(" в повторной выдаче ГРЗ", message);
            Assert.Contains("Не заполнена дата выдачи предъявленного ПСМ", message);
            Assert.Contains("Объем двигателя должен быть не менее 50 см3", message);

            // The edit is not saved. The test expects the BLL, working on the same uow, to see the
            // tracked text and report it.
            volume.ValueData = "много";
            Assert.Contains("Неверное значение в опции минимального объема двигателя:много", bll.IsValidate(item, null).Message);
            uow.RemoveRange(uow.Set<RegionOption>());
            uow.SaveChanges();
        }

        [Fact]
        public void LastOperationsWithPsmAndSvrIssue()
        {
            var bll = NewBLL();
            Assert.Equal(registration.Id, bll.GetLastCarOperationWithPsmIssue(car.Id).Id);
            // The later current operation has no documents, so the last SVR issue expected is the
            // deregistration with SVR 444.
            Assert.Equal(new DateTime(2021, 1, 1), bll.GetLastCarOperationWithSvrIssue(car.Id).OperationDate);
        }

        #endregion

        #region Представление ТС

        [Fact]
        public void CarViewsByDocumentOwnerAndIds()
        {
            var byGrz = Db.Add(uow, new CarView { GrzNumber = 987, GrzSerie = "КМ", GrzRegion = 5, PersonNumber = 4001 });
            var byPsm = Db.Add(uow, new CarView { PsmSerie = "ТС", PsmNumber = 123456, PersonNumber = 4001 });
            var bySvr = Db.Add(uow, new CarView { SvrSerie = "ВЕ", SvrNumber = 654321, PersonNumber = 4001, IsArchive = true });
            var bll = new CarViewBLL(user, uow);

            // The GRZ text has to match number 987 and region 5 written as 0987 and 05.
            Assert.Same(byGrz, bll.GetCarView("0987 КМ 05", "ГРЗ"));
            Assert.Same(byPsm, bll.GetCarView("ТС 123456", "ПСМ"));
            Assert.Same(bySvr, bll.GetCarView("ВЕ 654321", "СВР"));
            Assert.Null(bll.GetCarView("0987 КМ 05", "VIN"));
            // The archive flag splits the owner's views. The print list keeps the order of the ids
            // given, while GetAll puts byGrz first.
            Assert.Equal(new[] { byGrz, byPsm }, bll.Get(4001, false));
            Assert.Equal(new[] { bySvr }, bll.Get(4001, true));
            Assert.Equal(new[] { bySvr, byGrz }, bll.GetListCarViewForPrint(new List<long> { bySvr.Id, byGrz.Id }));
            Assert.Equal(new[] { byGrz.Id, bySvr.Id }, Db.Order(bll.GetAll(new BaseQueryParam()), bySvr.Id, byGrz.Id));
        }

        #endregion
    }
}
