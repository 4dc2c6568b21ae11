/*
 * Script object that carries a ZmPager for the pager accessors. Built from a prototype alone, it
 * starts with a new pager; built with a pager, it stores the one it is given, which the accessors
 * then read and write.
 */
namespace App.Wrappers
{
    internal class PagerObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.framework.ZmPager pager;

        internal PagerObject(DallaRen.Native.JsObject prototype) : base(prototype)
        {
            Pager = new com.jalvanix.ixritec.appcom.common.framework.ZmPager();
        }

        internal PagerObject(com.jalvanix.ixritec.appcom.common.framework.ZmPager pager,
            DallaRen.Native.JsObject prototype) : base(prototype)
        {
            Pager = pager;
        }

        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmPager Pager
        {
            get
            {
                return pager;
            }
            set
            {
                pager = value;
            }
        }
    }
}
