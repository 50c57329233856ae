/*
 * Declares a two-method contract for objects that can be switched on and off.
 */
namespace LANVOLIX.Logic
{
    public interface ISwitcheble
    {
        void Activate();
        void Deactivate();
    }
}
