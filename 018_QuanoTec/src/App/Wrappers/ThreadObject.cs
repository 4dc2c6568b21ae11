/*
 * Script object that holds a ZmThread, either newly created or supplied by the caller. Beyond a
 * virtual getter and setter for that reference, it adds no behaviour.
 */
using DallaRen.Native;
using DallaRen.Expressions;


using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers{
	/**
	framework.ZmThread 线程控制类
	*/
	internal class ThreadObject : JsObject
	{
		internal ThreadObject( JsObject proto)
			: base( proto )
		{
			SetThread(new ZmThread());
			
		}
		//prototype 使用
		internal ThreadObject( ZmThread x, JsObject proto )
			: base( proto )
		{
			SetThread(x);

		}

		internal virtual ZmThread GetThread(){
			return thread;
		}//get
		internal virtual void SetThread(ZmThread value){
			thread = value;
		}//set
		
		private ZmThread thread;
	}
}
