/*
 * Checks money formatting thresholds and card-name parsing on fixed inputs.
 */
using System;
using Xunit;

// R3: money text and card names of TeenPattiUtils.
public class TeenPattiUtilsTests
{
    [Theory]
    [InlineData(999999, "999,999")]
    [InlineData(1234567, "12.35L")]
    [InlineData(1000500, "10.01L")]
    [InlineData(50000000, "5Cr")]
    [InlineData(1000000000000, "1L Cr")]
    [InlineData(999995000000, "1L Cr")]
    public void MoneyTextGroupsThenLakhsThenCrores(decimal amount, string text)
    {
        // 1000500 is 10.005 lakh and shows as 10.01L, so halves round up here; 999995000000
        // likewise rounds to 1L Cr.
        Assert.Equal(text, TeenPattiUtils.AddCommasOrConvertToLAndCr(amount));
    }

    [Fact]
    public void PlainVariantsSkipCommas()
    {
        Assert.Equal("500000", TeenPattiUtils.convertToLacsAndCrores(500000));
        Assert.Equal("2.5L", TeenPattiUtils.RuntimeChaalConversion(250000));
    }

    [Fact]
    public void GetCardsSplitsAndTrims()
    {
        Assert.Equal(new[] { "ACESPADE", "TENHEARTJOKER" }, TeenPattiUtils.getCards("ACESPADE, TENHEARTJOKER"));
    }

    [Fact]
    public void RankAndSuitComeBackFromEveryCardId()
    {
        // Every card id of a standard deck has to round-trip to its rank and suit, while an
        // unknown name such as BLANK has to throw FormatException.
        foreach (var card in DeckFactory.BuildStandardDeck().GetDeck)
        {
            Assert.Equal(card.rank, TeenPattiUtils.getCardRankByName(card.StandardCardID));
            Assert.Equal(card.Suit, TeenPattiUtils.getCardSuitByName(card.StandardCardID));
        }
        Assert.Throws<FormatException>(() => TeenPattiUtils.getCardRankByName("BLANK"));
    }
}
