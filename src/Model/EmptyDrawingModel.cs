/*
 * Declares an IDoorModel implementation with no fields and only an empty public constructor.
 */
namespace Telderel.CAD.Model
{
    public class EmptyDrawingModel : IDoorModel
    {
        public EmptyDrawingModel()
        {
        }
    }
}
