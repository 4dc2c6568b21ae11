/*
 * Renders the management page for opening a connector. The server reads canShowOpenForm and sbrMsg
 * from ViewData, then emits either a form with a connector dropdown or a message block in its
 * place. The Scripts section builds the client component, whose canOpen flag mirrors the server
 * flag. Its doSave validates the form, sends the chosen connector as id with the doOpen action on
 * SysSetConnector, then returns to SetConnector.aspx through doCancel.
 */
namespace QuanoTec.StartViews
{
	using QuanoTec.Util;
	using System.Web;
	using QuanoTec.Sys.Model;
	using QuanoTec.Sys.Resources;


	public class SetConnector_SetConnectorOpen : RazorViewBase<object>
	{

public override async global::System.Threading.Tasks.Task ExecuteAsync()
{
    ViewData["Title"] = "开通连接器";
    ViewData["MenuKey"] = "SetConnector";
    Layout = "../Shared/_Manage.cshtml";
    string culture = ViewData["CultureTag"] as string;
    // The unboxing cast needs this key to hold a bool, so a missing entry or a value of another
    // type throws before anything is rendered.
    bool canShowOpenForm = (bool)ViewData["canShowOpenForm"];

    string sbrMsg = ViewData["sbrMsg"] as string;

WriteLiteral("\r\n");

// The layout places this section. doSave reaches the form through $refs.formData, which exists
// only when the server branch below emits the form, so doSave relies on the Save button being
// hidden whenever canOpen is false.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n    <style type=\"text/css\">\r\n\r\n        .form-show-msg{\r\n" +
"            margin:50px;\r\n            color:#333;\r\n        }\r\n\r\n    </style>\r\n" +
"    <script type=\"text/javascript\">\r\n\r\n        ManageVue({\r\n            data() {\r\n" +
"                return {\r\n                    canOpen: ");

                     // Writes lowercase literals because bool.ToString gives True or False, which
                     // are not valid JavaScript.
                     Write(canShowOpenForm ? "true" : "false");

WriteLiteral(",\r\n                    formData: { Connector:\"\"},\r\n                    formRules: {\r\n" +
"                    },\r\n                    typeKey: \"SysSetConnector\"\r\n                }\r\n" +
"\r\n            },\r\n\r\n\r\n            mounted() {\r\n                var that = this;\r\n" +
"            }\r\n            ,\r\n            methods: {\r\n                doCancel: function () {\r\n" +
"                    var that = this;\r\n                    location.href = \"SetConnector.aspx\";\r\n" +
"                }\r\n                ,\r\n                doSave: function () {\r\n" +
"                    var that = this;\r\n" +
"                    this.$refs.formData.validate(function (valid, errorRules) {\r\n" +
"                        if (valid) {\r\n                            this.loading = true;\r\n" +
"                            var data = that.formData;\r\n\r\n" +
"                            zmutil.getJson(that.typeKey, \"doOpen\", {\r\n" +
"                                id: that.formData.Connector\r\n" +
"                            }, function (rdata) {\r\n                                this.loading = false;");
WriteLiteral("\r\n                                 alert(\"开通成功！\");\r\n" +
"                                 that.doCancel();\r\n                                \r\n" +
"                            });\r\n                        } else {\r\n" +
"                            zmutil.validatorShowError(that, errorRules);\r\n" +
"                            return false\r\n                        }\r\n                    });\r\n" +
"                }\r\n            }\r\n        });\r\n\r\n    </script>\r\n");
});

// Save is shown through v-if only when canOpen is true, while Cancel is always shown and returns
// to the connector list.
WriteLiteral("\r\n\r\n\r\n\r\n    <el-row>\r\n        <el-col :span=\"24\">\r\n" +
"            <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n" +
"                <el-button type=\"primary\" v-if=\"canOpen\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n" +
"                    保存\r\n                </el-button>\r\n\r\n" +
"                <el-button class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n" +
"                    取消\r\n                </el-button>\r\n\r\n            </el-button-group>\r\n" +
"        </el-col>\r\n    </el-row>\r\n\r\n    <div class=\"zm-form-wrapper\">\r\n");

    // This is the same flag that sets canOpen in the script, so the form and the Save buttons
    // appear or disappear together.
    if (canShowOpenForm)
    {

WriteLiteral("        <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\" label-width=\"120px\" class=" +
"\"zm-form\">\r\n\r\n            <el-form-item class=\"form-group\" label=\"连接器\" prop=\"Connector\">\r\n               " +
" ");

           // The list cast needs a string[,] stored under PlAllCanOpenConnectorList. The third
           // argument binds the select to formData.Connector, which is the value doSave sends as
           // id.
           Write(Html.ElSelect("id_Connector" ,(string[,])ViewData["PlAllCanOpenConnectorList"],"formData.Connector"));

WriteLiteral("\r\n            </el-form-item>\r\n        </el-form>\r\n");

    }
    else
    {

WriteLiteral("        <div class=\"form-show-msg\">\r\n            ");

       // Shown in place of the form when canShowOpenForm is false.
       Write(sbrMsg);

WriteLiteral("\r\n        </div>\r\n");

    }

// Repeats the top button group, centered below the form, with the same v-if rule on Save.
WriteLiteral("\r\n    </div>\r\n\r\n    <el-row>\r\n        <el-col :span=\"24\">\r\n" +
"            <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n" +
"                <el-button type=\"primary\" v-if=\"canOpen\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n" +
"                    保存\r\n                </el-button>\r\n\r\n" +
"                <el-button class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n" +
"                    取消\r\n                </el-button>\r\n\r\n            </el-button-group>\r\n" +
"        </el-col>\r\n    </el-row>\r\n\r\n");

}
}
}
