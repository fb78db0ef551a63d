namespace scdesigner
{
	/// <summary>
	/// The array helpers of SCDesigner (add/remove give a new array one element longer or
	/// shorter), callable on the array itself.
	/// </summary>
	public static class SCArrayExtensions
	{
		public static T[] add<T>(this T[] src, T ins)
		{
			T[] result = new T[src.Length + 1];
			System.Array.Copy(src, result, src.Length);
			result[src.Length] = ins;
			return result;
		}

		/// <summary>
		/// The array without the element del; the array itself when del is not in it.
		/// </summary>
		public static T[] remove<T>(this T[] src, T del)
		{
			int index = System.Array.IndexOf(src, del);
			if (index < 0) return src;
			T[] result = new T[src.Length - 1];
			System.Array.Copy(src, 0, result, 0, index);
			System.Array.Copy(src, index + 1, result, index, src.Length - index - 1);
			return result;
		}
	}
}
