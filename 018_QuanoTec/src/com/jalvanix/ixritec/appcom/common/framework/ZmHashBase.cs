/*
 * Gives the dictionary-based framework types a common base over Dictionary. With its default
 * comparer, string keys match exact case.
 */
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	public class ZmHashBase<TKey, TValue> : Dictionary<TKey, TValue>
	{

        private const long SerialVersionUid = 7753174091494312588L;

    }
}
