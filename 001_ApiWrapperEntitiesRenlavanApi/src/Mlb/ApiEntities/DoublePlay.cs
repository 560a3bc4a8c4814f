namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// A double play; the same shape as a stolen base, with the fielders who turned it.
    /// </summary>
    public class DoublePlay : StolenBase
    {
    }
}
