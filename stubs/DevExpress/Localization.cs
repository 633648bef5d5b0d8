// DevExpress 本地化类的替代实现（stand-in）：NuGet 不提供 DevExpress，此处只保留 ChsLocalizer 用到的成员。
using System;

namespace DevExpress.Utils.Localization
{
    /// <summary>
    /// 本地化基类：提供 QueryLocalizedString 事件
    /// </summary>
    public class XtraLocalizer
    {
        public static event EventHandler<QueryLocalizedStringEventArgs> QueryLocalizedString;

        internal static string Query(Type type, object id, string value)
        {
            var e = new QueryLocalizedStringEventArgs { StringIDType = type, StringID = id, Value = value };
            QueryLocalizedString?.Invoke(null, e);
            return e.Value;
        }

        public class QueryLocalizedStringEventArgs : EventArgs
        {
            public Type StringIDType { get; set; }
            public object StringID { get; set; }
            public string Value { get; set; }
        }
    }

    /// <summary>
    /// 按标识枚举取文本的本地化基类，默认文本为标识名
    /// </summary>
    public class XtraLocalizer<T> : XtraLocalizer where T : struct
    {
        /// <summary>
        /// In this stub Active stays null until it is assigned, whereas DevExpress returns its
        /// built-in default localizer when none has been set.
        /// </summary>
        public static XtraLocalizer<T> Active { get; set; }

        public virtual string GetLocalizedString(T id)
        {
            // With no handler changing it, this stub answers with the enum member's name, e.g.
            // Close for BarString.Close, where DevExpress returns its built-in English captions.
            return Query(typeof(T), id, id.ToString());
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class Localizer : Utils.Localization.XtraLocalizer<StringId> { }

    public enum StringId { CheckBoxSelectAll, inplaceEditUndo, inplaceEditCut, inplaceEditCopy, inplaceEditPaste, inplaceEditDelete, inplaceEditSelectAll, InplaceEditYesBtnCaption, InplaceEditNoBtnCaption, InplaceEditOkBtnCaption, InplaceEditCancelBtnCaption, RichTextUrlRetryConnect, NavigatorTextStringFormat, PopupFindControlType_FilterBox_NullValuePrompt, PreviewTab_ClosePane, Ribbon_ShowCustomizationFormCaption, Ribbon_ShowPopupFormCancelCaption }
}

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer : Utils.Localization.XtraLocalizer<GridStringId> { }

    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuGroupPanelShow, MenuGroupPanelHide, MenuColumnRemoveColumn, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnFilterEditor, MenuShowFindPanel, MenuHideFindPanel, MenuColumnShowAutoFilterRow, MenuColumnHideAutoFilterRow, FindControlDefaultValueString, FindControlFindButtonCaption, FindControlClearButtonCaption, FindControlNextButtonCaption, FindControlPreviousButtonCaption, CustomizationFormText, LayoutViewCutomizationRecordsText, GridGroupPanelText, MenuColumnShowColumn, MenuColumnClearSortingAllColumns, MenuColumnClearSortingAll, WindowsFilteringWindowCustomizeCaption, FormatControlOkButtonText, FormatControlCancelButtonText, FormatControlApplyButtonText, MenuGroupPanelFullExpand, MenuGroupPanelFullCollapse, MenuGroupPanelClearGrouping, WindowsFilteringWindowDefaultCaption, MenuColumnClearFilter }
}

namespace DevExpress.XtraBars.Localization
{
    public class BarLocalizer : Utils.Localization.XtraLocalizer<BarString> { }

    public enum BarString { Close, RibbonAddQAT, RibbonRemoveQAT, RibbonMinimize, RibbonExpand, RibbonOnlyShowPageHeaders, RibbonCustomizationMenuCustomizeQAT, RibbonMaximize, RibbonShowFullRibbon, MdiSystemItemRestore, MdiSystemItemMinimize, Customization, ToolBar }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManagerLocalizer : Utils.Localization.XtraLocalizer<DocumentManagerStringId> { }

    public enum DocumentManagerStringId { CloseAllDocuments, WindowManager, TabPageContextMenuActivate, TabPageContextMenuCloseWindow, TabPageContextMenuCloseAll, WindowManagerHeaderCaption, WindowManagerHeaderPath, WindowManagerHeaderObject, MessageCaptionCloseDocument, MessageTextCloseDocument }
}

namespace DevExpress.XtraLayout.Localization
{
    public class LayoutLocalizer : Utils.Localization.XtraLocalizer<LayoutStringId> { }

    public enum LayoutStringId { creatingItemDesignText, customizationForm, designUndoDesignText, designRedoDesignText, designSaveDesignText, designLoadDesignText, designUndoDescriptionText, designRedoDescriptionText, designSaveDescriptionText, designLoadDescriptionText, expandButtonToolTip, groupBoxGroupName, customizationFormTreeView, itemCaption, emptySpaceItem, dataItemCaption, layoutControlItem, separatorItem, splitterItem, customizationContextMenuHideLayoutPanel, menuBestFit, customizationContextMenuForceFit, customizationContextMenuReset, customizationContextMenuResizable, menuLockSize, menuLockWidth, menuLockHeight, menuRename, menuShowText, menuHideText, menuTextLocation, menuTextLocationTop, menuTextLocationBottom, menuTextLocationLeft, menuTextLocationRight, customizationFormHideItem, customizationFormGroup, customizationFormGroupIntoTabbedGroup, customizationFormCreateEmptySpaceItem, customizationFormUngroup, menuConvertTo, menuConvertToFlow, menuConvertToGeneral, menuConvertToTable, customizationFormAppearanceItem, customizationFormUngroupTab, customizationFormGroupEmbeddedGroup }
}
