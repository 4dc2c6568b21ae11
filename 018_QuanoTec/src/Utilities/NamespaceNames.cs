/*
 * Collects namespace and import names as string constants for three groups: .NET System namespaces
 * for WinForms code, Android class and package names, and iOS framework names. Because they are
 * const, their values are copied into each caller when it is compiled.
 */
using Core2;

namespace Utilities
{
    internal class NamespaceNames
    {
        internal const string SystemNamespace = "System";
        internal const string CollectionsGenericNamespace = "System.Collections.Generic";
        internal const string TextNamespace = "System.Text";
        internal const string ComponentModelNamespace = "System.ComponentModel";
        internal const string DataNamespace = "System.Data";
        internal const string DrawingNamespace = "System.Drawing";
        internal const string WindowsFormsNamespace = "System.Windows.Forms";
        /// <summary>
        /// The Android entries are fully qualified class names, except AndroidWidgetNamespace,
        /// whose trailing .* names the whole package.
        /// </summary>
        internal const string AndroidAppCompatActivity = "android.support.v7.app.AppCompatActivity";
        internal const string AndroidBundle = "android.os.Bundle";
        internal const string AndroidWidgetNamespace = "android.widget.*";
        internal const string AndroidActivity = "android.app.Activity";
        internal const string AndroidView = "android.view.View";
        //iOS
        internal const string FoundationNamespace = "Foundation";
        internal const string UIKitNamespace = "UIKit";
    }
}
