using Xunit;

// R3: money text of TeenPattiUtils.
public class TeenPattiUtilsTests
{
    [Theory]
    [InlineData(950, "950")]
    [InlineData(999999, "999,999")]
    [InlineData(1234567, "12.35L")]
    [InlineData(50000000, "5Cr")]
    [InlineData(1000000000000, "1L Cr")]
    public void MoneyTextGroupsThenLakhsThenCrores(decimal amount, string text)
    {
        Assert.Equal(text, TeenPattiUtils.AddCommasOrConvertToLAndCr(amount));
    }

    [Fact]
    public void PlainVariantsSkipCommas()
    {
        Assert.Equal("500000", TeenPattiUtils.convertToLacsAndCrores(500000));
        Assert.Equal("2.5L", TeenPattiUtils.RuntimeChaalConversion(250000));
    }
}
