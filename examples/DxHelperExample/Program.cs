/*
 * Shows MsgBoxHelper in use: asks for confirmation, reports the answer with an info or warning
 * box, then always shows an error box.
 */
using DxHelper;

namespace DxHelperExample
{
    /// <summary>
    /// MsgBoxHelper 示例
    /// </summary>
    static class Program
    {
        static void Main()
        {
            if (MsgBoxHelper.ShowConfirm("是否继续?"))
                MsgBoxHelper.ShowInfo("已继续");
            else
                MsgBoxHelper.ShowWarning("已取消");
            MsgBoxHelper.ShowError("示例错误");
        }
    }
}
