/*
 * Declares a single parameterless SwitchPage method for implementers to provide.
 */
namespace GARNELIO.Winform
{
    interface ISwitchTabPage
    {
        void SwitchPage();
    }
}
