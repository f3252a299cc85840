/*
 * Seeds a database with an inspector and one vehicle record, then uses the business classes to
 * create and list a leasing company, find that vehicle by registration plate and print its
 * electronic registration certificate. All steps share one unit of work, which the using block
 * disposes at the end. The printed page is then found on disk as the newest matching HTML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IS.GTNExpert.BLL.Registration;
using IS.GTNExpert.BLL.Registration.Print.SvrPrint;
using IS.GTNExpert.Core.Configuration;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Example
{
    /// <summary>
    /// Пример: лизинговая компания создается и выводится в списке, ТС находится по ГРЗ, печатается его электронное СВР
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Falls back to a local default connection string when GTN_CONNECTION is unset.
            string connectionString = Environment.GetEnvironmentVariable("GTN_CONNECTION")
                ?? "Host=localhost;Username=postgres;Password=postgres;Database=gtnexpert";
            using (var uow = new UnitOfWork(connectionString))
            {
                var inspector = new Inspector { InitialsName = "Иванов И.И.", Inspectorate = new Inspectorate { Code = "77", Name = "Гостехнадзор", IsMain = true } };
                uow.Add(inspector);
                uow.Add(new CarView { GrzNumber = 1234, GrzSerie = "АВ", GrzRegion = 77, CarName = "Трактор", Mark = "МТЗ-82", SvrSerie = "ВЕ", SvrNumber = 654321, PersonName = "Петров Петр Петрович", OperationDate = DateTime.Now });
                // Saves the seeded rows before any business call below runs against the same unit
                // of work.
                uow.SaveChanges();
                // Both business objects get this single-entry rights list wrapping the seeded
                // inspector.
                var userRights = new List<UserRights> { new UserRights { Inspector = inspector } };

                var companies = new LeasingCompanyBLL(userRights, uow);
                LeasingCompany company = companies.GetItemForCreate(new CreateParam());
                company.Name = "Лизинг-Центр";
                ResultSave result = companies.Save(company, ExecuteType.Create, new QueryParamDeserialize(), null);
                // Prints the failure message only when the save did not succeed.
                Console.WriteLine("Лизинговая компания сохранена: {0}", result.IsSuccess ? "да" : result.Message);
                foreach (LeasingCompany item in companies.GetAll(new BaseQueryParam()))
                {
                    Console.WriteLine("  {0} {1}, действует: {2}", item.Id, item.Name, item.IsActive);
                }

                // The plate "1234 АВ 77" combines the seeded number 1234, series АВ and region 77.
                CarView car = new CarViewBLL(userRights, uow).GetCarView("1234 АВ 77", "ГРЗ");
                Console.WriteLine("ТС по ГРЗ 1234 АВ 77: {0} {1}, СВР {2} {3}", car.CarName, car.Mark, car.SvrSerie, car.SvrNumber);

                SvrPrintManagerBLL.PrintSvrElectronic(car, null, new Tuple<DateTime?, string>[0], null, new BaseCarOperationDisplayFormSettings(), null, true);
                string folder = Environment.GetEnvironmentVariable("GTN_PRINT_FOLDER");
                // Searches GTN_PRINT_FOLDER, or the temp folder when it is blank, and takes the
                // file with the latest write time; Last throws if no file matches.
                string page = new DirectoryInfo(string.IsNullOrWhiteSpace(folder) ? Path.GetTempPath() : folder)
                    .GetFiles("PrintSRVElectronic_*.html").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
                Console.WriteLine("Электронное СВР записано: {0}", page);
            }
        }
    }
}
