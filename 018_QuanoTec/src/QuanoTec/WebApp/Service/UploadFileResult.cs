/*
 * Plain data holder for an upload outcome: a serial number, a message and a success flag, each a
 * get/set property over its own field.
 */
namespace QuanoTec.WebApp.Service
{
    public class UploadFileResult
    {
		private string _SNO;
		public string SNO
		{
			set { _SNO = value; }
			get { return _SNO; }
		}

        private string _Message;
        public string Message
        {
            set { _Message = value; }
            get { return _Message; }
        }

        private bool _Result;
        public bool Result
        {
            set { _Result = value; }
            get { return _Result; }
        }

    }
}
