/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace Library
{
    internal class StatusObject
    {
        public StatusObject()
        {
        }
    }
}
