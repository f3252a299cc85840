/*
 * Tests the checkup act and electronic SVR print methods by their written output. Print points
 * GTN_PRINT_FOLDER at a new temporary folder, runs the print call, expects exactly one file there
 * and returns its text. The tests search that text for expected fragments built from in-memory
 * objects, without a database.
 */
using System;
using System.IO;
using IS.GTNExpert.BLL.Registration.Print.CheckupPrint;
using IS.GTNExpert.BLL.Registration.Print.SvrPrint;
using IS.GTNExpert.Core.Configuration;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.Platform.Core.Data;
using Xunit;

namespace IS.GTNExpert.BLL.Registration.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Печать в отдельную папку и чтение записанной страницы
        /// </summary>
        private static string Print(Action print)
        {
            string folder = Path.Combine(Path.GetTempPath(), "gtn_print_" + Guid.NewGuid().ToString("N"));
            // The variable is process-wide and is set before each print, so every call writes into
            // its own empty folder.
            Environment.SetEnvironmentVariable("GTN_PRINT_FOLDER", folder);
            print();
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder)));
        }

        [Fact]
        public void ActOfCheckupOneCar()
        {
            var inspectorate = new Inspectorate { Code = "77", Name = "Гостехнадзор г. Москвы" };
            var inspector = new Inspector { InitialsName = "Иванов И.И.", NumberForActOfCheckup = "12" };
            var carView = new CarView { CheckupNumberOfAct = "15", GrzSerie = "АВ", GrzNumber = 12, GrzRegion = 7, CarName = "Трактор", WorkNumber = "808", VIN = "X9F", TransmissionNumber = "К-1" };
            var owner = new PersonView { Name = "Петров Петр Петрович", FullIdentituDocument = "Паспорт 4500 123456 выдан ОВД Тверского района", Address = "г. Москва, ул. Ленина, д. 1" };

            string page = Print(() => CheckupPrintManagerBLL.PrintCheckupOneCarOperationNew("Регистрация", carView, owner, CheckupResultConsts.NoDocuments, null, inspectorate, inspector, true));
            // The expected values show the formatting. The act number 77/12/000015 comes from
            // inspectorate code 77, inspector number 12 and act 15 padded to six digits. GRZ 0012
            // АВ 07 comes from number 12 and region 7, and the address is printed without its
            // commas.
            foreach (string text in new[] { "77/12/000015", "0012 АВ 07", "Трактор", "808, X9F", ">НЕТ<", " КПП: К-1", "Петров Петр Петрович", "Паспорт 4500 123456", "выдан ОВД Тверского района", "г. Москва ул. Ленина д. 1", "Регистрация", "Иванов И.И." })
            {
                Assert.Contains(text, page);
            }

            // Marked cells are matched as raw HTML. With NoDocuments and true, rows 1 and 4 are
            // marked and row 2 is not.
            Assert.Contains("<td class=\"x\">X</td><td>1 ", page);
            Assert.Contains("<td class=\"x\"></td><td>2 ", page);
            Assert.Contains("<td class=\"x\">X</td><td>4 ", page);

            // For this owner with PersonGroup_Id 2 and a representative, the page is expected to
            // show the representative and the authority document, numbered as номер 5.
            var company = new PersonView { PersonGroup_Id = 2, Name = "ООО Агро", EmpoweredFullName = "Сидоров С.С.", EmpoweredAuthorityDocumentType = "Доверенность", EmpoweredAuthorityDocumentNumber = "5" };
            page = Print(() => CheckupPrintManagerBLL.PrintCheckupOneCarOperationNew(null, carView, company, CheckupResultConsts.EngineTrouble, "АА 000001", inspectorate, inspector, false));
            foreach (string text in new[] { "АА 000001", "Сидоров С.С.", "ООО Агро", "Доверенность", "номер 5" })
            {
                Assert.Contains(text, page);
            }

            // With EngineTrouble and false, row 4 is left unmarked.
            Assert.Contains("<td class=\"x\"></td><td>4 ", page);
        }

        [Fact]
        public void ElectronicSvr()
        {
            var item = new CarView
            {
                Id = 3, SvrSerie = "ВЕ", SvrNumber = 654321, CarName = "Трактор", PersonGroup_Id = 2, Mass = 3000,
                PersonName = "Общество с ограниченной ответственностью СТК", CurrentPsm = "ТС 123456", PsmIssueDate = new DateTime(2020, 2, 1),
                OperationDate = new DateTime(2023, 4, 5), RegistrationDate = new DateTime(2023, 4, 5), RegistrationEndDate = new DateTime(2024, 4, 5)
            };
            var parent = new CarOperation { GrzSerie = "АВ", GrzNumber = 12, GrzCode = 7 };
            // All three settings are switched on, so the fragments below are the output these
            // flags select.
            var settings = new BaseCarOperationDisplayFormSettings();
            settings.PrintSvrWithOtherEmptyNumber.IsUsed = true;
            settings.PrintSvrWithTwoLineOwner.IsUsed = true;
            settings.PrintSvrWithDatePSM.IsUsed = true;
            // The null second aggregate is passed as is; only the first one's date and text are
            // searched for.
            var aggregates = new[] { Tuple.Create((DateTime?)new DateTime(2023, 1, 2), "Двигатель 5"), null };
            var psmSvr = new System.Collections.Generic.List<PsmSvr> { new PsmSvr { OperationId = 1, OperationDate = new DateTime(2020, 1, 1), SvrSerie = "ВН", SvrNumber = 111 } };

            string page = Print(() => SvrPrintManagerBLL.PrintSvrElectronic(item, parent, aggregates, new[] { true, false, false }, settings, psmSvr, false));
            // The owner name is split over two lines with <br/>. The PSM line adds its issue date
            // and the earlier SVR ВН 111 from psmSvr. The period runs from RegistrationDate to
            // RegistrationEndDate.
            foreach (string text in new[] { "ВЕ", "654321", "0012 АВ 07", ">Общество с ограниченной<br/>ответственностью СТК<", ">ПСМ ТС 123456 01.02.2020 ,СВР<br/>ВН 111<",
                ">Отсутствует<", "05.04.23", "02.01.2023", "Двигатель 5", "Период регистрации 05.04.2023 - 05.04.2024", "МАССА, КГ 3000;" })
            {
                Assert.Contains(text, page);
            }

            // With mass removed and power and length set, the second print is expected to list
            // power and length joined by <br/>.
            item.Mass = null;
            item.EnginePowerKWRounded = 55;
            item.Length = 4000;
            page = Print(() => SvrPrintManagerBLL.PrintSvrElectronic(item, parent, aggregates, new[] { false, true, true }, settings, psmSvr, false));
            Assert.Contains("МОЩНОСТЬ, КВТ 55;<br/>ДЛИНА, ММ 4000;", page);
        }
    }
}
