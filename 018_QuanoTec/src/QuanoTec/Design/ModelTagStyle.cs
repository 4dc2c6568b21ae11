/*
 * Assigns a fixed integer to each tag and control kind of the page model, with explicit values
 * that open separate ranges: site widgets from 0, layout and page parts from 50, ui tags from 80
 * to 122, designer children from 201 and 290, charts from 500, and container and later controls
 * from 1001 to 1054. A member without a value takes the previous value plus one, so the order of
 * the unnumbered runs fixes their numbers.
 */
namespace QuanoTec.Design
{
    public enum ModelTagStyle
    {
        /// <summary>
        /// None is 0, the value of an uninitialised ModelTagStyle, and the run below counts up from
        /// it, so rich is 1 and FlexAttr ends at 23.
        /// </summary>
        None,
        rich,
        carouselPics,
        listPics,
        bannerTitle,
        newsResult,
        textControl,
        imageControl,
        buttonControl,
        shareCtr,
        conditionFilter,
        memberSignup,
        memberLogin,
        memberCenter,
        newsGroupControl,
        picGroupControl,
        imageList,
        newsList,
        menuNav,
        liveMap,
        flv,
        liveForm,
        msgBoard,
        FlexAttr,
        /// <summary>
        /// siteTitle restarts at 25, leaving 24 unassigned, and siteNav takes 26. Adding one member
        /// between rich and FlexAttr raises every later member up to FlexAttr by one; adding two
        /// would push FlexAttr to 25, the same value as siteTitle.
        /// </summary>
        siteTitle = 25,
        siteNav,
        /// <summary>
        /// input jumps to 31, so hflex and vflex become 32 and 33, and 27 to 30 stay unused.
        /// </summary>
        input = 31,
        hflex,
        vflex,
        /// <summary>
        /// cusControl at 36 and funPkgControl at 37 leave 34 and 35 unused.
        /// </summary>
        cusControl = 36,
        funPkgControl,
        /// <summary>
        /// colsInfo restarts at 41, so doc, master and Raw take 42, 43 and 44, and 45 to 49 are
        /// unused before FitDiv.
        /// </summary>
        colsInfo = 41,
        doc,
        master,
        Raw,


        /// <summary>
        /// From FitDiv to the end, every member carries an explicit value, and 50 to 122 run
        /// without gaps, so reordering these lines changes no number.
        /// </summary>
        FitDiv = 50,
        rowsInfo = 51,
        Fitlayout = 52,
        FitlayoutCell = 53,
        FlexLayout = 54,
        HLayout = 55,
        VLayout = 56,
        ButtonList = 57,
        LabelText = 58,
        CmdButton = 59,
        ModifyControl = 60,
        FitGrid = 61,
        GDialogBox = 62,

        headerPart = 63,
        GTabControl = 64,

        centerPart = 65,

        GTabItem = 66,

        footerPart = 67,

        MainPage = 68,

        infoPage = 69,

        TitleText = 70,

        // ui designer model
        formListDesigner = 71,

        RawText = 72,
        formEditDesigner = 73,
        TextCtr = 74,
        reportDesigner = 75,
        ImageCtr = 76,
        PageScroller = 77,
        ZmWindow = 78,
        RawComment = 79,

        // ui tag model
        Html = 80,

        inputtext = 81,
        inputpassword = 82,
        inputnumber = 83,
        ctrdatetime = 84,
        Label = 85,
        textarea = 86,
        richeditor = 87,
        Select = 88,
        Button = 89,
        ctrimage = 90,
        picklist = 91,
        ctrdate = 92,
        ctrfile = 93,
        ctrvideo = 94,// 视频上传控件
        ProgressBar = 95,
        TrackingBar = 96,
        CheckBox = 97,

        ZmTable = 98,
        ZmTr = 99,
        ZmTd = 100,
        ZmTh = 101,
        UiPage = 102,

        ZmTree = 103,
        ZmOperates = 104,
        CustomCompontent = 105,
        SearchPanel = 106,

        ListFileCtr = 107,
        ListTextareaCtr = 108,

        TemplateBlock = 109,

        ALink = 110,
        SpanCtr = 111,

        Swiper = 112,
        SwiperItem = 113,

        Video = 114,
        Map = 115,

        RichText = 116,

        Switch = 117,

        ZmList = 118,
        ZmListHeader = 119,
        ZmListCell = 120,

