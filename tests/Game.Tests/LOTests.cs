/*
 * Expects fixed strings from LO.SysString and LO.String for known keys, and the key itself back
 * for a key with no entry.
 */
using Xunit;

public class LOTests
{
	[Fact]
	public void ShippedTableIsReadAndAMissingKeyComesBackAsItself()
	{
		Assert.Equal("Load", LO.SysString("sys_event_script_type_10"));
		Assert.Equal(" zem?", LO.SysString("sys_event_script_type_9_2"));
		Assert.Equal("sys_no_such_key", LO.SysString("sys_no_such_key"));
		Assert.Equal("event_object_nothing_special", LO.String("event_object_nothing_special"));
	}
}
