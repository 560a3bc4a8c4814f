namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Weather at the ballpark now; the same fields as a forecast.
    /// </summary>
    public class CurrentConditions : Forecast
    {
    }
}
