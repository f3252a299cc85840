using System;
using System.Linq.Expressions;

namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Базовый объект предметной области
    /// </summary>
    public abstract class DomainObject
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public long Id { get; set; }
    }

    /// <summary>
    /// Операция
    /// </summary>
    public class Operation : DomainObject
    {
        /// <summary>
        /// Тип операции
        /// </summary>
        public long? OperationType_Id { get; set; }

        /// <summary>
        /// Дата операции
        /// </summary>
        public DateTime? OperationDate { get; set; }
    }

    /// <summary>
    /// Имя свойства объекта
    /// </summary>
    public static class PropertyName<T>
    {
        /// <summary>
        /// Получение имени свойства из выражения
        /// </summary>
        public static string Get(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
