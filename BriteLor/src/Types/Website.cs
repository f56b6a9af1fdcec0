/*
 * Internal type with no state or behaviour beyond a parameterless constructor.
 */
namespace BriteLor.Types
{
    internal class Website
    {
        public Website()
        {
        }
    }
}
