/*
 * Tests the reference book and list business objects of registration. Most tests open their own
 * context, make a user with Db.User, store rows directly and compare GetAll results through
 * Db.Order. The CRUD tests go through Db.Crud and then check refusals: saves by a user outside the
 * main inspectorate, deleting a leasing company still in use, and saving an empty leasing removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.BLL.Registartion;
using IS.GTNExpert.BLL.Registration.Checkup;
using IS.GTNExpert.BLL.Registration.Mortgage;
using IS.GTNExpert.BLL.Registration.Osago;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.Registration.Tests
{
    public class ReferenceBookTests
    {
        #region Справочники главной инспекции

        /// <summary>
        /// Список по имени, CRUD пользователем главной инспекции, отказ пользователю другой инспекции
        /// </summary>
        private static void MainInspectorateBook<T>(Func<List<UserRights>, UnitOfWork, AbstractCRUDBLL<T>> create)
            where T : DomainObject, new()
        {
            // The books are used through dynamic because T is only known to be a DomainObject, so
            // Name is looked up at run time on the concrete type.
            using (UnitOfWork uow = Db.NewUow())
            {
                // A user of the main inspectorate can list and change the book.
                AbstractCRUDBLL<T> bll = create(Db.User(uow, true), uow);
                AssertListedByName(uow, bll);
                Db.Crud(bll, x => ((dynamic)x).Name = "Запись", x => ((dynamic)x).Name = "Изменено", x => ((dynamic)x).Name == "Изменено");

                var item = new T();
                ((dynamic)item).Name = "Чужая";
                // The same book, used by someone outside the main inspectorate, must refuse
                // creation with the shared message and leave Id at 0, so nothing is stored.
                var refused = create(Db.User(uow, false), uow).Save(item, ExecuteType.Create, null, null);
                Assert.Equal(OnlyMainInspectorateValidateRightItem.Message, refused.Message);
                Assert.Equal(0, item.Id);
            }
        }

        private static void AssertListedByName<T>(UnitOfWork uow, BaseBLL<T, BaseQueryParam> bll) where T : DomainObject, new()
        {
            // Яблоко is stored before Абрикос, so storing order runs opposite to name order. The
            // expected order Абрикос, Яблоко shows the list is sorted by name.
            var second = new T();
            var first = new T();
            ((dynamic)second).Name = "Яблоко";
            ((dynamic)first).Name = "Абрикос";
            Db.Add(uow, second);
            Db.Add(uow, first);
            Assert.Equal(new[] { first.Id, second.Id }, Db.Order(bll.GetAll(new BaseQueryParam()), first.Id, second.Id));
        }

        /// <summary>
        /// Each book runs the same main-inspectorate scenario through a factory that builds its BLL
        /// for a given user and context.
        /// </summary>
        [Fact]
        public void AggregateDocumentTypes() => MainInspectorateBook((u, uow) => new AggregateDocumentTypeBLL(u, uow));

        [Fact]
        public void CarSpecialNotes() => MainInspectorateBook((u, uow) => new CarSpecialNoteBLL(u, uow));

        [Fact]
        public void OwnershipDocumentTypes() => MainInspectorateBook((u, uow) => new OwnershipDocumentTypeBLL(u, uow));

        [Fact]
        public void CheckupResultsForNotes() => MainInspectorateBook((u, uow) => new CheckupResultForNoteBLL(u, uow));

        #endregion

        #region Списки

        [Fact]
        public void AggregateTypesAreLoaded()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var first = Db.Add(uow, new AggregateType());
                var second = Db.Add(uow, new AggregateType());
                var bll = new AggregateTypeBLL(Db.User(uow, false), uow);
                // Load runs before the parameterless GetAll, which is expected to return both
                // stored types in storing order.
                bll.Load();
                Assert.Equal(new[] { first.Id, second.Id }, Db.Order(bll.GetAll(), first.Id, second.Id));
            }
        }

        [Fact]
        public void CarChangeReasonsByName()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                AssertListedByName(uow, new CarChangeReasonBLL(Db.User(uow, false), uow));
            }
        }

        [Fact]
        public void DeregistrationReasonsByName()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                AssertListedByName(uow, new DeregistrationReasonBLL(Db.User(uow, false), uow));
            }
        }

        [Fact]
        public void EngineTypes()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var first = Db.Add(uow, new EngineType());
                var second = Db.Add(uow, new EngineType());
                // Engine types come from GetEngineTypes rather than GetAll and are expected in
                // storing order.
                var types = new EngineTypeBLL(Db.User(uow, false), uow).GetEngineTypes();
                Assert.Equal(new[] { first.Id, second.Id }, Db.Order(types, first.Id, second.Id));
            }
        }

        [Fact]
        public void Leasings()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var first = Db.Add(uow, new Leasing());
                var second = Db.Add(uow, new Leasing());
                var list = new LeasingBLL(Db.User(uow, false), uow).GetAll(new BaseQueryParam());
                Assert.Equal(new[] { first.Id, second.Id }, Db.Order(list, first.Id, second.Id));
            }
        }

        #endregion

        #region Лизинг

        [Fact]
        public void LeasingCompanyCrudAndDeleteRefusedWhileLeased()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var bll = new LeasingCompanyBLL(Db.User(uow, false), uow);
                // New leasing companies start active; the CRUD change switches IsActive off.
                Assert.True(bll.GetItemForCreate(new CreateParam()).IsActive);
                AssertListedByName(uow, bll);
                Db.Crud(bll, x => x.Name = "Лизинг", x => x.IsActive = false, x => !x.IsActive);

                var company = Db.Add(uow, new LeasingCompany { Name = "Занята" });
                // A leasing that points at the company blocks its deletion: the save is refused,
                // and a fresh context still finds the row.
                Db.Add(uow, new Leasing { LeasingCompany_Id = company.Id });
                var refused = bll.Save(new LeasingCompany { Id = company.Id }, ExecuteType.Delete, null, null);
                Assert.Equal("Нельзя удалить запись!", refused.Message);
                Assert.NotNull(Db.NewUow().Set<LeasingCompany>().Find(company.Id));
            }
        }

        [Fact]
        public void LeasingRemovalIsLinkedToStoredLeasing()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var leasing = Db.Add(uow, new Leasing());
                var bll = new LeasingRemovalBLL(Db.User(uow, false), uow);
                // The removal refers to a new Leasing object holding only the stored Id. The
                // Leasing_Id read back shows the removal is linked to that existing row.
                var removal = new LeasingRemoval { Leasing = new Leasing { Id = leasing.Id }, RemovalDate = DateTime.Today, RemovalReason = "Погашен" };
                Db.Saved(bll.Save(removal, ExecuteType.Create, null, null));
                Assert.Equal(leasing.Id, Db.NewUow().Set<LeasingRemoval>().Find(removal.Id).Leasing_Id);

                // An empty removal is refused, and the message names both the missing removal date
                // and the missing reason.
                var refused = bll.Save(new LeasingRemoval(), ExecuteType.Create, null, null);
                Assert.False(refused.IsSuccess);
                Assert.Contains("Дата снятия", refused.Message);
                Assert.Contains("Причина снятия", refused.Message);
            }
        }

        #endregion

        #region Компании и владельцы

        [Fact]
        public void MortgageCompanies()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var bll = new MortgageCompanyBLL(Db.User(uow, false), uow);
                AssertListedByName(uow, bll);
                // Mortgage companies are listed by name and go through CRUD with a user outside
                // the main inspectorate.
                Db.Crud(bll, x => x.Name = "Банк", x => x.Name = "Банк 2", x => x.Name == "Банк 2");
            }
        }

        [Fact]
        public void InsuranceCompaniesOfUserInspectorate()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var user = Db.User(uow, false);
                long inspectorateId = user[0].Inspector.Inspectorate.Id;
                var bll = new InsuranceCompanyBLL(user, uow);
                Assert.True(bll.GetItemForCreate(new CreateParam()).IsActive);

                var second = Db.Add(uow, new InsuranceCompany { Name = "Яр", Inspectorate_Id = inspectorateId });
                var first = Db.Add(uow, new InsuranceCompany { Name = "Альфа", Inspectorate_Id = inspectorateId });
                // A company of another inspectorate with the same name is passed to Db.Order. Its
                // absence from the result shows GetAll limits the list to the user's inspectorate.
                var foreign = Db.Add(uow, new InsuranceCompany { Name = "Альфа", Inspectorate_Id = inspectorateId + 1000 });
                var list = bll.GetAll(new BaseQueryParam());
                Assert.Equal(new[] { first.Id, second.Id }, Db.Order(list, first.Id, second.Id, foreign.Id));

                // Crud fills Inspectorate_Id, so the created company falls within the user's
                // inspectorate and appears in GetAll.
                Db.Crud(bll, x => x.Inspectorate_Id = inspectorateId, x => x.Name = "Росгосстрах", x => x.Name == "Росгосстрах");
            }
        }

        [Fact]
        public void TempRegistrationOwners()
        {
            using (UnitOfWork uow = Db.NewUow())
            {
                var bll = new TempRegistrationOwnerBLL(Db.User(uow, false), uow);
                Assert.True(bll.GetItemForCreate(new CreateParam()).IsActive);
                // New owners start active; the CRUD change switches IsActive off and checks it in
                // a fresh context.
                Db.Crud(bll, x => x.IsActive = true, x => x.IsActive = false, x => !x.IsActive);
            }
        }

        #endregion
    }
}
