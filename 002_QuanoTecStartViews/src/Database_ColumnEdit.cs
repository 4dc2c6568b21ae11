/*
 * Renders the add, edit and detail page for one custom column of a backend table definition, as
 * server-written text plus a client-side Vue-style component. ExecuteAsync reads the edit type,
 * record id, parent table id and table type from ViewData. It fills the component's initial data
 * from ViewData picklists, then writes the el-form markup bound to formData. In the browser,
 * mounted takes the record from the parent window when popupID is above zero, loads it by billId,
 * or builds a default record, and then calls setCtrStatus. Saving runs doSaveCore, which either
 * calls zmutil.doSave or hands the data to a callback the parent frame passes through
 * window.saveIsOkAsyn.
 */
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// 后台类表自定义字段的添加和修改界面
    /// </summary>
    public class Database_ColumnEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Output is produced strictly in call order: each Write value lands between the
        /// surrounding literal text. Moving or removing a Write call therefore changes the
        /// JavaScript and markup syntax, not just a value.
        /// </summary>
        public async override Task ExecuteAsync()
        {
            // edtype may be null for a new record. The script turns that into "add", and the
            // server-side button checks compare it only against "detail".
            string edtype = ViewData["edtype"] as string;
            // A null or empty id becomes an empty billId, which mounted ignores on the add path.
            string id = ViewData["id"] as string;
            // pid is the owning table's id. It becomes TableSNO on new and saved records and the
            // pid query value when Cancel returns to the list.
            string pid = ViewData["pid"] as string;
            // tableType must be present: calling ToString on a missing ViewData entry throws. The
            // script compares it with "View" and "CustomView" to switch the custom-type options.
            var tableType = ViewData["tableType"].ToString();
            // The title is built from the edit type and the word passed as the second argument, so
            // add, edit and detail get different headings.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "字段");
            // Values placed in ViewData here remain readable by the layout set below, because the
            // view and its layout share the same ViewData.
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            // CultureTag picks the language for every Lang.GetString label and validation message
            // on this page; it may be null if the controller did not set it.
            string CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            // The delegate is not run inline; its output goes wherever the layout renders the
            // "Scripts" section, after this view's body has been written.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n    ");
                // The Shared_SelectFilterEditor output is placed ahead of this page's style and
                // script. The form later uses a select-filter-editor element for the
                // related-entity field.
                PartialView(new Shared_SelectFilterEditor());
                // This literal opens the style block and the script, then starts the ManageVue
                // options object and its data() return object. The Write calls that follow fill in
                // its property values one at a time.
                WriteLiteral(@"
		    

		<style type=""text/css"">
            .operate55 {
                background-color: #fff;
                margin: 1px;
                line-height: 22px;
                height: 22px;
                color: #135294;
            }
            .ref-set-val{
               display:flex;
               flex-direction: row;
            }

            .ref-set-val-calc{
                flex-wrap:wrap;
            }
           .ref-set-val-select{
               width:217px;
            }
            .ref-set-val-jt{
               margin-left: 10px;
                margin-right: 10px;
            }

        .ref-set-val-item{
            display: flex;
            flex-direction: row;
            border: 1px solid rgb(220, 223, 230);
            margin-right: 5px;
        }

        .ref-set-val-opitem{
            display: flex;
            flex-direction: row;
            border: 1px solid rgb(220, 223, 230);
            margin-right: 5px;
        }
        .ref-set-val-item-op-type{
            width:70px;
            margin-right: 5px;
            margin-left: 5px;
        }

        .ref-set-val-item-col-type{
            width: 100px;
            margin-right:5px;
            margin-left: 5px;
        }

        .ref-set-val-item-col-key{
            margin-right: 5px;
        }

        .ref-set-val-item-col-val{
            margin-right: 5px;
            width: 100px;
        }
    </style>
    <script type=""text/javascript"">

        var myVue=ManageVue({
  data() {
    return {
                    popupID: ");
                // popupID is written without quotes, so it must render as a JavaScript number.
                // isInIframe treats any value whose numeric form is above 0 as running inside a
                // parent popup frame.
                Write(ViewData["popupID"]);
                WriteLiteral(@",
                    allColsList: ");
                // Raw JSON, not escaped. Each item needs value, label and dataType, because
                // allNumColsList filters on dataType and the selects render value/label.
                Write(Html.Raw(ViewData["allColsListJson"]));
                WriteLiteral(@",
                    columnOperatorTypeNumOptions: ");
                // Operator options for numeric virtual calculations.
                // calcColumnOperatorTypeNumOptions returns this list only while CustomType is
                // VirtualNumCalc.
                Write(Html.Raw(Html.GetDataValueLabelNumList(QuanoTec.Util.PickListUtil.Sys_ColumnOperatorTypeNum)));
                WriteLiteral(@",
                    columnOperatorStringTypeNumOptions: ");
                // Operator options used for every other case, including VirtualStringCalc.
                Write(Html.Raw(Html.GetDataValueLabelNumList(QuanoTec.Util.PickListUtil.Sys_ColumnOperatorStringTypeNum)));
                WriteLiteral(@",
                    columnCustomTypeOptions: ");
                // The full custom-type list. The page never shows it directly:
                // calcColumnCustomTypeOptions narrows it by table type and PropType.
                Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.ColumnCustomType)));
                WriteLiteral(@",
        plAllEntitys:");
                // The cast throws if PlAllEntitys is missing or is not a string[,]. The resulting
                // value/label list feeds the related-entity select-filter-editor.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));
                WriteLiteral(@",
        busType:""");
                // busType is the first key of the business-type picklist. It becomes BusinessType
                // on a new record built in mounted.
                Write(Html.GetSelectFirstKey((string[,])ViewData["PlAllBusinessTypes"]));
                WriteLiteral(@""",
			 edtype:""");
                // Falls back to "add", so mounted builds a default record instead of loading one
                // when the server passed no edit type.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral(@""",
         billId:""");
                // Empty for new records; doSaveCore later copies this into data.SNO.
                Write(string.IsNullOrEmpty(id) ? "" : id);
                WriteLiteral(@""",
         tableType:""");
                // Quoted string; feeds isViewOrCustom.
                Write(tableType);
                WriteLiteral(@""",
         preId:""id_"",
         refColList:[],
		 formData:{},


formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
                // The localized column-name label is prefixed to the required-field message. Name
                // also passes keyStrUpperFirstValidator and a 50-character maximum, all checked on
                // blur.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Column_Name"));
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrUpperFirstValidator},
{ trigger: 'blur', max:50, message:'");
                // Same label reused in the 50-character length message for Name.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Column_Name"));
                WriteLiteral(@" 长度不能大于50' }],
					Alias:[{ trigger: 'blur', max:25, message:'");
                // Alias allows at most 25 characters. PyName, RefNo, DefaultValue and the integer
                // fields L, P, S, RNO, IdentityStart and IdentityStep follow with fixed rules.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));
                WriteLiteral(@" 长度不能大于25' }],
					PyName:[{ trigger: 'blur', max:25, message:'物理名称 长度不能大于25' }],
					RefNo:[{ trigger: 'blur', max:50, message:'关联长度不能大于50' }],
					L:[{ trigger: 'blur', validator:zmutil.intValidator}],
					P:[{ trigger: 'blur', validator:zmutil.intValidator}],
					S:[{ trigger: 'blur', validator:zmutil.intValidator}],
                    RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					DefaultValue:[{ trigger: 'blur', max:25, message:'默认值 长度不能大于25' }],
					IdentityStart:[{ trigger: 'blur', validator:zmutil.intValidator}],
					IdentityStep:[{ trigger: 'blur', validator:zmutil.intValidator}],
					Remark:[{ trigger: 'blur', max:250, message:'");
                // Remark allows at most 250 characters. After this rule the literal writes pid,
                // sets typeKey to "SysSetColumn" (the key used by fillData and doSave) and
                // contains all of mounted, computed and methods.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
                WriteLiteral(@" 长度不能大于250' }]},
 pid :""");
                // pid is written into data so that doCancel, fillData and doSaveCore can read and
                // update it on the client.
                Write(string.IsNullOrEmpty(pid) ? "" : pid);
                // mounted: inside a frame it first calls window.parent.frameReady(popupID, window)
                // and copies the parent's _allSysOperate. When editing in a frame, the record is
                // taken from window.parent._columnEditData with no server request; outside a
                // frame, fillData loads it by billId. A new record defaults to DataType INT,
                // PropType Single, CustomType None, zero L/P/S and operator fields, identity start
                // and step 1, TableSNO = pid and BusinessType = busType. Every branch ends in
                // setCtrStatus, so the field groups match the record.
                WriteLiteral(@""",

         typeKey:""SysSetColumn""



    }

  },


					mounted(){
							
		var that=this;
                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    window.parent.frameReady(that.popupID, window);
                    that.PlAllSysOperate = window.parent._allSysOperate;
                }
			
            if(that.edtype!=""add""){
                    if (that.isInIframe) {
                        var obj = window.parent._columnEditData;
                        console.log(""isInIframe"");
                        console.log(obj);
                        that.formData = obj;
                        that.setCtrStatus();
                    } else {
                        that.fillData(that.billId);
                    }
            }
			else{
                that.formData={
    ""Name"": """",
    ""Alias"": """",
    ""DataType"": ""INT"",
    ""L"": 0,
    ""P"": 0,
    ""S"": 0,
    ""Remark"": """",
    ""TableSNO"": that.pid,
    ""PropType"": ""Single"",
    ""PyName"": """",
    ""RefNo"": """",
    ""RefPropNo"": """",
    ""CustomName"": """",
    ""ColKey"": """",
    ""ColVal"": """",
      ""BusinessType"":that.busType,
    ""CanNull"": 0,
    ""DefaultValue"": """",
    ""KeyType"": 0,
    ""RNO"":0,

    ""ColKey2"": """",
    ""ColVal2"": """",

     ""ColKey3"": """",
    ""ColVal3"": """",

     ""ColKey4"": """",
    ""ColVal4"": """",

     ""ColKey5"": """",
    ""ColVal5"": """",
                        ""ColType"": 0,
                        ""ColType2"": 0,
                        ""ColType3"": 0,
                        ""ColType4"": 0,
                        ""ColOpType"": 0,
                        ""ColOpType2"": 0,
                        ""ColOpType3"": 0,
                        ""ColValType"": 0,

    ""CustomType"":""None"",
    ""IdentityStart"":1,
    ""IdentityStep"":1
  };
				that.setCtrStatus();
			}


                var readyBegin = """";
                



			




						}
						,
				

   computed: {
                isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
       allNumColsList: function () {
                    var that = this;
           var allColsList = that.allColsList;
           var newList = [];
           for (var item of allColsList) {
                        if (item.dataType == ""INT"" || item.dataType == ""NUMERIC""
                            || item.dataType == ""BIGINT"" || item.dataType == ""DECIMAL"") {
                       newList.push(item);
               }
                        else if (item.dataType == ""VARCHAR"" || item.dataType == ""TEXT""
                            || item.dataType == ""CHAR"") {

                            if (that.formData.CustomType == ""VirtualStringCalc"") {
                                newList.push(item);
                            }
                        }
           }
           return newList;
       },
       isDyPickList: function () {
                    var that = this;
                    return that.formData.PropType == ""RefNameValues"";
                },
                isVirtual: function () {
                    var that = this;
                    return that.formData.PropType == ""Virtual"";
                },
                isViewOrCustom: function () {
                    var that = this;
                    return that.tableType == ""CustomView"" || that.tableType == ""View"";
                },
                isCollection: function () {
                    var that = this;
                    return that.formData.PropType == ""Collection"" && that.formData.RefNo_entity != """";
                },
                customTypeText: function () {
                    var that = this;
                    if (that.isViewOrCustom) {
                        return ""原始字段类型"";
                    }
                    if (that.isCollection) {
                        return ""集合列代值类型"";
                    }
                    if (that.isDyPickList) {
                        return ""字典关联类型"";
                    }
                    if (that.isVirtual) {
                        return ""虚拟计算类型"";
                    }
                    return ""无"";
                },
                calcColumnCustomTypeOptions: function () {
                    var that = this;
                    var columnCustomTypeOptions = that.columnCustomTypeOptions;
                    var isViewOrCustom = that.isViewOrCustom;
                    var isDyPickList = that.isDyPickList;
                    var isVirtual = that.isVirtual;
                    var isCollection = that.isCollection;
                    var newList = [];
                    for (var item of columnCustomTypeOptions) {
                        if (item.value == ""None"") {
                            newList.push(item);
                        }
                        else {
                            if (isViewOrCustom) {

                                if (item.value == ""Common"" || item.value == ""Refer"" ||
                                    item.value == ""Calc"" || item.value == ""Key"") {
                                    newList.push(item);
                                }
                            }
                            else if (isDyPickList) {
                                if (item.value == ""PickListSetValue"") {
                                    newList.push(item);
                                }
                            }
                            else if (isCollection) {
                                if (item.value == ""CollectionSetValue"") {
                                    newList.push(item);
                                }
                            }
                            else if (isVirtual) {

                                if (that.formData.DataType == ""INT"" || that.formData.DataType == ""NUMERIC""
                                    || that.formData.DataType == ""BIGINT"" || that.formData.DataType == ""DECIMAL"") {

                                    if (item.value == ""VirtualNumCalc"") {
                                        newList.push(item);
                                    }
                                }
                                else if (that.formData.DataType == ""VARCHAR"" || that.formData.DataType == ""TEXT""
                                    || that.formData.DataType == ""CHAR"") {

                                    if (item.value == ""VirtualStringCalc"") {
                                        newList.push(item);
                                    }
                                    }
                            }
                        }
                    }

                    return newList;
                },


                calcColumnOperatorTypeNumOptions: function () {
                    var that = this;
                    if (that.customTypeVirtualNumCalc) {
                        return that.columnOperatorTypeNumOptions;
                    }
                    else {
                        return that.columnOperatorStringTypeNumOptions;
                    }
                   
                },
                customTypeVirtualNumCalc: function () {
                    var that = this;
                    if (that.showCustomType && that.isVirtual && that.formData.CustomType == ""VirtualNumCalc"") {
                        return true;
                    }
                    return false;
                },
                customTypeVirtualNumOrStrCalc: function () {
                    var that = this;
                    if (that.showCustomType && that.isVirtual && (that.formData.CustomType == ""VirtualNumCalc"" || that.formData.CustomType == ""VirtualStringCalc"")) {
                        return true;
                    }
                    return false;
                },
       showCustomType: function() { 
           var that = this;

                    if (that.isViewOrCustom) {
                        return true;
                     }
                   if (that.isCollection) {
                        return true;
                    }
                    if (that.isDyPickList) {
                        return true;
                    }
                    if (that.isVirtual) {
                        return true;
                    }
           return false;
                },
                refKeyValTextOne: function () {
                    var that = this;
                    if (that.isDyPickList && that.formData.CustomType == ""PickListSetValue"") {
                        return ""设置字段"";
                    }
                    else {
                        return ""主列:"";
                    }
                },
                 refKeyValTextTwo: function () {
                    var that = this;
                    if (that.isDyPickList && that.formData.CustomType == ""PickListSetValue"") {
                        return """";
                    }
                    else {
                        return ""->"";
                    }
                },
                refKeyValTextThree: function () {
                    var that = this;
                    if (that.isDyPickList && that.formData.CustomType == ""PickListSetValue"") {
                        return ""的值为字典的字段"";
                    }
                    else {
                        return ""从列:"";
                    }
                },
       hasRefKeyVal: function() { 
           var that = this;
                    return (that.isCollection && that.formData.CustomType == ""CollectionSetValue"")

                        || (that.isDyPickList && that.formData.CustomType == ""PickListSetValue"")
                }
    },

		methods: {
                onAliasBlur: function (e) {
                    var that = this;
                    console.log(""onAliasBlur"");
                    if (that.formData.Alias && (!that.formData.Name)) {
                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name =retObj.Name;
                        });
                    }
                }
                ,

			 doCancel:function(){
				var that=this;
            location.href=""Column.aspx""+'?pid='+that.pid;
        }
,
                doSave: function (callback) {
                    var that = this;
                    return that.doSaveCore(null);
                }
                , checkSingleCol: function (data) {
                    var that = this;
                    switch (data.PropType) {
                        case 'Reference':
                        case 'NameValues':
                        case 'RefNameValues':
                            if (!data.RefNo) {
                                that.$message(""属性类型为字典时候关联字典不能为空！"");
                                return false;
                            }
                            break;
                        case ""VirtualObject"":
                            if (!data.RefNo) {
                                that.$message(""属性类型为虚拟对象的时候关联实体不能为空！"");
                                return false;
                            }
                            break;
                        case ""Collection"":
                            if (!data.RefNo) {
                                that.$message(""属性类型为集合的时候关联实体不能为空！"");
                                return false;
                            }
                            if (!data.RefPropNo) {
                                that.$message(""属性类型为集合的时候关联外键不能为空！"");
                                return false;
                            }
                            break;
                    }
                    return true;
                }
                ,
            doSaveCore: function (callback) {
                var that = this;
                var fd = this.$refs.formData;
                fd.validate(function (valid, errorRules) {
                    if (valid) {
                        var data = that.formData;
                        data[""SNO""] = that.billId;
                        data[""TableSNO""] = that.pid;

                        switch (data.PropType) {
                            case 'Reference':
                            case 'NameValues':
                            case 'RefNameValues':
                                data.RefNo = data.RefNo_picklist;
                                break;
                            case 'Inherit':
                            case 'VirtualObject':
                            case 'Collection':
                                    data.RefNo = data.RefNo_entity;
                                    break;
                            default:
                                 //默认情况下 如果是点该成飞字典 这里清空
                                data.RefNo ="""";
                                break;
                        }
                        if (!that.checkSingleCol(data)) {
                            return false;
                        }
                        if (callback) {

                            if (that.edtype != ""add"") {
                                var result = window.parent.Root.checkColumnEditPropType(data.PropType, data);
                                if (!result.ok) {
                                    that.$message(result.msg);
                                    return;
                                }
                                result = window.parent.Root.checkColumnEditDataType(data.DataType, data);
                                if (!result.ok) {
                                    that.$message(result.msg);
                                    return;
                                }
                            }
                            //iframe status
                            callback(true, data);
                        } else {
                            this.loading = true;
                            zmutil.doSave(that.typeKey, that.edtype, data, function () {
                                this.loading = false;
                                if (that.edtype != ""add"") {
                                    location.reload();
                                }
                                else {
                                    that.doCancel();
                                }
                            });
                        }
                    } else {
                        zmutil.validatorShowError(that, errorRules);
                        return false
                    }
                });
            }
,
            setCtrStatus: function() {
                var that = this;


                that.PropTypeChanged(that.formData.PropType);
                that.formData.RefNo_entity = that.formData.RefNo;
                that.formData.RefNo_picklist = that.formData.RefNo;
                that.RefNoEntityChanged(that.formData.RefNo_entity, that.formData.RefPropNo);

                that.DataTypeChanged(that.formData.DataType);
                that.KeyTypeChanged(that.formData.KeyType);

                that.RefNoPicklistChanged(that.formData.RefNo);
            }
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""TableSNO""]){
					that.pid=obj[""TableSNO""];
				}

				that.setCtrStatus();
            });
        },
            EventDataTypeChanged: function (value) {
                    var that = this;
                    that.DataTypeChangedCore(value, true);
            },
            DataTypeChanged: function (value) {
                    var that = this;
                    that.DataTypeChangedCore(value, false);
            }
            ,
            DataTypeChangedCore: function(value,changeLps) {
                var that = this;
                switch (value) {
                    case 'VARCHAR':
                    case 'CHAR':
                        $s('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        if (changeLps) {
                            that.formData.L = 50;
                            that.formData.P = 0;
                            that.formData.S = 0;
                        }
                        break;
                    case 'NUMERIC':
                    case 'DECIMAL':
                        $h('fg_L');
                        $s('fg_P');
                        $s('fg_S');
                            if (changeLps) {
                                that.formData.L = 0;
                                if (value == 'NUMERIC') {
                                    that.formData.P = 9;
                                    that.formData.S = 2;
                                }
                                else {
                                    that.formData.P = 18;
                                    that.formData.S = 4;
                                }
                            }
                        break;
                    case 'TEXT':
                    case 'LOB':
                    case 'INT':
                    case 'DATE':
                    case 'DATETIME':
                    default: 
                        $h('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                            if (changeLps) {
                                that.formData.L = 0;
                                that.formData.P = 0;
                                that.formData.S = 0;
                            }
                        break;
                }

                if(that.isInIframe&&that.edtype!=""add""){
                        var result = window.parent.Root.checkColumnEditDataType(value, that.formData);
                     if(!result.ok){
                         that.$message(result.msg);
                     }
                   }
            },
                RefNoSetValSelectChanged: function (e) {
                    var that = this;
                    console.log(e.target.value);
                    console.log(that.formData.RefNo_entity);
                    if (that.isCollection) {
                        that.RefNoEntityChanged(that.formData.RefNo_entity, that.formData.RefPropNo);
                    }
                },
            RefNoEntitySelectChanged: function(val) { 
                 var that = this;
                    console.log(""RefNoEntitySelectChanged"");
                    console.log(val);
                console.log(that.formData.RefNo_entity);
                    that.RefNoEntityChanged(val, that.formData.RefPropNo);
            },
            RefNoEntityChanged: function(tableSno,propNo) {
                var that = this;
                if (tableSno != """") {
                        that.SelectTableChanged(tableSno, function (keys, values, rnobj) {

                            zmutil.selectResetOption(that.preId + 'RefPropNo', [keys, values], propNo);
                    });
                }
            },
            RefNoPicklistChanged: function(value) {
                var that = this;
                that.formData.RefNo = value;
                console.log(that.formData.RefNo);
                if (that.formData.PropType == ""RefNameValues"") {
                    zmutil.getJson(""SysPickList"", ""getData"", { id: that.formData.RefNo }, function (rnobj) {
                        var tableSno = rnobj.TableSNO;
                        that.SelectTableChanged(tableSno, function (keys, values, dataobj) {

                        });

                    });
                }
            },
            SelectTableChanged: function(tableSno,callback) {
                var that = this;
                zmutil.getJson(""SysSetTable"", ""getData"", { id: tableSno }, function (rnobj) {
                    var keys = [];
                    var values = []
                    var columns = rnobj.Columns;
                    var refColList = [];
                    refColList.push({
                        value:"""",
                        label:""--无--""
                    });
                    for (var colindex in columns) {
                        var col = columns[colindex];
                        var txt = col[1] + col[2];
                        var key = col[0];
                         refColList.push({
                            value:key,
                            label:txt
                        });
                        keys.push(key);
                        values.push(txt);
                    }
                    that.refColList = refColList;
                        callback(keys, values,rnobj);
                   
                });
            },
            PropTypeChanged: function (value) {
                var that = this;
                //Single,Virtual, Inherit, Reference,NameValues,Collection
                //ce_fg_RefNo_entity ce_fg_RefNo_picklist
                switch (value) {
                    case 'Inherit':
                    case 'Collection':
                    case 'VirtualObject':
                        $s('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                    case 'Reference':
                    case 'NameValues':
                    case 'RefNameValues':
                        $s('fg_RefNo_picklist');
                        $h('fg_RefNo_entity');
                        break;
                    default:
                        $h('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                }
                if (value == 'Collection') {
                    $s('fg_RefPropNo');
                }
                else {
                    $h('fg_RefPropNo');
                }
                   if(that.isInIframe&&that.edtype!=""add""){
                        var result = window.parent.Root.checkColumnEditPropType(value, that.formData);
                     if(!result.ok){
                         that.$message(result.msg);
                     }
                   }
            },
            BusinessTypeChanged: function(value) {
                var that = this;
                var type = that.preId;
                if (value == """") {
                    return;
                }
            },
            KeyTypeChanged: function(value) {
                var that = this;
            },
            CustomTypeChanged: function(value) {
                var that = this;
                var formData = that.formData;
                if (formData.CustomType == 'Common' || formData.CustomType == 'Key') {
                    formData.CustomName = formData.Name;
                }
                else if (formData.CustomType == 'Calc'||formData.CustomType == 'Refer') {
                    formData.CustomName = ""Underline"";
                }
                else {
                   formData.CustomName = """";
                }
            }

            

  }
});
        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };
    </script>
");
            });
            // The top toolbar renders only when hasFrame is truthy on the component. Save calls
            // doSave, the direct-save path; Cancel calls doCancel.
            WriteLiteral(@"<el-row v-if=""hasFrame"">
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
            // In detail mode no Save button is written to the page at all. A null edtype still
            // counts as not-detail, so new records get Save.
            if (edtype != "detail")
            {
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
            }
            // The el-form ref "formData" is what doSaveCore validates, and each prop must match a
            // formRules key for its rule to apply. Alias fires onAliasBlur on blur and on Enter,
            // filling an empty Name from the alias.
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
  
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">


        <el-form-item class=""form-group"" label=""别名(标题)"" prop=""Alias"">
            <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />
        </el-form-item>

        <el-form-item class=""form-group"" label=""名称(code)"" prop=""Name"">
            <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""字段名称/英文名称/代码名称"" />
        </el-form-item>

<el-form-item class=""form-group""  v-if=""notSupportFieldShow""      label=""物理名称""  prop=""PyName"">

<el-input v-model=""formData.PyName""  id=""id_PyName"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""属性类型""  prop=""PropType"">

");
            // PropType select built from the EntityPropType picklist, bound to formData.PropType,
            // with PropTypeChanged as its change handler, so changing the type re-applies the
            // reference-field groups.
            Write(Html.ElSelect("id_PropType", QuanoTec.Util.PickListUtil.EntityPropType, "formData.PropType", "", "PropTypeChanged", false, ""));
            WriteLiteral(@"
					
</el-form-item> 
<el-form-item class=""form-group""   style=""display:none;""     label=""");
            // RefNo stays hidden because doSaveCore rewrites it from RefNo_picklist or
            // RefNo_entity at save time; editing it directly would be overwritten.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_SNO"));
            WriteLiteral(@"""  prop=""RefNo"">

<el-input v-model=""formData.RefNo""  id=""id_RefNo"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_RefNo_picklist""      label=""关联字典""  prop=""RefNo_picklist"">

            ");
            // Picklist reference select from PlAllPickLists. Its change handler,
            // RefNoPicklistChanged, writes RefNo and, for RefNameValues, loads the target table's
            // columns into refColList.
            Write(Html.ElSelectFilterClear("id_RefNo_picklist", (string[,])ViewData["PlAllPickLists"], "formData.RefNo_picklist", "", "RefNoPicklistChanged", false, ""));
            // The entity select uses plAllEntitys, and its change handler reloads the id_RefPropNo
            // options for the chosen table. id_RefPropNo is a plain select filled by
            // zmutil.selectResetOption, not by Vue bindings.
            WriteLiteral(@"
					
</el-form-item> 
<el-form-item class=""form-group""  id=""fg_RefNo_entity""      label=""关联实体""  prop=""RefNo_entity"">
            <select-filter-editor id='id_RefNo_entity' :options=""plAllEntitys"" v-model=""formData.RefNo_entity"" field=""fieldNamePackageRefNo_entity"" class='zm-form-select-control zm-form-input-control-width' v-on:change=""RefNoEntitySelectChanged""></select-filter-editor>
        </el-form-item> 
<el-form-item class=""form-group""  id=""fg_RefPropNo""      label=""关联外键""  prop=""RefPropNo"">
            <select v-model=""formData.RefPropNo"" id='id_RefPropNo' class='zm-form-select-control frame-select zm-form-input-control-width'>
</select>				
</el-form-item>

<el-form-item class=""form-group""      label=""");
            // Localized label for the DataType field.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Data_Type"));
            WriteLiteral(@"""  prop=""DataType"">

            ");
            // User changes go through EventDataTypeChanged, which resets L/P/S to the type's
            // defaults. Loading a record goes through DataTypeChanged, which keeps the stored
            // values.
            Write(Html.ElSelect("id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType, "formData.DataType", "", "EventDataTypeChanged", false, ""));
            WriteLiteral(@"
        </el-form-item> 
<el-form-item class=""form-group""  id=""fg_L""      label=""");
            // The ids fg_L, fg_P and fg_S on these form items are the names DataTypeChangedCore
            // hands to $s and $h. Renaming them breaks that link. Each value is checked by
            // intValidator on blur.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Length"));
            WriteLiteral(@"""  prop=""L"">

<el-input v-model=""formData.L""  id=""id_L"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_P""      label=""");
            // Precision input; defaults to 9 for NUMERIC and 18 for DECIMAL when the user picks
            // that type.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Precision"));
            WriteLiteral(@"""  prop=""P"">

<el-input v-model=""formData.P""  id=""id_P"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_S""      label=""");
            // Scale input; defaults to 2 for NUMERIC and 4 for DECIMAL when the user picks that
            // type.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Scale"));
            WriteLiteral(@"""  prop=""S"">

<el-input v-model=""formData.S""  id=""id_S"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""是否可空""  prop=""CanNull"">

");
            // CanNull is a numeric yes/no select; new records start at 0.
            Write(Html.ElNumSelect("id_CanNull", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.CanNull", null, null, ""));
            WriteLiteral(@"
					
</el-form-item> 
<el-form-item class=""form-group""     v-if=""notSupportFieldShow""    label=""默认值""  prop=""DefaultValue"">

<el-input v-model=""formData.DefaultValue""  id=""id_DefaultValue"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""主键""  prop=""KeyType"">

");
            // KeyType numeric select. The identity start and step items below use v-show on
            // KeyType==1, so when hidden they stay in the DOM and their values are still saved.
            Write(Html.ElNumSelect("id_KeyType", QuanoTec.Util.PickListUtil.Sys_TableKeyType, "formData.KeyType", "", "KeyTypeChanged", ""));
            WriteLiteral(@"
					
</el-form-item> 

<el-form-item class=""form-group""  id=""fg_IdentityStart""   v-show=""formData.KeyType==1""    label=""自增列起始值""  prop=""IdentityStart"">

<el-input v-model=""formData.IdentityStart""  id=""id_IdentityStart"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_IdentityStep""    v-show=""formData.KeyType==1""   label=""自增列步长""  prop=""IdentityStep"">
<el-input v-model=""formData.IdentityStep""  id=""id_IdentityStep"" type=""text"" class=""zm-form-input-control""/>
</el-form-item>


        <el-form-item class=""form-group"" v-show=""showCustomType"" :label=""customTypeText"" prop=""CustomType"">
            <el-select v-model=""formData.CustomType"" id='id_CustomType' class='zm-form-select-control ' v-on:change='CustomTypeChanged'>
                <el-option v-for=""item in calcColumnCustomTypeOptions""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value""></el-option>
            </el-select>	
</el-form-item> 

<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Common'||formData.CustomType=='Key')""      label=""原始字段名称""  prop=""CustomName"">
<el-input v-model=""formData.CustomName""  id=""id_CustomName"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 

<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""      label=""计算列分割符""  prop=""CustomName"">
");
            // The split select writes into CustomName, the same field as the original-name input
            // above. The two items' v-if conditions exclude each other, so only one is rendered.
            // CustomTypeChanged seeds this field with "Underline".
            Write(Html.ElSelect("id_CustomName_split", QuanoTec.Util.PickListUtil.ColumnCalcSplit, "formData.CustomName", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 

<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""    label=""计算列1""  prop=""ColKey"">
");
            // Calc and Refer use five column slots, ColKey to ColKey5, from PlCurColList. The
            // calculation row and the mapping rows reuse the same fields, but each group needs a
            // different CustomType, so at most one group renders.
            Write(Html.ElSelect("id_ColKey_calc", (string[,])ViewData["PlCurColList"], "formData.ColKey", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 

<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""    label=""计算列2""  prop=""ColKey2"">
");
            Write(Html.ElSelect("id_ColKey2_calc", (string[,])ViewData["PlCurColList"], "formData.ColKey2", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 

<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""    label=""计算列3""  prop=""ColKey3"">
");
            Write(Html.ElSelect("id_ColKey3_calc", (string[,])ViewData["PlCurColList"], "formData.ColKey3", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 
<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""     label=""计算列4""  prop=""ColKey4"">
");
            Write(Html.ElSelect("id_ColKey4_calc", (string[,])ViewData["PlCurColList"], "formData.ColKey4", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 
<el-form-item class=""form-group""  v-if=""showCustomType&&(formData.CustomType=='Calc'||formData.CustomType=='Refer')""      label=""计算列5""  prop=""ColKey5"">
");
            Write(Html.ElSelect("id_ColKey5_calc", (string[,])ViewData["PlCurColList"], "formData.ColKey5", null, null, false, ""));
            WriteLiteral(@"		
</el-form-item> 



        <el-form-item v-if=""customTypeVirtualNumOrStrCalc"" class=""form-group"" label=""计算逻辑"">

            <div class=""ref-set-val ref-set-val-calc"">
                <div class=""ref-set-val-item"">
                    ");
            // First operand: ColType 1 shows the literal-value input ColVal; any other ColType
            // shows a column select over allNumColsList. The operator select after it uses
            // calcColumnOperatorTypeNumOptions.
            Write(Html.ElNumSelect("id_CalcColType", QuanoTec.Util.PickListUtil.Sys_ColumnCalcTypeNum, "formData.ColType", "ref-set-val-item-col-type", null, " size='mini' "));
            WriteLiteral(@"
                    <el-select v-model=""formData.ColKey"" id='id_CalcColKey' size='mini' v-if='formData.ColType!=1' class='zm-form-select-control ref-set-val-item-col-key'>
                        <el-option v-for=""item in allNumColsList""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                    <el-input v-model=""formData.ColVal"" id=""id_CalcColVal"" type=""text"" size=""mini"" class=""zm-form-input-control ref-set-val-item-col-val"" v-if='formData.ColType==1' />
                </div>
                <div class=""ref-set-val-opitem"">
                    <el-select v-model=""formData.ColOpType"" id='id_CalcColOpType' size='mini' class='zm-form-select-control ref-set-val-item-op-type'>
                        <el-option v-for=""item in calcColumnOperatorTypeNumOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                </div>

                <div class=""ref-set-val-item"" v-if=""formData.ColOpType>0"">
                    ");
            // Each further operand appears only when every earlier operator is above 0. Example:
            // ColOpType 2 and ColOpType2 0 show operands one and two and both operator selects,
            // but hide operand three. At most four operands and three operators can be entered.
            Write(Html.ElNumSelect("id_CalcColType2", QuanoTec.Util.PickListUtil.Sys_ColumnCalcTypeNum, "formData.ColType2", "ref-set-val-item-col-type", null, " size='mini' "));
            WriteLiteral(@"
                    <el-select v-model=""formData.ColKey2"" id='id_CalcColKey2' size='mini' v-if='formData.ColType2!=1' class='zm-form-select-control ref-set-val-item-col-key'>
                        <el-option v-for=""item in allNumColsList""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                    <el-input v-model=""formData.ColVal2"" id=""id_CalcColVal"" type=""text"" size=""mini"" class=""zm-form-input-control ref-set-val-item-col-val"" v-if='formData.ColType2==1' />
                </div>
                <div class=""ref-set-val-opitem"" v-if=""formData.ColOpType>0"">
                    <el-select v-model=""formData.ColOpType2"" id='id_CalcColOpType2' size='mini' class='zm-form-select-control ref-set-val-item-op-type'>
                        <el-option v-for=""item in calcColumnOperatorTypeNumOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                </div>

                <div class=""ref-set-val-item"" v-if=""formData.ColOpType>0&&formData.ColOpType2>0"">
                    ");
            // Third operand and third operator, rendered only when the first two operators are
            // both set.
            Write(Html.ElNumSelect("id_CalcColType3", QuanoTec.Util.PickListUtil.Sys_ColumnCalcTypeNum, "formData.ColType3", "ref-set-val-item-col-type", null, " size='mini' "));
            WriteLiteral(@"
                    <el-select v-model=""formData.ColKey3"" id='id_CalcColKey3' size='mini' v-if='formData.ColType3!=1' class='zm-form-select-control ref-set-val-item-col-key'>
                        <el-option v-for=""item in allNumColsList""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                    <el-input v-model=""formData.ColVal3"" id=""id_CalcColVal"" type=""text"" size=""mini"" class=""zm-form-input-control ref-set-val-item-col-val"" v-if='formData.ColType3==1' />
                </div>
                <div class=""ref-set-val-opitem"" v-if=""formData.ColOpType>0&&formData.ColOpType2>0"">
                    <el-select v-model=""formData.ColOpType3"" id='id_CalcColOpType3' size='mini' class='zm-form-select-control ref-set-val-item-op-type'>
                        <el-option v-for=""item in calcColumnOperatorTypeNumOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                        </el-select>
                </div>

                <div class=""ref-set-val-item"" v-if=""formData.ColOpType>0&&formData.ColOpType2>0&&formData.ColOpType3>0"">
                    ");
            // Fourth and last operand. No operator follows it, so the chain ends here whatever
            // ColOpType3 holds.
            Write(Html.ElNumSelect("id_CalcColType4", QuanoTec.Util.PickListUtil.Sys_ColumnCalcTypeNum, "formData.ColType4", "ref-set-val-item-col-type", null, " size='mini' "));
            WriteLiteral(@"
                    <el-select v-model=""formData.ColKey4"" id='id_CalcColKey4' size='mini' v-if='formData.ColType4!=1' class='zm-form-select-control ref-set-val-item-col-key'>
                        <el-option v-for=""item in allNumColsList""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value""></el-option>
                    </el-select>
                    <el-input v-model=""formData.ColVal4"" id=""id_CalcColVal"" type=""text"" size=""mini"" class=""zm-form-input-control ref-set-val-item-col-val"" v-if='formData.ColType4==1' />
                </div>
            </div>
        </el-form-item>
        <el-form-item v-if=""customTypeVirtualNumCalc"" class=""form-group"" id=""id_item_ColValType"" label=""结果转换"" prop=""ColValType"">
            ");
            // Result conversion applies only to numeric virtual calculations; string calculations
            // hide this item.
            Write(Html.ElNumSelect("id_ColValType", QuanoTec.Util.PickListUtil.Sys_ColumnOperatorResultTypeNum, "formData.ColValType", "", null, ""));
            WriteLiteral(@"
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""hasRefKeyVal"" label=""关联赋值1"">

            <div class=""ref-set-val"">
                <span>{{refKeyValTextOne}}</span>
                ");
            // Mapping row: ColKey is a column of the current table, and ColVal picks from
            // refColList, whose first entry carries an empty value. Changing ColVal re-runs
            // RefNoEntityChanged for collections, which refreshes the foreign-key options.
            Write(Html.ElSelect("id_ColKey", (string[,])ViewData["PlCurColList"], "formData.ColKey", null, null, false, ""));
            WriteLiteral(@"
                <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
                <span>{{refKeyValTextThree}}</span>
                <select v-model=""formData.ColVal"" id='id_ColVal' class='zm-form-select-control frame-select ref-set-val-select' v-on:change=""RefNoSetValSelectChanged"">
                    <option v-for=""item in refColList""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </div>
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""hasRefKeyVal"" label=""关联赋值2"">

            <div class=""ref-set-val"">
                <span>{{refKeyValTextOne}}</span>
                ");
            // Second mapping pair, ColKey2 and ColVal2, with the same sources and change handler
            // as the first.
            Write(Html.ElSelect("id_ColKey2", (string[,])ViewData["PlCurColList"], "formData.ColKey2", null, null, false, ""));
            WriteLiteral(@"
                <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
                <span>{{refKeyValTextThree}}</span>
                <select v-model=""formData.ColVal2"" id='id_ColVal2' class='zm-form-select-control frame-select ref-set-val-select' v-on:change=""RefNoSetValSelectChanged"">
                    <option v-for=""item in refColList""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </div>
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""hasRefKeyVal"" label=""关联赋值3"">

            <div class=""ref-set-val"">
                <span>{{refKeyValTextOne}}</span>
                ");
            // Third mapping pair, ColKey3 and ColVal3.
            Write(Html.ElSelect("id_ColKey3", (string[,])ViewData["PlCurColList"], "formData.ColKey3", null, null, false, ""));
            WriteLiteral(@"
                <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
                <span>{{refKeyValTextThree}}</span>
                <select v-model=""formData.ColVal3"" id='id_ColVal3' class='zm-form-select-control frame-select ref-set-val-select' v-on:change=""RefNoSetValSelectChanged"">
                    <option v-for=""item in refColList""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </div>
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""hasRefKeyVal"" label=""关联赋值4"">

            <div class=""ref-set-val"">
                <span>{{refKeyValTextOne}}</span>
                ");
            // Fourth mapping pair, ColKey4 and ColVal4.
            Write(Html.ElSelect("id_ColKey4", (string[,])ViewData["PlCurColList"], "formData.ColKey4", null, null, false, ""));
            WriteLiteral(@"
                <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
                <span>{{refKeyValTextThree}}</span>
                <select v-model=""formData.ColVal4"" id='id_ColVal4' class='zm-form-select-control frame-select ref-set-val-select' v-on:change=""RefNoSetValSelectChanged"">
                    <option v-for=""item in refColList""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </div>
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""hasRefKeyVal"" label=""关联赋值5"">

            <div class=""ref-set-val"">
                <span>{{refKeyValTextOne}}</span>
                ");
            // Fifth and last mapping pair, ColKey5 and ColVal5.
            Write(Html.ElSelect("id_ColKey5", (string[,])ViewData["PlCurColList"], "formData.ColKey5", null, null, false, ""));
            WriteLiteral(@"
                <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
                <span>{{refKeyValTextThree}}</span>
                <select v-model=""formData.ColVal5"" id='id_ColVal5' class='zm-form-select-control frame-select ref-set-val-select' v-on:change=""RefNoSetValSelectChanged"">
                    <option v-for=""item in refColList""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </div>
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""业务类型"" prop=""BusinessType"">

            ");
            // Business-type select from PlAllBusinessTypes; new records start on its first key
            // through busType.
            Write(Html.ElSelect("id_BusinessType", (string[,])ViewData["PlAllBusinessTypes"], "formData.BusinessType", "", "BusinessTypeChanged", false, ""));
            // RNO is the order number; it uses a number input and is also checked by intValidator.
            WriteLiteral(@"

        </el-form-item>

        <el-form-item class=""form-group""      label=""顺序号""  prop=""RNO"">
<el-input v-model=""formData.RNO""  id=""id_RNO"" type=""number"" class=""zm-form-input-control""/>
</el-form-item>

<el-form-item class=""form-group""      label=""");
            // Localized label for Remark, which formRules limits to 250 characters.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
            // The form closes here, followed by a bottom toolbar that repeats the top toolbar's
            // rules.
            WriteLiteral(@"""  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>




    </el-form>
    
    </div>

<el-row v-if=""hasFrame"">
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
            // Same detail-mode rule as the top toolbar: no Save button is written when edtype is
            // "detail".
            if (edtype != "detail")
            {
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
            }
            // Cancel is always rendered, even in detail mode, and returns to the column list for
            // pid.
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
    }
}
