using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.BLL.Validate
{
    /// <summary>
    /// Право на изменение справочника есть только у пользователя главной инспекции
    /// </summary>
    public class OnlyMainInspectorateValidateRightItem
    {
        public const string Message = "Изменять справочник может только пользователь главной инспекции!";

        /// <summary>
        /// Проверка права инспекции пользователя
        /// </summary>
        public bool IsValidate(Inspectorate inspectorate)
        {
            return inspectorate != null && inspectorate.IsMain;
        }
    }
}
