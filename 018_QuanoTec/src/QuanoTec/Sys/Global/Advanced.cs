using System;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// Notices on errors and on start/stop of the services. No mail server is configured in the
    /// settings, so each notice goes to the standard error output (subject line, then body).
    /// </summary>
    public static class Advanced
    {
        public static void OnErrorSendMail(string subject, string body)
        {
            Send(subject, body);
        }

        public static void OnStatusChangedSendMail(string subject, string body)
        {
            Send(subject, body);
        }

        private static void Send(string subject, string body)
        {
            Console.Error.WriteLine(subject);
            Console.Error.WriteLine(body);
        }
    }
}
