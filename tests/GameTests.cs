using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void LaunchShowsStartPanelAloneWithNewGame()
    {
        Assert.Equal(1, Get<CanvasGroup>("Canvas/StartPanel").alpha);
        Assert.Equal(0, Get<CanvasGroup>("Canvas/SystemPanel").alpha);
        Assert.Equal(0, Get<CanvasGroup>("Canvas/ShopPanel").alpha);
        Assert.True(Shown("Canvas/StartPanel/NewGame"));
        Assert.False(Shown("Canvas/StartPanel/Continue"));
        Assert.Contains("ad: interstitial asked for", output.ToString());
    }
}
