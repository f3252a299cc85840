/*
 * Shared test helpers. A static constructor points every context at a separate _tests database and
 * deletes it once per run. The methods save rows, build a user, filter list results down to chosen
 * ids, and drive a business object through create, update and delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Npgsql;
using Xunit;

namespace IS.GTNExpert.BLL.Registration.Tests
{
    /// <summary>
    /// База данных тестов (GTN_CONNECTION с суффиксом _tests, создается заново на прогон) и общие проверки
    /// </summary>
    internal static class Db
    {
        private static readonly string ConnectionString;

        /// <summary>
        /// Runs once, before the first use of Db, so the database is dropped only at the start of
        /// the run and not by each test.
        /// </summary>
        static Db()
        {
            // GTN_CONNECTION may be unset, in which case a local default is used. Either way,
            // _tests is added to the database name.
            var builder = new NpgsqlConnectionStringBuilder(Environment.GetEnvironmentVariable("GTN_CONNECTION")
                ?? "Host=localhost;Username=postgres;Password=postgres;Database=gtnexpert");
            builder.Database += "_tests";
            ConnectionString = builder.ConnectionString;
            new UnitOfWork(ConnectionString).Database.EnsureDeleted();
            new UnitOfWork(ConnectionString).Dispose();
        }

        internal static UnitOfWork NewUow()
        {
            return new UnitOfWork(ConnectionString);
        }

        internal static T Add<T>(UnitOfWork uow, T item) where T : class
        {
            // Saves at once, so the row is in the database before the BLL under test reads it.
            uow.Add(item);
            uow.SaveChanges();
            return item;
        }

        /// <summary>
        /// Пользователь главной или другой инспекции
        /// </summary>
        internal static List<UserRights> User(UnitOfWork uow, bool isMain)
        {
            // The Guid makes each user's print name unique. The inspectorate is stored together
            // with the inspector as part of the added graph.
            var inspectorate = new Inspectorate { Code = "77", Name = "Инспекция", LongPrintName = "Гостехнадзор " + Guid.NewGuid(), IsMain = isMain };
            var inspector = Add(uow, new Inspector { InitialsName = "Иванов И.И.", NumberForActOfCheckup = "12", Inspectorate = inspectorate });
            return new List<UserRights> { new UserRights { Inspector = inspector } };
        }

        internal static void Saved(ResultSave resultSave)
        {
            Assert.True(resultSave.IsSuccess, resultSave.Message);
        }

        /// <summary>
        /// Id объектов списка из числа ids в порядке списка
        /// </summary>
        internal static long[] Order(IList list, params long[] ids)
        {
            // Keeps list order and drops ids not asked for, so other rows in the shared database
            // do not matter. For example, list 5, 9, 2 with ids 2, 5 gives 5, 2.
            return list.Cast<DomainObject>().Select(x => x.Id).Where(ids.Contains).ToArray();
        }

        /// <summary>
        /// Создание, список, изменение и удаление через бизнес-логику
        /// </summary>
        internal static void Crud<T>(AbstractCRUDBLL<T> bll, Action<T> fill, Action<T> change, Func<T, bool> isChanged, ICreateParam createParam = null)
            where T : DomainObject, new()
        {
            T item = bll.GetItemForCreate(createParam ?? new CreateParam());
            fill(item);
            Saved(bll.Save(item, ExecuteType.Create, null, null));
            Assert.Single(Order(bll.GetAll(new BaseQueryParam()), item.Id));

            // A new object holding only the Id, filled again, stands for incoming data rather than
            // the tracked instance.
            var json = new T { Id = item.Id };
            fill(json);
            change(json);
            Saved(bll.Save(json, ExecuteType.Update, null, null));
            // A fresh context reads from the database, not from the objects the BLL is tracking.
            using (UnitOfWork check = NewUow())
            {
                Assert.True(isChanged(check.Set<T>().Find(item.Id)));
            }

            Saved(bll.Save(new T { Id = item.Id }, ExecuteType.Delete, null, null));
            using (UnitOfWork check = NewUow())
            {
                Assert.Null(check.Set<T>().Find(item.Id));
            }
        }
    }
}
