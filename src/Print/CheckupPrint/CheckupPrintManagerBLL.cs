/*
 * Fills the HTML template for a single-vehicle checkup act from a car view, a person view, the
 * inspectorate and the inspector, then marks result cells. The one method opens an application
 * object and a document through PrintHtmlHelper and writes named template fields in document
 * order. It then crosses cells 1 to 4 except the one tied to the checkup result and releases the
 * application. Every field write shares the oDoc and oApp pair, and any exception is wrapped in
 * one with a fixed message.
 */
using System;
using System.Collections.Generic;

using IS.GTNExpert.BLL.NSI.Print.Helper;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.BLL.Common.PrintHelper;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.BLL.Common.Parsers;
using IS.GTNExpert.Platform.Core.Data.Domain.Registration;

namespace IS.GTNExpert.BLL.Registration.Print.CheckupPrint
{
    public class CheckupPrintManagerBLL
    {
        // "Акт ТО одного ТС (нового образца)"
        public static void PrintCheckupOneCarOperationNew(string reasonNote, CarView carView, PersonView person, long? checkupResultId, string specialDocumentSerieNumber, Platform.Core.Data.Inspectorate inspectorate, Platform.Core.Data.Inspector inspector, bool isRemoveCommas)
        {
            try
            {
                // oApp is passed by ref to GetDoc, so the call may replace it. Every later
                // SetTemplate, SetCellCross and ReleaseWord call uses the value it holds
                // afterwards.
                object oApp = PrintHtmlHelper.OpenWorkbook();
                object oDoc = PrintHtmlHelper.GetDoc(PrintTypeConsts.PrintActOfCheckupOneCarNewHtml, ref oApp);

                // This stays null when the car view has no act number. The ActNumber field below
                // uses specialDocumentSerieNumber first and falls back to this value.
                string checkupNumberOfAct = null;

                if (carView.CheckupNumberOfAct != null)
                {
                    int parsedCheckupNumberOfAct;
                    // A numeric act number is rebuilt as inspectorate code, inspector act number
                    // and six zero-padded digits; for example, code 12, inspector number 3 and
                    // "45" give "12/3/000045". Text that does not parse as an int is printed
                    // unchanged.
                    if (int.TryParse(carView.CheckupNumberOfAct, out parsedCheckupNumberOfAct))
                    {
                        checkupNumberOfAct = string.Format("{0}/{1}/{2:000000}", inspectorate.Code,inspector.NumberForActOfCheckup, parsedCheckupNumberOfAct);
                    }
                    else
                    {
                        checkupNumberOfAct = carView.CheckupNumberOfAct;
                    }

                }



                //верхняя часть документа
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "ActNumber", specialDocumentSerieNumber ?? checkupNumberOfAct);//номер акта
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "InspectorateName", inspectorate.Name);
                // Day, month and year come from the local date at print time, not from the
                // operation. The MMMM format prints the full month name in the current culture.
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "DayTO", DateTime.Today.Day.ToString());
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "MonthTO",
                    string.Format("{0:MMMM}", DateTime.Today));
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "YearTO", DateTime.Today.Year.ToString());

                //транспорт
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "GrzSerie", carView.GrzSerie);
                // Numeric values are zero-padded: a plate number 7 prints as 0007 and a region 5
                // as 05.
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "GrzNumber",
                    string.Format("{0:0000}", carView.GrzNumber));
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "GrzRegion",
                    string.Format("{0:00}", carView.GrzRegion));
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "CarNameMark", carView.CarName);
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "CarNameMark2", carView.Mark);
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "IssueYear", string.Format("{0}", carView.IssueYear));

                // Builds the work number and VIN field from the checked work number, unless it
                // equals CarValidate.EmptyNumber, followed by the VIN. A comma joins them only
                // when both are non-empty: "123" and "ABC" give "123, ABC", while no work number
                // gives just the VIN.
                var workNumberVIN = string.Empty;
                if (CarValidate.CheckAggregateNumber(carView.WorkNumber) != CarValidate.EmptyNumber)
                {
                    workNumberVIN +=
                        CarValidate.CheckAggregateNumber(carView.WorkNumber);
                }

                workNumberVIN += !string.IsNullOrEmpty(workNumberVIN) && !string.IsNullOrEmpty(carView.VIN)
                    ? ", " + carView.VIN
                    : carView.VIN;

                PrintHtmlHelper.SetTemplate(oDoc, oApp, "WorkNumberVIN", workNumberVIN);
                // An engine number that equals CarValidate.EmptyNumber after checking prints a
                // fixed placeholder word instead.
                if (CarValidate.CheckAggregateNumber(carView.EngineNumber) != CarValidate.EmptyNumber)
                {
                   
                        PrintHtmlHelper.SetTemplate(oDoc, oApp, "EngineNumber",
                         CarValidate.CheckAggregateNumber(carView.EngineNumber));
                   
                }
                else
                {
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EngineNumber", "НЕТ");
                }

                // Each part is added only when its number field is not null, but the printed value
                // is the matching Text property. With all three null the field gets an empty
                // string.
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "OtherNumber", (carView.TransmissionNumber != null ? " КПП: " + carView.TransmissionNumberText : "")
                    + (carView.MainAxleNumber !=null ? " Осн. мост: " + carView.MainAxleNumberText : "")
                    + (carView.OtherAxleNumbers != null ? " Доп. мост: " + carView.OtherAxleNumbersText : ""));

                //собственник
                if (person.PersonGroup_Id == 2L)
                {
                    // In this branch, where PersonGroup_Id is 2, the empowered person fills the
                    // owner fields. The identity text is the document, then an issued-by clause
                    // when the issuing body is non-empty, then the issue date as dd.MM.yyyy when
                    // it has a value.
                    var empoweredPerson = person.EmpoweredIdentityDocument
                                         + (!string.IsNullOrEmpty(person.EmpoweredIdentityDocumentIssued)
                                             ? ", выдан " + person.EmpoweredIdentityDocumentIssued
                                             : string.Empty)
                                         + (person.EmpoweredIdentityDocumentIssueDate.HasValue
                                             ? string.Format(" {0:dd.MM.yyyy}",
                                                 person.EmpoweredIdentityDocumentIssueDate)
                                             : string.Empty);

                    // Document texts are split across paired fields, such as IdentityDocument and
                    // IdentityDocument2, by GetFirstTillWhitespace and GetRestFromWhitespace. Each
                    // helper is called twice with the same arguments, and an empty part prints as
                    // a single space.
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "PersonName", person.EmpoweredFullName);
                    //В переменную передавать ТОЛЬКО ТО, ЧТО НАПИСАНО В РАЗДЕЛЕ В СКОБКАХ:
                    //1.4.     Документ, удостоверяющий личность     (паспорт гражданина РФ, водительское удостоверение,  паспорт транспортного средства) 
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "IdentityDocument",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetFirstTillWhitespace(empoweredPerson, 20))
                            ? ReportPrintHelper.GetFirstTillWhitespace(empoweredPerson, 20)
                            : " ");

                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "IdentityDocument2",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetRestFromWhitespace(empoweredPerson, 20, 0))
                            ? ReportPrintHelper.GetRestFromWhitespace(empoweredPerson, 20, 0)
                            : " ");


                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetFirstTillWhitespace(person.IdentityDocument, 20)) ? ReportPrintHelper.GetFirstTillWhitespace(person.IdentityDocument, 20) : " ");

                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument2",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetRestFromWhitespace(person.IdentityDocument, 20, 0)) ? ReportPrintHelper.GetRestFromWhitespace(person.IdentityDocument, 20, 0) : " ");

                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument", person.EmpoweredAuthorityDocumentType);

                    // Null begin or end dates interpolate as empty strings, so the number and the
                    // surrounding words still print.
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument2",
                        $"номер {person.EmpoweredAuthorityDocumentNumber}, c {$"{person.EmpoweredAuthorityDocumentBeginDate:dd.MM.yyyy}"} по {$"{person.EmpoweredAuthorityDocumentEndDate:dd.MM.yyyy}"}"
                        );
                }
                else
                {
                    // For other person groups, the person's own name and full identity document
                    // are printed, and the empowered document fields get a dash and a blank.
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "PersonName", person.Name);
                    //В переменную передавать ТОЛЬКО ТО, ЧТО НАПИСАНО В РАЗДЕЛЕ В СКОБКАХ:
                    //1.4.     Документ, удостоверяющий личность     (паспорт гражданина РФ, водительское удостоверение,  паспорт транспортного средства) 
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "IdentityDocument",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetFirstTillWhitespace(person.FullIdentituDocument, 20))
                            ? ReportPrintHelper.GetFirstTillWhitespace(person.FullIdentituDocument, 20)
                            : " ");
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "IdentityDocument2",
                        !string.IsNullOrEmpty(ReportPrintHelper.GetRestFromWhitespace(person.FullIdentituDocument, 20, 0))
                            ? ReportPrintHelper.GetRestFromWhitespace(person.FullIdentituDocument, 20, 0)
                            : " ");
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument", "-");
                    PrintHtmlHelper.SetTemplate(oDoc, oApp, "EmpoweredDocument2", " ");
                }

                //1.5.     Фамилия, имя и отчество  
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "PersonFullName", person.Name);
                //1.6.     Адрес  
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "PersonAddress", 
                    StringParserAdapter.RemoveCommas(person.Address, isRemoveCommas));

                //Причина
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "Reason", reasonNote);

                //Инспектор
                PrintHtmlHelper.SetTemplate(oDoc, oApp, "INSPECTOR", inspector.InitialsName);

                // Indices 1 to 4 go to SetCellCross. The index matching checkupResultId is removed
                // and the rest are crossed. With NoDocuments the list becomes 1, 3, 4, and any of
                // the six fault constants removes 4. A null or unlisted id matches nothing, so all
                // four are crossed.
                var list = new List<int> { 1, 2, 3, 4 };
                if (checkupResultId == CheckupResultConsts.NoGostax) list.Remove(1);
                else if (checkupResultId == CheckupResultConsts.NoDocuments) list.Remove(2);
                else if (checkupResultId == CheckupResultConsts.BadInfo) list.Remove(3);
                else if (checkupResultId == CheckupResultConsts.FailureOfTheSteering
                         || checkupResultId == CheckupResultConsts.EngineTrouble
                         || checkupResultId == CheckupResultConsts.TroubleWithLightingDevice
                         || checkupResultId == CheckupResultConsts.TroubleWithWeelssOrTrack
                         || checkupResultId == CheckupResultConsts.NotOffered
                         || checkupResultId == CheckupResultConsts.OtherTrouble) list.Remove(4);

                foreach (var idx in list)
                {
                    PrintHtmlHelper.SetCellCross(oApp, null, idx);
                }

                // Releases the application object once all fields and crosses are set.
                PrintHtmlHelper.ReleaseWord(oApp);
            }
            catch (Exception e)
            {
                // Any failure, from opening the template through the release, is rethrown with a
                // fixed act-printing message and the original as the inner exception.
                throw new Exception("Ошибка при печати акта ТО.", e);
            }
        }
    }
}
