/*
 * Lists the log files and shows one page of a chosen log file with an HTML pager built on the
 * server. Log flushes the logger before listing files and hands them to the view in the reverse of
 * the order returned. LogMx lets Logger.Instance.TryLoadPage adjust the paging values by
 * reference, then builds the pager markup from those values. LightCode substitutes highlight
 * markup into log text.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Controllers
{
    using Core2;
    [DesignRoute("ConfigTime/[action].aspx")]
    public class LogController : SystemPage
    {
        public IDesignActionResult Log()
        {
            //检查日志目录下的日志文件
            Logger.Instance.Flush();
            FileInfo[] fis;
            // When listing fails or returns null, no list is put in ViewData and the view gets
            // none.
            if (Logger.Instance.TryListLogFiles(out fis))
            {
                if (fis != null)
                {
                    List<FileInfo> li = new List<FileInfo>();
                    li.AddRange(fis);
                    // The list is reversed from the order in which the logger returned it.
                    li.Reverse();
                    ViewData[ResourceKeys.ListDataKey()] = li;
                }
            }

            return View();
        }

        public static string LightCode(string text)
        {
            // Null or empty text returns an empty string. Otherwise every occurrence of the
            // highlight word is replaced with the highlight markup.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            string htmlWithColors = text.Replace(ResourceKeys.HighlightWord(), ResourceKeys.HighlightHtml());
            return htmlWithColors;
        }

        public IDesignActionResult LogMx(string name, int PageIndex, int PageSize)
        {
            var filename = name;
            var pageIdx = PageIndex;
            var pageSize = PageSize;
            var recCount = 0;
            var pageCount = 0;
            var serialNumber = 0;
            var pageNumber = 0;
            DataTable alldata;
            // TryLoadPage may change the page size, index and counts through its ref parameters.
            // When it fails, the pager below is still built from the starting values, with zero
            // records and zero pages.
            if (Logger.Instance.TryLoadPage(filename, AppEnvironment.CurProjectId, ref pageSize, ref pageIdx, ref pageCount,
                    ref recCount, ref serialNumber, ref pageNumber, out alldata))
            {
                this.SerialNumber = serialNumber;
                ViewData[ResourceKeys.ListDataKey()] = alldata;
                // Any page number above 1 is shown one lower, for example 3 becomes 2, while 0 and
                // 1 stay unchanged.
                if (pageNumber > 1)
                {
                    pageNumber = pageNumber - 1;
                }
            }

            StringBuilder stb = new StringBuilder();
            stb.AppendLine(ResourceKeys.LogPagerStart());
            stb.AppendLine(ResourceKeys.LogPagerRow());
            stb.AppendLine(ResourceKeys.LogPagerCellOpen());
            stb.AppendLine(ResourceKeys.LogPagerFirstLink());
            stb.AppendLine(ResourceKeys.LogPagerFirstLinkEnd());
            stb.AppendLine(ResourceKeys.LogPagerPrevLink() + (pageIdx - 1).ToString() + ResourceKeys.LogPagerPrevLinkEnd());
            stb.AppendLine(ResourceKeys.LogPagerCellClose());
            stb.AppendLine(ResourceKeys.LogPagerCurrentCell());
            stb.AppendLine(ResourceKeys.LogPagerCurrentStart() + pageIdx.ToString() + ResourceKeys.LogPagerCurrentEnd());
            stb.AppendLine(ResourceKeys.LogPagerCellBreak());
            stb.AppendLine(ResourceKeys.LogPagerValueStart() + pageCount.ToString() + ResourceKeys.ValueEnd());
            stb.AppendLine(ResourceKeys.LogPagerLinkCell());
            // The next link is held at the last page. With pageIdx 5 and pageCount 5 it points to
            // 5, and with pageIdx 3 it points to 4.
            stb.AppendLine(ResourceKeys.LogPagerNextLink() + (pageIdx >= pageCount ? pageCount : pageIdx + 1).ToString() + ResourceKeys.LogPagerLinkEnd());
            stb.AppendLine(ResourceKeys.LogPagerLastLink() + pageCount.ToString() + ResourceKeys.LogPagerLinkEnd());
            stb.AppendLine(ResourceKeys.LogPagerLinkCell());
            stb.AppendLine(ResourceKeys.LogPagerSizeCell());
            stb.AppendLine(ResourceKeys.LogPagerSizeSelect());
            // A size option is marked selected only when the size is 30, 50 or 100. Any other size
            // leaves all three unmarked.
            stb.AppendLine(ResourceKeys.PageSize30Option() + (pageSize == 30 ? ResourceKeys.SelectedAttribute() : string.Empty) + ResourceKeys.PageSize30OptionEnd());
            stb.AppendLine(ResourceKeys.PageSize50Option() + (pageSize == 50 ? ResourceKeys.SelectedAttribute() : string.Empty) + ResourceKeys.PageSize50OptionEnd());
            stb.AppendLine(ResourceKeys.PageSize100Option() + (pageSize == 100 ? ResourceKeys.SelectedAttribute() : string.Empty) + ResourceKeys.PageSize100OptionEnd());
            stb.AppendLine(ResourceKeys.LogPagerSizeSelectEnd());
            stb.AppendLine(ResourceKeys.LogPagerSerialLabel());
            stb.AppendLine(ResourceKeys.LogPagerValueStart() + serialNumber.ToString() + ResourceKeys.ValueEnd());
            stb.AppendLine(ResourceKeys.LogPagerNumberLabel());
            stb.AppendLine(ResourceKeys.LogPagerValueStart() + pageNumber.ToString() + ResourceKeys.ValueEnd());
            stb.AppendLine(ResourceKeys.LogPagerCellBreak());
            stb.AppendLine(ResourceKeys.LogPagerValueStart() + recCount.ToString() + ResourceKeys.ValueEnd());
            stb.AppendLine(ResourceKeys.LogPagerCountEnd());
            stb.AppendLine(ResourceKeys.RowEnd());
            stb.AppendLine(ResourceKeys.TableBodyEnd());
            stb.AppendLine(ResourceKeys.TableEnd());
            // The pager markup goes to the view as a single string under the pager key.
            ViewData[ResourceKeys.PagerHtmlKey()] = stb.ToString();
            return View();
        }
    }
}
