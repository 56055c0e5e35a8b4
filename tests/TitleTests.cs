using System;
using System.IO;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleShowsTheGreetingInTheSavedLanguage()
    {
        using (Game game = new Game(dir => File.WriteAllText(Path.Combine(dir, "Condition.txt"), "3x3x3,3x3x3,1,False,0,4")))
        {
            string screen = game.Do("frames 1");
            Assert.Contains("[StartUP]", screen);
            Assert.Contains("TitleText: CubePuzzle3D", screen);
            Assert.Matches("CommentText: (Good morning|Hello|Good evening)!", screen);
            Assert.Contains("Toggle5: Continuous play", screen);
            Assert.Contains("PlayButton: Play", screen);
        }
    }
}
