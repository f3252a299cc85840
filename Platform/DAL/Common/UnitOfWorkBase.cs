using Microsoft.EntityFrameworkCore;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Контекст базы данных (единица работы)
    /// </summary>
    public abstract class UnitOfWorkBase : DbContext
    {
    }
}
