/*
 * Injects one fixed block of page-wide CSS by rendering a single raw style element. The rules
 * restyle AntDesign components (ant- classes) and DevExpress Blazor components (dxbl- classes)
 * toward a green and grey scheme and change their sizes, fonts and borders. They also define the
 * app's own classes, such as the fcsbtn- buttons, the drarira- toolbar labels, the pwe- price grid
 * and the tabPage tabs. The stylesheet lives in one constant string that a single render step
 * writes out. Five service properties are filled by injection when the component is created.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.AssetDesk.Controls.MainLayout
{
    /// <summary>
    /// A style element in the DOM applies to the whole document, not just this component's subtree.
    /// So every matching AntDesign, DevExpress or custom-class element on the page takes these
    /// rules while an instance of this component is in the render tree. When the instance is
    /// removed, its style element goes too, and those elements fall back to the libraries' own
    /// styles. The stylesheet is grouped by comment headers into library overrides, custom
    /// component classes, button classes and toolbar classes.
    /// </summary>
    public class MainLayoutStyle : ComponentBase
    {
        /// <summary>
        /// This is a verbatim string, so its line breaks are kept, and any double quote added to
        /// the CSS must be written twice. Most declarations carry !important so they beat the
        /// libraries' stylesheets whatever the load order or selector weight. Those without it,
        /// such as the plain DxButton hover and the pager-button hover, can still lose to a more
        /// specific library rule. Between equal rules the later one wins. For example, the grid
        /// search box is set to 20% and further down to 40%, so it renders at 40%. In the min-width
        /// and min-height lists the browser keeps the last value it understands, so the prefixed
        /// forms act as fallbacks.
        /// </summary>
        private const string StyleMarkup = @"<style>
    /* AntDesign components */
    .ant-input:hover, .ant-input-number:hover, .ant-input-number-focused,
    .ant-select-focused:not(.ant-select-disabled).ant-select:not(.ant-select-customize-input) .ant-select-selector,
    .ant-picker-focused {
        border-color: green !important;
        box-shadow: 0 0 0 2px rgba(33, 178, 25, 0.66) !important;
    }

    .ant-input-group .ant-input {
        width: 100% !important;
    }

    .ant-tabs-tab.ant-tabs-tab-active .ant-tabs-tab-btn {
        color: black !important;
    }

    .ant-pagination-item-active, .ant-pagination-item-active:hover,
    .ant-picker:hover,
    .ant-input:hover,
    .ant-select:not(.ant-select-disabled):hover .ant-select-selector,
    .ant-checkbox-wrapper:hover .ant-checkbox-inner, .ant-checkbox:hover .ant-checkbox-inner, .ant-checkbox-input:focus + .ant-checkbox-inner,
    .ant-input-search .ant-input:hover, .ant-input-search .ant-input:focus {
        border-color: green !important;
    }

    .ant-input:focus, .ant-input-focused,
    .ant-select-focused:not(.ant-select-disabled).ant-select:not(.ant-select-customize-input) .ant-select-selector {
        border-color: green !important;
        box-shadow: 0 0 0 2px rgba(33, 178, 25, 0.66) !important;
        border-right-width: 1px !important;
    }

    .ant-btn:hover, .ant-btn:focus {
        color: black !important;
        border-color: black !important;
    }

    .ant-select-item-option-selected:not(.ant-select-item-option-disabled) {
        background-color: #c2f0c2 !important; /* (very) light green */
    }

    .ant-tabs-tab:hover, .ant-tabs-tab:focus, .ant-tabs-tab:active,
    .ant-tabs-card > .ant-tabs-nav .ant-tabs-tab-active, .ant-tabs-card > div > .ant-tabs-nav .ant-tabs-tab-active,
    .ant-tabs-tab-btn:focus, .ant-tabs-tab-remove:focus, .ant-tabs-tab-btn:active, .ant-tabs-tab-remove:active {
        color: green !important;
    }

    .ant-tabs-card > .ant-tabs-nav .ant-tabs-tab, .ant-tabs-card > div > .ant-tabs-nav .ant-tabs-tab,
    .ant-tabs > .ant-tabs-nav .ant-tabs-nav-list, .ant-tabs > div > .ant-tabs-nav .ant-tabs-nav-list {
        transition: none !important;
    }

    .ant-picker-cell-in-view.ant-picker-cell-today .ant-picker-cell-inner::before {
        border: 1px solid green !important;
    }

    .ant-picker-cell-in-view.ant-picker-cell-selected .ant-picker-cell-inner,
    .ant-picker-cell-in-view.ant-picker-cell-range-start .ant-picker-cell-inner,
    .ant-picker-cell-in-view.ant-picker-cell-range-end .ant-picker-cell-inner {
        background: green !important;
    }

    .ant-picker-today-btn, .ant-picker-header-view button:hover {
        color: darkgreen !important;
    }

        .ant-picker-today-btn:hover {
            color: lightgreen !important;
        }

    .ant-checkbox-input:checked + .ant-checkbox-inner,
    .ant-checkbox-checked .ant-checkbox-inner {
        background-color: green !important;
        border-color: green !important;
    }

    .ant-input-search-button,
    .ant-btn-primary {
        background: #0A293A !important;
        border-color: #0A293A !important;
    }

        .ant-btn-primary:hover, .ant-btn-primary:focus {
            background-color: green !important;
            border-color: black !important;
            color: white !important;
        }

    .grid-class {
        width: 25% !important;
        white-space: nowrap !important;
        max-width: 81.6vw !important;
        max-height: 75vh !important;
    }

    th, td {
        font-size: 1.25rem !important;
    }

    .maskedInput {
        block-size: 30px !important;
    }

    /* DevExpress components */
    .dxbl-grid-group-panel-container {
        font-size: 1.3rem !important;
        width: fit-content !important;
    }

    .dxbl-text-edit-input {
        font-size: 1.3rem !important;
    }

    .dxbl-image {
        width: 1.4rem !important;
        height: 1.4rem !important;
    }

    .dxbl-grid-search-box-container {
        width: 20% !important;
    }

    .dxbl-pager-page-size-selector, .dxbl-pager-page-edit-text {
        font-size: 1.2rem !important;
    }

        .dxbl-pager-page-size-selector > .dxbl-text-edit {
            width: 7rem !important;
        }

    .dxbl-checkbox {
        --dxbl-checkbox-check-element-checked-bg: darkgreen !important;
        --dxbl-checkbox-switch-checked-bg: darkgreen !important;
        --dxbl-checkbox-radio-check-bg: darkgreen !important;
        --dxbl-checkbox-switch-checked-hover-bg: darkgreen !important;
        --dxbl-checkbox-radio-checked-hover-bg: darkgreen !important;
        --dxbl-checkbox-check-element-checked-hover-bg: darkgreen !important;
        --dxbl-checkbox-radio-checked-border-color: darkgreen !important;
        --dxbl-checkbox-radio-checked-hover-border-color: darkgreen !important;
    }

    .dxbl-fl {
        --dxbl-fl-tab-group-tab-selected-color: darkgreen !important;
    }

    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content {
        font-size: small !important;
    }

    .dxbl-pager > .dxbl-btn:not(.dxbl-btn-standalone).dxbl-btn-outline-secondary.dxbl-pager-active-page-btn { /* color of page selector of reports */
        --dxbl-btn-bg: green !important;
        --dxbl-btn-disabled-bg: green !important;
    }

    .dxbl-listbox div.dxbl-listbox-item-selected, .dxbl-listbox tr.dxbl-listbox-item-selected > td,
    .dxbl-list-box-render-container > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > table > tbody > tr.dxbl-list-box-item-selected:not(.dxbl-list-box-item-disabled) > td,
    .dxbl-list-box > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > table > tbody > tr.dxbl-list-box-item-selected:not(.dxbl-list-box-item-disabled) > td {
        background-color: darkgreen !important;
        color: white !important;
    }

    .dxbl-list-box-render-container > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > ul,
    .dxbl-list-box > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > ul {
        font-size: larger !important;
    }

    .dxbl-listbox:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) div.dxbl-listbox-item:not(.dxbl-disabled):not(:disabled):hover.dxbl-listbox-item-selected:not(.dxbl-listbox-item-disabled):not(.dxbl-listbox-empty-data-item):not(tr), .dxbl-listbox:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) div.dxbl-listbox-item:not(.dxbl-disabled):not(:disabled):hover.dxbl-listbox-item-selected:not(.dxbl-listbox-item-disabled):not(.dxbl-listbox-empty-data-item) > td, .dxbl-listbox:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) tr.dxbl-listbox-item:not(.dxbl-disabled):not(:disabled):hover.dxbl-listbox-item-selected:not(.dxbl-listbox-item-disabled):not(.dxbl-listbox-empty-data-item):not(tr), .dxbl-listbox:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) tr.dxbl-listbox-item:not(.dxbl-disabled):not(:disabled):hover.dxbl-listbox-item-selected:not(.dxbl-listbox-item-disabled):not(.dxbl-listbox-empty-data-item) > td {
        background-color: lightgrey !important;
        color: white !important;
        border-color: black !important;
    }

    .dxbl-pager-container, .dxbl-grid > .dxbl-grid-top-panel { /* internal grid footer/header alignment */
        display: ruby !important;
    }

    .dxbl-grid-search-box-container {
        width: 40% !important;
    }

    .dxbl-grid.dxbl-lg {
        overflow: auto !important;
        min-width: -webkit-fill-available !important;
        min-width: -moz-available !important;
        min-width: fill-available !important;
        min-height: -webkit-fill-available !important;
        min-height: -moz-available !important;
        min-height: fill-available !important;
    }

    .dxbl-grid .dxbl-grid-table > tbody > .dxbl-grid-empty-row:last-child { /* no border line for last empty cell in reports */
        border-left: none !important;
    }

    .dxbl-text-edit:has(:focus), .dxbl-text-edit.dxbl-focused, .dxbl-text-edit:focus-within {
        border-color: green !important;
        -webkit-box-shadow: green,0 0 0 2px rgba(33, 178, 25, 0.66) !important;
        box-shadow: 0 0 0 2px rgba(33, 178, 25, 0.66) !important;
    }

    .dxbl-pager > .dxbl-btn.dxbl-btn-outline-secondary.dxbl-pager-page-btn:not(.dxbl-disabled):not(:disabled):hover {
        position: relative;
        background-color: green;
    }

    /* DRARIRA components (inherited from DevExpress) */
    .drariraCheck {
        box-shadow: none !important;
        border: none !important;
    }

    .dxbl-dropdown > .dxbl-dropdown-dialog.dxbl-edit-dropdown, .dxbl-modal > .dxbl-modal-root > .dxbl-popup.dxbl-edit-dropdown > .dxbl-modal-content {
        min-width: 17em !important;
    }

    .dxbl-calendar {
        --dxbl-calendar-font-size: 1.25rem;
        --dxbl-calendar-line-height: 1.5;
        --dxbl-calendar-bg: white;
        --dxbl-calendar-color: #212529;
        --dxbl-calendar-border-color: darkgreen;
        --dxbl-calendar-readonly-color: #212529;
        --dxbl-calendar-disabled-color: #212529;
        --dxbl-calendar-footer-btn-bg: #dedede;
        --dxbl-calendar-footer-btn-hover-color: #c2f0c2 !important; /* (very) light green */
        --dxbl-calendar-weekend-color: red;
        --dxbl-calendar-not-current-view-color: rgb(97, 95, 99);
        --dxbl-calendar-today-border-color: green;
        --dxbl-calendar-item-focus-outline-color: darkgreen;
    }

        .dxbl-calendar .dxbl-calendar-content .dxbl-calendar-selected-item {
            background-color: #a3e7a3 !important; /* light green */
        }

    .dxbl-listbox > ul > li {
        font-size: 1.25rem !important;
    }

    .dxbl-scroll-viewer > .dxbl-scroll-viewer-hor-scroll-bar > .dxbl-scroll-viewer-scroll-thumb {
        height: 4px !important;
    }

    .dxbl-list-box-render-container > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > ul > li.dxbl-list-box-item-selected:not(.dxbl-list-box-item-disabled),
    .dxbl-list-box > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > ul > li.dxbl-list-box-item-selected:not(.dxbl-list-box-item-disabled) {
        background-color: darkgreen !important;
    }


    /* Default style of DxButtons */
    .dxbl-btn:not(.dxbl-disabled):not(:disabled):hover {
        border-color: #d2d2d2;
        background-color: #d2d2d2;
        color: black;
    }

    .dxbl-btn-standalone.dxbl-btn-primary {
        height: 32px;
        font-size: larger;
        --dxbl-btn-color: black;
        --dxbl-btn-border-color: #d9d9d9;
        --dxbl-btn-focus-bg: #d2d2d2;
        --dxbl-btn-focus-color: black;
        --dxbl-btn-focus-border-bg: black;
        --dxbl-btn-focus-outline-color: black;
    }

    .dxbl-pager > .dxbl-btn.dxbl-btn-outline-secondary.dxbl-pager-active-page-btn {
        background: #d2d2d2;
        --dxbl-btn-bg: #d2d2d2;
        --dxbl-btn-color: black;
    }

    .dxbl-btn-primary:not(.dxbl-btn-standalone) {
        color: black !important;
        --dxbl-btn-border-color: darkgreen !important;
        --dxbl-btn-hover-bg: darkgreen !important;
        --dxbl-btn-hover-border-color: black !important;
        --dxbl-btn-disabled-bg: lightgray !important;
        --dxbl-btn-disabled-border-color: lightgray !important;
        --dxbl-btn-active-bg: black !important;
    }

    .dxbl-btn-primary {
        --dxbl-btn-link-hover-color: darkgreen !important;
    }

    .dxbl-btn-danger:not(.dxbl-btn-standalone) {
        --dxbl-btn-color: black !important;
    }

    .dxbl-btn.dxbl-btn-link, .dxbl-btn.dxbl-btn-outline-link, .dxbl-btn.dxbl-btn-text-link { /* hover-color for editing links */
        --dxbl-btn-hover-color: green !important;
    }

    .dxbl-btn.dxbl-grid-filter-menu-funnel-btn.dxbl-grid-filter-menu-funnel-btn-filled {
        --dxbl-btn-hover-color: #c2f0c2 !important; /* (very) light green */
        --dxbl-btn-color: green !important;
    }

    .dxbl-btn.dxbl-disabled, .dxbl-btn:disabled {
        border-color: var(--dxbl-btn-disabled-border-color);
        background: var(--dxbl-btn-disabled-background);
        background-color: var(--dxbl-btn-disabled-bg);
        color: var(--dxbl-btn-disabled-color);
        opacity: var(--dxbl-btn-disabled-opacity);
        cursor: not-allowed !important;
    }

    .dxbl-modal > .dxbl-modal-root > .dxbl-popup:not(.dxbl-popup-resized):not(.dxbl-popup-fixed-width) {
        max-width: var(--dxbl-popup-max-width);
    }

    /* Tabs style */
    .tabPage {
        font-size: 14px !important;
        color: black !important;
    }

        .tabPage:active {
            color: darkgreen !important;
        }

    .dxbl-tabs > .dxbl-tabs-tablist > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > ul > li > .dxbl-tabs-item:not(.dxbl-tabs-tmpl):not(.dxbl-disabled):not(:disabled).dxbl-active::after,
    .dxbl-tabs > .dxbl-tabs-tablist > ul > li > .dxbl-tabs-item:not(.dxbl-tabs-tmpl):not(.dxbl-disabled):not(:disabled).dxbl-active::after {
        background-color: darkgreen;
    }

    .tabPageIcon {
        width: 2rem !important;
        height: 2rem !important;
    }

    /* Tree markings */
    .ant-tree .ant-tree-node-content-wrapper.ant-tree-node-selected {
        background-color: #c2f0c2 !important; /* (very) light green */
    }

    /* Links */
    a:hover {
        color: mediumseagreen;
    }

    /* DxContext MenuItem */
    .dxbl-context-menu-submenu.dxbl-context-menu-dropdown > .dxbl-dropdown-body ul li:not(.dxbl-context-menu-separator) > .dxbl-context-menu-item:not(.dxbl-disabled):not(:disabled):active,
    .dxbl-context-menu.dxbl-context-menu-dropdown > .dxbl-dropdown-body ul li:not(.dxbl-context-menu-separator) > .dxbl-context-menu-item:not(.dxbl-disabled):not(:disabled):active {
        position: relative;
        background-color: #c2f0c2 !important; /* (very) light green */
        color: black !important;
    }

    .dxbl-context-menu, .dxbl-context-menu-submenu {
        --dxbl-context-menu-item-focus-outline-color: green !important;
    }

    /* DRARIRAPriceComponentWithExemptCost */
    .pwe-grid {
        display: grid;
        grid-template-columns: repeat(4, 1fr);
        gap: 5px;
    }

    .pwe-le {
        width: 15.125em !important;
    }

    .label-settings-btn {
        background-color: lightgray;
        position: relative;
        top: 2.5em;
        border-radius: 3px;
    }

    .dxbl-toast-portal .dxbl-toast {
        --dxbl-toast-border-radius: 0.35rem;
        --dxbl-toast-box-shadow: 0 10px 15px -3px rgba(0, 0, 0, 0.1),0 4px 6px -4px rgba(0, 0, 0, 0.1);
        --dxbl-toast-margin-top: 0.675rem;
        --dxbl-toast-accent-line-width: 0.4rem;
        --dxbl-toast-header-font-size: 1.5rem;
        --dxbl-toast-header-gap: 1rem;
        --dxbl-toast-text-font-size: 1.125rem;
        --dxbl-toast-icon-top-padding: 1.1rem;
        --dxbl-toast-text-content-top-padding: 0.25rem;
        --dxbl-toast-content-gap: 3.5rem;
        --dxbl-toast-text-content-gap: 0.375rem;
        --dxbl-toast-template-gap: 0.625rem;
        --dxbl-toast-template-margin-bottom: 0.25rem;
        --dxbl-toast-header-line-height: 1.55rem;
        --dxbl-toast-text-line-height: 1.55rem;
        --dxbl-toast-body-padding: 1.2rem 1.2rem 1.2rem 1.2rem;
    }

    /* DRARIRALoadingPanel */
    .dxbl-wait-indicator {
        --dxbl-wait-indicator-color: green !important;
        --dxbl-wait-indicator-size: 2rem !important;
        display: inline-block;
    }

    .dxbl-loading-panel .dxbl-loading-panel-message {
        font-size: 1.75rem !important;
        color: black !important;
    }

    .dxbl-loading-panel .dxbl-loading-panel-underlay.dxbl-loading-panel-content-visible {
        opacity: 0.6 !important;
    }

    /* DRARIRA buttons */
    .fcsbtn-report {
        line-height: 1.5715 !important;
        position: relative !important;
        display: inline-block !important;
        font-weight: 400 !important;
        white-space: nowrap !important;
        text-align: center !important;
        background-image: none !important;
        border: 1px solid transparent !important;
        box-shadow: 0 2px 0 rgba(0, 0, 0, 0.015) !important;
        cursor: pointer !important;
        transition: all 0.3s cubic-bezier(0.645, 0.045, 0.355, 1) !important;
        user-select: none !important;
        touch-action: manipulation !important;
        height: 32px !important;
        padding: 4px 15px !important;
        font-size: 14px !important;
        border-radius: 2px !important;
        color: rgba(0, 0, 0, 0.85) !important;
        border-color: #d9d9d9 !important;
        background-color: transparent !important;
    }

        .fcsbtn-report:hover {
            border-color: #d2d2d2 !important;
            background-color: #d2d2d2 !important;
            color: black !important;
        }

    .fcsbtn-green {
        font-weight: 500 !important;
        letter-spacing: 0.03em !important;
        color: white !important;
        background-color: green !important;
        border: solid 1.5px !important;
        border-color: #83888C !important;
        width: 10rem !important;
        height: 2.75rem !important;
        line-height: 2rem !important;
    }

        .fcsbtn-green:hover {
            color: white !important;
            background-color: darkgreen !important;
        }

    .fcsbtn-white {
        font-weight: 500 !important;
        letter-spacing: 0.03em !important;
        color: black !important;
        background-color: white !important;
        border: solid 1.5px !important;
        border-color: #d2d2d2 !important;
        width: 14rem !important;
        height: 2.75rem !important;
        line-height: 2rem !important;
    }

        .fcsbtn-white:hover {
            border-color: #d2d2d2 !important;
            background-color: #d2d2d2 !important;
        }

    .fcsbtn-deactive {
        font-weight: 500 !important;
        letter-spacing: 0.03em !important;
        color: #d2d2d2 !important;
        background-color: #f5f5f5 !important;
        border: solid 1.5px !important;
        border-color: #d2d2d2 !important;
        width: 14rem !important;
        height: 2.75rem !important;
        line-height: 2rem !important;
        cursor: no-drop;
    }
    .fcsbtn-secondary {
        font-weight: 500 !important;
        letter-spacing: 0.03em !important;
        color: black !important;
        background-color: #E8E8E8 !important;
        border: solid 1.5px !important;
        border-color: lightgrey !important;
        width: 10rem !important;
        height: 2.75rem !important;
        line-height: 2rem !important;
    }

        .fcsbtn-secondary:hover {
            border-color: #d2d2d2 !important;
            background-color: #d2d2d2 !important;
        }

    .fcsbtn-third {
        font-weight: 500 !important;
        letter-spacing: 0.03em !important;
        color: black !important;
        background-color: #E8E8E8 !important;
        border: solid 1.5px !important;
        border-color: lightgrey !important;
        width: 16.5rem !important;
        height: 2.75rem !important;
        line-height: 2rem !important;
        margin-top: 0.75em;
        margin-bottom: 3em;
    }

        .fcsbtn-third:hover {
            border-color: #d2d2d2 !important;
            background-color: #d2d2d2 !important;
        }

    .fcsbtn-dropdown {
        line-height: 1.5715 !important;
        font-weight: 400 !important;
        white-space: nowrap !important;
        height: 32px !important;
        padding: 4px 15px !important;
        font-size: 14px !important;
    }

    .fcsbtn-dropdown-item {
        font-size: 14px !important;
        border: none !important;
        --tw-bg-opacity: 1 !important;
        background-color: rgb(247 247 247 / var(--tw-bg-opacity)) !important;
        font-weight: 400 !important;
        white-space: nowrap !important;
        overflow: hidden !important;
        justify-content: center !important;
        padding-left: 1px !important;
        padding-right: 1px !important;
    }

        .fcsbtn-dropdown-item:hover {
            background-color: #d2d2d2 !important;
            color: black !important;
            height: fit-content !important;
            width: fit-content !important;
            overflow: hidden !important;
            justify-content: center !important;
            padding-left: 1px !important;
            padding-right: 1px !important;
        }

    /* Toolbar style */
    .dxbl-toolbar.dxbl-toolbar-adaptive .dxbl-virtual-toolbar,
    .dxbl-toolbar.dxbl-toolbar-adaptive > .dxbl-btn-toolbar {
        padding-top: 7px !important;
    }

    .dxbl-toolbar > .dxbl-btn-toolbar > .dxbl-toolbar-title {
        color: var(--dxbl-toolbar-title-color);
        font-size: 2.2rem;
        line-height: var(--dxbl-toolbar-title-line-height);
        font-weight: var(--dxbl-toolbar-title-font-weight);
        padding: var(--dxbl-toolbar-title-padding-y) var(--dxbl-toolbar-title-padding-x);
    }

    .drarira-lblcount {
        font-size: 15px !important;
        width: 100px !important;
        justify-content: flex-start !important;
        padding-left: 2px !important;
        cursor: unset !important;
        border: none !important;
        --dxbl-btn-border-color: unset !important;
    }

        .drarira-lblcount:hover {
            border: none !important;
            background-color: unset !important;
            padding-left: 2px !important;
            cursor: unset !important;
            border: none !important;
            --dxbl-btn-border-color: unset !important;
        }

    .drarira-lblcount-upper {
        font-size: 15px !important;
        width: 100px !important;
        justify-content: flex-start !important;
        margin-left: 100px !important;
        cursor: unset !important;
        border: none !important;
        --dxbl-btn-border-color: unset !important;
    }

        .drarira-lblcount-upper:hover {
            border: none !important;
            background-color: unset !important;
            margin-left: 100px !important;
            cursor: unset !important;
            border: none !important;
            --dxbl-btn-border-color: unset !important;
        }

    .drarira-dropdown {
        line-height: 1.5715 !important;
        font-weight: 400 !important;
        white-space: nowrap !important;
        padding: 4px 15px !important;
        font-size: 14px !important;
        border: none !important;
        --tw-bg-opacity: 1 !important;
        background-color: rgb(247 247 247 / var(--tw-bg-opacity)) !important;
        padding-left: 1px !important;
        padding-right: 1px !important;
        padding-top: 1px !important;
        padding-bottom: 1px !important;
    }

    .drarira-toolbar {
        line-height: 1.5715 !important;
        font-weight: 400 !important;
        white-space: nowrap !important;
        height: 32px !important;
        padding: 4px 15px !important;
        font-size: 14px !important;
    }
