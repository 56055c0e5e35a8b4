using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleShowsTheGreetingInTheSavedLanguage()
    {
        // The condition fields are: selected cube, cube saved for continuing, language (1 English,
        // 2 Japanese), whether the continue option is on, a 0 field, and the number of starts.
        using (Game game = new Game(dir => Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,False,0,4")))
        {
            string screen = game.Do("frames 1");
            Assert.Contains("[StartUP]", screen);
            Assert.Contains("TitleText: CubePuzzle3D", screen);
            Assert.Matches("CommentText: (Good morning|Hello|Good evening)!", screen);
            Assert.Contains("Toggle5: Continuous play", screen);
            // With no saved game, the continue toggle stays off and cannot be set.
            Assert.Contains("Toggles: Toggle2 off, Toggle3 on, Toggle4 off, Toggle5 off (unusable)", screen);
            Assert.Contains("? Toggle5 is not usable now", game.Output("set Toggle5 on"));
        }
    }

    [Fact]
    public void GreetingNamesTheRegisteredPlayerAndContinueNeedsASave()
    {
        using (Game game = new Game(dir =>
        {
            Game.Write(dir, "Name.txt", "Alice\n");
            Game.Write(dir, "Condition.txt", "2x2x2,4x4x4,2,True,0,4");
        }))
        {
            string screen = game.Do("frames 1");
            // The saved language 2 selects Japanese, and a registered name is added to the
            // greeting.
            Assert.Matches("CommentText: (おはようございます|こんにちは|こんばんは)、Aliceさん。", screen);
            // The label names the saved cube kind, the second field.
            Assert.Contains("Toggle5: 4x4x4（継続）", screen);
            Assert.Contains("Toggle5 on", screen);
        }
    }

    [Fact]
    public void LanguageButtonsSwitchEveryLabelAndTheChoiceIsSaved()
    {
        using (Game game = new Game())
        {
            string screen = game.Do("EnglishButton_Clicked");
            Assert.Contains("ExplanationText: Select CubePuzzle type and tap \"Play\".", screen);
            Assert.Contains("RankingButton: See Ranking", screen);
            Assert.Contains("Buttons: ShareButton JapaneseButton", screen);
            screen = game.Do("JapaneseButton_Clicked");
            Assert.Contains("PlayButton: プレイ", screen);
            Assert.Contains("Buttons: ShareButton EnglishButton", screen);
            game.Do("EnglishButton_Clicked", "set Toggle4 on", "PlayButton_Clicked");
            // Choosing English stores 1, Toggle4 selects 4x4x4, and the start count goes from 0 to
            // 1.
            Assert.Equal("4x4x4,3x3x3,1,False,0,1", game.File("Condition.txt").Trim());
        }
    }

    [Fact]
    public void CubeChoiceStartsPlayWithThatKindAndCountsTheStart()
    {
        using (Game game = new Game(dir => Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,False,0,7")))
        {
            string screen = game.Do("set Toggle2 on", "PlayButton_Clicked");
            Assert.Contains("[Play]", screen);
            Assert.Contains("LevelText: 2x2x2", screen);
            // Starting play adds one to the last field, 7 to 8.
            Assert.Equal("2x2x2,3x3x3,1,False,0,8", game.File("Condition.txt").Trim());
        }
    }

    [Fact]
    public void HowToUseAndRankingOpenTheirScenesAndRankingReturns()
    {
        using (Game game = new Game())
        {
            Assert.Contains("[Explanation]", game.Do("ExplanationButton_Clicked"));
        }
        using (Game game = new Game())
        {
            Assert.Contains("[Ranking]", game.Do("RankingButton_Clicked", "frames 1"));
            Assert.Contains("[StartUP]", game.Do("ReturnButton_Clicked"));
        }
    }

    [Fact]
    public void SoundAndMuteSwapTheButtons()
    {
        using (Game game = new Game())
        {
            Assert.Contains("MuteButton", game.Do("SoundButton_Clicked"));
            Assert.True(StartUP.IsMute);
            string screen = game.Do("MuteButton_Clicked");
            Assert.Contains("SoundButton", screen);
            Assert.DoesNotContain("MuteButton", screen);
            Assert.False(StartUP.IsMute);
        }
    }

    [Fact]
    public void ShareHandsTheTextTheStoreAddressAndTheCopiedIcon()
    {
        using (Game game = new Game())
        {
            string output = game.Output("EnglishButton_Clicked", "ShareButton_Clicked");
            string icon = Path.Combine(game.Dir, "IconShare.png");
            // The icon path is built with "/" after the game directory.
            Assert.Contains("Share: I'm playing CubePuzzle3D! | https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en | " + game.Dir + "/IconShare.png", output);
            Assert.True(File.Exists(icon));
        }
    }

    [Fact]
    public void EndAndTheBackKeyWriteTheConditionFileAndQuit()
    {
        using (Game game = new Game())
        {
            game.Do("BackButton_Clicked");
            Assert.True(UnityEngine.Application.quitRequested);
            // Quitting without a language choice stores 2 and leaves the start count at 0.
            Assert.Equal("3x3x3,3x3x3,2,False,0,0", game.File("Condition.txt").Trim());
        }
        using (Game game = new Game())
        {
            // The Escape key saves the current choice and quits just like the back button.
            game.Do("set Toggle4 on", "key Escape", "frames 1");
            Assert.True(UnityEngine.Application.quitRequested);
            Assert.StartsWith("4x4x4,", game.File("Condition.txt"));
        }
    }

    [Fact]
    public void BannersAreRequestedOnceAndShown()
    {
        using (Game game = new Game())
        {
            BannerView top = StartUP.bannerViewTop;
            Assert.True(top.IsLoaded && top.IsShown && StartUP.bannerViewBottom.IsShown);
            game.Do("RankingButton_Clicked", "ReturnButton_Clicked");
            // Returning to the title reuses the banner instead of requesting a new one.
            Assert.Same(top, StartUP.bannerViewTop);
        }
    }

    [Fact]
    public void ConditionFileIsReadBackAtTheNextStart()
    {
        string dir;
        using (Game game = new Game())
        {
            dir = game.Dir;
            // Leaving for another scene saves the condition, which the next start must read back.
            game.Do("EnglishButton_Clicked", "set Toggle2 on", "ExplanationButton_Clicked");
        }
        using (Game game = new Game(dir: dir))
        {
            string screen = game.Do("frames 1");
            Assert.Contains("PlayButton: Play", screen);
            Assert.Contains("Toggle2 on", screen);
        }
    }

    [Fact]
    public void MalformedConditionFileAndBadNameAreIgnored()
    {
        using (Game game = new Game(dir =>
        {
            // Fields split by semicolons are not read, so the defaults (3x3x3, Japanese) apply.
            Game.Write(dir, "Condition.txt", "4x4x4;1;True");
            Game.Write(dir, "Name.txt", "A");
        }))
        {
            string screen = game.Do("frames 1");
            Assert.Contains("Toggle3 on", screen);
            Assert.Matches("CommentText: (おはようございます|こんにちは|こんばんは)。", screen);
            // A one-character name is not taken as registered, so the greeting carries no name.
            Assert.False(StartUP.IsNameRegistered);
        }
    }
}
