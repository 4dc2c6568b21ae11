// 您的应用程序命名空间
namespace com.jalvanix.ixritec.appcom.winapp.browser
;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Windows;

using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Shapes;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Stateless model for LoadingForm: NewWin calls Load and OnInitialized calls StartTask, and both
/// are empty, so the form only shows its image.
/// </summary>
public class LoadingFormModel : CPF.CpfObject
{
    #region properties

    #endregion

    #region ctor
    internal void Load()
    {

    }

    internal void StartTask()
    {

    }

    public LoadingFormModel()
    {

    }

    #endregion
    #region commands

    #endregion
}
