namespace SportsDataInterface.Domain
{
    /// <summary>
    /// Defines a base data model. This is an abstract class.
    /// </summary>
    public abstract class BaseDataModel : BindableBase
    {
    }
}
