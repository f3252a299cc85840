/*
 * Reads region options by number, which is the option Id, and interprets their text value as a
 * flag.
 */
using System;
using IS.GTNExpert.BLL.NSI;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.NSI
{
    /// <summary>
    /// Опции региона из таблицы опций
    /// </summary>
    public class RegionOptionDAO : AbstractDAO<RegionOption>, IGetOption
    {
        public RegionOptionDAO(UnitOfWorkBase uow) : base(uow) { }

        public RegionOption Get(long number)
        {
            return GetById(number);
        }

        public bool GetOptionBoolean(long number)
        {
            RegionOption option = Get(number);
            // True only for "1" or "true" in any letter case; a missing option or any other value
            // gives false.
            return option != null && (option.ValueData == "1" || string.Equals(option.ValueData, "true", StringComparison.OrdinalIgnoreCase));
        }
    }
}
