/*
 * Creation outcome codes 0 to 3: new, existing, failed, unknown.
 */
namespace SyriFen.Database
{
	public enum CreationResultEnum
	{
		NewOneCreated = 0,
		OneExisting = 1,
		Failed = 2,
		Unknown = 3
	}
}
