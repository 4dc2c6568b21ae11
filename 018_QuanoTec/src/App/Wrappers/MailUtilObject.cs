/*
 * Script-object wrapper that holds one EMailUtil, either newly created or supplied by the caller,
 * and hands it back through a virtual get/set pair. MailConstructor creates these wrappers with
 * its prototype.
 */
namespace App.Wrappers
{
    class MailUtilObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.framework.EMailUtil mailUtil;

        internal MailUtilObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetMailUtil(new com.jalvanix.ixritec.appcom.common.framework.EMailUtil());
        }

        /// <summary>
        /// Used by MailConstructor.CreateObject(value) to wrap an existing EMailUtil.
        /// </summary>
        internal MailUtilObject(com.jalvanix.ixritec.appcom.common.framework.EMailUtil value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetMailUtil(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.framework.EMailUtil GetMailUtil()
        {
            return mailUtil;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetMailUtil(com.jalvanix.ixritec.appcom.common.framework.EMailUtil value)
        {
            mailUtil = value;
        }
    }
}
