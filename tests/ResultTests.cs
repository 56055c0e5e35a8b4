using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests
{
    /// <summary>A 3x3x3 game in English solved in the given time, as Play leaves it for Result.</summary>
    private static string Solved(Game game, float seconds)
    {
        game.Do("EnglishButton_Clicked", "set Toggle3 on");
        Play.ScoreTime = seconds;
        // Each call starts a fresh, unregistered score, so Register works again.
        Result.IsScoreRegistered = false;
        return game.Open("Result", "frames 1");
    }

    [Fact]
    public void ResultShowsTheTimeAndTheRanksFromTheServer()
    {
        using (Game game = new Game())
        {
            Game.Seed("Bob", 2, 10000);
            // Only the 10 s entry shares this kind; the 5 s one must be ignored, or 12.346 s would
            // rank third.
            Game.Seed("Bob", 1, 5000);
            // 12.3456 rounds to 12.346s; 250.5 shows two decimals; 3725.8 s is 1h2m5s with the
            // fraction dropped.
            string screen = Solved(game, 12.3456f);
            Assert.Contains("ScoreText: Time: 12.346s", screen);
            Assert.Contains("OrderText: This score time is ・2nd highest record ever ・Daily 2nd highest record ・Monthly 2nd highest record in \"3x3x3\".", screen);
            Assert.Equal("I completed CubePuzzle3D in 12.346s.2nd highest record ever!", StartUP.textShare);
            Assert.Contains("ScoreText: Time: 250.50s", Solved(game, 250.5f));
            Assert.Contains("ScoreText: Time: 1h2m5s", Solved(game, 3725.8f));
        }
    }

    [Fact]
    public void OwnRankAndJapaneseOrder()
    {
        using (Game game = new Game(dir => Game.Write(dir, "Name.txt", "Bob")))
        {
            Game.Seed("Bob", 2, 10000);
            Game.Seed("Carol", 2, 9000);
            game.Do("set Toggle3 on");
            Play.ScoreTime = 9.5f;
            string screen = game.Open("Result", "frames 1");
            // 9.5 s trails Carol's 9 s but beats Bob's own 10 s: second overall, first in his own
            // table.
            Assert.Contains("OrderText: このスコア時間は 「3x3x3」で ・歴代2位 ・今日の2位 ・今月の2位 ・個人の1位 の記録です。", screen);
        }
    }

    [Fact]
    public void EnglishSuffixes()
    {
        using (Game game = new Game())
        {
            // Scores run from 1 s to 22 s; a time of r − 0.5 s lands at place r, so 10.5 s is
            // 11th.
            for (int ms = 1000; ms <= 22000; ms += 1000) Game.Seed("Bob", 2, ms);
            // 11, 12 and 13 take "th", while 21 and 22 take "st" and "nd".
            foreach (var rank in new[] { (1, "1st"), (2, "2nd"), (3, "3rd"), (4, "4th"), (11, "11th"), (12, "12th"), (13, "13th"), (21, "21st"), (22, "22nd") })
            {
                Assert.Contains("・" + rank.Item2 + " highest record ever", Solved(game, rank.Item1 - 0.5f));
            }
        }
    }

    [Fact]
    public void UnreachableServerShowsTheMaintenanceMessage()
    {
        // Nothing listens on port 1 of the local host, so the request fails.
        using (Game game = new Game(rankingUrl: "http://127.0.0.1:1/"))
        {
            Assert.Contains("OrderText: Failure in getting ranking because of our server computer maintenance.", Solved(game, 20f));
        }
    }

    [Fact]
    public void RegisterPicksTheCommandAndWritesTheName()
    {
        using (Game game = new Game())
        {
            Solved(game, 30f);
            // The first registration saves the name and disables the button.
            string screen = game.Do("set NameField Alice", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("MessageText: This score time of Alice has registered correctly.", screen);
            Assert.DoesNotContain("RegisterButton", Game.Buttons(screen));
            Assert.Equal("Alice", game.File("Name.txt").Trim());
            Assert.Contains("? RegisterButton is not usable now", game.Output("RegisterButton_Clicked"));
            // The same name on the same score is reported as already registered.
            screen = game.Do("set NameField Alice", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("MessageText: This score time of Alice is already registered.", screen);
            // A different name renames the player.
            screen = game.Do("set NameField Alicia", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("MessageText: Your name had changed from\"Alice\" to \"Alicia\".", screen);
            screen = Solved(game, 25f);
            // The next result fills the field with the saved name.
            Assert.Equal("Alicia", Game.Find<InputField>("NameField").text);
            screen = game.Do("set NameField Alicia", "RegisterButton_Clicked", "frames 1");
            // A known name on a new score gives "has registered." without "correctly".
            Assert.Contains("MessageText: This score time of Alicia has registered.", screen);
            Solved(game, 20f);
            screen = game.Do("set NameField Ally", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("MessageText: This score time of Ally has registered correctly.", screen);
            // Ally's private table holds three scores and none under Alicia, so the rename carries
            // earlier scores over.
            screen = game.Open("Ranking", "frames 1", "PrivateRankingButton_Clicked");
            Assert.Contains("OrderText: 3", screen);
            Assert.DoesNotContain("Alicia", screen);
        }
    }

    [Fact]
    public void NameHeldByAnotherPlayerIsRefused()
    {
        using (Game game = new Game())
        {
            Game.Seed("Bob", 2, 10000);
            Solved(game, 30f);
            string screen = game.Do("set NameField Bob", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("MessageText: Failure in registering name because of duplicated name. Register again after rename.", screen);
            // A refused name is not written to Name.txt.
            Assert.False(File.Exists(Path.Combine(game.Dir, "Name.txt")));
        }
    }

    [Fact]
    public void NameLengthIsCheckedAtItsBounds()
    {
        using (Game game = new Game())
        {
            Solved(game, 30f);
            // 1 and 11 characters fall outside 2..10; 10 and 2 are accepted.
            foreach (string name in new[] { "A", "ABCDEFGHIJK" })
            {
                string screen = game.Do("set NameField " + name, "RegisterButton_Clicked", "frames 1");
                Assert.Contains("MessageText: Your name should be between 2 and 10 half-width or full-pitch characters.", screen);
            }
            Assert.Contains("has registered correctly.", game.Do("set NameField ABCDEFGHIJ", "RegisterButton_Clicked", "frames 1"));
            Assert.Contains("Your name had changed from\"ABCDEFGHIJ\" to \"AB\".", game.Do("set NameField AB", "RegisterButton_Clicked", "frames 1"));
            // The rename to AB replaced the entry, leaving one row in the table.
            Assert.Equal(1, game.Open("Ranking", "frames 1").Split("OrderText: ").Length - 1);
        }
    }

    [Fact]
    public void ReviewPopupAfterTenStartsOrTheInterstitial()
    {
        // With the last field at 11 the review request shows; at 10 the interstitial shows
        // instead.
        using (Game game = new Game(dir => Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,False,0,11")))
        {
            Solved(game, 30f);
            string screen = game.Do("set NameField Alice", "RegisterButton_Clicked", "frames 1");
            Assert.Contains("Title: Request of the review", screen);
            Assert.Contains("EvaluationButton LaterButton", screen);
            string output = game.Output("EvaluationButton_Tapped");
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en", output);
            // Evaluating sets the start count to −10000; Later resets it to 0, and neither shows
            // the interstitial.
            Assert.Equal(-10000, StartUP.StartNumber);
            Assert.DoesNotContain("Request of the review", game.Host.Screen());
            StartUP.StartNumber = 11;
            game.Do("set NameField Alice", "RegisterButton_Clicked", "LaterButton_Tapped");
            Assert.Equal(0, StartUP.StartNumber);
            Assert.Equal(0, Result.Interstitial.ShowCount);
        }
        using (Game game = new Game(dir => Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,False,0,10")))
        {
            Solved(game, 30f);
            string screen = game.Do("set NameField Alice", "RegisterButton_Clicked", "frames 1");
            Assert.DoesNotContain("Request of the review", screen);
            Assert.Equal(1, Result.Interstitial.ShowCount);
        }
    }

    [Fact]
    public void SeeRankingShareAndTopButtons()
    {
        using (Game game = new Game())
        {
            Game.Seed("Bob", 2, 10000);
            Solved(game, 12f);
            Assert.Contains("[Ranking]", game.Do("RankingButton_Clicked"));
            Assert.Contains("[Result]", game.Do("ReturnButton_Clicked"));
            string output = game.Output("frames 1", "ShareButton_Clicked");
            // The share text is the rank phrase, then the store link and the icon in the game's
            // folder.
            Assert.Contains("Share: I completed CubePuzzle3D in 12.000s.2nd highest record ever! | https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en | " + game.Dir + "/IconShare.png", output);
            Assert.Contains("[StartUP]", game.Do("InitialButton_Clicked"));
        }
    }
}
