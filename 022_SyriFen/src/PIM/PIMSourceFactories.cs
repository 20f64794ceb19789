/*
 * Holds no members, and its private constructor stops any instance from being created.
 */
namespace SyriFen.PIM
{
	public sealed class PIMSourceFactories
	{
		private PIMSourceFactories()
		{}
	}
}
