using Xunit;

// The engine stand-in is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MultiKeyDictionaryTests
{
	[Fact]
	public void TwoKeysStoreAValueAndAnAbsentOuterKeyReadsAsEmpty()
	{
		var d = new MultiKeyDictionary<string, int, string>();
		d["level"][2] = "medium";

		Assert.Equal("medium", d["level"][2]);
		Assert.True(d.ContainsKey("level", 2));
		Assert.False(d.ContainsKey("level", 3));
		Assert.False(d.ContainsKey("mode", 2));
		Assert.Empty(d["mode"]);
		Assert.True(d.ContainsKey("mode"));
	}
}
