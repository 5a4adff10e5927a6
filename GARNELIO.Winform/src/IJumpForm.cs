using System;

namespace GARNELIO.Winform
{
    /// <summary>
    /// The type passed names the form to jump to.
    /// </summary>
    interface IJumpForm
    {
        /// <summary>
        /// 跳转事件
        /// </summary>
        event EventHandler OnJumpTo;

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="type">要跳转的类型</param>
        void JumpTo(Type type);
    }
}
