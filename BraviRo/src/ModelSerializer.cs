/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace BraviRo
{
    public class ModelSerializer
    {
        public ModelSerializer()
        {
        }
    }
}
