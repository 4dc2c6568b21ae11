namespace DataAccess2
{
    /// <summary>
    /// A page source a menu item can point at (form, report or free page).
    /// </summary>
    public interface IAppInfo
    {
    }

    /// <summary>
    /// The model a form field takes its value from.
    /// </summary>
    public interface FieldSource
    {
    }

    /// <summary>
    /// The host-side context attached to a script global.
    /// </summary>
    public interface IGlobalContext
    {
    }

    /// <summary>
    /// The script blocks a page runs at its load, save, edit and delete events.
    /// </summary>
    public interface IPageEventNames
    {
        string PageLoadStart { get; }
        string PageLoadEnd { get; }
        string PageAfterLoadData { get; }
        string PageFinishLoadData { get; }
        string OnPageBeforeSave { get; }
        string OnPageSaveCheckData { get; }
        string OnPageSaveBeforePostData { get; }
        string OnPageAfterSave { get; }
        string OnPageSaveOkOrCancel { get; }
        string OnPageSubSetDefaultData { get; }
        string ListPageEditStart { get; }
        string ListPageEdit { get; }
        string ListPageChangedBegin { get; }
        string ListPageChangedRow { get; }
        string ListPageChangedEnd { get; }
        string ListPageMutiDeleteStart { get; }
        string ListPageMutiDeleteEnd { get; }
        string ListPageDeleteStart { get; }
        string ListPageDeleteEnd { get; }
    }
}
