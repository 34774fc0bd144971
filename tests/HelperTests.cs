using Xunit;

// The engine stand-in is one world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests
{
	[Fact]
	public void SecondsToTimeGivesMinutesSecondsAndFraction()
	{
		Assert.Equal(string.Format("{0}|{1}|{2}", 1, 15, 0.5f), Helper.SecondsToTime(75.5f, "{0}|{1}|{2}"));
	}
}
