namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// FileFilter provides a generalized file filter.
	/// </summary>
	public interface IScanFilter
	{
		///<summary>
		/// Tests if the specified file matches a condition.
		///</summary>
		///<param name="name">The file name to test.</param>
		///<returns>Returns true if the file meets the defined condition false otherwise.</returns>
		bool IsMatch(string name);
	}
}
