/*
 * Returns the element count of any array, across all its dimensions.
 */
using System;





namespace Storage {
	internal class ArrayHelper {
		internal static int GetLength(Array array) {
			
			return array.Length;
		}
	}
}