        FrameworkSearchHeadBar = 121,
        ContainerModel = 122,

        // ui designer model child
        textareaDesigner = 201,
        /// <summary>
        /// The designer children are sparse after textareaDesigner at 201: 202 to 204, 206, 209 and
        /// 263 to 264 are unused, and the values jump to 230, 251 and 261.
        /// </summary>
        inlineControlDesigner = 205,
        inputbuttonDesigner = 207,
        listDesigner = 208,
        inputDesigner = 210,
        selectDesigner = 230,
        fitlayoutDesigner = 251,
        fitcellDesigner = 252,
        tabcontrolDesigner = 261,
        tabitemDesigner = 262,
        zmwindowDesigner = 265,
        zmlistDesigner = 266,
        zmlistheaderDesigner = 267,
        zmlistcellDesigner = 268,
        zmtreeDesigner = 269,
        searchbarDesigner = 270,
        hDivScrollerDesigner = 271,
        vDivScrollerDesigner = 272,
        cmdbuttonDesigner = 273,
        cmdbuttonlistDesigner = 274,
        calendarDesigner = 275,
        gridviewDesigner = 276,
        subgridDesigner = 277,
        leftrightDesigner = 278,
        topdownDesigner = 279,

        // ui tag model child
        vdataDesigner = 290,
        /// <summary>
        /// This group starts at 290 with vdataDesigner, skips 292, 294 and 296, and runs unbroken
        /// from spageDesigner at 297 up to 313.
        /// </summary>
        textDesigner = 291,
        alinkDesigner = 293,
        iconDesigner = 295,


        spageDesigner = 297,
        richeditorDesigner = 298,
        ctrimageDesigner = 299,
        ctrfileDesigner = 300,
        ctrvideoDesigner = 301,
        picklistDesigner = 302,
        ctrdatetimeDesigner = 303,
        ctrdateDesigner = 304,
        checkboxDesigner = 305,
        inputtextDesigner = 306,
        inputpasswordDesigner = 307,
        inputnumberDesigner = 308,
        funOperatesDesigner = 309,
        tableDesigner = 310,
        trDesigner = 311,
        tdDesigner = 312,
        autoListDesigner = 313,


        // chart
        labelDesigner = 500,
        barChart = 501,
        lineChart = 502,
        pieChart = 503,
        radarChart = 504,
        mapChart = 505,

        gaugeChart = 506,
        funnelChart = 507,
        scatterChart = 508,

        // container model 
        ZmChart = 1001, //ZmChart
        HDivScroller = 1002,
        VDivScroller = 1003,
        DsnTable = 1004,
        FunOperates = 1005,
        AutoList = 1006,
        FormList = 1007, // form list model = list + FunOpeates + ToolBar
        FormEdit = 1008,
        formflow = 1009,
        ExportXls = 1010,
        ImportXls = 1011,
        GridView = 1012,
        MetricsDim = 1013,
        LeftRightContainer = 1014,
        CalendarCtr = 1015,
        ReportList = 1016,
        TopDownContainer = 1017,
        SingleList = 1018,

        WebView = 1019,
        Radio = 1020,
        Slider = 1021,
        Stepper = 1022,
        Location = 1023,

        CheckBoxList = 1024,
        RadioList = 1025,

        Progress = 1026,

        CheckboxGroup = 1027,
        RadioGroup = 1028,

        txtbtn = 1029, // txtbtn
        ctrsorter = 1030,
        ctrhwsignature = 1031,
        hwsignatureDesigner = 1032,

        tabs = 1033,
        tabitem = 1034,
        collapses = 1035,
        collapseitem = 1036,

        ctraudio = 1037,
        ctraudioDesigner = 1038,


        Audio = 1039, // 音频播放控件，区别于 video
        ctrlottie = 1040,// lottie 图片动态控件
        ctrtime = 1041,
        ctrtimeDesigner = 1042,
        mdeditor = 1043, // md编辑器
        icontext = 1044,// icon+text

        tooltip = 1045,
        tipwin = 1046,
        ddbtn = 1047,
        tooltipDesigner = 1048,
        tipwinDesigner = 1049,
        ddbtnDesigner = 1050,

        // ui tag model children
        HtmlButton = 1051,
        InputButton = 1052,

        RawButton = 1053,

        /// <summary>
        /// slot, at 1054, is the highest value in the enum.
        /// </summary>
        slot = 1054

    }

}
