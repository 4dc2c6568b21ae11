/*
 * Builds the page that copies a source table's fields into a target table or, optionally, a target
 * form. ExecuteAsync reads edtype, id, formid, tablealias and IsCopyToForm from ViewData and picks
 * the page title from edtype. It then writes a Scripts section whose Vue data object has these
 * values embedded, and writes markup whose controls bind to that data's formData. On save, the
 * client script checks its inputs and sends the browser to ColumnMutiEdit.aspx with the chosen ids
 * in the query string.
 */
namespace QuanoTec.StartViews
{
    using System;
    using QuanoTec.Toolkit;
    using QuanoTec.Util;
    
    
    public class Database_CopyAddFields : RazorViewBase<dynamic>
    {
        
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string formid = ViewData["formid"] as string;
            string tablealias = ViewData["tablealias"] as string;
            // Unboxing cast: this throws if the IsCopyToForm entry is missing or holds anything
            // other than a boxed int.
            int IsCopyToForm = ((int)(ViewData["IsCopyToForm"]));
            // Only the exact string "table" picks the table title; null, empty or any other edtype
            // gets the form title.
            if ((edtype == "table"))
            {
                ViewData["Title"] = "复制表字段到目标表";
            }
            else
            {
                ViewData["Title"] = "复制表字段到目标表单";
            }
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            System.Object cultureTag = ViewData["CultureTag"];

WriteLiteral("\r\n");

DefineSection("Scripts", async () => {

WriteLiteral(@"

			
		    
");



WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			 edtype:""");


                // A null or empty edtype reaches the client as "add".
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

WriteLiteral("\",\r\n         billId:\"");


            // The same id is written a second time, as DstTableSno, without the empty-string guard
            // used for billId.
            Write(string.IsNullOrEmpty(id) ? "" : id);

WriteLiteral("\",\r\n         preId:\"id_\",\r\n                    formData: {\r\n                        D" +
"stTableSno: \"");


                                Write(id);

WriteLiteral("\",\r\n                        DstTableAlas: \"");


                                  Write(tablealias);

WriteLiteral("\",\r\n                        DstFormSno: \"");


                                 Write(formid);

WriteLiteral("\",\r\n                        SrcTableSno:\"\",\r\n                        EntityType" +
": \"Table\",\r\n                        IsCopyToForm: ");


                                 // Written with no quotes, so the client sees a number, and the ==
                                 // 1 tests in doSave and in the form's v-if compare against it.
                                 Write(IsCopyToForm);

// doSave requires SrcTableSno, and also DstFormSno when IsCopyToForm is 1, before running the
// form's rules. The C# literals around here join into one JS expression. For example, pid T1,
// source S2 and no form give ColumnMutiEdit.aspx?pid=T1&fid=&sid=S2&type=table&stype=copy.
WriteLiteral(@",
                    },

                        formRules:{DstTableSno:[{ trigger: 'blur', max:50, message:'物理名称 长度不能大于50' }]},
                    typeKey:""SysSetTable""
    }

  },


						mounted(){
						
		            var that=this;
			
						}
						,
			

		methods: {


			 doCancel:function(){
				var that=this;
                location.href=""Table.aspx"";
            }
            ,
         doSave:function(){
			var that=this;
             var data=that.formData;
                    if (!data.SrcTableSno){
                        alert(""需要选择源表"");
                        return;
                    }
                    var subtype=""table"";
                    var fid="""";
                    if (data.IsCopyToForm==1){
                        subtype = ""form"";
                        fid = data.DstFormSno;
                        if (!fid)
                        {
                        alert(""选择复制到表单时目标表单不能为空"");
                        return;
                        }

                    }



           this.$refs.formData.validate(function(valid,errorRules){
                    if (valid) {
                            location.href = ""ColumnMutiEdit.aspx?pid="" + that.formData.DstTableSno + ""&fid="" + fid + ""&sid="" + that.formData.SrcTableSno +
                                """ +
            "&type=\" + subtype + \"&stype=copy\";" +
            @"

			        }else {
				      zmutil.validatorShowError(that,errorRules);
				      return false
				    }
			  });
       }
  }
});

    </script>
");



});

// This top button pair and the bottom pair call the same doSave and doCancel.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm" +
"-button-list-right\">\r\n\r\n                           <el-button  type=\"primary\" cl" +
"ass=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    确定\r\n               " +
"             </el-button>\r\n\r\n                   <el-button   class=\"btn  do-cancel\" v" +
"-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button" +
">\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <d" +
"iv class=\"zm-form-wrapper\">            \r\n    <el-form ref=\"formData\" :model=\"for" +
"mData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form" +
"-item class=\"form-group\"      label=\"源表\"  prop=\"SrcTableSno\">\r\n                    " +
"");


               // The as cast gives null when PlAllEntitys is absent or is not a string[,]. The
               // select fills formData.SrcTableSno, the field doSave checks first.
               Write(Html.ElSelect("id_SrcTableSno", this.ViewData["PlAllEntitys"] as string[,], "formData.SrcTableSno", null));

// The target alias is disabled and shows only the tablealias value set in the data object.
WriteLiteral("\t\t\t\r\n        </el-form-item> \r\n        <el-form-item class=\"form-group\" label=\"目" +
"标表\" prop=\"DstTableAlas\">\r\n\r\n            <el-input v-model=\"formData.DstTableAlas\"" +
" id=\"id_DstTableAlas\" type=\"text\" :disabled=\"true\" class=\"zm-form-input-control\" />\r\n\r\n " +
"       </el-form-item> \r\n\r\n        <el-form-item class=\"form-group\"   label=\"复制到表单\"  pro" +
"p=\"IsCopyToForm\">\r\n                    ");


               // The yes/no picklist writes formData.IsCopyToForm. That value both reveals the
               // target-form select below and switches doSave to the form path.
               Write(Html.ElNumSelect("id_IsCopyToForm", PickListUtil.Sys_YesNo, "formData.IsCopyToForm", null));

// v-if removes the target-form select unless IsCopyToForm is 1, which matches when doSave requires
// DstFormSno.
WriteLiteral("\r\n        </el-form-item> \r\n\r\n        <el-form-item class=\"form-group\" label=\"目标表单" +
"\" v-if=\"formData.IsCopyToForm==1\" prop=\"DstFormSno\">\r\n                    ");


               Write(Html.ElSelect("id_DstFormSno", this.ViewData["PlAllForms"] as string[,], "formData.DstFormSno", null));

WriteLiteral("\t\t\r\n        </el-form-item> \r\n\r\n    </el-form>\r\n    </div>\r\n\r\n <el-row>\r\n  <el-col" +
" :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\"" +
">\r\n\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-" +
"on:click=\"doSave\">\r\n                               确定\r\n                            </" +
"el-button>\r\n\r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCa" +
"ncel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-but" +
"ton-group>\r\n  </el-col>\r\n</el-row>\r\n");

        }
    }
}
