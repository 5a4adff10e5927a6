/*
 * Declares a single method, SetFuncBtnState, that each implementer must provide.
 */
namespace GARNELIO.Winform
{
    interface IFunctionCtrl
    {
        void SetFuncBtnState();
    }
}
