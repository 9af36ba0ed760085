/*
 * Checks that with no dispatcher set, Run and RunAsync both call the action at once, and RunAsync
 * gives back null.
 */
using Xunit;

public class DispatcherHelperTests
{
    [Fact]
    public void WithoutADispatcherActionsRunAtOnce()
    {
        DispatcherHelper.ClearDispatcher();
        var runs = 0;
        DispatcherHelper.Run(() => runs++);
        Assert.Equal(1, runs);
        Assert.Null(DispatcherHelper.RunAsync(() => runs++));
        Assert.Equal(2, runs);
    }
}
