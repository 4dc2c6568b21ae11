/*
 * Backs a local-settings dialog: it holds the AI provider settings and the default folder for each
 * target platform as bindable properties. Load copies the global local config into these
 * properties, and the bound controls and button handlers edit them. saveWin then writes them back
 * into the same config object, persists it and restarts the application. Provider and release mode
 * are kept as list indices and translated to and from the stored strings through a parallel key
 * list and two switch mappings. Load must run before saveWin, because localConfig is only assigned
 * there.
 */
using System;
using System.Collections.Generic;
using CPF;
using CPF.Controls;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.AppTools;
using QuanoTec.FormLib.Tests;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using Global = QuanoTec.Sys.Global;

namespace QuanoTec.FormLib;
/// <summary>
/// Each bindable property keeps its value in the CpfObject store through GetValue/SetValue, so the
/// Computed properties below are re-evaluated when the property they name changes.
/// </summary>
internal class LocalConfigModel : CpfObject
{
    /// <summary>
    /// Display items for the release-mode selector, whose indices 0, 1 and 2 match what
    /// SetAiRelease returns and SaveAiRelease expects.
    /// </summary>
    internal List<string> AiReleaseItemList {
       get=>GetValue<List<string>>();
       set=>SetValue(value);
    }
    internal string DefaultPathElectron {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal string DefaultPathUniApp {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal string AiModelName {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal int AiType {
        get => GetValue<int>();
        set => SetValue(value);
    }
    /// <summary>
    /// Display names for the provider selector, positioned index for index with AiTypeKeyList.
    /// </summary>
    internal List<string> AiTypeItemList {
       get=>GetValue<List<string>>();
       set=>SetValue(value);
    }        
    //ai模型key,value的映射
    internal List<string> AiTypeKeyList {
       get=>GetValue<List<string>>();
       set=>SetValue(value);
    }
    //模型类型索引
    internal int AiTypeSelectIndex {
       get=>GetValue<int>();
       set=>SetValue(value);
    }

    internal string AiType_text {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal string AiClientId {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal int AiRelease {
        get => GetValue<int>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Selected release mode as a list index; the stored "True"/"False"/"" string is derived from
    /// it only when saving.
    /// </summary>
    internal int AiReleaseSelectIndex {
       get=>GetValue<int>();
       set=>SetValue(value);
    }
    /// <summary>
    /// Visible only when the release index is 1 or 3; for example, index 2 collapses it.
    /// </summary>
    [Computed(nameof(AiReleaseSelectIndex))]
    internal Visibility CommonOrLeafPointVisibility {
        get {
            if (AiReleaseSelectIndex != 3 && AiReleaseSelectIndex != 1) {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }
    /// <summary>
    /// Visible only when the release index is 0 or 1.
    /// </summary>
    [Computed(nameof(AiReleaseSelectIndex))]
    internal Visibility RootOrLeafPointVisibility {
        get {
            if (AiReleaseSelectIndex != 0 && AiReleaseSelectIndex != 1) {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }
    internal string AiRelease_text {
        get => GetValue<string>();
        set => SetValue(value);
    }


    internal string DefaultPathMobiVue {
        get => GetValue<string>();
        set => SetValue(value);
    }


    internal string AiBaseUrl {
        get => GetValue<string>();
        set => SetValue(value);
    }
    internal string AiClientSecret {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Only AiClientSecret is declared as a dependency, so this is re-evaluated when the secret
    /// changes and not when Global.AppEnvironment.useAi changes.
    /// </summary>
    [Computed(nameof(AiClientSecret))]
    internal Visibility UseAiAiClientSecretVisibility {
        get {
            // Both conditions must pass: AI enabled globally and a non-empty secret, otherwise the
            // element collapses.
            if (!Global.AppEnvironment.useAi || string.IsNullOrEmpty(AiClientSecret)) {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    /// <summary>
    /// False only for index 0, the default entry with an empty key; btn_AiTest_Click uses this to
    /// refuse testing without a concrete provider.
    /// </summary>
    [Computed(nameof(AiTypeSelectIndex))]
    internal bool AiTypeIsEnabled {
        get {
            return AiTypeSelectIndex > 0;
        }
    }


    internal bool AiBaseUrlEnabled {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    internal string DefaultPathWinVue {
        get => GetValue<string>();
        set => SetValue(value);
    }

   

    internal string DefaultPathCSharp {
        get => GetValue<string>();
        set => SetValue(value);
    }

    internal string DefaultPathPHP {
        get => GetValue<string>();
        set => SetValue(value);
    }

    internal string DefaultPathJava {
        get => GetValue<string>();
        set => SetValue(value);
    }

    internal string DefaultPathWeiXinApp {
        get => GetValue<string>();
        set => SetValue(value);
    }

   

    internal string DefaultPathApp {
        get => GetValue<string>();
        set => SetValue(value);
    }

    internal string DefaultPathRn {
        get => GetValue<string>();
        set => SetValue(value);
    }

    internal string DefaultPathWebApp {
        get => GetValue<string>();
        set => SetValue(value);
    }


    [NotCpfProperty]
    internal SysLocalConfig localConfig { get; set; }




    internal FormStatus Formstatus;
     internal LocalConfigModel()
    {
        // The two AI lists must stay index-aligned, and they must be filled here, before Load
        // runs, because LoadControls looks up indices in AiTypeKeyList.
        AiReleaseItemList = new List<string>() { "默认", "是", "否" };
        // Index 0 is the empty key, so the default choice saves an empty AiType.
        AiTypeKeyList = new List<string> { "", "dashscope", "baiduBce", "chatgpt", "selfModel" };
        AiTypeItemList = new List<string> {
            "默认",
            "通义千问dashscope",
            "文心一言baiduBce",
            "chatgpt",
            "私有大模型"
        };

    }

    //AI设置的帮助文本
    void btn_AiHelp_Click(Control ctr) {
        MessageBox.Show(@"
                提供商 （AiType：接口类型）
                目前支持填写：
                baiduBce 文心一言
                dashscope 通义千问
                openaiGpt chatgpt
                selfModel 私有大模型
                如果选择默认 代表不进行修改，后面的模型名称等不能修改

                模型名称（AiModelName：使用的模型名称，如下：
                文心一言 的时候可以填写 completions_pro代表文心4.0  ernie-3.5-8k-1222 代表文心3.5 指文心一言接口最后面的地址名称
                通义千问 的时候 可以填写 qwen-turbo qwen-plus qwen-max 等等
                chatgpt的时候 gpt-3.5-turbo gpt-4
                私有大模型 default
                模型名称可以不填，不填代表默认名称 上面各种类型的第一项

                接口Url地址（AiBaseUrl）：
                改变平台接口的url
                通常不用填写
                如使用代理网址的时候，如chatgpt国内的代理IP
                使用本地模型的时候 需要填写本地接口地址
                
                用户ClientId和密钥（ClientSecret）：
                AiClientId，AiClientSecret：用户id和密钥，
                目前文心一言需要AiClientId，
                其它只要填写AiClientSecret，授权appkey填入AiClientSecret"";

                发布模式（AiRelease）：
                默认 以本软件其它设置为准
                是（True），是否正式使用 
                否（False） 测试功能使用，测试使用的时候为减少token使用只生成少量表单

                填写完成，点击下方的测试设置，本软件会对大模型发送‘你好’，大模型可以正常回答问题代表设置成功！
               ");
    }

    void btn_AiTest_Click(Control ctr) {

        if (!AiTypeIsEnabled) {
            MessageBox.Show("需要选择具体的提供商！");
            return;
        }
        // AiTypeIsEnabled guarantees an index of at least 1 here, so a concrete key is picked, for
        // example index 3 gives "chatgpt".
        string useAiType = AiTypeKeyList[AiTypeSelectIndex];
        try {
            // Sends the fixed greeting using the values currently in the form, not the saved
            // config, so settings can be tried before saving.
            ZmReturnMsg res = AiUtil.chatmsgDataTest("你好", useAiType, AiModelName, AiClientId, AiClientSecret, AiBaseUrl);
            string strRes = JsonHelper.HashToJson(res);
            string title = "调用大模型返回失败结果";
            // The title starts as the failure text and is replaced only on an OK status; the
            // serialized response is appended in both cases.
            if (res.IsStatusOk()) {
                title = "调用大模型返回成功结果：" + res.MsgContent;
            }
            title += " 详情：" + strRes;
            MessageBox.Show(title);
        } catch (Exception ex) {
            MessageBox.Show("调用大模型接口过程中出现了异常！" + ex.Message + " " + ex.StackTrace);
        }
    }
    /// <summary>
    /// 打开vip修改文本界面
    /// </summary>
    internal void aiModify(LocalConfigEdit win) {
        // Opens a separate dialog prefilled with the current secret and waits for it to close.
        FastCreateFun fa = FastCreateFun.NewWin();
        fa.SetModify(AiClientSecret);
        object res= fa.ShowDialogSync(win);
        // Only an InitDataContent result replaces the secret, with its JSON form; a cancelled or
        // other result leaves AiClientSecret unchanged.
        if (res != null && res is InitDataContent) {
            InitDataContent content= res as InitDataContent;
            string txt=content.ToJson();
            AiClientSecret = txt;
        }

    }
    internal void saveWin(LocalConfigEdit win) {
        // Order matters: form values go into localConfig, which is then persisted, and only
        // afterwards the window closes and the application restarts, so the new settings are
        // already on disk.
        if (!CheckSaved()) {
            return;
        }
        SaveControls(localConfig);
        Global.Config.SaveProjectLocalConfig(localConfig);
        // The model itself is handed back as the dialog result.
        win.DialogResult = this;
        closeWin(win);
        // Blocks until the message is acknowledged, then restarts.
        MessageBox.ShowSync("保存成功，重启程序生效，现在将重启程序！");
        MainModel.RestartFormStart();
    }
    //保存
    bool CheckSaved() {
        return true;
    }
    //关闭
    internal void closeWin(LocalConfigEdit win) {
        win.Close();
    }

    /// <summary>
    /// The second parameter is just the label shown in the message; it returns false and shows a
    /// message when the text is null or empty.
    /// </summary>
    bool NotNull(string txt, string AiClientId) {
        if (string.IsNullOrEmpty(txt)) {

            MessageBox.Show(AiClientId + "不能为空！");
            return false;
        }
        return true;
    }

    //加载窗体初化值
    internal void Load() {
        // localConfig is the live global object, not a copy, so SaveControls changes the global
        // settings directly before they are persisted.
        localConfig = Global.AppEnvironment.LocalConfig;
        LoadControls(localConfig);
    }

    //加载本地化配置文件
    void LoadControls(SysLocalConfig localConfig) {
        AiModelName = localConfig.AiModelName;
        AiClientId = localConfig.AiClientId;
        // Maps the stored key to its list position, e.g. "baiduBce" becomes 2; an unknown or
        // missing key gives -1, which the next line turns into the default index 0.
        AiTypeSelectIndex = AiTypeKeyList.IndexOf(localConfig.AiType);//索引编号
        if (AiTypeSelectIndex < 0) AiTypeSelectIndex = 0;
        // Turns the stored "True"/"False" string into index 1 or 2; anything else becomes 0.
        AiReleaseSelectIndex = SetAiRelease(localConfig.AiRelease);
        DefaultPathMobiVue = localConfig.DefaultPathMobiVue;
        AiBaseUrl = localConfig.AiBaseUrl;
        DefaultPathWinVue = localConfig.DefaultPathWinVue;
        AiClientSecret = localConfig.AiClientSecret;
        DefaultPathCSharp = localConfig.DefaultPathCSharp;
        DefaultPathJava = localConfig.DefaultPathJava;
        DefaultPathPHP = localConfig.DefaultPathPHP;
        DefaultPathWeiXinApp = localConfig.DefaultPathWeiXinApp;

        DefaultPathApp = localConfig.DefaultPathApp;
        DefaultPathRn = localConfig.DefaultPathRn;
        DefaultPathWebApp = localConfig.DefaultPathWebApp;
        DefaultPathElectron = localConfig.DefaultPathElectron;
        DefaultPathUniApp = localConfig.DefaultPathUniApp;
    }

    //保存本地化配置文件
    void SaveControls(SysLocalConfig localConfig) {
        localConfig.AiModelName = AiModelName;
        localConfig.AiClientId = AiClientId;
        // Reverses the lookup from Load; index 0 stores the empty key.
        localConfig.AiType = AiTypeKeyList[AiTypeSelectIndex];
        localConfig.DefaultPathMobiVue = DefaultPathMobiVue;
        localConfig.AiBaseUrl = AiBaseUrl;
        localConfig.DefaultPathWinVue = DefaultPathWinVue;
        localConfig.DefaultPathCSharp = DefaultPathCSharp;
        localConfig.DefaultPathJava = DefaultPathJava;
        localConfig.DefaultPathPHP = DefaultPathPHP;
        localConfig.DefaultPathWeiXinApp = DefaultPathWeiXinApp;
        // With SetAiRelease this round-trips, e.g. stored "False" loads as 2 and saves back as
        // "False".
        localConfig.AiRelease = SaveAiRelease(AiReleaseSelectIndex);
        localConfig.AiClientSecret = AiClientSecret;
        localConfig.DefaultPathApp = DefaultPathApp;
        localConfig.DefaultPathRn = DefaultPathRn;
        localConfig.DefaultPathWebApp = DefaultPathWebApp;
        localConfig.DefaultPathElectron = DefaultPathElectron;
        localConfig.DefaultPathUniApp = DefaultPathUniApp;
    }
    /// <summary>
    /// 生产模式-选中某个元素
    /// </summary>
    /// <param name="selectedIndex"></param>
    private string SaveAiRelease(int selectedIndex) {
        // Index 1 stores "True", index 2 stores "False", and any other index, including 0, stores
        // an empty string.
        switch (selectedIndex) {
            case 1:
                return "True";
            case 2:
                return "False"; ;
            default:
                return ""; ;
        }
    }

    /// <summary>
    /// 生产模式-选中某个元素
    /// </summary>
    /// <param name="projectAiRelease"></param>
    private int SetAiRelease(String projectAiRelease) {
        // The comparison is case-sensitive, so "true" or an empty or null value falls to index 0.
        switch (projectAiRelease) {
            case "True":
                return 1;
            case "False":
                return 2;
            default:
                return 0;
        }
    }
    private void cb_AiRelease_SelectedIndexChanged(object sender, EventArgs e) {
    }
    private void Name_TextChanged(object sender, EventArgs e) {
    }

    private async void btn_OpenPath_Click(Control ctr) {
        // The button's Tag carries the name of the path property to fill.
        string tagName = ctr.Tag as string;
        var win = ctr.Root as CPF.Controls.Window;
        var folderDialog = new OpenFolderDialog();
        // A null result means the dialog was closed without choosing a folder, and then nothing
        // changes.
        string folderName = await folderDialog.ShowAsync(win);
        if (folderName != null) {
            SetPathValueByTagName(folderName, tagName);
        }
    }

    void SetPathValueByTagName(string path, string tagName) {
        // Tag names match property names exactly; any tag not listed, including a null Tag or
        // "DefaultPathCSharp", sets DefaultPathCSharp.
        switch (tagName) {
            case "DefaultPathJava":
                DefaultPathJava = path;
                break;
            case "DefaultPathPHP":
                DefaultPathPHP = path;
                break;
            case "DefaultPathWeiXinApp":
                DefaultPathWeiXinApp = path;
                break;
            case "DefaultPathApp":
                DefaultPathApp = path;
                break;
            case "DefaultPathRn":
                DefaultPathRn = path;
                break;
            case "DefaultPathWebApp":
                DefaultPathWebApp = path;
                break;
            case "DefaultPathElectron":
                DefaultPathElectron = path;
                break;
            case "DefaultPathUniApp":
                DefaultPathUniApp = path;
                break;
            case "DefaultPathWinVue":
                DefaultPathWinVue = path;
                break;
            case "DefaultPathMobiVue":
                DefaultPathMobiVue = path;
                break;
            default:
                DefaultPathCSharp = path;
                break;
        }
    }
}
