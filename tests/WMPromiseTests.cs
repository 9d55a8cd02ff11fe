/*
 * Checks that callFail runs only the promise's fail and always handlers, in that order, each given
 * the value 3.
 */
using Xunit;

public class WMPromiseTests
{
	[Fact]
	public void FailRunsFailAndAlwaysButNotDone()
	{
		var calls = new System.Collections.Generic.List<string>();
		var promise = new WMPromise<int>()
			.done(v => calls.Add("done" + v))
			.fail(v => calls.Add("fail" + v))
			.always(v => calls.Add("always" + v));

		promise.callFail(3);

		Assert.Equal(new[] { "fail3", "always3" }, calls);
	}
}
