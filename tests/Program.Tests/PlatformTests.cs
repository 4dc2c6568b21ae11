using System.Collections.Generic;
using QuanoTec.AppTools;
using QuanoTec.Sys.Model;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Runs the job lookup of JobTool (AppTools) that picks the scheduled jobs a caller names, on
    /// jobs the test makes.
    /// </summary>
    public class PlatformTests
    {
        static List<SysSetJob> Jobs()
        {
            return new List<SysSetJob>
            {
                new SysSetJob { SerialNo = "J001", Name = "backup", Alias = "nightly" },
                new SysSetJob { SerialNo = "J002", Name = "mail", Alias = "mail-out" },
                new SysSetJob { SerialNo = "J003", Name = "cleanup", Alias = "nightly-clean" },
            };
        }

        [Fact]
        public void FindJob_MatchesExactlyOrBySubstring()
        {
            var tool = new JobTool();

            var exact = tool.FindJob(Jobs(), "J002", false);
            Assert.Equal(new[] { "mail" }, exact.ConvertAll(j => j.Name));
            Assert.Empty(tool.FindJob(Jobs(), "nightly-", false));

            var contains = tool.FindJob(Jobs(), "nightly", true);
            Assert.Equal(new[] { "backup", "cleanup" }, contains.ConvertAll(j => j.Name));
            Assert.Equal(3, tool.FindJob(Jobs(), "", true).Count);
        }

        [Fact]
        public void FindJob_WithNoJobs_GivesEmptyList()
        {
            var tool = new JobTool();

            Assert.Empty(tool.FindJob(null, "J001", false));
            Assert.Empty(tool.FindJob(new List<SysSetJob>(), "J001", true));
        }
    }
}
