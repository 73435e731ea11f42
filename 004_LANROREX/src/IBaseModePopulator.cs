namespace LANROREX
{
    /// <summary>
    /// What every mode populator is; IApiModePopulator adds the API-device operations.
    /// </summary>
    public interface IBaseModePopulator
    {
    }
}
