/*
 * Declares an enum with two named dialog mode values.
 */
namespace NativeDialogModes {
    public enum eModes { WEBVIEW_DIALOG_MODE, FAST_APP_SWITCH_SHARE_DIALOG }
}
