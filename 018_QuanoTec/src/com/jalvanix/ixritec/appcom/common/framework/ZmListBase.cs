/*
 * Extends List with virtual index and count accessors. An out-of-range index throws
 * ArgumentOutOfRangeException, as it does for List.
 */
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework {
	public class ZmListBase<T> : List<T> {
		public virtual T GetIndex(int index)
        {
            return base[index];
        }

        public virtual int GetCount()
        {
            return this.Count;
        }

        public virtual void SetIndex(int index, T item)
        {
            base[index] = item;
        }
    }
}
