/*
 * Fills the named placeholders of the electronic СВР print template from a CarView record and then
 * releases the document. The single static method opens a workbook, gets the document for
 * PrintTypeConsts.PrintSRVElectronic, and calls PrintHtmlHelper.SetTemplate once per placeholder.
 * Plate and PSM fields fall back to the parent CarOperation when the item's own values are
 * missing. The display settings decide whether blank numbers print as a word, whether PSM dates
 * are shown and how a long owner name is split. Any exception is rethrown wrapped, with the
 * original as its inner exception.
 */
using IS.GTNExpert.BLL.Common.PrintHelper;
using IS.GTNExpert.Core.Configuration;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.Core.Data.Helper;
using IS.GTNExpert.Platform.Core.Data.Domain.Registration;
using IS.GTNExpert.Platform.DAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.GTNExpert.BLL.Registration.Print.SvrPrint
{
    public class SvrPrintManagerBLL
    {
        /// <summary>
        /// Печать электронного СВР
        /// </summary>
        public static void PrintSvrElectronic(CarView item, CarOperation parent, Tuple<DateTime?, string>[] aggregateGroup, bool[] masParametrs, BaseCarOperationDisplayFormSettings printSettings, List<PsmSvr> allPsmSvr, bool isShortReasonIssueInPrintSVR)
        {
            try
            {
                // создаем документ
                var oExcel = PrintHtmlHelper.OpenWorkbook();
                // GetDoc takes oExcel by ref, so it may replace the workbook reference; every
                // later call uses the value it leaves.
                var oDoc = PrintHtmlHelper.GetDoc(PrintTypeConsts.PrintSRVElectronic, ref oExcel);

                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "SERIA", item.SvrSerie);
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "NUMBER", item.SvrNumber == null ? null : item.SvrNumber.ToString());
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "CATEGORY", item.Category);
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "CAR_NAME", item.CarName);
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "GOSNUM_TUPE", item.SubtypeType);

                // The item's region wins and the parent's is used only when it is null; padding
                // gives two digits, so 7 prints as "07".
                var grzRegion = item.GrzRegion ?? parent?.GrzCode;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "CODE_REGION", grzRegion == null ? null : grzRegion.ToString().PadLeft(2, '0'));
                // Unlike the numeric fields, which fall back only on null, the text serie also
                // falls back when it is blank or whitespace.
                var grzSerie = !string.IsNullOrWhiteSpace(item.GrzSerie) ? item.GrzSerie : parent?.GrzSerie;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "GOS_SERIA", grzSerie);
                var grzNumber = item.GrzNumber ?? parent?.GrzNumber;
                // Padded to four digits, so 12 prints as "0012".
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "GOSNUM", grzNumber == null ? null : grzNumber.ToString().PadLeft(4, '0'));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "MARK", item.Mark);
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "OUTPUT_YEAR", item.IssueYear == null ? null : item.IssueYear.ToString());
                var empty = "Отсутствует";
                // The blank test uses the raw WorkNumber, but the printed value is WorkNumberText;
                // with the setting off, WorkNumberText is printed even when it is empty.
                var workNumber = printSettings.PrintSvrWithOtherEmptyNumber.IsUsed && string.IsNullOrWhiteSpace(item.WorkNumber) ? empty : item.WorkNumberText;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "ZAVOD_NUM", workNumber);
                var engineNumber = printSettings.PrintSvrWithOtherEmptyNumber.IsUsed && string.IsNullOrWhiteSpace(item.EngineNumber) ? empty : item.EngineNumberText;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "ENGINE_NUM", engineNumber);
                var transmissionNumber = printSettings.PrintSvrWithOtherEmptyNumber.IsUsed && string.IsNullOrWhiteSpace(item.TransmissionNumber) ? empty : item.TransmissionNumberText;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "KPP_NUM", transmissionNumber);
                // Axle text already carries CarValidate.EmptyNumber markers for missing numbers;
                // with the setting on, each marker becomes the same word.
                var axleNumbers = printSettings.PrintSvrWithOtherEmptyNumber.IsUsed ? item.AllAxleNumbersText.Replace(CarValidate.EmptyNumber, empty) : item.AllAxleNumbersText;
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "MOST1", axleNumbers);
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "COLOR", item.Color);
                // The first owner line holds up to 42 characters by default.
                int maxLength = 42;
                // Only for PersonGroup_Id 2 with a name of 43 to 46 characters is the limit
                // lowered to length minus 10, so a 45-character name breaks at 35. Names of 47 or
                // more keep 42.
                if (printSettings.PrintSvrWithTwoLineOwner.IsUsed && item.PersonGroup_Id == 2 && item.PersonName.Length > 42)
                {
                    if (item.PersonName.Length < 47)
                    {
                        maxLength = item.PersonName.Length - 10;
                    }
                }
                // OWNER and OWNER1 get the same maxLength, so the two lines split the name at the
                // same point.
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "OWNER", ReportParsingStringHelper.GetFirstTillWhitespace(item.PersonName, maxLength));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "OWNER1", ReportParsingStringHelper.GetRestFromWhitespace(item.PersonName, maxLength, 0));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "ADRESS", item.PersonAddress);
                string tpSerNum;
                // A CurrentPsm value is printed as it stands; otherwise serie and number are
                // assembled with the parent fallback.
                if (!string.IsNullOrWhiteSpace(item.CurrentPsm))
                {
                    if (printSettings.PrintSvrWithDatePSM.IsUsed && item.PsmIssueDate != null)
                    {
                        tpSerNum = "ПСМ " + item.CurrentPsm + " " + $"{item.PsmIssueDate:dd.MM.yyyy}";
                    }
                    else
                    {
                        tpSerNum = "ПСМ " + item.CurrentPsm;
                    }

                }
                else
                {
                    var psmSerie = !string.IsNullOrWhiteSpace(item.PsmSerie) ? item.PsmSerie : parent?.PsmSerie;
                    var psmNumberTmp = item.PsmNumber ?? parent?.PsmNumber;
                    // Padded to six digits, so 4521 prints as "004521".
                    var psmNumber = psmNumberTmp == null ? null : psmNumberTmp.ToString().PadLeft(6, '0');
                    var psmIssueDate = item.PsmIssueDate ?? parent?.PsmIssueDate;
                    if (printSettings.PrintSvrWithDatePSM.IsUsed && psmIssueDate != null)
                    {
                        tpSerNum = "ПСМ " + psmSerie + " " + psmNumber + " " + $"{psmIssueDate:dd.MM.yyyy}";
                    }
                    else
                    {
                        tpSerNum = "ПСМ " + psmSerie + " " + psmNumber;
                    }
                }


                // With the short-reason flag set, the PSM text is printed without the previous СВР
                // and ownership document.
                if (!isShortReasonIssueInPrintSVR)
                {
                    bool isDiscardSvr = !string.IsNullOrWhiteSpace(item.DiscardSvrSerie) && item.DiscardSvrNumber != null;
                    // LastOrDefault takes the last match in list order, so the order of allPsmSvr
                    // decides which earlier entry is used; a null list gives no match.
                    var lastSvr = allPsmSvr?.Where(e => e.OperationDate < item.OperationDate && e.OperationId != item.Id && !string.IsNullOrWhiteSpace(e.SvrSerie) && e.SvrNumber != null).LastOrDefault();
                    if (lastSvr != null)
                    {
                        // An earlier СВР found in the history takes priority over the discarded
                        // СВР fields on the item.
                        tpSerNum += " ," + "СВР " + string.Format("{0} {1}", lastSvr.SvrSerie, lastSvr.SvrNumber);
                    }
                    else if (isDiscardSvr)
                    {
                        tpSerNum += " ," + "СВР " + string.Format("{0} {1}", item.DiscardSvrSerie, item.DiscardSvrNumber);
                    }
                    // A document made only of commas and spaces counts as empty and is not
                    // appended.
                    if (item.OwnershipDocument != null && (!string.IsNullOrWhiteSpace(item.OwnershipDocument.Replace(",", " "))))
                    {
                        tpSerNum += string.Format(",{0}", item.OwnershipDocument);
                    }
                }

                // The combined text is split at 29 characters across TP_SER_NUM and TP_SER_NUM1,
                // with the same limit for both halves.
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "TP_SER_NUM", ReportParsingStringHelper.GetFirstTillWhitespace(tpSerNum, 29));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "TP_SER_NUM1", ReportParsingStringHelper.GetRestFromWhitespace(tpSerNum, 29, 0));

                // OperationDate must have a value, otherwise .Value throws and the outer catch
                // wraps it. The year keeps two digits, so a year ending in 05 prints "05".
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "YEAR", (item.OperationDate.Value.Year % 100).ToString().PadLeft(2, '0'));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "MONTH", item.OperationDate.Value.Month.ToString().PadLeft(2, '0'));
                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "DAY", (item.OperationDate.Value.Day).ToString().PadLeft(2, '0'));
                // Each element fills a numbered pair of placeholders, DATE0 with NAME_NUM_AGREGAT0
                // and so on; a null element clears both.
                for (int i = 0; i < aggregateGroup.Length; i++)
                {
                    if (aggregateGroup[i] != null)
                    {
                        PrintHtmlHelper.SetTemplate(oDoc, oExcel, "DATE" + i.ToString(), $"{aggregateGroup[i].Item1:dd.MM.yyyy}");
                        PrintHtmlHelper.SetTemplate(oDoc, oExcel, "NAME_NUM_AGREGAT" + i.ToString(), aggregateGroup[i].Item2);
                    }
                    else
                    {
                        PrintHtmlHelper.SetTemplate(oDoc, oExcel, "DATE" + i.ToString(), string.Empty);
                        PrintHtmlHelper.SetTemplate(oDoc, oExcel, "NAME_NUM_AGREGAT" + i.ToString(), string.Empty);
                    }
                }
                // The note is built as mass, then power, then dimensions. A non-null masParametrs
                // needs at least three elements.
                string note = string.Empty;
                if (masParametrs != null)
                {
                    if (masParametrs[0])
                    {
                        note = item.Mass != null ? "МАССА, КГ " + item.Mass.ToString() + ";" + Environment.NewLine : string.Empty;
                    }
                    if (masParametrs[1])
                    {
                        note += item.EnginePowerKWRounded != null ? "МОЩНОСТЬ, КВТ " + item.EnginePowerKWRounded.ToString() + ";" + Environment.NewLine : string.Empty;
                    }
                    if (masParametrs[2])
                    {
                        // Each present dimension adds a labelled "; "-terminated part, and a line
                        // break follows only if at least one is present.
                        note += string.Format("{0}{1}{2}" + (item.Length != null || item.Width != null || item.Height != null ? Environment.NewLine : string.Empty), (item.Length != null ? "ДЛИНА, ММ " + item.Length.ToString() + "; " : string.Empty),
                                                                     (item.Width != null ? "ШИРИНА, ММ " + item.Width.ToString() + "; " : string.Empty),
                                                                     (item.Height != null ? "ВЫСОТА, ММ " + item.Height.ToString() + ";" : string.Empty));
                    }

                }
                if (!string.IsNullOrWhiteSpace(item.SvrNotes))
                {
                    // When the note already ends with a line break, the extra break leaves a blank
                    // line before SvrNotes.
                    note = !string.IsNullOrWhiteSpace(note) ? note + Environment.NewLine + item.SvrNotes : item.SvrNotes;
                }
                if (item.RegistrationEndDate != null)
                {
                    // The period goes on top and only when an end date exists; a null
                    // RegistrationDate leaves its start blank.
                    note = string.Format("Период регистрации {0:dd.MM.yyyy} - {1:dd.MM.yyyy}", item.RegistrationDate, item.RegistrationEndDate) + Environment.NewLine + note;
                }

                PrintHtmlHelper.SetTemplate(oDoc, oExcel, "NOTE", note);

                // Releases the workbook once every placeholder has been filled.
                PrintHtmlHelper.ReleaseWord(oExcel);
            }
            catch (Exception e)
            {
                // The caller sees one exception type, with the original failure kept as
                // InnerException.
                throw new Exception("Ошибка при печати Электронного СВР.", e);
            }
        }
    }
}
