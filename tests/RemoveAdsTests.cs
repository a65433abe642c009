/*
 * Tests remove ads through scene 0's button at (90, 550): unpaid, the stub store fails the
 * purchase and scene 3's arrow still shows an ad; paid, the purchase is saved to DataFile and no
 * ad shows.
 */
using System.IO;
using UnityEngine.Purchasing;
using Xunit;

public class RemoveAdsTests : SceneTest
{
    [Fact]
    public void UnpaidPurchaseFailsAndAdsStillShow()
    {
        Scenes.Load(0);
        Scenes.Tap(90f, 550f);
        Assert.Contains("Remove ads failed!", output.ToString());
        Assert.False(File.Exists(DataFile));
        Scenes.Load(3);
        Scenes.Tap(720f, 60f);
        Assert.Contains("Ads: an ad is shown", output.ToString());
    }

    [Fact]
    public void PaidPurchaseOrRestoreIsSavedAndRemovesTheAds()
    {
        // Cleared in finally, because this static would otherwise leave the store paid for later
        // tests.
        UnityPurchasing.paidProductId = "remove_ads";
        try
        {
            Scenes.Load(0);
            Assert.True(File.Exists(DataFile));
            File.Delete(DataFile);
            Scenes.Tap(90f, 550f);
            Assert.Contains("Remove ads purchased!", output.ToString());
            Assert.True(File.Exists(DataFile));
        }
        finally
        {
            UnityPurchasing.paidProductId = null;
        }
        // With both statics reset, the test still expects scene 0 to drop the button and scene 3's
        // arrow to show no ad.
        IAPData.RemoveAdsPurchased = false;
        Helpers.FirstScene = true;
        Scenes.Load(0);
        Assert.Null(Scenes.Find("remove ads"));
        Scenes.Load(3);
        Scenes.Tap(720f, 60f);
        Assert.DoesNotContain("Ads: an ad is shown", output.ToString());
    }

    [Fact]
    public void SavedStateLoadsBackAndNoFileIsNotPurchased()
    {
        IAPData.Load();
        Assert.False(IAPData.RemoveAdsPurchased);
        IAPData.RemoveAdsPurchased = true;
        IAPData.Save();
        IAPData.RemoveAdsPurchased = false;
        IAPData.Load();
        Assert.True(IAPData.RemoveAdsPurchased);
    }
}
