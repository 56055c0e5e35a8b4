using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests
{
    [Fact]
    public void TablesFillFromTheServerInTheLanguagesFormat()
    {
        using (Game game = new Game(dir => Game.Write(dir, "Name.txt", "Carol")))
        {
            // Scores are seeded in milliseconds: 12345 shows as 12.345s, 250500 as 250.50s,
            // 3725800 as 1h2m5s.
            Game.Seed("Bob", 2, 12345);
            Game.Seed("Carol", 2, 250500);
            Game.Seed("Carol", 2, 3725800);
            // Dave, seeded with another second argument, must not reach the 3x3x3 table.
            Game.Seed("Dave", 3, 9000);
            // English puts the month first; the Japanese check further on expects the year first.
            string date = DateTime.Now.ToString("MMM/d/yyyy H:");
            string screen = game.Do("EnglishButton_Clicked", "set Toggle3 on", "RankingButton_Clicked", "frames 1");
            Assert.Contains("TitleText: \"CubePuzzle3D\" Historical Ranking in 3x3x3", screen);
            Assert.Contains("OrderText: 1 ScoreText: 12.345s NameText: Bob DateText: " + date, screen.Replace("\n", " "));
            Assert.Contains("OrderText: 2 ScoreText: 250.50s NameText: Carol", screen.Replace("\n", " "));
            Assert.Contains("OrderText: 3 ScoreText: 1h2m5s NameText: Carol", screen.Replace("\n", " "));
            Assert.DoesNotContain("Dave", screen);
            Assert.Contains("OrderText: 1 ScoreText: 12.345s", game.Do("TodayRankingButton_Clicked", "frames 1").Replace("\n", " "));
            Assert.Contains("TitleText: \"CubePuzzle3D\" Monthly Ranking in 3x3x3", game.Do("MonthRankingButton_Clicked", "frames 1"));
            screen = game.Do("PrivateRankingButton_Clicked", "frames 1");
            // Carol's table holds only her own two scores, so 1h2m5s ranks second.
            Assert.Contains("OrderText: 2 ScoreText: 1h2m5s NameText: Carol", screen.Replace("\n", " "));
            Assert.DoesNotContain("Bob", screen);
            screen = game.Do("ReturnButton_Clicked", "JapaneseButton_Clicked", "RankingButton_Clicked", "frames 1");
            Assert.Contains("DateText: " + DateTime.Now.ToString("yyyy/M/d H:"), screen);
        }
    }

    [Fact]
    public void EmptyListsSayNothingIsRegisteredAndPrivateNeedsAName()
    {
        using (Game game = new Game())
        {
            string screen = game.Do("EnglishButton_Clicked", "set Toggle2 on", "RankingButton_Clicked", "frames 1");
            // With no data the whole ranking reports a failure, while today and month say nothing
            // is registered.
            Assert.Contains("MessageText: Failure in getting \"2x2x2\" ranking information.", screen);
            // Without a saved name the private table cannot be opened.
            Assert.DoesNotContain("PrivateButton", Game.Buttons(screen));
            Assert.Contains("? PrivateButton is not usable now", game.Output("PrivateRankingButton_Clicked"));
            Assert.Contains("MessageText: Today's \"2x2x2\" ranking information is not registered yet.", game.Do("TodayRankingButton_Clicked", "frames 1"));
            Assert.Contains("MessageText: This Month's \"2x2x2\" ranking information is not registered yet.", game.Do("MonthRankingButton_Clicked", "frames 1"));
        }
    }

    [Fact]
    public void ScrollbarMovesALongTable()
    {
        using (Game game = new Game())
        {
            for (int ms = 1000; ms <= 20000; ms += 1000) Game.Seed("Bob", 2, ms);
            game.Do("RankingButton_Clicked", "frames 1");
            Assert.Equal(20, PlayerLoop.AllTransforms().Count(t => t.gameObject.name == "OrderText"));
            Transform table = GameObject.Find("RankingTable").transform;
            game.Do("set Scrollbar 0.5", "frames 1");
            // Half the scrollbar range moves the table by 42 × 6 × 0.5 = 126.
            Assert.Equal(42f * 6 * 0.5f, table.localPosition.y, 3);
            Assert.Equal(0.5f, Game.Find<Scrollbar>("Scrollbar").value, 3);
            game.Do("WholeRankingButton_Clicked", "frames 1");
            Assert.Equal(20, PlayerLoop.AllTransforms().Count(t => t.gameObject.name == "OrderText"));
        }
    }

    [Fact]
    public void WebRankingOpensItsAddressAndBackReturns()
    {
        using (Game game = new Game())
        {
            game.Do("RankingButton_Clicked");
            Assert.Contains("OpenURL: http://game.obtavan.example/index.php/Cat1No/L120/Cat2No/120/", game.Output("WebRankingButton_Clicked"));
            Assert.Contains("[StartUP]", game.Do("ReturnButton_Clicked"));
        }
    }

    [Fact]
    public void ReplyWithFewerThanFiveFieldsShowsItsErrorCode()
    {
        using (Game game = new Game(dir => Game.Write(dir, "Condition.txt", "5x5x5,3x3x3,1,False,0,1")))
        {
            // For this condition the server's reply is short, and its error code is shown as it
            // stands.
            Assert.Contains("MessageText: Failure in getting ranking - The error code is \"-103\".", game.Do("RankingButton_Clicked", "frames 1"));
        }
    }
}
