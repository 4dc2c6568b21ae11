// 配置打印页：把打印数据（组合打印时每一页）写入页面，每页之后分页
var app = {
    configPrint: function (printConfig, printData, printPageList) {
        var pages = printPageList && printPageList.length ? printPageList : [{ printConfig: printConfig, printData: printData }];
        document.addEventListener("DOMContentLoaded", function () {
            document.title = pages[0].printConfig.title || document.title;
            pages.forEach(function (page) {
                var pre = document.createElement("pre");
                pre.style.pageBreakAfter = "always";
                pre.textContent = typeof page.printData === "string" ? page.printData : JSON.stringify(page.printData, null, 2);
                document.body.appendChild(pre);
            });
        });
    }
};
