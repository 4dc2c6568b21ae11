#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AppPackage_AllDependencyPackage), @"mvc.1.0.view", @"/Views/AppPackage/AllDependencyPackage.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
    using QuanoTec.Toolkit;
    using QuanoTec.WebStart;
    using QuanoTec.Sys;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/AppPackage/AllDependencyPackage.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_AppPackage_AllDependencyPackage : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "功能模板依赖关系";
            ViewData["MenuKey"] = "AppPackage";
            Layout = "../Shared/_Manage.cshtml";
            string curCultureTag = ViewData["CultureTag"] as string;
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .wrapper-container{\r\n         overflow-x:scroll;\r\n        }\r\n\r\n    </style>\r\n    <script src=\"/x6/x6.js?v=202409161123\"></script>\r\n\r\n    <script type=\"text/javascript\">\r\n        \r\n        var Graph = X6.Graph;\r\n        var ObjectExt = X6.ObjectExt;\r\n        var Node = X6.Node;\r\n        var Cell = X6.Cell;\r\n\r\n        // #region 注册基础图形\r\n        Graph.registerNode(\r\n            \'class\',\r\n            {\r\n                inherit: \'rect\',\r\n                markup: [\r\n                    {\r\n                        tagName: \'rect\',\r\n                        selector: \'body\',\r\n                    },\r\n                    {\r\n                        tagName: \'rect\',\r\n                        selector: \'name-rect\',\r\n                    },\r\n                    {\r\n                        tagName: \'rect\',\r\n                        selector: \'attrs-rect\',\r\n                    },\r\n                    {\r\n                        tagName: \'rect\',\r\n                        selector: \'methods-rect\',");
                WriteLiteral(@"
                    },
                    {
                        tagName: 'text',
                        selector: 'name-text',
                    },
                    {
                        tagName: 'text',
                        selector: 'attrs-text',
                    },
                    {
                        tagName: 'text',
                        selector: 'methods-text',
                    },
                ],
                attrs: {
                    rect: {
                        width: 160,
                    },
                    body: {
                        stroke: '#fff',
                    },
                    'name-rect': {
                        fill: '#5f95ff',
                        stroke: '#fff',
                        strokeWidth: 0.5,
                    },
                    'attrs-rect': {
                        fill: '#eff4ff',
                        stroke: '#fff',
                        strokeWidth: 0.5,
    ");
                WriteLiteral(@"                },
                    'methods-rect': {
                        fill: '#eff4ff',
                        stroke: '#fff',
                        strokeWidth: 0.5,
                    },
                    'name-text': {
                        ref: 'name-rect',
                        refY: 0.5,
                        refX: 0.5,
                        textAnchor: 'middle',
                        fontWeight: 'bold',
                        fill: '#fff',
                        fontSize: 12,
                    },
                    'attrs-text': {
                        ref: 'attrs-rect',
                        refY: 0.5,
                        refX: 5,
                        textAnchor: 'left',
                        fill: 'black',
                        fontSize: 10,
                    },
                    'methods-text': {
                        ref: 'methods-rect',
                        refY: 0.5,
                        refX: 5,
                ");
                WriteLiteral(@"        textAnchor: 'left',
                        fill: 'black',
                        fontSize: 10,
                    },
                },
                propHooks(meta) {
                    const { name, nameFillColor, attributes, methods, ...others } = meta

                    if (!(name && attributes && methods)) {
                        return meta
                    }

                    const rects = [
                        { type: 'name', text: name },
                        { type: 'attrs', text: attributes },
                        { type: 'methods', text: methods },
                    ];
                    if (nameFillColor) {
                        ObjectExt.setByPath(
                            others,
                            `attrs/name-rect/fill`,
                            nameFillColor,
                        );
                    }
                   

                    let offsetY = 0
                    rects.forEach((rect) => {
   ");
                WriteLiteral(@"                     const height = rect.text.length * 12 + 16
                        ObjectExt.setByPath(
                            others,
                            `attrs/${rect.type}-text/text`,
                            rect.text.join('\n'),
                        )
                        ObjectExt.setByPath(others, `attrs/${rect.type}-rect/height`, height)
                        ObjectExt.setByPath(
                            others,
                            `attrs/${rect.type}-rect/transform`,
                            'translate(0,' + offsetY + ')',
                        )
                        offsetY += height
                    })

                    others.size = { width: 160, height: offsetY }

                    return others
                },
            },
            true,
        )

        // 继承
        Graph.registerEdge(
            'extends',
            {
                inherit: 'edge',
                attrs: {
                    li");
                WriteLiteral(@"ne: {
                        strokeWidth: 1,
                        targetMarker: {
                            name: 'path',
                            d: 'M 20 0 L 0 10 L 20 20 z',
                            fill: 'white',
                            offsetX: -10,
                        },
                    },
                },
            },
            true,
        )
        // #endregion
        window.showChartData = function (data, graphWidth, graphHeight) {
     
            const graph = new Graph({
                container: document.getElementById('container'),
                width: graphWidth,
                height: graphHeight,
            });
            const cells= []
            const edgeShapes = [
                'extends'
            ]
            data.forEach((item) => {
                if (edgeShapes.includes(item.shape)) {
                    cells.push(graph.createEdge(item))
                } else {
                    cells.push(graph.createNod");
                WriteLiteral("e(item))\r\n                }\r\n            })\r\n            graph.resetCells(cells)\r\n            graph.zoomToFit({ padding: 10, maxScale: 1 })\r\n        }\r\n    \r\n    </script>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysAppPackage\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"AppPackageEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   ");
                WriteLiteral("location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n                    typeKey: \"SysAppPackage\"\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n                        var that = this;\r\n                        const loadingPopup = that.$loading({\r\n                            lock: true,\r\n                            text: \'功能模板数据加载中...\',\r\n                            spinner: \'el-icon-loading\',\r\n                            background: \'rgba(0, 0, 0, 0.7)\'\r\n                        });\r\n                            that.getDependencyRefPackageAll(function (dataList) {\r\n                                console.log(dataList);\r\n                                loadingPopup.close();\r\n                            if ((!dataList)||dataList.length == 0) {\r\n                                that.$message(\'没有要展示的功能模板数据\');\r\n                                return;\r\n                            }\r\n                                var edgeList = [];\r\n                                va");
                WriteLiteral("r shapeList = [];\r\n\r\n                             var findPackageByNo = function (dataList,sno) {\r\n\r\n                        for (var packageItem of dataList) {\r\n\r\n                            if (packageItem.SNO == sno) {\r\n                                return packageItem;\r\n                            }\r\n                        }\r\n                        return null;\r\n                    };\r\n                                var colors = [\r\n                        \"#FFA500\",\r\n                        \"#FF69B4\",\r\n                        \"#CD5C5C\",\r\n                        \"#0000FF\",\r\n                        \"#008B8B\",\r\n                        \"#4682B4\",\r\n                        \"#00BFFF\",\r\n                        \"#1E90FF\",\r\n                        \"#000080\",\r\n                        \"#008000\",\r\n                        \"#20B2AA\",\r\n                        \"#A52A2A\",\r\n                        \"#BC8F8F\",\r\n                        \"#F4A460\",\r\n                        \"#D2691E\",\r\n                        \"#696969\",\r\n    ");
                WriteLiteral(@"                    ""#7B68EE"",
                        ""#4B0082"",
                        ""#9400D3"",
                        ""#9370DB"",
                        ""#800080""
                    ];
                                var colorsIndex = 0;
                                var getPackageColor = function () {
                                    if (colorsIndex >= colors.length) {
                                        colorsIndex = 0;
                                    }
                                    var color = colors[colorsIndex];
                                    colorsIndex++;
                        return color;
                                }

                    var dependencyListToEdge = function (pkg, dataList) {

                        var package_noList = [];
                        var dependencyList = pkg.dependencyList;
                        for (var depend of dependencyList) {
                            if (package_noList.indexOf(depend.package_no)<0) {
  ");
                WriteLiteral(@"                              package_noList.push(depend.package_no);
                            }
                        }
                        pkg.dependencySnoList = package_noList;
                        if (package_noList.length > 0) {
                            var color = getPackageColor();
                            pkg.nameFillColor = color;
                            for (var package_no of package_noList) {
                                var packageItem = findPackageByNo(dataList,package_no);
                                if (!packageItem) { continue; }
                                if (!packageItem.refDependencySnoList) {
                                    packageItem.refDependencySnoList = [pkg.SNO];
                                }
                                else {
                                    packageItem.refDependencySnoList.push(pkg.SNO);
                                }
                                edgeList.push({

                                    ""id"": pkg.SNO + ""__"" + package_no,
                                    ");
                WriteLiteral(@"""shape"": ""extends"",
                                    ""source"": pkg.SNO,
                                    ""target"": package_no,
                                    attrs: {
                                        line: {
                                            stroke: color
                                        },
                                    },
                                });
                            }
                        }
                    };
                                
                    for (var index = 0; index < dataList.length; index++){
                        var pkg = dataList[index];
                        pkg.id = pkg.SNO;
                        pkg.shape = ""class"";
                        pkg.name = [pkg.Alias, pkg.Name];
                        pkg.attributes =[];
                        pkg.methods = [];
                      
                        dependencyListToEdge(pkg, dataList);

                        if (");
                WriteLiteral(@"pkg.dependencySnoList.length == 0) {
                            //没有依赖别人
                            //ylevel 代表排在第几行
                            pkg.ylevel = -1;
                        }
                        else {
                            pkg.ylevel = 3;
                        }
                        shapeList.push(pkg);
                   }
                   //再次循环 区分没有依赖别人的节点有没有其它节点依赖
                   //如果有 排在第一行 如果没有 排在最后一行-1
                    for (var index = 0; index < dataList.length; index++) {
                        var pkg = dataList[index];
                        if (pkg.refDependencySnoList && pkg.refDependencySnoList.length > 0) {
                            //有其它节点依赖
                            if (pkg.ylevel == -1) {
                                pkg.ylevel = 1;
                            }
                            else {
                                //ylevel = 3;
                                pkg.ylevel = 2;
                            }
   ");
                WriteLiteral(@"                     }
                    }
                    //决定每行的个数
                    var firistRowCount = 0;
                    var lastRowCount = 0;
                    for (var index = 0; index < dataList.length; index++) {
                        var pkg = dataList[index];
                            if (pkg.ylevel == -1) {
                                lastRowCount = lastRowCount+ 1;
                            }
                            else if (pkg.ylevel ==1) {
                                firistRowCount = firistRowCount + 1;
                            }
                    }
                                var rowColCount = 4;
                                if (firistRowCount > rowColCount) {
                                    rowColCount = firistRowCount;
                                }
                        if (lastRowCount > rowColCount) {
                            rowColCount = lastRowCount;
                        }
                    console.log(");
                WriteLiteral(@"rowColCount);
                    var setPackageItemPosition = function (pkg,rowIndex,colIndex) {

                        var x = 200 * colIndex + 20;
                        var y = 150 * rowIndex + 20;
                        pkg.position = {
                            ""x"": x,
                            ""y"": y
                        };
                    }
                    var firstColIndex = 0;
                    var secondColIndex = 0;
                    //设置前两行的位置
                    for (var index = 0; index < dataList.length; index++) {
                        var pkg = dataList[index];
                        if (pkg.ylevel == 1) {
                            setPackageItemPosition(pkg, 0, firstColIndex++);
                        }
                        else if (pkg.ylevel == 2) {
                            setPackageItemPosition(pkg, 1 + Math.floor(secondColIndex / rowColCount), secondColIndex % rowColCount);
                            secondColIndex++;
           ");
                WriteLiteral(@"             }
                    }
                    //从第几行开始
                    var startRowIndex = 1 + Math.ceil(secondColIndex / rowColCount);
                    secondColIndex = 0;
                    for (var index = 0; index < dataList.length; index++) {
                        var pkg = dataList[index];
                        if (pkg.ylevel == 3) {
                            setPackageItemPosition(pkg, startRowIndex + Math.floor(secondColIndex / rowColCount), secondColIndex % rowColCount);
                            secondColIndex++;
                        }
                    }

                    //最后一行
                    var startRowIndex = startRowIndex + Math.ceil(secondColIndex / rowColCount);
                    secondColIndex = 0;
                    for (var index = 0; index < dataList.length; index++) {
                        var pkg = dataList[index];
                        if (pkg.ylevel == -1) {
                            setPackageItemPosition(pkg, start");
                WriteLiteral(@"RowIndex + Math.floor(secondColIndex / rowColCount), secondColIndex % rowColCount);
                            secondColIndex++;
                        }
                    }

                    console.log(edgeList);
                    for (var edge of edgeList) {

                        shapeList.push(edge);
                    }
                    console.log(shapeList);

                                var chartWidth = 1000;
                                if ((100 + 200 * rowColCount) > chartWidth) {
                                    chartWidth = (100 + 200 * rowColCount);
                                }
                    var chartHeight = 600;
                    if ((200 + 150 * startRowIndex) > chartHeight) {
                        chartHeight = (200 + 150 * startRowIndex);
                    }
                    showChartData(shapeList, chartWidth, chartHeight);
                            
                            });

						}
						,
				

		methods: {");
                WriteLiteral(@"
                getDependencyRefPackageAll: function (callback) {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""getDependencyRefPackageAll"", {}, function (billList) {
                        console.log(billList);
                        callback(billList);
                    });
                }
  }
});

    </script>
");
            }
            );
            WriteLiteral("<div class=\"wrapper-container\">\r\n    <!--流程图画板-->\r\n        <div id=\"container\" class=\"x6-graph\"></div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
