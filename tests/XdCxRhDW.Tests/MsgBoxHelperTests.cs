/*
 * Tests MsgBoxHelper.ShowConfirm without a user: a WinForms timer keeps ticking while the dialog's
 * modal loop pumps messages, finds the open form titled 确认, and answers it.
 */
using DxHelper;
using System.Windows.Forms;
using Xunit;

namespace XdCxRhDW.Tests
{
    public class MsgBoxHelperTests
    {
        /// <summary>
        /// 用定时器找到标题为 caption 的对话框并以 answer 关闭它
        /// </summary>
        static bool Confirm(DialogResult answer, out bool found)
        {
            bool seen = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == "确认")
                    {
                        seen = true;
                        timer.Stop();
                        // Setting DialogResult on a modal form ends it, so ShowConfirm returns.
                        // Yes must map to true and No to false.
                        f.DialogResult = answer;
                        break;
                    }
                }
            };
            timer.Start();
            bool result = MsgBoxHelper.ShowConfirm("是否继续?");
            timer.Dispose();
            // found lets the test tell a real answer apart from a dialog that never appeared.
            found = seen;
            return result;
        }

        [Fact]
        public void ShowConfirm_TellsYesFromNo()
        {
            Assert.True(Confirm(DialogResult.Yes, out bool found));
            Assert.True(found);
            Assert.False(Confirm(DialogResult.No, out found));
            Assert.True(found);
        }
    }
}
