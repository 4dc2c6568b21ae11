using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.plugin.drawing;
using com.jalvanix.ixritec.plugin.pay;
using com.jalvanix.ixritec.pluginImpl;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using NPOI.XWPF.UserModel;
using SkiaSharp;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Program.Tests
{
    /// <summary>
    /// The plug-ins reached the way the program reaches them: services from
    /// PluginStartup.ConfigureServices, then the core's helpers.
    /// </summary>
    [Collection("SettingsFile")] // the programs' starts set the same static services
    public class PluginTests
    {
        static PluginTests()
        {
            ServiceCollection services = new ServiceCollection();
            PluginStartup.ConfigureServices(services);
            HttpContextStatic.Configure(new LocalContextServiceProvider(services.BuildServiceProvider()));
        }

        /// <summary>A request of the web program: the raw ASP.NET context, request and response.</summary>
        private class WebRequest : ZmActiveRequest
        {
            private readonly HttpContext context;
            public WebRequest(HttpContext context) { this.context = context; }
            public override object GetRawContext() => context;
            public override object GetRawRequest() => context.Request;
            public override object GetRawResponse() => context.Response;
        }

        private static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugin-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void QrCodeDecodesToItsContent()
        {
            IDrawing drawing = (IDrawing)HttpContextStatic.GetService(typeof(IDrawing));
            byte[] png = drawing.GenerateQRCode("https://example.test/order/42");

            using SKBitmap bitmap = SKBitmap.Decode(png);
            Assert.Equal(256, bitmap.Width);
            Assert.Equal(256, bitmap.Height);
            byte[] rgba = new byte[bitmap.Width * bitmap.Height * 4];
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    SKColor c = bitmap.GetPixel(x, y);
                    int i = (y * bitmap.Width + x) * 4;
                    rgba[i] = c.Red; rgba[i + 1] = c.Green; rgba[i + 2] = c.Blue; rgba[i + 3] = 255;
                }
            }
            LuminanceSource source = new RGBLuminanceSource(rgba, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.RGBA32);
            Result decoded = new ZXing.QrCode.QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            Assert.Equal("https://example.test/order/42", decoded.Text);
        }

        [Fact]
        public void CaptchaIsA100By40PngWithDrawing()
        {
            IDrawing drawing = (IDrawing)HttpContextStatic.GetService(typeof(IDrawing));
            using SKBitmap bitmap = SKBitmap.Decode(drawing.GetVerificationCode("A7K2"));
            Assert.Equal(100, bitmap.Width);
            Assert.Equal(40, bitmap.Height);
            Assert.Contains(bitmap.Pixels, p => p.Alpha > 0);
        }

        [Fact]
        public void ExcelExportedIsImportedBack()
        {
            string path = TempPath("orders.xlsx");
            ZmHash heads = new ZmHash { { "name", "Name" }, { "qty", "Qty" } };
            ZmHashList body = new ZmHashList { new ZmHash { { "name", "Pen" }, { "qty", 3 } }, new ZmHash { { "name", "Ink" }, { "qty", 12 } } };
            ZmHash configs = new ZmHash();
            ExcelUtil.AddColDataTypeNumeric(configs, "qty");

            Assert.True(ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(heads, body, "Orders", configs, path).IsStatusOk());
            ZmReturnMsg imported = ExcelUtil.ImportFromExcelFile(path);

            Assert.True(imported.IsStatusOk());
            Assert.Equal("1", imported.OtherData);
            ZmHash sheet = imported.GetHashListValue("sheetList")[0];
            Assert.Equal("Orders", sheet.GetStringValue("name"));
            ZmHashList rows = sheet.GetHashListValue("content");
            Assert.Equal(3, rows.Count);
            Assert.Equal("Qty", rows[0].GetStringValue("1"));
            Assert.Equal("Ink", rows[2].GetStringValue("0"));
            Assert.Equal("12", rows[2].GetStringValue("1"));
        }

        [Fact]
        public void ExcelExportedToXlsWithMoreCellsThanStyles()
        {
            string path = TempPath("orders.xls");
            ZmHash heads = new ZmHash { { "name", "Name" }, { "qty", "Qty" } };
            ZmHashList body = new ZmHashList();
            for (int i = 0; i < 2100; i++) body.Add(new ZmHash { { "name", "Pen" + i }, { "qty", i } });

            Assert.True(ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(heads, body, "Orders", new ZmHash(), path).IsStatusOk());
            ZmReturnMsg imported = ExcelUtil.ImportFromExcelFile(path);

            Assert.True(imported.IsStatusOk());
            Assert.Equal(2101, imported.GetHashListValue("sheetList")[0].GetHashListValue("content").Count);
        }

        [Fact]
        public void ExcelImportOfABadFileIsAnError()
        {
            string path = TempPath("broken.xlsx");
            File.WriteAllText(path, "this is not a workbook");
            ZmReturnMsg imported = ExcelUtil.ImportFromExcelFile(path);
            Assert.True(imported.IsStatusError());
        }

        [Fact]
        public void WordExportedFromAHashHoldsItsParagraphs()
        {
            string path = TempPath("report.docx");
            ZmHash docData = new ZmHash
            {
                { "child", new ZmHashList
                    {
                        new ZmHash { { "type", "title" }, { "text", "Monthly report" } },
                        new ZmHash { { "type", "paragraph" }, { "text", "All orders shipped." } }
                    } }
            };

            WordUtil.WordInstence.Export(Path.GetDirectoryName(path), Path.GetFileName(path), docData);

            using FileStream fs = File.OpenRead(path);
            XWPFDocument doc = new XWPFDocument(fs);
            List<string> texts = doc.Paragraphs.Select(p => p.Text).ToList();
            Assert.Contains("Monthly report", texts);
            Assert.Contains("All orders shipped.", texts);
        }

        /// <summary>A local endpoint that records each request and answers with the given status and body.</summary>
        internal sealed class RecordingEndpoint : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly List<string> Requests = new List<string>();
            public string Url { get; }

            public RecordingEndpoint(HttpStatusCode status, string answer)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                Task.Run(async () =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = await listener.GetContextAsync(); } catch { return; }
                        using (StreamReader reader = new StreamReader(ctx.Request.InputStream))
                        {
                            lock (Requests) Requests.Add(ctx.Request.Url.PathAndQuery + "\n" + reader.ReadToEnd());
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        ctx.Response.StatusCode = (int)status;
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                });
            }

            public void Dispose() => listener.Close();
        }

        [Fact]
        public void SmsIsSentToTheLocalEndpoint()
        {
            using RecordingEndpoint ali = new RecordingEndpoint(HttpStatusCode.OK, "{\"Code\":\"OK\",\"Message\":\"OK\",\"BizId\":\"biz-1\"}");
            using RecordingEndpoint ten = new RecordingEndpoint(HttpStatusCode.OK, "{\"result\":0,\"errmsg\":\"OK\",\"ext\":\"e1\",\"sid\":\"s1\",\"fee\":1}");
            Environment.SetEnvironmentVariable("ALIBABACLOUD_SERVICE_URL", ali.Url);
            Environment.SetEnvironmentVariable("TENCENT_SMS_URL", ten.Url);

            ZmReturnMsg aliMsg = SmsSenderHelper.SendSingleSms("alisms", "key-id", "secret", "Shop", "SMS_100", "13800000000", new ZmHash { { "code", "4821" } });
            ZmReturnMsg tenMsg = SmsSenderHelper.SendSingleSms("TenSms", "1400000001", "app-key", "Shop", "1001", "13900000000", new ZmHash { { "code", "4821" } });

            Assert.True(aliMsg.IsStatusOk());
            Assert.Equal("biz-1", aliMsg.OtherData);
            string aliRequest = Assert.Single(ali.Requests);
            Assert.Contains("PhoneNumbers=13800000000", aliRequest);
            Assert.Contains("TemplateCode=SMS_100", aliRequest);
            Assert.Contains(WebUtility.UrlEncode("4821"), aliRequest);
            Assert.True(tenMsg.IsStatusOk());
            Assert.Equal("e1", tenMsg.OtherData);
            string tenRequest = Assert.Single(ten.Requests);
            Assert.Contains("sdkappid=1400000001", tenRequest);
            Assert.Contains("\"mobile\":\"13900000000\"", tenRequest);
            Assert.Contains("\"params\":[\"4821\"]", tenRequest);
        }

        [Fact]
        public void SmsRefusedByTheEndpointIsAnError()
        {
            using RecordingEndpoint ali = new RecordingEndpoint(HttpStatusCode.OK, "{\"Code\":\"isv.BUSINESS_LIMIT_CONTROL\",\"Message\":\"limit reached\"}");
            Environment.SetEnvironmentVariable("ALIBABACLOUD_SERVICE_URL", ali.Url);

            ZmReturnMsg msg = SmsSenderHelper.SendSingleSms("AliSms", "key-id", "secret", "Shop", "SMS_100", "13800000000", new ZmHash { { "code", "1" } });

            Assert.True(msg.IsStatusError());
            Assert.Equal("limit reached", msg.MsgContent);
        }

        /// <summary>An asynchronous request the endpoint answers with an error status reaches the callback as an error.</summary>
        [Fact]
        public void AsyncRequestAnsweredWithAnErrorStatusCallsBackWithAnError()
        {
            using RecordingEndpoint site = new RecordingEndpoint(HttpStatusCode.NotFound, "missing");
            TaskCompletionSource<ZmReturnMsg> answer = new TaskCompletionSource<ZmReturnMsg>();

            HttpUtil.RequestAsync("GET", site.Url + "page", new ZmHash(), null, new ZmHash(), new ZmHash(), ZmReturnMsg.OkMsg(), (context, msg) => { answer.TrySetResult(msg); return context; });

            Assert.True(answer.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.True(answer.Task.Result.IsStatusError());
        }

        /// <summary>A key never stored is a miss in the in-memory cache, the starts' default cache.</summary>
        [Fact]
        public void InMemoryCacheMissGivesNoString()
        {
            Assert.Null(new InMemoryCache().GetCacheString("never-stored-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void TestPayOrderComesBackUnpaid()
        {
            IOnlinePay pay = (IOnlinePay)HttpContextStatic.GetService(typeof(IOnlinePay));
            pay.setConfig(new ZmHash { { "ReturnUrl", "http://127.0.0.1/pay/return" }, { "CompleteUrl", "http://127.0.0.1/pay/done" } });
            pay.uniOrder(new WebRequest(new DefaultHttpContext()), "0", "pc", new ZmHash { { "trade_no", "T1001" }, { "trade_text", "Pen" }, { "trade_amount", 12.5m } }, new ZmHash());

            DefaultHttpContext back = new DefaultHttpContext();
            back.Request.QueryString = new QueryString("?trade_no=T1001");
            Assert.False(pay.notifyCheck(new WebRequest(back), "0", true, new ZmHash(), new ZmHash()));
        }

        /// <summary>
        /// A mind map whose tree is given under its own key names draws its root and branches,
        /// and the Chinese labels draw as glyphs in the font the map names: two roots of the same
        /// length draw apart, where missing glyphs would draw as the same empty boxes.
        /// </summary>
        [Fact]
        public void MindMapUnderOtherKeysDrawsChineseLabels()
        {
            SKBitmap Draw(string root) => SKBitmap.Decode(new ActionRoutes.ProjectConfigExporter().RenderMindMap(
                new ZmHash { { "name", root }, { "items", new ZmHashList {
                    new ZmHash { { "name", "需求" }, { "items", new ZmHashList() } },
                    new ZmHash { { "name", "设计" }, { "items", new ZmHashList() } } } } },
                new ZmHash { { "fontColor", "#000000" }, { "lineColor", "#336699" }, { "nodeBackColor", "#336699" }, { "backFontColor", "#ffffff" } },
                "name", "items"));

            using SKBitmap one = Draw("思维导图"), two = Draw("项目计划");
            Assert.Equal(one.Width, two.Width);
            Assert.Equal(one.Height, two.Height);
            Assert.NotEqual(one.Pixels, two.Pixels);
        }

        /// <summary>
        /// The script classes' C# helpers that fill a request hash put the parameter hash they build
        /// into the hash handed in. Their constructors run the setting's script, whose hidden-key
        /// text does not parse in this build, and the helpers read no state, so the instances are
        /// made without them.
        /// </summary>
        [Fact]
        public void RequestHashHelpersKeepTheirParameters()
        {
            T Bare<T>() => (T)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
            ZmHash config = new ZmHash { { "size", 2 } };

            ZmHash hash = new ZmHash();
            Bare<Annotations.HashClassBinding>().SetHashFields(hash, "img", "uuid-1", "3", "key-1", config);
            Assert.Equal("img", hash.GetHashValue(Core2.ResourceKeys.bryw()).GetStringValue(Core2.ResourceKeys.bryu()));

            hash = new ZmHash();
            Bare<Annotations.SysSettingSnippet>().FillRequestHeader(hash, "img", "uuid-1", "3", "key-1", config);
            Assert.Equal("key-1", hash.GetHashValue(Core2.ResourceKeys.bryw()).GetStringValue(Core2.ResourceKeys.bryv()));
        }

        /// <summary>
        /// The project settings go through the core's XmlHelper and come back with their values. The
        /// extra fields are set: an empty set is written as a hidden key, which this build does not decode.
        /// </summary>
        [Fact]
        public void ProjectSettingsRoundTripThroughXml()
        {
            var settings = new Annotations.ProjectSettings
            {
                ProjectName = "orders",
                IsLocked = true,
                ConnectionString = "Data Source=orders.db",
                DbType = QuanoTec.Sys.Model.DatabaseType.SQLite,
                DatabaseKind = QuanoTec.Sys.Model.DatabaseType.SQLite,
                EcHash = new ZmHash { { "size", 2 } },
            };
            string xml = Storage.XmlHelper.SerializeToString<Annotations.ProjectSettings>(settings);
            var back = Storage.XmlHelper.DeserializeFromReader<Annotations.ProjectSettings>(new StringReader(xml.TrimStart('\uFEFF')));
            Assert.Equal("orders", back.ProjectName);
            Assert.True(back.IsLocked);
            Assert.Equal("Data Source=orders.db", back.ConnectionString);
        }
    }
}
