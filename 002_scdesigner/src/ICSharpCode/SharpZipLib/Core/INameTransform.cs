namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// INameTransform defines how file system names are translated.
	/// </summary>
	public interface INameTransform
	{
		///<summary>
		/// Given a file name determine the transformed value.
		///</summary>
		///<returns>The transformed file name.</returns>
		string TransformFile(string name);
	
		///<summary>
		/// Given a directory name determine the transformed value.
		///</summary>
		///
		///<returns>The transformed directory name.</returns>
		string TransformDirectory(string name);
	}
}
