namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    /// <summary>
    /// Тип действия при сохранении
    /// </summary>
    public enum ExecuteType
    {
        Create,
        Update,
        Delete
    }
}
