#pragma warning disable 1591

using EV = QuanoTec.Sys.Global.AppEnvironment;
namespace QuanoTec.StartViews
{
    #line 3 "Shared/_Manage.cshtml"
    using System;
    
    #line default
    #line hidden
    #line 4 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 5 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 6 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 7 "Shared/_Manage.cshtml"
    using System.Threading.Tasks;
    
    #line default
    #line hidden
    #line 8 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 9 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 10 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 11 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 12 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 13 "Shared/_Manage.cshtml"
    using QuanoTec.Sys;
    
    #line default
    #line hidden
    #line 14 "Shared/_Manage.cshtml"
    using QuanoTec.Sys.Global;
    
    #line default
    #line hidden
    #line 15 "Shared/_Manage.cshtml"
    using QuanoTec.Sys.Model;
    
    #line default
    #line hidden
    #line 16 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 17 "Shared/_Manage.cshtml"
    using QuanoTec.Toolkit;
    
    #line default
    #line hidden
    #line 18 "Shared/_Manage.cshtml"
    
    #line default
    #line hidden
    #line 19 "Shared/_Manage.cshtml"
    using QuanoTec.WebApp.Models;
    
    #line default
    #line hidden
    using System.Web;
    
    #nullable restore
    public class Shared__Manage : RazorViewBase<dynamic>
    {
        public override async Task ExecuteAsync()
        {
            _ = ViewData["CultureTag"];
            LeftModel menuList = ViewData["menus"] as LeftModel;
            SysUser curSysUser = ViewData["curUser"] as SysUser;
            _ = ViewData["configCurGlobal"];
            string curConfigJsonStr = ViewData["configCurGlobalJson"] as string;
            string isDebugStr = EV.IsDebug.ToString().ToLower();
            _ = menuList.TopMenuList;

            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"><meta name=\"renderer\" content=\"webkit\">\r\n    <title>");
            Write(HttpUtility.HtmlEncode(EV.LangTitle("zh-CN")));
            WriteLiteral(@"</title>
 <link href=""https://at.alicdn.com/t/font_1087375_afizzi89vp8.css?spm=a313x.7781069.1998910419.73&file=font_1087375_afizzi89vp8.css&v=2019032211394"" rel=""stylesheet"" type=""text/css"" />

  <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css?v=202401111173"">


  <link rel=""stylesheet"" href=""/StyleNew/index.css?v=202401111173"">

           <!-- Mainly scripts -->
    <script src=""/js/jquery.js?v=202401111173""></script>
    <script type='text/javascript' src='/js/jquery-ext.js?v=202401111173'></script>
     <script type='text/javascript' src='/js/framework.js?v=202401111173'></script>
");
            WriteLiteral(@"<script type='text/javascript' src='/js/vue.js?v=202401111173'></script>

   <script src=""/element-ui/lib/index.js""></script>

    <link rel=""stylesheet"" href=""/driverjs/driver.src.css?v=202401111173"">
    <script src=""/driverjs/driver.src.js?v=202401111173""></script>
      <script src=""../Scripts/zmutil.js?v=202401111173""></script>


      <style type=""text/css"">
          .zm-nav-tabs{
              margin:0 10px;
          }
          .hamburger{
            margin-left: 15px;
            margin-right: 15px;
            font-size: 24px;
            margin-top:4px;
          }

          body {
    font-size: 16px;
}
 .app-breadcrumb.el-breadcrumb {
  display: inline-block;
  font-size: 14px;
  line-height: 50px;
  margin-left: 8px;
}

 .no-redirect {
    color: #97a8be;
    cursor: text;
  }
  .sub-el-icon {
  color: currentColor;
  width: 1em;
  height: 1em;
}

.app-main {
  /*50 = navbar  */
  min-height: calc(100vh - 50px);
  width: 100%;
  position: relative;
");
            WriteLiteral(@"  overflow: hidden;
}
.fixed-header+.app-main {
  padding-top: 50px;
}

.zm-button-list{
    margin:10px;
}

.zm-button-list-right{
    float:right;
}
.zm-button-list-center{
   text-align: center;
    width: 100%;
    display: flex;
    justify-content: center;
}

 div.zm-button-list > .el-button + .el-button {
            margin-left: 10px;
        }


           .frame-input{
            -webkit-appearance: none;
            background-color: #FFF;
            background-image: none;
            border-radius: 4px;
            border: 1px solid #DCDFE6;
            -webkit-box-sizing: border-box;
            box-sizing: border-box;
            color: #606266;
            display: inline-block;
            font-size: inherit;
            height: 40px;
            line-height: 40px;
            outline: 0;
            padding: 0 15px;
            -webkit-transition: border-color .2s cubic-bezier(.645,.045,.355,1);
            transition: border-color .2s cubic-bez");
            WriteLiteral(@"ier(.645,.045,.355,1);
            width:100%;
        }
         .frame-select{
            background-color: #FFF;
            background-image: none;
            border-radius: 4px;
            border: 1px solid #DCDFE6;
            -webkit-box-sizing: border-box;
            box-sizing: border-box;
            color: #606266;
            display: inline-block;
            font-size: inherit;
            height: 40px;
            line-height: 40px;
            outline: 0;
            padding: 0 15px;
            -webkit-transition: border-color .2s cubic-bezier(.645,.045,.355,1);
            transition: border-color .2s cubic-bezier(.645,.045,.355,1);
            width:100%;
        }

       /* .el-button--primary{
color: #fff;
background-color:#03b8cc;
border-color:#03b8cc;
}
.el-button--primary:hover{
background-color: #00cbe1;
border-color: #00cbe1;
}
.el-button--primary:focus{
background-color: #00cbe1;
border-color: #00cbe1;
}*/

        .device_pc .zm-form-input-");
            WriteLiteral("control-width {\r\n            width:217px;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        function getCurGlobalConfig() {\r\n            var cfg = ");
            Write(Html.Raw(curConfigJsonStr));
            WriteLiteral(";\r\n            return cfg;\r\n        }\r\n        function getIsDebug() {\r\n            return ");
            Write(isDebugStr);
            WriteLiteral(@";
        }
        //动作流的提示输入模式
        function isActionFlowPromptInput() {
            return false;
        }
        //动作流的自动播放模式
        function isActionFlowAutoPlay() {
            return false;
        }
        //动作流的输入录制模式
        function isActionFlowInputRecord() {
            return false;
        }

        function doFreePage(obj){
            var billId=getCurId(obj);
            location.href=""FreePage.aspx?pid=""+billId;
        }
        
        function doPickListData(obj){
            var billId=getCurId(obj);
            location.href=""PickListData.aspx?pid=""+billId;
        }


          function doColumnPage(obj){
            var billId=getCurId(obj);
            location.href=""Column.aspx?pid=""+billId;
        }
        
    </script>
    <script type=""text/javascript"">
       
       var indexKey=1;

          Vue.component(""sidebar-item"", {
         name: 'SidebarItem',
  props: {
    // route object
    item: {
      type: Object,
      required: true
    },
    isNest: {
      type: Boolean,
      default: false
    }
  },
  data() {
    return {
        
    }
  },
    computed: {
      itemHasIcon() {
        var that=this;
        return function(item,oneChild){
          var icon=oneChild.icon||(item.meta&&item.icon);
          return icon?true:false;
        };
      },
       itemIconClasses() {
         var that=this;
        return function(item,oneChild){
          var icon=oneChild.icon||(item.meta&&item.icon);
          var ary=[];
          if(icon){
             ary.push(icon);
            ary.push(""sub-el-icon"");
          }
          return ary;
        };
      }
    },  mounted() {
    //this.fixBugIniOS()
  },
  methods: {
    resolvePath(routePathitem) {
        // /ConfigTime/SysGlobalEdit.aspx 结果为 SysGlobalEdit
        if(routePathitem.attr&&routePathitem.attr.tobj&&routePathitem.attr.tobj.indexOf(""."") != -1 ){
            var tobj=routePathitem.attr.tobj;
            var barry=tobj.split('/');
            var lasttxt=barry[barry.length-1];
            var resultAry=lasttxt.split('.');
            return resultAry[0];
            
        }
        else{
            indexKey=indexKey+1;
            return """"+indexKey;
        }
    },
     fixBugIniOS() {
      const $subMenu = this.$refs.subMenu
      if ($subMenu) {
        const handleMouseleave = $subMenu.handleMouseleave
        $subMenu.handleMouseleave = (e) => {
          if (!window.isPc()) {
            return
          }
          handleMouseleave(e)
        }
      }
    }
  },
        template: '\
                  <div>\
      <a v-if=""(!item.child||item.child.length==0)"" :href=""item.attr.tobj"">\
        <el-menu-item :index=""resolvePath(item)"" :class=""{\'submenu-title-noDropdown\':!isNest}"">\
          <i :class=""itemIconClasses(item,item)"" v-if=""itemHasIcon(item,item)"" />\
          <span slot=\'title\'>{{item.text}}</span>\
        </el-menu-item>\
      </a>\
    <el-submenu v-else ref=""subMenu"" :index=""resolvePath(item)"" popper-append-to-body>\
      <template slot=""title"">\
          <i :class=""itemIconClasses(item,item)"" v-if=""itemHasIcon(item,item)"" />\
          <span slot=\'title\'>{{item.text}}</span>\
      </template>\
     <sidebar-item\
        v-for=""(child,index) in item.child""\
        :key=""index""\
        :is-nest=""true""\
        :item=""child""\
        class=""nest-menu""\
      />\
    </el-submenu>\
  </div>\
            '
    });
          
      </script>

      <script type=""text/javascript"">
          var MenuKey='");
            Write(ViewData["MenuKey"]);
            WriteLiteral("\';\r\n        var menulist=");
            Write(Html.Raw(menuList.GetJsonList()));
            WriteLiteral(@";
        ;
        function ManageVue(vobj){
            vobj.el=""#app"";
            var datafun=vobj.data;
           vobj.data=function(){
              var isDebug= getIsDebug();
               var dataprop= {
        menus:menulist,
        title: '易构快速开发',
      logo:  '/Images/Logo/logo.png',
        levelList: [{ path: 'Default.aspx', title: '首页' },{ path: '', title: '");
            Write(ViewData["Title"]);
            WriteLiteral(@"' }],
       roles: ['admin'],
      introduction: 'I am a super administrator',
      avatar: '/Images/Logo/logo.png',
      name: 'Super Admin',
      //隐藏框架的上 左 下
      hasFrame:true,
      notSupportFieldShow:false,
                    isDebug: isDebug,
                    isRelease: !isDebug,
      sideBarOpened:window.isPc()
    };
               if(datafun){
                   var datap=datafun();
                    dataprop=Object.assign(dataprop,datap);
               }
               return dataprop;
           };


        var methods=vobj.methods;
           vobj.methods={
              

    toggleSideBar() {
        console.log(this.sideBarOpened);
      this.sideBarOpened=!this.sideBarOpened;
      console.log(this.sideBarOpened);
    },
    handleClickOutside() {
     this.sideBarOpened=false;
    },
     ////隐藏框架的上 左 下
         hideFrameDiv:function(){
           this.hasFrame=false;
         }
    ,
    handleLink(item) {
     console.log(item);
    }
");
            WriteLiteral(@"
  };
  if(methods){
      vobj.methods=Object.assign(vobj.methods,methods);
  }

  var computed=vobj.computed;
  vobj.computed={
      mainContainerStyle() {
          var that=this;
          var styles={};
          if(that.isPc&&(!that.hasFrame))
          {
          styles.marginLeft=""0px"";
          }
      return styles;
    }
    ,
     appMainStyle() {
          var that=this;
          var styles={};
          if(that.isPc&&(!that.hasFrame))
          {
            styles.paddingTop=""0px"";
          }
      return styles;
    }
    ,
    fixedHeader() {
      return true
    },
    isPc(){
        return window.isPc();
    },
    classObj() {
      return {
        hideSidebar: !this.sideBarOpened,
        openSidebar: this.sideBarOpened,
        withoutAnimation: true,
        mobile: !this.isPc
      }
    }
    ,
    variables() {
      return {
  menuText:""#bfcbd9"",
  menuActiveText:""#409EFF"",
  subMenuActiveText: ""#f4f4f5"",
  menuBg: ""#304156"",
");
            WriteLiteral(@"  menuHover: ""#263445"",
  subMenuBg: ""#1f2d3d"",
  subMenuHover:""#001528"",
  sideBarWidth: ""210px"",
      }
    },
    showLogo() {
      return true
    },
    isCollapse() {
      return !this.sideBarOpened
    },
    activeMenu() {
   
      return MenuKey;
    },
  };

  if(computed){
      vobj.computed=Object.assign(vobj.computed,computed);
  }

    var myVue = new Vue( vobj);

    return myVue;
       }


    </script>

   
</head>

<body>
 <div id=""app"" class=""app-main-content"">
    <div :class=""classObj"" class=""app-wrapper"">

  <div v-if=""(!isPc)&&sideBarOpened"" class=""drawer-bg"" v-on:click=""handleClickOutside""></div>

     <div v-if=""hasFrame""  class=""sidebar-container"" :class=""{'has-logo':showLogo}"">
    <div v-if=""showLogo"" class=""sidebar-logo-container"" :class=""{'collapse':isCollapse}"">
    <transition name=""sidebarLogoFade"">
      <a v-if=""isCollapse"" key=""collapse"" class=""sidebar-logo-link"" href=""/"">
        <img v-if=""logo"" :src=""logo"" class=""sidebar-");
            WriteLiteral(@"logo"">
        <h1 v-else class=""sidebar-title"">{{ title }} </h1>
      </a>
      <a v-else key=""expand"" class=""sidebar-logo-link"" href=""/"">
        <img v-if=""logo"" :src=""logo"" class=""sidebar-logo"">
        <h1 class=""sidebar-title"">{{ title }} </h1>
      </a>
    </transition>
  </div>
    <el-scrollbar wrap-class=""scrollbar-wrapper"">
      <el-menu
        :default-active=""activeMenu""
        :collapse=""isCollapse""
        :background-color=""variables.menuBg""
        :text-color=""variables.menuText""
        :unique-opened=""false""
        :active-text-color=""variables.menuActiveText""
        :collapse-transition=""false""
        mode=""vertical""
      >
        <sidebar-item v-for=""(route,index) in menus"" :key=""index"" :item=""route""/>
      </el-menu>
    </el-scrollbar>
  </div>

   <div class=""main-container"" :style=""mainContainerStyle"">
      <div :class=""{'fixed-header':fixedHeader}""  v-if=""hasFrame"" >
              <div class=""navbar"">

    <div class=""hamburger-container"" v");
            WriteLiteral(@"-on:click=""toggleSideBar"" >
        <span class=""hamburger iconfont icon-caidan"" ></span>
    </div>
     <div class=""breadcrumb-container"">
         
    <el-breadcrumb class=""app-breadcrumb"" separator=""/"">
    <transition-group name=""breadcrumb"">
      <el-breadcrumb-item v-for=""(item,index) in levelList"" :key=""item.path"">
        <span v-if=""item.redirect==='noRedirect'||index==levelList.length-1"" class=""no-redirect"">{{ item.title }}</span>
        <a v-else  :href=""item.path"">{{ item.title }}</a>
      </el-breadcrumb-item>
    </transition-group>
  </el-breadcrumb>
    </div>
 
    <div class=""right-menu"">
      <el-dropdown class=""avatar-container"" trigger=""click"">
        <div class=""avatar-wrapper"">
          <img :src=""avatar+'?imageView2/1/w/80/h/80'"" class=""user-avatar"">
          <i class=""el-icon-caret-bottom""></i>
        </div>
        <el-dropdown-menu slot=""dropdown"" class=""user-dropdown"">
          <a href=""Default.aspx"">
            <el-dropdown-item>
              H");
            WriteLiteral("ome\r\n            </el-dropdown-item>\r\n          </a>\r\n          <a");
            BeginWriteAttribute("href", "  href=\"", 14205, "\"", 14256, 2);
            WriteAttributeValue("", 14213, "UserEdit.aspx?edtype=update&id=", 14213, 31, true);
#nullable restore
#line 462 "Shared/_Manage.cshtml"
WriteAttributeValue("", 14244, curSysUser.SNO, 14244, 12, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@">
            <el-dropdown-item>用户信息</el-dropdown-item>
          </a>
          <a href=""AboutInfo.aspx"">
            <el-dropdown-item>关于</el-dropdown-item>
          </a>
          <a href=""/Logout.aspx"">
            <el-dropdown-item>退出</el-dropdown-item>
          </a>
        </el-dropdown-menu>
      </el-dropdown>
      </div>
    </div>
 
</div>
<div class=""app-main"" :style=""appMainStyle"">
   ");
            Write(RenderBody());
            WriteLiteral("\r\n    </div>\r\n     </div>\r\n\r\n    </div>\r\n  </div>\r\n\r\n    \r\n   ");
            Write(RenderSection("Scripts", false));
            WriteLiteral("\r\n</body>\r\n\r\n</html>\r\n");
        }
    }
}
#pragma warning restore 1591
