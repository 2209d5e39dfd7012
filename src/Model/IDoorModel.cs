namespace Telderel.CAD.Model
{
    /// <summary>
    /// Marker interface of the door models that a drawing can be made from.
    /// </summary>
    public interface IDoorModel
    {
    }
}
