using System;
using System.Threading;
using com.solnobex.tool;
using ObdeFen;
using Xunit;

public class ToolTests
{
    [Fact]
    public void PricesAreQuantityTimesContractSize()
    {
        Assert.Equal(10000m, function.getNowPrice(100m, 50m, 2));
        Assert.Equal(500m, function.getPLPrice(105m, 100m, 50m, 2));
        Assert.Equal(-500m, function.getPLPrice(100m, 105m, 50m, 2));
        Assert.Throws<OverflowException>(() => function.getNowPrice(decimal.MaxValue, 2m, 1));
    }

    [Fact]
    public void OrderCountIsLimitedPerSecond()
    {
        var watch = new watchCount { MaxCountSecond = 3 };
        Assert.True(watch.checkOrderCountBySecond());
        Assert.True(watch.checkOrderCountBySecond());
        Assert.True(watch.checkOrderCountBySecond());
        Assert.False(watch.checkOrderCountBySecond());
        Thread.Sleep(1100);
        Assert.True(watch.checkOrderCountBySecond());
    }

    [Fact]
    public void ALimitOfZeroRefusesEveryOrder()
    {
        var watch = new watchCount { MaxCountSecond = 0 };
        Assert.False(watch.checkOrderCountBySecond());
        Thread.Sleep(1100);
        Assert.False(watch.checkOrderCountBySecond());
    }
}