</style>";

        /// <summary>
        /// The renderer calls this on each render. Nothing here depends on parameters or state, so
        /// every call emits the same single frame. Diffing it against the previous output therefore
        /// finds no change, and the style element already in the DOM is left in place. Any rule
        /// change must be made in the constant above, since this method only passes the string
        /// through.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AddMarkupContent inserts the string as raw HTML without encoding, which turns the
            // style tag into a real element rather than visible text. AddContent would escape the
            // angle brackets. Sequence 0 is enough because this is the only frame the method adds.
            // The sequence number should stay a literal constant so the diff can match this frame
            // across renders. In the fcsbtn-dropdown-item rule, --tw-bg-opacity is set to 1 in the
            // same block, so its rgb background is fully opaque.
            builder.AddMarkupContent(0, StyleMarkup);
        }

        /// <summary>
        /// Set by property injection after the constructor runs and before the first render, so it
        /// is still null inside the constructor. The service container must hold a registration for
        /// DictionaryHelper, or creating this component fails. The property is private, and
        /// injection still reaches it.
        /// </summary>
        [Inject]
        DictionaryHelper DBDictionary { get; set; }

        /// <summary>
        /// Also injected before the first render. LocalizationDataHelper needs its own registration
        /// in the container, and a missing one makes component creation throw, even though the
        /// style output above never depends on it.
        /// </summary>
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        /// <summary>
        /// NavigationManager is registered by the Blazor host itself, so this injection needs no
        /// setup from the app. Like the other injected properties, it is null until the framework
        /// sets it.
        /// </summary>
        [Inject]
        NavigationManager Navigation { get; set; }

        /// <summary>
        /// Injected from the container by its type ApiHttpClientFactory. The lower-case property
        /// name has no effect on resolution, which goes by type alone. The app must register this
        /// type, or component creation throws.
        /// </summary>
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// IJSRuntime is supplied by the Blazor host. Calls through it made before the component
        /// has rendered interactively can fail during prerendering, so any future use belongs after
        /// the first render.
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; }
    }
}
