using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StrategyTests
{
    /// <summary>Opens the strategy list from a new 3x3x3 game in English.</summary>
    private static string OpenList(Game game)
    {
        // The 70 frames let the new game settle before the strategy list is opened; the helper
        // returns the list screen.
        return game.Do("EnglishButton_Clicked", "PlayButton_Clicked", "frames 70", "StrategyButton_Clicked");
    }

    /// <summary>Runs frames of 0.1 s until the screen holds the text, at most the given number.</summary>
    private static string Until(Game game, string text, int frames = 600)
    {
        // If the text is already on screen no frame is run. The default of 600 frames allows 60 s
        // of game time before the assertion fails.
        string screen = game.Host.Screen();
        for (int i = 0; i < frames && !screen.Contains(text); i++) screen = game.Do("frames 1 0.1");
        Assert.Contains(text, screen);
        return screen;
    }

    /// <summary>Where each small cube stands and how it is turned, in RubikCube's space.</summary>
    private static List<string> Pose()
    {
        // Positions are taken in RubikCube's local space and rotations relative to its own
        // rotation, so turning the whole cube leaves the pose unchanged.
        Transform cube = GameObject.Find("RubikCube").transform;
        return cube.GetComponentsInChildren<BoxCollider>().Select(b =>
        {
            Vector3 p = cube.worldToLocalMatrix.MultiplyPoint(b.transform.position);
            Quaternion r = Quaternion.Inverse(cube.rotation) * b.transform.rotation;
            // Only the x and y axes are kept because z follows from them.
            Vector3 x = r * new Vector3(1f, 0f, 0f), y = r * new Vector3(0f, 1f, 0f);
            // Adding 0.0 turns a rounded -0.0 into 0.0, so both print as "0" and equal poses give
            // equal strings.
            return string.Join(",", new[] { p.x, p.y, p.z, x.x, x.y, x.z, y.x, y.y, y.z }.Select(v => Math.Round(v, 1) + 0.0));
        }).OrderBy(s => s).ToList();
    }

    [Fact]
    public void StrategyListOpensEachGroupAndSwitchesAutoPlay()
    {
        using (Game game = new Game())
        {
            string screen = OpenList(game);
            Assert.Contains("TextG: G.Complete 6 faces!", screen);
            Assert.Contains("AutoPlayOFFButton", Game.Buttons(screen));
            Assert.DoesNotContain("AutoPlayONButton", Game.Buttons(screen));
            // Each auto play button swaps for the other and flips Technique.IsAutoPlay.
            Assert.Contains("AutoPlayONButton", Game.Buttons(game.Do("AutoPlayOFFButton_Clicked")));
            Assert.True(Technique.IsAutoPlay);
            game.Do("AutoPlayONButton_Clicked");
            Assert.False(Technique.IsAutoPlay);
            foreach (var group in new[] { ("A", "A-1"), ("B", "B-1"), ("C", "C-1"), ("D", "D-1"), ("E", "E-1"), ("F", "F-1"), ("G", "G-1") })
            {
                Assert.Contains("LevelText: Strategy " + group.Item2 + " Initial State", game.Do("Button" + group.Item1 + "_Clicked"));
                Assert.Contains("[Strategy]", game.Do("BackButton_Clicked"));
            }
            Assert.Contains("[Play]", game.Do("BackButton_Clicked"));
            // The prompt must follow the language chosen on the title screen.
            Assert.Contains("ExpText: ご覧になりたい攻略法をタップして下さい。", game.Do("BackButton_Clicked", "JapaneseButton_Clicked", "PlayButton_Clicked", "StrategyButton_Clicked", "BackButton_Clicked"));
        }
    }

    [Fact]
    public void TechniqueShowsTheStrategyAndAutoPlayRunsItself()
    {
        using (Game game = new Game())
        {
            OpenList(game);
            string screen = game.Do("ButtonA_Clicked");
            Assert.Contains("TitleText: Complete 1 face.", screen);
            Assert.Contains("MessageText: The target cube is at the bottom corner!", screen);
            Assert.Contains("LevelText: Strategy A-1 Initial State", screen);
            // The A-1 initial state shows nine white stickers, one full face.
            Assert.Equal(9, GameObject.Find("RubikCube").GetComponentsInChildren<Renderer>().Count(r => r.material != null && r.material.name == "White"));
            game.Do("BackButton_Clicked", "AutoPlayOFFButton_Clicked", "ButtonD_Clicked");
            Transform cube = GameObject.Find("RubikCube").transform;
            Vector3 start = cube.eulerAngles;
            // With auto play on, the whole cube turns during the first 2 s.
            game.Do("frames 20 0.1");
            // Comparing printed vectors compares them only to their printed precision.
            Assert.NotEqual(start.ToString(), cube.eulerAngles.ToString());
            Until(game, "LevelText: Strategy D-1 Step 1");
            // Once Step 1 is shown, the whole cube is back at its starting angle.
            Assert.Equal(start.ToString(), cube.eulerAngles.ToString());
            Until(game, "PlayBackButton");
        }
    }

    [Fact]
    public void PlayStepsPlayBackAndPause()
    {
        using (Game game = new Game())
        {
            OpenList(game);
            game.Do("ButtonA_Clicked");
            game.Do("StepForwardButton_Clicked");
            Until(game, "LevelText: Strategy A-1 Step 1");
            game.Do("frames 5");
            // Five frames into the first move the turning layer stands at 45 degrees, checked to
            // one decimal place.
            Assert.Equal(45f, GameObject.Find("RotateCube").transform.localEulerAngles.x, 1);
            string screen = Until(game, "StepBackButton");
            Assert.Contains("StepForwardButton", Game.Buttons(screen));
            game.Do("PlayButton_Clicked");
            screen = Until(game, "PlayBackButton");
            Assert.Contains("LevelText: Strategy A-1 Step 3", screen);
            // The trailing space or end of line keeps PlayBackButton from matching.
            Assert.DoesNotMatch(" PlayButton( |$)", Game.Buttons(screen));
            screen = game.Do("StepBackButton_Clicked", "frames 30 0.1");
            Assert.Contains("LevelText: Strategy A-1 Step 2", screen);
            screen = game.Do("PauseButton_Clicked");
            Assert.Contains("PauseText: Pause", screen);
            // Pausing stops game time completely.
            Assert.Equal(0f, Time.timeScale);
            game.Do("PlayBackButton_Clicked", "frames 30 0.1");
            // Time is stopped, so play back does not move the step while paused.
            Assert.Contains("LevelText: Strategy A-1 Step 2", game.Host.Screen());
            Assert.DoesNotContain("PauseText", game.Do("PauseButton_Clicked"));
            // After resuming, play back runs on to the initial state.
            Until(game, "Initial State");
        }
    }

    [Fact]
    public void NextAndBackRewindPlayedMovesAndStopAtTheEnds()
    {
        using (Game game = new Game())
        {
            OpenList(game);
            string screen = game.Do("ButtonA_Clicked");
            Assert.Contains("NextStrategyButton: Strategy A-2", screen);
            // A-1 is the first strategy, so there is nothing to step back to.
            Assert.DoesNotContain("BackStrategyButton", Game.Buttons(screen));
            List<string> initial = Pose();
            game.Do("PlayButton_Clicked");
            Until(game, "NextStrategyButton");
            // The extra frames let moves in progress finish before the pose is read.
            game.Do("frames 25 0.1");
            Assert.NotEqual(initial, Pose());
            game.Do("NextStrategyButton_Clicked");
            screen = Until(game, "LevelText: Strategy A-2 Initial State");
            game.Do("frames 25 0.1");
            // A-2 starts from the same pose A-1 started from, so the played moves were undone.
            Assert.Equal(initial, Pose());
            Assert.Contains("BackStrategyButton: Strategy A-1", screen);
            Assert.Contains("LevelText: Strategy A-1 Initial State", game.Do("BackStrategyButton_Clicked"));
            // Three steps on from G-1 reach G-4, the last strategy, where Next is hidden.
            screen = game.Do("BackButton_Clicked", "ButtonG_Clicked", "NextStrategyButton_Clicked", "NextStrategyButton_Clicked", "NextStrategyButton_Clicked");
            Assert.Contains("LevelText: Strategy G-4 Initial State", screen);
            Assert.DoesNotContain("NextStrategyButton", Game.Buttons(screen));
        }
    }

    [Fact]
    public void ToPlayNeedsASaveAndBackReturnsToTheList()
    {
        using (Game game = new Game())
        {
            // Opening the scene directly with a strategy number gives a game with no save, so To
            // Play is hidden and refused.
            Technique.StrategyNo = 1;
            string screen = game.Open("Technique");
            Assert.DoesNotContain("ToPlayButton", Game.Buttons(screen));
            Assert.Contains("? ToPlayButton is not usable now", game.Output("ToPlayButton_Clicked"));
        }
        using (Game game = new Game())
        {
            OpenList(game);
            // A 100-pixel horizontal drag turns the cube 100 degrees about y.
            game.Do("ButtonA_Clicked", "touch began 540 100", "frames 1", "touch moved 640 100", "frames 1", "touch ended 640 100", "frames 1");
            Assert.Equal(100f, GameObject.Find("RubikCube").transform.eulerAngles.y, 1);
            string screen = game.Do("ToPlayButton_Clicked");
            Assert.Contains("[Play]", screen);
            // Going back to play from a strategy must not shuffle the cube.
            Assert.DoesNotContain("Shuffling!", screen);
            Assert.Contains("[Strategy]", game.Do("StrategyButton_Clicked", "BackButton_Clicked"));
        }
    }

    [Fact]
    public void TimeOverShowsTheLimitAndReturnsToTheTitle()
    {
        using (Game game = new Game())
        {
            game.Do("EnglishButton_Clicked");
            string screen = game.Open("TimeOver");
            Assert.Contains("MessageTitle: Game Over!", screen);
            // The limit is 7 hours and the elapsed time is shown in hours to one decimal.
            Assert.Contains("MessageText: Play time is over the limit 7 hours!", screen);
            Assert.Contains("TimeText: Time: 7.0h", screen);
            Assert.Contains("MuteButton", Game.Buttons(game.Do("SoundButton_Clicked")));
            Assert.True(StartUP.IsMute);
            Assert.Contains("SoundButton", Game.Buttons(game.Do("MuteButton_Clicked")));
            Assert.Contains("[StartUP]", game.Do("InitButton_Clicked"));
            // Setting the language directly must also switch the game-over texts.
            StartUP.Language = InformationGetter.Japanese;
            screen = game.Open("TimeOver");
            Assert.Contains("MessageText: 7時間を超過 しましたので終了しました。", screen);
            Assert.Contains("InitButton: 初期画面", screen);
        }
    }

    [Fact]
    public void EveryStrategyPlaysToItsLastStepAndBack()
    {
        using (Game game = new Game())
        {
            OpenList(game);
            game.Do("ButtonA_Clicked");
            for (int no = 1; no <= Technique.StrategyArr.Length; no++)
            {
                string label = "LevelText: Strategy " + Technique.StrategyArr[no - 1];
                List<string> initial = Pose();
                game.Do("PlayButton_Clicked");
                // Long strategies get up to 200 s of game time.
                string screen = Until(game, "PlayBackButton", 2000);
                Assert.Matches(label + " Step [0-9]+", screen);
                game.Do("PlayBackButton_Clicked");
                Until(game, label + " Initial State", 2000);
                game.Do("frames 25 0.1");
                // Playing back must restore exactly the starting pose of every strategy.
                Assert.Equal(initial, Pose());
                if (no < Technique.StrategyArr.Length) game.Do("NextStrategyButton_Clicked");
            }
        }
    }
}
