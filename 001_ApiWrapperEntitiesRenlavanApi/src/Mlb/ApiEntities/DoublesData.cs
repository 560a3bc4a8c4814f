namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// A double; the same shape as a home run, with hit type and location.
    /// </summary>
    public class DoublesData : Homerun
    {
    }
}
