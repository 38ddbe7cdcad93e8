/*
 * Defines an attribute whose constructor accepts one string and stores nothing.
 */
#pragma warning disable 1591

namespace Hyphenation
{
	internal class AssemblyInfoAttribute : global::System.Attribute
	{
		public AssemblyInfoAttribute (string str)
		{
		}
	}
}
#pragma warning restore 1591
