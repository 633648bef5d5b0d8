/*
 * Checks that ChsLocalizer.UseChs sets active localizers for the grid, bars, document manager,
 * layout and editors that answer in Chinese.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;
using Xunit;

namespace XdCxRhDW.Tests
{
    public class LocalizerTests
    {
        [Fact]
        public void UseChs_AnswersChineseAndFallsBack()
        {
            ChsLocalizer.UseChs();
            Assert.Equal("升序排列", GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending));
            Assert.Equal("关闭", BarLocalizer.Active.GetLocalizedString(BarString.Close));
            Assert.Equal("名称", DocumentManagerLocalizer.Active.GetLocalizedString(DocumentManagerStringId.WindowManagerHeaderCaption));
            Assert.Equal("重命名", LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.menuRename));
            Assert.Equal("撤销", Localizer.Active.GetLocalizedString(StringId.inplaceEditUndo));
            Assert.Equal("(全选)", Localizer.Active.GetLocalizedString(StringId.CheckBoxSelectAll));
            // An undefined enum value prints as its digits, so "99" shows that the fallback text
            // passed through.
            Assert.Equal("99", GridLocalizer.Active.GetLocalizedString((GridStringId)99));
        }
    }
}
