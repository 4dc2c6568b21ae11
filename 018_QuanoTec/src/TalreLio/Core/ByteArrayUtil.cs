/*
 * Static helpers for byte arrays: null checks, equality, forward and backward subsequence search,
 * replace, slicing and joining. Replace is built from IndexOf and SubArray, copying pieces into a
 * List before returning a new array.
 */
using System.Collections.Generic;

namespace TalreLio.Core
{
	public class ByteArrayUtil
	{
		public static bool IsNullOrEmpty(byte[] byteArray)
		{
			return byteArray == null || byteArray.Length == 0;
		}

		public static bool Contains(byte[] byteArray, byte[] val)
		{
			if (byteArray == null)
			{
				return false;
			}
			return IndexOf(byteArray, val) > -1;
		}

		/// <summary>
		/// Identical references, including both null, compare equal; otherwise lengths must match
		/// before bytes are compared one by one.
		/// </summary>
		public static bool Equal(byte[] byteArray, byte[] val)
		{
			if (byteArray == val)
			{
				return true;
			}
			if (byteArray == null || val == null || byteArray.Length != val.Length)
			{
				return false;
			}
			for (int i = 0; i < byteArray.Length; i++)
			{
				if (byteArray[i] != val[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A brute-force search that tries each start index in turn. For {1,2,3,2,3} searching
		/// {2,3}, i=0 fails at the first byte and i=1 matches, returning 1. A partial match cut off
		/// by the end of the array leaves j short of find.Length, so it is not counted.
		/// </summary>
		public static int IndexOf(byte[] byteArray, byte[] find)
		{
			if (IsNullOrEmpty(byteArray) || IsNullOrEmpty(find))
			{
				return -1;
			}
			for (int i = 0; i < byteArray.Length; i++)
			{
				int j = 0;
				for (; j < find.Length; j++)
				{
					int num = i + j;
					if (num >= byteArray.Length)
					{
						break;
					}
					if (byteArray[num] != find[j])
					{
						break;
					}
				}
				if (j == find.Length)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Here num is the candidate end index, and bytes are compared backwards. For {1,2,3,2,3}
		/// searching {2,3}, num=4 matches indexes 4 and 3, num2 reaches -1, and the result is
		/// 4-1=3.
		/// </summary>
		public static int LastIndexOf(byte[] byteArray, byte[] find)
		{
			if (IsNullOrEmpty(byteArray) || IsNullOrEmpty(find))
			{
				return -1;
			}
			for (int num = byteArray.Length - 1; num >= 0; num--)
			{
				int num2 = find.Length - 1;
				for (; num2 >= 0; num2--)
				{
					int num3 = num + (num2 - (find.Length - 1));
					if (num3 < 0)
					{
						break;
					}
					if (byteArray[num3] != find[num2])
					{
						break;
					}
				}
				if (num2 == -1)
				{
					return num - (find.Length - 1);
				}
			}
			return -1;
		}

		/// <summary>
		/// An empty or null find or replacement returns the input unchanged.
		/// </summary>
		public static byte[] Replace(byte[] byteArray, byte[] find, byte[] replacel)
		{
			if (IsNullOrEmpty(byteArray) || IsNullOrEmpty(find) || IsNullOrEmpty(replacel))
			{
				return byteArray;
			}
			byte[] array = byteArray;
			List<byte> list = new List<byte>();
			// Each pass copies the prefix before the leftmost match, drops the match and appends
			// the replacement. Searching resumes after the match, so replacement bytes are never
			// rescanned.
			while (true)
			{
				int num = IndexOf(array, find);
				if (num <= -1)
				{
					break;
				}
				byte[] collection = SubArray(array, 0, num);
				list.AddRange(collection);
				array = SubArray(array, find.Length + num);
				list.AddRange(replacel);
			}
			list.AddRange(array);
			return list.ToArray();
		}

		/// <summary>
		/// A null or empty input is returned as is, and a length of -1 means to the end. For
		/// example, SubArray({1,2,3,4},1,2) returns {2,3}, and a start at or past the end gives an
		/// empty array.
		/// </summary>
		public static byte[] SubArray(byte[] byteArray, int start, int length = -1)
		{
			if (IsNullOrEmpty(byteArray))
			{
				return byteArray;
			}
			if (start >= byteArray.Length || length == 0)
			{
				return new byte[0];
			}
			List<byte> list = new List<byte>();
			for (int i = start; i < byteArray.Length; i++)
			{
				list.Add(byteArray[i]);
				if (length > 0 && list.Count >= length)
				{
					break;
				}
			}
			return list.ToArray();
		}

		public static int ArrayLength(byte[] byteArray)
		{
			if (byteArray == null)
			{
				return 0;
			}
			return byteArray.Length;
		}

		/// <summary>
		/// The separator goes only between elements, never before the first; a null or empty
		/// separator simply joins the elements.
		/// </summary>
		public static byte[] Join(byte[] split, params byte[][] list)
		{
			List<byte> list2 = new List<byte>();
			int num = 0;
			foreach (byte[] collection in list)
			{
				if (num > 0 && split != null && split.Length != 0)
				{
					list2.AddRange(split);
				}
				list2.AddRange(collection);
				num++;
			}
			return list2.ToArray();
		}
	}
}
