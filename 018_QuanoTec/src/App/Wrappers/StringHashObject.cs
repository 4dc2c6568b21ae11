/*
 * Script object backed by a ZmStr2StrHash. One constructor creates a fresh store and the other
 * adopts one passed in by the caller; the three helper methods forward inserts and key lookups to
 * whatever GetStore returns.
 */
using DallaRen.Native;
using DallaRen.Expressions;


using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers{
	/**
	storage.StrHash
	*/
	internal class StringHashObject : JsObject
	{
		internal StringHashObject( JsObject proto)
			: base( proto )
		{
			SetStore(new ZmStr2StrHash());
			
		}
		//prototype 使用
		internal StringHashObject( ZmStr2StrHash x, JsObject proto )
			: base( proto )
		{
			SetStore(x);

		}

		/// <summary>
		/// The helpers go through this virtual getter, so a subclass that overrides it changes
		/// where they read and write.
		/// </summary>
		internal virtual ZmStr2StrHash GetStore(){
			return store;
		}//get
		internal virtual void SetStore(ZmStr2StrHash value){
			store = value;
		}//set
		
		private ZmStr2StrHash store;
		internal void AddPair(string k, string v){
			GetStore().Add(k,v);
		}
		internal int GetIndex(string k){
			return GetStore().GetInt(k);
		}
		internal bool HasKey(string k){
			return GetStore().ContainsKey(k);
		}
	}
}
