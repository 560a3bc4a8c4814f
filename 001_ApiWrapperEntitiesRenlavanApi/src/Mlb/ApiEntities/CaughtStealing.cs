namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// A caught-stealing play; the same shape as a stolen base.
    /// </summary>
    public class CaughtStealing : StolenBase
    {
    }
}
