/*
 * Declares three parameterless actions, Save, Quit and Find, for implementers to provide.
 */
namespace GARNELIO.Winform
{
    interface IShortKeyUsable
    {
        void Save();

        void Quit();

        void Find();
    }
}
