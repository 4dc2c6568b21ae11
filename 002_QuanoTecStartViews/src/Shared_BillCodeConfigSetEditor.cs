/*
 * Renders a fixed script-and-style block that registers a global Vue component,
 * "bill-code-config-editor", for editing a bill code configuration held as a JSON string. The
 * component shows the aliases from its parsed value and opens an Element UI dialog that hosts an
 * iframe page. The iframe talks back through two window functions whose names begin with the field
 * prop: one gives it the component's settings and a deep copy of the current data, and the other
 * stores its result. On OK the result becomes the new value.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// A Razor view typed on object whose only output is the constant Markup; it never reads the
    /// model.
    /// </summary>
    public class Shared_BillCodeConfigSetEditor : RazorViewBase<object>
    {
        /// <summary>
        /// In the script, the value watcher runs immediately and ignores values equal to curValue,
        /// so the string the component emits as 'input' does not trigger a re-parse. loadData
        /// parses only when a '}' appears after the first character. The OK handler acts only if
        /// the iframe's window has saveIsOk and it returns true. Only a stored result whose result
        /// is 'ok' is applied, emitting 'input' with the JSON and 'mtablechanged' with its mtable.
        /// The callbacks and the popupID query parameter both use billCodeConfigDlgData.key, so
        /// replies carrying another key are refused.
        /// </summary>
        private const string Markup = @"    <script type=""text/javascript"">
function createBillCodeConfigEditor(scriptType) {


    var BillCodeConfigEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
                typekey: {
                    type: String,
                    value: """"
                },
                refno: {
                    type: String,
                    value: """"
                },
                mtable: {
                    type: String,
                    value: """"
                },
            field: {
                    type: String,
                    value: """"
            }
        },
        data: function() {
            return {
                curValue: """",
                 valueData: {},
                billCodeConfigDlgActive:false,
                billCodeConfigDlgSrc:"""",
                    billCodeConfigDlgData:{
                        key: 88
                    },
               
               
            }
        },
        watch: {
                value: {
                    handler: function (newVal) {
                        var that = this;
                        if (newVal == that.curValue) {
                            return;
                        }
                        if (newVal) {
                            that.curValue = newVal;
                            that.loadData(newVal);
                        }
                    },
                    immediate: true
                } 
        },
        mounted: function() {
            var that = this;
            that.initEditor();
        },
        /**
         * 组件的方法列表
         */
        methods: {
            checkData: function(formData) { 
                  var that = this;       
                return true;
            },
            valuechange: function(newValData) {
                var that = this;
                that.valueData = newValData;
                var newVal=  JSON.stringify(newValData);
                that.curValue = newVal;
                console.log(newVal);
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                    if (val && val.indexOf('}')>0) {
                       that.valueData = JSON.parse(val);
                    }
                    else { 

                    }
            },
            initEditor: function() {
                   var that = this;
                    var field = that.field;

                    window[field+""DlgFrameReady""] = function (key, window) {
                        console.log(""DlgFrameReady"");
                        if (key == that.billCodeConfigDlgData.key) {
                            that.billCodeConfigDlgData.dlgWindow = window;
                            return {
                                typekey: that.typekey,
                                refno: that.refno,
                                mtable: that.mtable,
                                valueData: zmutil.deepClone(that.valueData),
                            };
                        }
                        return false;
                    };
                    window[field + ""DlgFrameReturnData""] = function (key, data) {
                        console.log(""DlgFrameReturnData"");
                        if (key == that.billCodeConfigDlgData.key) {
                            that.billCodeConfigDlgData.dlgRetData = data;
                            return true;
                        }
                        return false;
                    };
            },       
            dosetBillCodeConfig: function() {
                var that = this;
                    that.billCodeConfigDlgSelectShow({
                        index:-1,
                        path:"""",
                        title:""""
                    });
            },
   
                billCodeConfigDlgSelectShow:function (cdata) {
                    var that = this;
                    that.billCodeConfigDlgData.cdata = cdata;
                    that.billCodeConfigDlgSrc = ""/ConfigTime/BillCodeConfigSet.aspx?popupID="" + that.billCodeConfigDlgData.key + ""&field=""+that.field+""&level=2"";
                    that.billCodeConfigDlgActive = true;
                },
        billCodeConfigDlgClose:function () {
            var that = this;
            that.billCodeConfigDlgSrc = """";
            that.billCodeConfigDlgActive = false;
        },
                onSelectbillCodeConfigConfigComponent: function (retData, mtable) {
                    var that = this;
                    var that = this;
                    that.valuechange(retData);
                    that.$emit('mtablechanged', mtable);
        },
        billCodeConfigDlgOk:function () {
            var that = this;
                    var childWin = that.billCodeConfigDlgData.dlgWindow;
            if (childWin.saveIsOk) {
                if (childWin.saveIsOk()) {
                            console.log(that.billCodeConfigDlgData);
                            var callbackData = that.billCodeConfigDlgData.dlgRetData;
                    console.log(callbackData);
                    if (callbackData && callbackData.result == 'ok') {
                                that.onSelectbillCodeConfigConfigComponent(callbackData.data, callbackData.mtable)
                    }
                    that.billCodeConfigDlgClose();
                }
            }
        }
        },
         computed:{
                textBillCodeConfig: function () {
                var that = this;
                   var valueData = that.valueData;
                  var ary = [];
                 if (valueData && valueData.fields && valueData.fields.length > 0) {
                        for (var row of valueData.fields) {
                            ary.push(row.alias);
                        }
                 }
                 return ary.join();
            }
        },
        template: '\
<div class=""clearfix"">\
                          <span>{{textBillCodeConfig}}</span>\
                                               <el-button type=""primary"" size=""mini""  v-on:click=""dosetBillCodeConfig"" >设置</el-button>\
    <el-dialog title=""单据编号配置"" width=""96%""  :visible.sync=""billCodeConfigDlgActive"" :before-close=""billCodeConfigDlgClose"" center>\
          <iframe :src=""billCodeConfigDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>\
          <span slot=""footer"" class=""dialog-footer"">\
            <el-button type=""primary"" v-on:click=""billCodeConfigDlgOk"">确 定</el-button>\
            <el-button v-on:click=""billCodeConfigDlgClose"">取 消</el-button>\
          </span>\
    </el-dialog>\
</div>\
        '
    };

    Vue.component(""bill-code-config-editor"", BillCodeConfigEditor);

}

 createBillCodeConfigEditor();

    </script>
    <style type=""text/css"">             
.box-card{
    margin-bottom:10px;
}
.input-view-key{
    max-width:150px;
}
.dfd{
  width: 100%;
  height: 100%;
}
        </style>
";

        public Shared_BillCodeConfigSetEditor()
        {
        }

        /// <summary>
        /// Writes the markup synchronously and does no other work, so the task it returns is
        /// already complete.
        /// </summary>
        public override System.Threading.Tasks.Task ExecuteAsync()
        {
            // A null Layout writes the markup as it is, without wrapping it in a layout page.
            Layout = null;
            // Makes every line break CRLF. Existing CRLF pairs are first collapsed to LF so that
            // they are not doubled. For example, "a\r\nb\nc" becomes "a\nb\nc" and then
            // "a\r\nb\r\nc".
            WriteLiteral(Markup.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            // No awaited work is done, so the completed task is returned.
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
