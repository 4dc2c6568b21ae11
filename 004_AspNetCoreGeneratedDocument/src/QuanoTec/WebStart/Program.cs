using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace QuanoTec.WebStart
{
    public class Program
    {
        /// <summary>
        /// Runs Startup on the address --urls gives, else the "urls" setting (appsettings.json:
        /// http://127.0.0.1:5000).
        /// </summary>
        public static void Main(string[] args)
        {
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build()
                .Run();
        }
    }
}
