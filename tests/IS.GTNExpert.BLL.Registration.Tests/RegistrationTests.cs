/*
 * Tests for the registration business-logic classes: deregistration and transit issuance, vehicle
 * departure and arrival, temporary registration, checkups, and the two registers. Each test opens
 * a unit of work, seeds rows through the test helper, builds the business class with a user and
 * that same unit of work, and asserts on returned entities, ordering or refusal messages. The
 * tests check both successful saves and the Russian validation messages that Save returns when a
 * rule blocks the operation. No test depends on another, since each test seeds its own rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.BLL.Registration.CarArrivalDeparture;
using IS.GTNExpert.BLL.Registration.CarArrivalDeparture.CreateParam;
using IS.GTNExpert.BLL.Registration.Checkup;
using IS.GTNExpert.BLL.Registration.CheckupRegisteredCarOperation;
using IS.GTNExpert.BLL.Registration.Param;
using IS.GTNExpert.BLL.Registration.Register;
using IS.GTNExpert.BLL.Registration.Transit;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.NSI;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.Registration.Tests
{
    public class RegistrationTests
    {
        #region Снятие с учета и Транзит

        [Fact]
        public void CarDeregistrationCrudAndDeleteRefusedAfterTransit()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var car = Db.Add(uow, new Car());
                var bll = new CarDeregistrationOperationBLL(Db.User(uow, false), uow);
                var date = new DateTime(2021, 3, 4);
                // Besides the generic create/update/delete pass, this sets Car_Id on the new
                // operation and checks that an updated OperationDate of 4 March 2021 is read back.
                Db.Crud(bll, x => x.Car_Id = car.Id, x => x.OperationDate = date, x => x.OperationDate == date);

                var deregistration = Db.Add(uow, new CarDeregistrationOperation { Car_Id = car.Id, OperationDate = date });
                // GetByCarId must find the deregistration stored for this car, matched by the
                // car's id.
                Assert.Equal(deregistration.Id, bll.GetByCarId(car.Id).Id);
                Db.Add(uow, new TransitIssuance { CarDeregistrationOperation_Id = deregistration.Id });
                // Once a TransitIssuance points at the deregistration, a delete is refused with a
                // message rather than an exception, saying a Transit plate was issued for the
                // operation.
                var refused = bll.Save(new CarDeregistrationOperation { Id = deregistration.Id }, ExecuteType.Delete, null, null);
                Assert.Equal("Удаление операции невозможно, так как по операции выдан знак Транзит.", refused.Message);
            }
        }

        [Fact]
        public void TransitIssuanceRequiresRegionFieldsAndParams()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var deregistration = Db.Add(uow, new CarDeregistrationOperation());
                var bll = new TransitIssuanceOperationBLL(Db.User(uow, false), uow);
                // Region 77 is passed through this parameter type; the checks below show that Save
                // rejects null and a plain BaseParamValidate.
                var param = new TransitIssuanceParamValidate { RegionCode = 77 };

                // An empty TransitIssuance fails validation, and the single message names all
                // three missing fields: destination, ownership document and its issue date.
                var refused = bll.Save(new TransitIssuance(), ExecuteType.Create, null, param);
                Assert.Contains(@"""Пункт следования""", refused.Message);
                Assert.Contains(@"""Документ на право собственности""", refused.Message);
                Assert.Contains(@"""Дата выдачи документа""", refused.Message);
                Assert.Equal("Параметры бизнес правил равны null", bll.Save(new TransitIssuance(), ExecuteType.Create, null, null).Message);
                // A parameter object of the base type is not accepted; the message starts with
                // "incorrect parameter passing", so Save needs the transit-specific parameter
                // class.
                Assert.Contains("Некорректная передача параметров", bll.Save(new TransitIssuance(), ExecuteType.Create, null, new BaseParamValidate()).Message);

                var transit = new TransitIssuance
                {
                    CarDeregistrationOperation_Id = deregistration.Id,
                    Destination = "г. Тверь",
                    OwnershipDocument = "Договор купли-продажи",
                    OwnershipDocumentIssueDate = DateTime.Today
                };
                Db.Saved(bll.Save(transit, ExecuteType.Create, null, param));
                // Lookup by deregistration id returns the transit just created, whose Id is filled
                // in by the save.
                Assert.Equal(transit.Id, bll.GetByCarDeregistrationId(deregistration.Id).Id);
            }
        }

        #endregion

        #region Убытие и прибытие

        [Fact]
        public void CarDepartureNeedsCarAndDeleteRefusedAfterArrival()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var car = Db.Add(uow, new Car());
                var bll = new CarDepartureBLL(Db.User(uow, false), uow);
                // GetItemForCreate copies Car_Id from the create parameter into the new departure.
                Assert.Equal(car.Id, bll.GetItemForCreate(new CarDepartureCreateParam { Car_Id = car.Id }).Car_Id);
                // With no Car_Id it throws, and Assert.Throws requires exactly System.Exception,
                // not a subclass.
                Assert.Throws<Exception>(() => bll.GetItemForCreate(new CarDepartureCreateParam()));

                var date = new DateTime(2022, 5, 6);
                // The create parameter carries the car id that GetItemForCreate needs during the
                // CRUD pass.
                Db.Crud(bll, x => x.CreateDate = DateTime.Today, x => x.CreateDate = date, x => x.CreateDate == date, new CarDepartureCreateParam { Car_Id = car.Id });

                var departure = Db.Add(uow, new CarDeparture { Car_Id = car.Id });
                Db.Add(uow, new CarArrival { CarDeparture_Id = departure.Id });
                // The delete runs through a business object built on a second unit of work, while
                // the departure and arrival rows were added through the first one.
                var refused = new CarDepartureBLL(Db.User(uow, false), Db.NewUow()).Save(new CarDeparture { Id = departure.Id }, ExecuteType.Delete, null, null);
                // A departure that already has an arrival cannot be deleted; Save returns this
                // refusal message.
                Assert.Equal("По убытию создана запись о прибытии. Удаление запрещено.", refused.Message);
            }
        }

        [Fact]
        public void CarArrivalOnNamedDepartureAndListNewestFirst()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var departure = Db.Add(uow, new CarDeparture { CreateDate = new DateTime(2020, 1, 1) });
                var later = Db.Add(uow, new CarDeparture { CreateDate = new DateTime(2020, 2, 1) });
                var bll = new CarArrivalBLL(Db.User(uow, false), uow);

                var arrival = new CarArrival();
                // The departure is named only through the query parameter "departure_Id", passed
                // as a string; Save must parse it and set CarDeparture_Id on the arrival.
                Db.Saved(bll.Save(arrival, ExecuteType.Create, new QueryParamDeserialize { { "departure_Id", departure.Id.ToString() } }, null));
                // A fresh unit of work reads the arrival back, so the check sees what the first
                // unit of work stored rather than the in-memory object.
                Assert.Equal(departure.Id, Db.NewUow().Set<CarArrival>().Find(arrival.Id).CarDeparture_Id);
                // Without the "departure_Id" key the create is refused with "no departure record".
                Assert.Equal("Отсутствует запись об убытии!", bll.Save(new CarArrival(), ExecuteType.Create, new QueryParamDeserialize(), null).Message);

                var list = bll.GetAll(new CarArrivalQueryParam());
                // The expected order puts the February departure before the January one, so the
                // list is newest first.
                Assert.Equal(new[] { later.Id, departure.Id }, Db.Order(list, departure.Id, later.Id));
                // Rows in the list are departure views keyed by departure id, and the arrival's id
                // is carried in CarArrival_Id.
                Assert.Equal(arrival.Id, list.Cast<CarDepartureArrivalView>().Single(x => x.Id == departure.Id).CarArrival_Id);
            }
        }

        #endregion

        #region Временная регистрация

        [Fact]
        public void TempRegistrationOperationById()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var operation = Db.Add(uow, new TempRegistrationOperation());
                var bll = new TempRegistrationOperationBLL(Db.User(uow, false), uow);
                // A null id gives null rather than an exception.
                Assert.Null(bll.GetById(null));
                // Assert.Same expects the very instance added through this unit of work, not a
                // copy.
                Assert.Same(operation, bll.GetById(operation.Id));
            }
        }

        [Fact]
        public void TempRegistrationViews()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var first = Db.Add(uow, new TempRegistrationView { CheckupTempRegistration_Id = 501 });
                var second = Db.Add(uow, new TempRegistrationView { CheckupTempRegistration_Id = 502 });
                var bll = new TempRegistrationViewBLL(Db.User(uow, false), uow);
                // With a plain BaseQueryParam, the views are expected in the order they were
                // added.
                Assert.Equal(new[] { first.Id, second.Id }, Db.Order(bll.GetAll(new BaseQueryParam()), first.Id, second.Id));
                // Lookup is by CheckupTempRegistration_Id (502 here), not by the view's own Id.
                Assert.Equal(second.Id, bll.GetByCheckupTempRegistrationId(502).Id);
            }
        }

        [Fact]
        public void CheckupTempRegistrationCarViewForPrint()
        {
            // The id is kept outside the first block so the second unit of work loads the
            // operation fresh, together with its temp registration.
            long id;
            using (UnitOfWork uow = Db.NewUow())
            {
                var operation = new TempRegistrationOperation { CarNameName = "Трактор", MarkName = "МТЗ-82", IssueYear = 2015, WorkNumber = "808", GRZNumber = "1234 АВ 77" };
                id = Db.Add(uow, new CheckupTempRegistrationCarOperation { NumberOfAct = "15", TempRegistrationOperation = operation }).Id;
            }

            using (UnitOfWork uow = Db.NewUow())
            {
                var bll = new CheckupTempRegistrationCarOperationBLL(Db.User(uow, false), uow);
                CarView carView = bll.GetCarViewForPrint(bll.GetById(id));
                Assert.Equal(new object[] { "15", "Трактор", "МТЗ-82", 2015, "808" }, new object[] { carView.CheckupNumberOfAct, carView.CarName, carView.Mark, carView.IssueYear, carView.WorkNumber });
                // GRZNumber "1234 АВ 77" is split into series "АВ", number 1234 and region 77,
                // with number and region as integers.
                Assert.Equal(new object[] { "АВ", 1234, 77 }, new object[] { carView.GrzSerie, carView.GrzNumber, carView.GrzRegion });
            }
        }

        #endregion

        #region Осмотры

        [Fact]
        public void CheckupOperationViewsForPrint()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var first = Db.Add(uow, new CheckupOperationView());
                var second = Db.Add(uow, new CheckupOperationView());
                var bll = new CheckupOperationViewBLL(Db.User(uow, false), uow);
                Assert.Same(first, bll.GetById(first.Id));
                var cars = new List<CarView> { new CarView { CheckupId = first.Id }, new CarView(), new CarView { CheckupId = second.Id } };
                // Three cars are passed, but the middle one has no CheckupId and contributes
                // nothing, so only the two matching views come back, in the order their cars
                // appear.
                Assert.Equal(new[] { first, second }, bll.GetListOperationViewForPrint(cars));
            }
        }

        [Fact]
        public void CheckupsThisYear()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var checkedCar = Db.Add(uow, new Car());
                var otherCar = Db.Add(uow, new Car());
                // Only this car has a checkup-type operation dated in the current year.
                var checkup = Db.Add(uow, new Core.Data.CheckupRegisteredCarOperation { Car_Id = checkedCar.Id, OperationType_Id = PlatformOperationTypeConsts.CheckupOperation, OperationDate = DateTime.Now });
                // The other car's checkup is dated a year back, so it falls outside the current
                // year.
                Db.Add(uow, new Core.Data.CheckupRegisteredCarOperation { Car_Id = otherCar.Id, OperationType_Id = PlatformOperationTypeConsts.CheckupOperation, OperationDate = DateTime.Now.AddYears(-1) });
                // This current-year row has a different operation type, so it does not count as a
                // checkup either.
                Db.Add(uow, new Core.Data.CheckupRegisteredCarOperation { Car_Id = otherCar.Id, OperationType_Id = 8, OperationDate = DateTime.Now });
                var bll = new CheckupRegisteredCarOperationBLL(Db.User(uow, false), uow);

                Assert.Same(checkup, bll.GetById(checkup.Id));
                Assert.True(bll.GetCheckupsThisYear(checkedCar.Id).IsFound);
                // Neither the old checkup nor the other operation type makes IsFound true for the
                // second car.
                Assert.False(bll.GetCheckupsThisYear(otherCar.Id).IsFound);
                var noCar = bll.GetCheckupsThisYear(null);
                // A null car id is a validation failure, with IsValidate false and a "no vehicle
                // selected" message, not simply a not-found result.
                Assert.False(noCar.IsValidate);
                Assert.Equal("Не выбрано транспортное средство!", noCar.Message);
            }
        }

        #endregion

        #region Реестры

        [Fact]
        public void AggregateDocumentRegisterByOperationDate()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var later = Db.Add(uow, new AggregateDocumentRegisterView { OperationDate = new DateTime(2020, 2, 1) });
                var earlier = Db.Add(uow, new AggregateDocumentRegisterView { OperationDate = new DateTime(2020, 1, 1) });
                var list = new RegisterAggregateDocumentBLL(Db.User(uow, false), uow).GetAll(new RegisterQueryParam());
                // This register is expected in ascending date order: the row seeded second
                // (January) comes first.
                Assert.Equal(new[] { earlier.Id, later.Id }, Db.Order(list, earlier.Id, later.Id));
            }
        }

        [Fact]
        public void PsmRegisterNewestFirst()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var earlier = Db.Add(uow, new PsmRegisterView { OperationDate = new DateTime(2020, 1, 1) });
                var later = Db.Add(uow, new PsmRegisterView { OperationDate = new DateTime(2020, 2, 1) });
                var list = new PsmRegisterBLL(Db.User(uow, false), uow).GetAll(new RegisterQueryParam());
                // Unlike the aggregate document register, the PSM register is expected newest
                // first: February before January.
                Assert.Equal(new[] { later.Id, earlier.Id }, Db.Order(list, earlier.Id, later.Id));
            }
        }

        #endregion
    }
}
