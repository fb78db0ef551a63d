/*
 * Holds a three-level jagged array of strings and has no logic.
 */
namespace scdesigner
{
	public class SCDesignerLanguage
	{
		public string[][][] Strings;

		public SCDesignerLanguage()
		{
		}

	}
}
