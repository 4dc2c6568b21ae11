/*
 * Registers the plugin implementations for drawing, SMS, Excel, Word, online payment and the
 * designer's drawing control with the dependency injection container, all as scoped services so
 * each scope gets its own instance; the designer registration is added last through a private
 * helper.
 */
using com.jalvanix.ixritec.plugin.drawing;
using com.jalvanix.ixritec.plugin.excel;
using com.jalvanix.ixritec.plugin.pay;
using com.jalvanix.ixritec.plugin.sms;
using com.jalvanix.ixritec.plugin.word;
using com.jalvanix.ixritec.pluginImpl.design.drawing;
using com.jalvanix.ixritec.pluginImpl.drawing;
using com.jalvanix.ixritec.pluginImpl.excel;
using com.jalvanix.ixritec.pluginImpl.pay;
using com.jalvanix.ixritec.pluginImpl.sms;
using com.jalvanix.ixritec.pluginImpl.word;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.Sys.Core;

namespace com.jalvanix.ixritec.pluginImpl
{
    public class PluginStartup
    {
        public static void ConfigureServices(IServiceCollection services)
        {
            // 默认服务
            services.AddScoped<IDrawing, SkiaSharpDrawing>();
            // 默认短信
            services.AddScoped<ISmsSender, TenSms>();
            // When a single ISmsSender is resolved, the container returns this later registration,
            // AliSms; resolving IEnumerable<ISmsSender> yields TenSms and then AliSms.
            services.AddScoped<ISmsSender, AliSms>();
            //默认EXCEL
            services.AddScoped<IExcel, NPOIExcel>();
            //默认WORD
            services.AddScoped<IWord, NPOIWord>();
            //默认支付
            services.AddScoped<IOnlinePay, ZmOnlinePay>();
            //设计器运行所需的服务
            ConfigureDesignServices(services);
        }

        private static void ConfigureDesignServices(IServiceCollection services)
        {
            // Registered apart from the runtime IDrawing service, so designer code asks for
            // IDrawingControl.
            services.AddScoped<IDrawingControl, SkiaSharpDesignDrawing>();
        }
    }
}
