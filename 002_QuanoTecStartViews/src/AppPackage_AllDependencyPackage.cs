/*
 * Renders a management page that draws all app packages and their dependencies as a diagram in the
 * browser. ExecuteAsync sets the title, menu key and layout, puts the styles and scripts into the
 * Scripts section, and then writes the container div the diagram is drawn into. In the browser,
 * the Vue mounted hook fetches the package list. It turns each package into a class-style node and
 * each distinct found dependency into an arrow edge, then assigns row levels and grid positions
 * and sizes the canvas. It hands the result to showChartData, which builds the X6 graph. The
 * custom node and edge shapes are registered at script load, so they exist before mounted calls
 * showChartData.
 */
namespace QuanoTec.StartViews
{
	public class AppPackage_AllDependencyPackage : QuanoTec.StartViews.RazorViewBase<object>
	{

		/// <summary>
		/// Writes the page as a series of literal chunks; the layout path set here decides which
		/// shared page wraps this output.
		/// </summary>
		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
			// Title and MenuKey are read by the shared layout, not by this view; MenuKey matches
			// the package list page, so both pages use the same menu entry.
			ViewData["Title"] = "功能模板依赖关系";
			ViewData["MenuKey"] = "AppPackage";
			this.Layout = "../Shared/_Manage.cshtml";
			 // The `as` cast yields null when CultureTag is missing or not a string.
			 var cultureTag =  ViewData["CultureTag"] as string ;

// Everything written inside this lambda becomes the Scripts section, so the layout decides where
// the styles and scripts appear; the container div is written after it as the main body.
DefineSection("Scripts",async()=>{

// The style lets the wrapper scroll sideways, since the canvas can be wider than 1000 pixels. The
// script loads X6 and starts registering the 'class' node shape, a 160-pixel-wide box built from
// three stacked rects (name, attrs, methods), each with its own text element.
WriteLiteral(@"
    <style type=""text/css"">
        .wrapper-container{
         overflow-x:scroll;
        }

    </style>
    <script src=""/x6/x6.js?v=202409161123""></script>

    <script type=""text/javascript"">
        
        var Graph = X6.Graph;
        var ObjectExt = X6.ObjectExt;
        var Node = X6.Node;
        var Cell = X6.Cell;

        // #region 注册基础图形
        Graph.registerNode(
            'class',
            {
                inherit: 'rect',
                markup: [
                    {
                        tagName: 'rect',
                        selector: 'body',
                    },
                    {
                        tagName: 'rect',
                        selector: 'name-rect',
                    },
                    {
                        tagName: 'rect',
                        selector: 'attrs-rect',
                    },
                    {
                        tagName: 'rect',
      ");

// Both the attrs and methods bands use the same light fill; only the name band is colored, and
// propHooks can override that color per node.
WriteLiteral(@"                  selector: 'methods-rect',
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
                    },
                    'methods-rect': {
                        fill: '#eff4ff',");

// Name text is centred and bold inside its band, while the attrs and methods text is left-aligned
// 5 pixels in; refY 0.5 centres each text vertically on its own rect.
WriteLiteral(@"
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
                        textAnchor: 'left',
                        fill: 'black',
                        fontSize: 10,
                    },
                },
                propHooks(meta) {
                    const { name, nameFillColor, attributes, methods, ...oth");

// propHooks reads name, nameFillColor, attributes and methods off the node metadata and returns
// the remaining properties, so these four never reach the node itself. It only reshapes when all
// three text arrays are present; empty arrays still pass, since they are truthy.
WriteLiteral(@"ers } = meta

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
                        const height = rect.text.length * 12 + 16
                        Obj");

// Each band is one line per array entry, with height = lines × 12 + 16, and is shifted down by the
// heights above it. A package node has name [Alias, Name] and empty attributes and methods, so its
// bands are 40, 16 and 16 pixels, giving a node height of 72. The trailing true lets the
// registration replace an existing shape of the same name.
WriteLiteral(@"ectExt.setByPath(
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
                    line: {
                        strokeWidth: 1,
                        targetMarker: {
                            nam");

// The 'extends' edge ends in a hollow white triangle at its target. showChartData creates a new
// Graph in #container and sends items whose shape is listed in edgeShapes to createEdge and all
// others to createNode. zoomToFit with maxScale 1 can shrink the view to fit but never enlarges
// it.
WriteLiteral(@"e: 'path',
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
                    cells.push(graph.createNode(item))
                }
            })
            graph.resetCells(cells)
            graph.zoomToFit({ padding: 10, maxScale: 1 })
        }
    
    </script>
");
// getCurId reads the sno attribute two levels above the clicked control, which expects a button
// inside a table cell of a row carrying sno. doEdit goes to the edit page with the mode and id,
// and doDelete asks for confirmation, deletes by typeKey and reloads the page.
WriteLiteral(@"    <script type=""text/javascript"">
        var typeKey=""SysAppPackage"";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""AppPackageEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
ManageVue({
  data() {
    return {
            ");

// mounted locks the page with a loading overlay and closes it when the package list arrives. A
// null or empty list only shows a message and stops, so no graph is created.
WriteLiteral(@"        typeKey: ""SysAppPackage""
    }

  },


						mounted(){
                        var that = this;
                        const loadingPopup = that.$loading({
                            lock: true,
                            text: '功能模板数据加载中...',
                            spinner: 'el-icon-loading',
                            background: 'rgba(0, 0, 0, 0.7)'
                        });
                            that.getDependencyRefPackageAll(function (dataList) {
                                console.log(dataList);
                                loadingPopup.close();
                            if ((!dataList)||dataList.length == 0) {
                                that.$message('没有要展示的功能模板数据');
                                return;
                            }
                                var edgeList = [];
                                var shapeList = [];

                             var findPackageByNo = function (dataList,sno) {

                ");

// findPackageByNo does a linear search by SNO and returns null when no package matches. The color
// palette follows.
WriteLiteral(@"        for (var packageItem of dataList) {

                            if (packageItem.SNO == sno) {
                                return packageItem;
                            }
                        }
                        return null;
                    };
                                var colors = [
                        ""#FFA500"",
                        ""#FF69B4"",
                        ""#CD5C5C"",
                        ""#0000FF"",
                        ""#008B8B"",
                        ""#4682B4"",
                        ""#00BFFF"",
                        ""#1E90FF"",
                        ""#000080"",
                        ""#008000"",
                        ""#20B2AA"",
                        ""#A52A2A"",
                        ""#BC8F8F"",
                        ""#F4A460"",
                        ""#D2691E"",
                        ""#696969"",
                        ""#7B68EE"",
                        ""#4B0082"",
                        ""#9400D3"",
                        ""#9370");

// getPackageColor hands out palette colors in order and wraps back to the first color once all are
// used. dependencyListToEdge collects each distinct package_no from the package's dependencyList,
// so repeated dependencies make one edge.
WriteLiteral(@"DB"",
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

// Only a package that has dependencies takes a color; the same color fills its name band and all
// its outgoing edges. Each target found in the list records this package's SNO in
// refDependencySnoList, and a dependency whose package_no matches no loaded package is skipped, so
// it gets no edge. Edge ids are source SNO + "__" + target, with source and target matching the
// node ids set from SNO.
WriteLiteral(@"                        package_noList.push(depend.package_no);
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
                                    ""shape"": ""extends"",
                                    ""source"": pkg.SNO,
                    ");

// The first pass fills id, shape and the name lines that propHooks expects. It gives ylevel 3 to
// packages with dependencies and -1 to those without.
WriteLiteral(@"                ""target"": package_no,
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

                        if (pkg.dependencySnoList.length == 0) {
                            //没有依赖别人
                            //ylevel 代表排在第几行
             ");

// The referrer marks are complete only after the first pass, because a package can be referenced
// by one listed after it, so levels are refined in a second pass. The levels end as: 1 = depends
// on nothing but is referenced; 2 = depends and is referenced; 3 = depends but is unreferenced; -1
// = neither.
WriteLiteral(@"               pkg.ylevel = -1;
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
                        }
                    }
                    //决定每行的个数
           ");

// The column count is the larger of 4, the number of level-1 packages and the number of level -1
// packages; level-1 items never wrap. Each grid cell is 200 × 150 pixels with a 20-pixel margin.
WriteLiteral(@"         var firistRowCount = 0;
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
                    console.log(rowColCount);
                    var setPackageItemPosition = function (pkg,rowIndex,colIndex) {

                        var x = 200 * colIndex + 20;
                        var y = 150 * rowIndex + 20;
                        pkg.position = {
                            ""x"":");

// Level 1 fills row 0, and level 2 wraps from row 1. With 5 level-1 items, 6 level-2, 3 level-3
// and 2 isolated, the grid has 5 columns and level 2 takes rows 1 and 2. startRowIndex = 1 +
// ceil(6/5) = 3 for level 3. With no level-2 items, level 3 starts at row 1.
WriteLiteral(@" x,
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
                        }
                    }
                    //从第几行开始
                    var startRowIndex = 1 + Math.ceil(secondColIndex / rowColCount);
                    secondColIndex = 0;
                    for (var index = 0; index < dataList.length; index++) {
                  ");

// Continuing the example, level 3 fills row 3 and the isolated row starts at 3 + ceil(3/5) = 4.
// Edges are appended after all nodes into the cell list.
WriteLiteral(@"      var pkg = dataList[index];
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
                            setPackageItemPosition(pkg, startRowIndex + Math.floor(secondColIndex / rowColCount), secondColIndex % rowColCount);
                            secondColIndex++;
                        }
                    }

                    console.log(edgeList);
                    for (var edge of edgeList) {

                        shapeList.push(edge);
                    }
                    console.log(shapeList);

");

// In the example, the width is max(1000, 100 + 200 × 5) = 1100 and the height is max(600, 200 +
// 150 × 4) = 800. getDependencyRefPackageAll asks zmutil.getJson for the
// getDependencyRefPackageAll action under typeKey and passes the result straight to the callback.
WriteLiteral(@"                                var chartWidth = 1000;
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
				

		methods: {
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
});
// showChartData looks up the canvas by the id 'container', so this id and the script must stay in
// step.
WriteLiteral(
@"<div class=""wrapper-container"">
    <!--流程图画板-->
        <div id=""container"" class=""x6-graph""></div>
</div>
");
        }
    }
}
#pragma warning restore 1591
