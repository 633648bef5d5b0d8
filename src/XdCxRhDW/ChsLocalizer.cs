/*
 * Switches the text of DevExpress WinForms controls to Simplified Chinese. UseChs installs one
 * subclass each for the grid, bar, document manager, layout and editor localizers as the Active
 * instances, and adds a QueryLocalizedString handler for one further string. Each subclass
 * overrides GetLocalizedString with a switch that returns fixed Chinese text for selected IDs and
 * hands every other ID to its base class, so uncovered strings keep the library's own text. Active
 * is set through the type names, so it is static and shared by the whole application.
 */
using DevExpress.Utils.Localization;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;

namespace XdCxRhDW
{
    /// <summary>
    /// 本地化控件文本为中文简体
    /// </summary>
    static class ChsLocalizer
    {
        /// <summary>
        /// Sets all five Active localizers, then subscribes the handler. Each further call adds the
        /// same handler to the static event again.
        /// </summary>
        public static void UseChs()
        {
            GridLocalizer.Active = new ChsGridLocalizer();
            BarLocalizer.Active = new ChsBarLocalizer();
            DocumentManagerLocalizer.Active = new ChsDocumentManagerLocalizer();
            LayoutLocalizer.Active = new ChsLayoutLocalizer();
            Localizer.Active = new ChsControlLocalizer();

            DevExpress.Utils.Localization.XtraLocalizer.QueryLocalizedString += XtraLocalizer_QueryLocalizedString;
        }

