namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 控件（标签）类型
    /// </summary>
    public enum TagType
    {
        inputtext,
        inputnumber,
        inputpassword,
        textarea,
        picklist,
        radiolist,
        checkboxlist,
        radio,
        checkbox,
        ctrdate,
        ctrdatetime,
        ctrtime,
        ctrimage,
        ctrfile,
        ctrvideo,
        ctraudio,
        ctrlocation,
        ctrhwsignature,
        vdata,
        stepper,
        slider,
        richeditor,
        richtext,
        mdeditor,
        txtbtn,
        userfile,
        other,
        Select,
        Html,
        Label,
        See,
        Button,
        A
    }
}
