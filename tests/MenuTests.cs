/*
 * Drives the menu scenes through the Play helpers: each test loads a scene, normally on cleared
 * PlayerPrefs, builds it with Scenes, sends Begin, then checks active objects, stored prefs and
 * the active scene name. Link buttons are checked by capturing console text with Output and
 * searching it for OpenURL lines. PlayerPrefs and the scene list are static, so later steps in a
 * test can reopen a scene on the progress left by earlier ones (Home(freshProgress: false),
 * Selection(false)).
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MainMenuPlaysAndOpensItsLinks()
    {
        var menu = Home().menu;
        // Output swaps Console.Out for the whole action, so the four clicks' text lands in one
        // string and the checks below do not depend on order.
        string links = Output(() =>
        {
            menu.MoreButton_OnClickListener();
            menu.RateDialogYesButton_YesButton_OnClickListener();
            menu.PrivacyButton_OnClickListener();
            menu.SendFeedbackMail();
        });
        Assert.Contains("OpenURL: " + AdNetwork.moreAppsLink(), links);
        Assert.Contains("OpenURL: " + AdNetwork.rateUsLink(), links);
        Assert.Contains("OpenURL: http://lansavio.example/privacy.html", links);
        Assert.Matches(@"OpenURL: mailto:\S+@lansavio\.example", links);

        menu.PlayButton_OnClickListener();
        Assert.True(menu.Loading_.activeInHierarchy);
        Assert.Equal("LevelSelection", Active);
    }

    /// <summary>
    /// With freshProgress false the prefs from earlier steps stay, which is how the help screen is
    /// shown only once.
    /// </summary>
    static MissionSelection Selection(bool freshProgress)
    {
        Load("LevelSelection", freshProgress);
        var selection = Scenes.LevelSelection();
        Scenes.Begin();
        return selection;
    }

    [Fact]
    public void MissionSelectionUnlocksTheFirstMissionAndShowsHelpOnce()
    {
        // Begin on cleared prefs stores Level 1; the first mission's button hides its first child,
        // while the second mission's still shows it.
        var selection = Selection(true);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.False(selection.Buttons[0].transform.GetChild(0).gameObject.activeInHierarchy);
        Assert.True(selection.Buttons[1].transform.GetChild(0).gameObject.activeInHierarchy);

        // Mission 2 is above Level 1, so the scene stays and no loading image appears.
        selection.myBtnUpFunctions(2);
        Assert.Equal("LevelSelection", Active);
        Assert.False(selection.loadingImage.activeInHierarchy);

        var click = Camera.main.GetComponent<AudioSource>();
        // The first pick of mission 1 goes to GameHelp and plays the main camera's click sound.
        selection.myBtnUpFunctions(1);
        Assert.Equal("GameHelp", Active);
        Assert.True(click.isPlaying);
        Assert.True(selection.loadingImage.activeInHierarchy);

        // On the kept prefs mission 1 now skips help and opens GamePlay directly.
        Selection(false).myBtnUpFunctions(1);
        Assert.Equal("GamePlay", Active);
        Selection(false).BackButton_OnClickListener();
        Assert.Equal("Home", Active);
    }

    /// <summary>
    /// Load clears prefs before the four values are written, and they are set before Begin so the
    /// results screen reads them when it starts.
    /// </summary>
    static LevelCompleteScript Results(string levelEnd, int timeUp = 0, int rateVisits = 1, int unlocked = 11)
    {
        Load("LevelEnd");
        PlayerPrefs.SetString("LevelEnd", levelEnd);
        PlayerPrefs.SetInt("timeUp", timeUp);
        PlayerPrefs.SetInt("Rate_us_bool_manager", rateVisits);
        PlayerPrefs.SetInt("unlocking_tractor_pref", unlocked);
        var end = Scenes.LevelEnd();
        Scenes.Begin();
        return end;
    }

    [Fact]
    public void ResultsScreenShowsAWinOrALossAndUnlocksUpToTwelve()
    {
        // A win with 11 unlocked raises the count to 12; a second win at 12 leaves it at 12.
        var end = Results("LevelComplete");
        Assert.True(end.CompleteText.activeInHierarchy);
        Assert.True(end.NextButton.activeInHierarchy);
        Assert.False(end.overText.activeInHierarchy);
        Assert.Equal(12, PlayerPrefs.GetInt("unlocking_tractor_pref"));
        Results("LevelComplete", unlocked: 12);
        Assert.Equal(12, PlayerPrefs.GetInt("unlocking_tractor_pref"));

        // A loss with timeUp 1 shows both texts, hides Next and leaves the count at 11.
        end = Results("GameOver", timeUp: 1);
        Assert.True(end.overText.activeInHierarchy);
        Assert.True(end.TimesUptext.activeInHierarchy);
        Assert.False(end.CompleteText.activeInHierarchy);
        Assert.False(end.NextButton.activeInHierarchy);
        Assert.Equal(11, PlayerPrefs.GetInt("unlocking_tractor_pref"));

        // With timeUp at its default of 0 the loss shows no times-up text.
        end = Results("GameEnd");
        Assert.True(end.overText.activeInHierarchy);
        Assert.False(end.TimesUptext.activeInHierarchy);
        Assert.False(end.NextButton.activeInHierarchy);
    }

    [Fact]
    public void RateDialogShowsOnEveryThirdVisitAndTheButtonsLeave()
    {
        // The visit counter cycles 0 to 1 to 2 to 0, and the dialog shows only when it is 0 on
        // entry: every third visit.
        var end = Results("LevelComplete", rateVisits: 0);
        Assert.True(end.RateDialog.activeInHierarchy);
        Assert.False(end.dialogue.activeInHierarchy);
        string rated = Output(end.RateDialogYesButton_YesButton_OnClickListener);
        Assert.Contains("OpenURL: " + AdNetwork.rateUsLink(), rated);
        // Yes stores rate 1 and replaces the rate dialog with the other dialogue.
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.True(end.dialogue.activeInHierarchy);
        Assert.False(end.RateDialog.activeInHierarchy);

        int visits = PlayerPrefs.GetInt("Rate_us_bool_manager");
        Assert.Equal(1, visits);
        foreach (int next in new[] { 2, 0 })
        {
            end = Results("LevelComplete", rateVisits: visits);
            Assert.False(end.RateDialog.activeInHierarchy);
            visits = PlayerPrefs.GetInt("Rate_us_bool_manager");
            Assert.Equal(next, visits);
        }

        // No leaves rate at 0 (cleared by Load) but still shows the dialogue.
        end = Results("LevelComplete", rateVisits: 0);
        end.RateDialogNoButton_NoButton_OnClickListener();
        Assert.True(end.dialogue.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
        // The same results object is reused after each scene switch, as it stays referenced here.
        end.RefreshButton_OnClickListener();
        Assert.Equal("GamePlay", Active);
        Assert.True(end.Loading.activeInHierarchy);
        end.NextButton_OnClickListener();
        Assert.Equal("Home", Active);
        Results("GameEnd").homeButton_OnClickListener();
        Assert.Equal("Home", Active);
    }

    [Fact]
    public void ShopBuysWithCashAndUnlocksByVideo()
    {
        var home = Home();
        Assert.True(home.simple.Item_Status);
        Assert.False(home.simple.LockingChild_Images[0].activeInHierarchy);

        // At 400 cash the purchase fails: item stays locked, cash unchanged, but the click sound
        // still plays.
        PlayerPrefs.SetFloat("Cash", 400);
        home.coins.Button_Click();
        Assert.False(home.coins.Item_Status);
        Assert.True(home.coins.LockingChild_Images[0].activeInHierarchy);
        Assert.Equal(400, PlayerPrefs.GetFloat("Cash"));
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);

        // At 600 it succeeds and leaves 100, so the item costs 500; a second click on an owned
        // item charges nothing.
        PlayerPrefs.SetFloat("Cash", 600);
        home.coins.Button_Click();
        Assert.True(home.coins.Item_Status);
        Assert.False(home.coins.LockingChild_Images[0].activeInHierarchy);
        Assert.Equal(100, PlayerPrefs.GetFloat("Cash"));
        Assert.Equal("100", home.cash.Cash_Text.text);
        home.coins.Button_Click();
        Assert.Equal(100, PlayerPrefs.GetFloat("Cash"));

        // Here the video item unlocks on Button_Click alone, and the free-coins video adds 250
        // (100 to 350).
        home.rewarded.Button_Click();
        Assert.True(home.rewarded.Item_Status);
        home.freeCoins.GetFree_Coins_Video_();
        Assert.Equal(350, PlayerPrefs.GetFloat("Cash"));
        Assert.Equal("350", home.cash.Cash_Text.text);

        // Reopening Home on kept prefs shows both unlocks and the cash persisted.
        home = Home(freshProgress: false);
        Assert.True(home.rewarded.Item_Status);
        Assert.False(home.rewarded.LockingChild_Images[0].activeInHierarchy);
        Assert.True(home.coins.Item_Status);
        Assert.Equal("350", home.cash.Cash_Text.text);
    }

    [Fact]
    public void OnlyAFinishedVideoRewards()
    {
        var home = Home();
        // The rewarded item is chosen before the ad callbacks; only a Finished result unlocks it
        // and stores its flag as 1.
        home.cash.HidingObject_Name(home.rewarded);
        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            home.cash.Rewarded_Video.AdCallbackhandler(result);
            Assert.False(home.rewarded.Item_Status);
        }
        home.cash.Rewarded_Video.AdCallbackhandler(ShowResult.Finished);
        Assert.True(home.rewarded.Item_Status);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck_Blue_Item_Cash"));
    }
}