        /// <summary>
        /// Acts only on editor StringId values, and among those only on CheckBoxSelectAll. For
        /// every other lookup it leaves e.Value as it arrived.
        /// </summary>
        private static void XtraLocalizer_QueryLocalizedString(object sender, DevExpress.Utils.Localization.XtraLocalizer.QueryLocalizedStringEventArgs e)
        {
            // StringID is typed as object, so its enum type is checked before the cast; a boxed ID
            // from another enum would throw on the cast.
            if (e.StringIDType == typeof(DevExpress.XtraEditors.Controls.StringId))
            {
                DevExpress.XtraEditors.Controls.StringId id = (DevExpress.XtraEditors.Controls.StringId)e.StringID;
                switch (id)
                {
                    case DevExpress.XtraEditors.Controls.StringId.CheckBoxSelectAll:
                        e.Value = "(全选)";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 自定义Control的本地化语言管理类
    /// </summary>
    class ChsControlLocalizer : Localizer
    {
        /// <summary>
        /// Covers the in-place editor context menu, the Yes/No/OK/Cancel captions, the find box
        /// prompt, and a few ribbon and preview captions. Every other StringId goes to the base
        /// Localizer.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.inplaceEditUndo:
                    return "撤销";
                case StringId.inplaceEditCut:
                    return "剪切";
                case StringId.inplaceEditCopy:
                    return "复制";
                case StringId.inplaceEditPaste:
                    return "粘贴";
                case StringId.inplaceEditDelete:
                    return "删除";
                case StringId.inplaceEditSelectAll:
                    return "全选";
                case StringId.InplaceEditYesBtnCaption:
                    return "是";
                case StringId.InplaceEditNoBtnCaption:
                    return "否";
                case StringId.InplaceEditOkBtnCaption:
                    return "确定";
                case StringId.InplaceEditCancelBtnCaption:
                    return "取消";
                case StringId.RichTextUrlRetryConnect:
                    return "重试";
                // The {0} and {1} placeholders must stay in any new wording, because this ID
                // supplies a format string rather than plain text.
                case StringId.NavigatorTextStringFormat:
                    return "Record {0} of {1}";
                case StringId.PopupFindControlType_FilterBox_NullValuePrompt:
                    return "输入搜索文本...";
                case StringId.PreviewTab_ClosePane:
                    return "关闭选项卡";
                case StringId.Ribbon_ShowCustomizationFormCaption:
                    return "确定";
                case StringId.Ribbon_ShowPopupFormCancelCaption:
                    return "取消";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// 自定义Grid的语言本地化管理类
    /// </summary>
    class ChsGridLocalizer : GridLocalizer
    {
        /// <summary>
        /// Covers the column header menu, the group panel menu, the find panel captions, the format
        /// dialog buttons and the filter window captions. Unlisted IDs keep the base grid text.
        /// </summary>
        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending:
                    return "升序排列";
                case GridStringId.MenuColumnSortDescending:
                    return "降序排列";
                case GridStringId.MenuColumnClearSorting:
                    return "取消分组";
                case GridStringId.MenuColumnGroup:
                    return "分组";
                case GridStringId.MenuGroupPanelShow:
                    return "显示分组面板";
                case GridStringId.MenuGroupPanelHide:
                    return "隐藏分组面板";
                case GridStringId.MenuColumnRemoveColumn:
                    return "移除列";
                case GridStringId.MenuColumnColumnCustomization:
                    return "列选择";
                case GridStringId.MenuColumnBestFit:
                    return "最佳匹配";
                case GridStringId.MenuColumnBestFitAllColumns:
                    return "最佳匹配(所有列)";
                case GridStringId.MenuColumnFilterEditor:
                    return "自定义筛选";
                case GridStringId.MenuShowFindPanel:
                    return "显示搜索面板";
                case GridStringId.MenuHideFindPanel:
                    return "隐藏搜索面板";
                case GridStringId.MenuColumnShowAutoFilterRow:
                    return "显示自动过滤";
                case GridStringId.MenuColumnHideAutoFilterRow:
                    return "隐藏自动过滤";
                case GridStringId.FindControlDefaultValueString:
                    return "输入搜索文本...";
                case GridStringId.FindControlFindButtonCaption:
                    return "搜索";
                case GridStringId.FindControlClearButtonCaption:
                    return "清除";
                case GridStringId.FindControlNextButtonCaption:
                    return "下一项";
                case GridStringId.FindControlPreviousButtonCaption:
                    return "上一项";
                case GridStringId.CustomizationFormText:
                    return "自定义";
                case GridStringId.LayoutViewCutomizationRecordsText:
                    return "拖拽列到此处以自定义布局";
                case GridStringId.GridGroupPanelText:
                    return "拖拽列到此处以分组";
                case GridStringId.MenuColumnShowColumn:
                    return "显示此列";
                case GridStringId.MenuColumnClearSortingAllColumns:
                    return "清除排序";
                case GridStringId.MenuColumnClearSortingAll:
                    return "清除所有排序";
                case GridStringId.WindowsFilteringWindowCustomizeCaption://自定义筛选的标题
                    return "自定义";
                case GridStringId.FormatControlOkButtonText:
                    return "确定";
                case GridStringId.FormatControlCancelButtonText:
                    return "取消";
                case GridStringId.FormatControlApplyButtonText:
                    return "应用";
                // Group panel menu items that act on every group at once.
                case GridStringId.MenuGroupPanelFullExpand:
                    return "全部展开";
                case GridStringId.MenuGroupPanelFullCollapse:
                    return "全部折叠";
                case GridStringId.MenuGroupPanelClearGrouping:
                    return "清除分组";
                case GridStringId.WindowsFilteringWindowDefaultCaption:
                    return "筛选条件";
                case GridStringId.MenuColumnClearFilter:
                    return "取消过滤";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// 自定义Control与Bar关联部分的语言本地化管理类
    /// </summary>
    class ChsBarLocalizer : BarLocalizer
    {
        /// <summary>
        /// Covers the ribbon quick access and minimize/expand commands, the MDI system menu items
        /// and toolbar customization. The shortcut hints in some texts are display text only and
        /// bind no keys.
        /// </summary>
        public override string GetLocalizedString(BarString id)
        {
            switch (id)
            {
                case BarString.Close:
                    return "关闭";
                case BarString.RibbonAddQAT:
                    return "添加快速访问工具栏";
                case BarString.RibbonRemoveQAT:
                    return "移除快速访问工具栏";
                case BarString.RibbonMinimize:
                    return "最小化功能区";
                case BarString.RibbonExpand:
                    // RibbonExpand and RibbonMaximize both carry the Ctrl+F1 hint, so any change
                    // to the shortcut text must be made in both places.
                    return "最小化任务栏(Ctrl+F1)";
                case BarString.RibbonOnlyShowPageHeaders:
                    return "在任务栏中只显示标签名";
                case BarString.RibbonCustomizationMenuCustomizeQAT:
                    return "自定义工具栏";
                case BarString.RibbonMaximize:
                    return "展开任务栏(Ctrl+F1)";
                case BarString.RibbonShowFullRibbon:
                    return "始终展开任务栏";
                case BarString.MdiSystemItemRestore:
                    return "还原";
                case BarString.MdiSystemItemMinimize:
                    return "最小化";
                case BarString.Customization:
                    return "自定义";
                case BarString.ToolBar:
                    return "工具栏";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// 自定义DocumentManager的本地化语言管理类
    /// </summary>
    class ChsDocumentManagerLocalizer : DocumentManagerLocalizer
    {
        /// <summary>
        /// Covers the tabbed document context menu, the window manager dialog headers and the
        /// close-document prompts.
        /// </summary>
        public override string GetLocalizedString(DocumentManagerStringId id)
        {
            switch (id)
            {
                case DocumentManagerStringId.CloseAllDocuments:
                    return "关闭所有文档";
                case DocumentManagerStringId.WindowManager:
                    return "窗体...";
                case DocumentManagerStringId.TabPageContextMenuActivate:
                    return "激活";
                case DocumentManagerStringId.TabPageContextMenuCloseWindow:
                    return "关闭窗体";
                case DocumentManagerStringId.TabPageContextMenuCloseAll:
                    return "关闭所有";
                case DocumentManagerStringId.WindowManagerHeaderCaption:
                    return "名称";
                case DocumentManagerStringId.WindowManagerHeaderPath:
                    return "路径";
                case DocumentManagerStringId.WindowManagerHeaderObject:
                    return "窗口";
                case DocumentManagerStringId.MessageCaptionCloseDocument:
                    return "确定关闭所有文档";
                // The {0} placeholder inside the brackets must stay, so the translated prompt
                // still takes its format argument.
                case DocumentManagerStringId.MessageTextCloseDocument:
                    return "确定关闭文档[{0}]?";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// 自定义LayoutControl的本地化语言管理类
    /// </summary>
    class ChsLayoutLocalizer : LayoutLocalizer
    {
        /// <summary>
        /// The largest table: design-time undo/redo/save/load texts, item type names, customization
        /// menu entries, text location and lock options, and layout conversion commands. Unlisted
        /// IDs fall back to LayoutLocalizer.
        /// </summary>
        public override string GetLocalizedString(LayoutStringId id)
        {
            switch (id)
            {
                // Design-mode texts carry their keyboard shortcut in the returned string, matching
                // the Ctrl+Z/Y/S/O hints that follow.
                case LayoutStringId.creatingItemDesignText:
                    return "添加项";
                case LayoutStringId.customizationForm:
                    return "定制面板";
                case LayoutStringId.designUndoDesignText:
                    return "撤销(Ctrl+Z)";
                case LayoutStringId.designRedoDesignText:
                    return "重复(Ctrl+Y)";
                case LayoutStringId.designSaveDesignText:
                    return "保存(Ctrl+S)";
                case LayoutStringId.designLoadDesignText:
                    return "加载(Ctrl+O)";
                case LayoutStringId.designUndoDescriptionText:
                    return "撤销上次操作";
                case LayoutStringId.designRedoDescriptionText:
                    return "重复上次操作";
                case LayoutStringId.designSaveDescriptionText:
                    return "将布局信息保存在xml文件中";
                case LayoutStringId.designLoadDescriptionText:
                    return "从xml文件中加载布局信息";
                case LayoutStringId.expandButtonToolTip:
                    return "自定义";
                case LayoutStringId.groupBoxGroupName:
                    return "分组";
                case LayoutStringId.customizationFormTreeView:
                    return "树状视图";
                // itemCaption and customizationFormHideItem return the same text, as do
                // groupBoxGroupName and customizationFormGroup, so editing one leaves its twin
                // unchanged.
                case LayoutStringId.itemCaption:
                    return "隐藏条目";
                case LayoutStringId.emptySpaceItem:
                    return "空白区域项目";
                case LayoutStringId.dataItemCaption:
                    return "隐藏数据项";
                case LayoutStringId.layoutControlItem:
                    return "标签";
                case LayoutStringId.separatorItem:
                    return "分隔符";
                case LayoutStringId.splitterItem:
                    return "拆分器";
                case LayoutStringId.customizationContextMenuHideLayoutPanel:
                    return "隐藏布局面板";
                case LayoutStringId.menuBestFit:
                    return "最佳匹配";
                case LayoutStringId.customizationContextMenuForceFit:
                    return "强制限定大小";
                case LayoutStringId.customizationContextMenuReset:
                    return "重置";
                case LayoutStringId.customizationContextMenuResizable:
                    return "允许改变大小";
                case LayoutStringId.menuLockSize:
                    return "锁定大小";
                case LayoutStringId.menuLockWidth:
                    return "锁定宽度";
                case LayoutStringId.menuLockHeight:
                    return "锁定高度";
                case LayoutStringId.menuRename:
                    return "重命名";
                case LayoutStringId.menuShowText:
                    return "显示文本";
                case LayoutStringId.menuHideText:
                    return "隐藏文本";
                case LayoutStringId.menuTextLocation:
                    return "文本位置";
                case LayoutStringId.menuTextLocationTop:
                    return "上方";
                case LayoutStringId.menuTextLocationBottom:
                    return "下方";
                case LayoutStringId.menuTextLocationLeft:
                    return "左边";
                case LayoutStringId.menuTextLocationRight:
                    return "右边";
                case LayoutStringId.customizationFormHideItem:
                    return "隐藏条目";
                case LayoutStringId.customizationFormGroup:
                    return "分组";
                case LayoutStringId.customizationFormGroupIntoTabbedGroup:
                    return "创建群组标签页";
                case LayoutStringId.customizationFormCreateEmptySpaceItem:
                    return "创建空白区域项";
                case LayoutStringId.customizationFormUngroup:
                    return "取消分组";
                // Parent menu entry followed by its three choices: flow, general and table layout.
                case LayoutStringId.menuConvertTo:
                    return "转换为";
                case LayoutStringId.menuConvertToFlow:
                    return "流式布局";
                case LayoutStringId.menuConvertToGeneral:
                    return "常规布局";
                case LayoutStringId.menuConvertToTable:
                    return "表格布局";
                case LayoutStringId.customizationFormAppearanceItem:
                    return "分组样式";
                case LayoutStringId.customizationFormUngroupTab:
                    return "解除分组标签页";
                case LayoutStringId.customizationFormGroupEmbeddedGroup://添加标签页
                    return "添加标签页";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
