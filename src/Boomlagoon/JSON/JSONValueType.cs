/*
 * Value kinds a JSON value can hold.
 */
namespace Boomlagoon.JSON
{
	public enum JSONValueType
	{
		String = 0,
		Number = 1,
		Object = 2,
		Array = 3,
		Boolean = 4,
		Null = 5,
	}
}
