/*
 * Checks the game's pure helpers against fixed values: currency symbols, a Friend's round trip
 * through a dictionary, texts, aspect-ratio codes and time strings.
 */
using System.Collections.Generic;
using CSBackEnd.ClientModels;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest
{
    [Theory]
    [InlineData("EUR", "€")]
    [InlineData("ALL", "Lek")]
    [InlineData("PLN", "zł")]
    [InlineData("XYZ", "XYZ")]
    [InlineData("usd", "usd")]
    public void CurrencySymbol_FromIsoCode_OrTheCodeItself(string iso, string symbol)
    {
        // An unknown code and a lowercase known one both come back unchanged, so the lookup is
        // case-sensitive.
        Assert.Equal(symbol, CurrencyManager.GetSymbol(iso));
    }

    [Fact]
    public void Friend_RoundTripsThroughADictionary_AndKeepsWhatIsMissing()
    {
        Friend friend = new Friend { id = 42, beuid = "be42", name = "Ana", fbid = "fb42", gpuid = "gp42" };
        Friend copy = new Friend();

        copy.ImportFromDat(friend.ExportToDictionary());
        Assert.Equal(new object[] { 42, "be42", "Ana", "fb42", "gp42" }, new object[] { copy.id, copy.beuid, copy.name, copy.fbid, copy.gpuid });

        // A partial import changes only the keys given; the long 7L still lands in the int id, and
        // fb_id is the key read into fbid.
        copy.ImportFromDat(new Dictionary<string, object> { { "id", 7L }, { "fb_id", "fb7" } });
        Assert.Equal(new object[] { 7, "be42", "Ana", "fb7", "gp42" }, new object[] { copy.id, copy.beuid, copy.name, copy.fbid, copy.gpuid });
    }

    [Fact]
    public void Texts_FillTheValue_AndAnUnknownKeyComesBackAsItIs()
    {
        Assert.Equal("500 diamonds", Language.GetText("LIVEOP_DESC_DIAMONDS", "500"));
        Assert.Equal("NO_SUCH_KEY", Language.GetText("NO_SUCH_KEY"));
    }

    [Theory]
    [InlineData(768, 1024, "43")]
    [InlineData(1920, 1080, "169")]
    [InlineData(1080, 2160, "12")]
    [InlineData(1125, 2436, "200")]
    public void AspectRatioCode_FromTheScreenSize(int width, int height, string code)
    {
        Screen.width = width;
        Screen.height = height;
        // Portrait and landscape sizes both get a code: 768 by 1024 gives 43, 1920 by 1080 gives
        // 169.
        Assert.Equal(code, Renmera_script.GetAspectRatio());
    }

    [Fact]
    public void NiceTime_AndDaysFromHours()
    {
        // 3725.2 seconds is 1 h 2 min 5.2 s, shown with 06, so a fraction rounds up; a negative
        // time shows zeros.
        Assert.Equal("01:02:06", Renmera_script.GetNiceTime(3725.2f));
        Assert.Equal("00:00:00", Renmera_script.GetNiceTime(-0.4f));
        // Hours are divided by 24: 48 gives 2, and 36 gives 1.5.
        Assert.Equal("2", Renmera_script.GetDaysFromHours(48));
        Assert.Equal("1.5", Renmera_script.GetDaysFromHours(36));
    }
}
