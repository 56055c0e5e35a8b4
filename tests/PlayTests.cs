/*
 * These tests run the game from a fresh start through the Game helper and check the screen text,
 * the scene objects and the files the game writes. Most of them first write a save, RubikCube.txt
 * and Condition.txt, into the test's folder. They then send button clicks, touches and frames, and
 * read back the screen or the rewritten save. OneTurnFromSolved builds a 3x3x3 save one
 * bottom-layer quarter turn from solved, and SavedCube writes the same save into a spare folder so
 * that the cubie lines the game saves can be compared with it. A save holds a time line, an
 * orientation line, one line per surface cubie and then any undo entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    // With the cube square to the camera (a save's orientation 0,0,0), the 3x3x3 front face's cells are
    // centred at screen x 350, 540, 730 and y 770, 960, 1150.
    private static readonly string[] SwipeBottomRowLeft = { "touch began 540 770", "frames 1", "touch moved 350 770", "frames 1", "touch ended 350 770", "frames 8" };
    /// <summary>
    /// Both swipes move 190 pixels along the bottom row at y 770, which is one cell's pitch. The
    /// left swipe runs from the middle cell to the left cell and the right swipe runs back, so each
    /// ends with eight frames.
    /// </summary>
    private static readonly string[] SwipeBottomRowRight = { "touch began 350 770", "frames 1", "touch moved 540 770", "frames 1", "touch ended 540 770", "frames 8" };

    /// <summary>A 3x3x3 save square to the camera: solved, then its bottom row turned once to the right.</summary>
    private static Action<string> OneTurnFromSolved(float seconds = 12.5f, params string[] undo)
    {
        // c is the index of the outer layer, 2 for a 3x3x3 cube.
        int n = 3, c = n - 1;
        int[,,,] solved = new int[n, n, n, 3];
        int[,,,] cube = new int[n, n, n, 3];
        for (int i = 0; i < n; i++)
        for (int k = 0; k < n; k++)
        for (int j = 0; j < n; j++)
        {
            // Each cubie holds one sticker value per axis: plus or minus 1 on the x faces, 2 on
            // the y faces and 3 on the z faces, and 0 where that side faces inward. For example,
            // cubie 0,2,2 gets -1,2,3.
            solved[i, k, j, 0] = i == 0 ? -1 : i == c ? 1 : 0;
            solved[i, k, j, 1] = k == 0 ? -2 : k == c ? 2 : 0;
            solved[i, k, j, 2] = j == 0 ? -3 : j == c ? 3 : 0;
        }
        // Array.Copy walks the four-dimensional array in row-major order over all 81 values, so
        // layers k 1 and 2 stay solved in cube.
        Array.Copy(solved, cube, solved.Length);
        // A quarter turn of the bottom layer (k = 0) about y by -90 degrees: x' = -z, z' = x, and the
        // stickers facing x and z swap their axes.
        for (int i = 0; i < n; i++)
        for (int j = 0; j < n; j++)
        {
            // Trace for i 0, j 0: solved[0,0,2] holds -1,-2,3, and with its x and z values swapped
            // cube[0,0,0] becomes 3,-2,-1.
            cube[i, 0, j, 0] = solved[j, 0, c - i, 2];
            cube[i, 0, j, 1] = solved[j, 0, c - i, 1];
            cube[i, 0, j, 2] = solved[j, 0, c - i, 0];
        }
        // The first line is the elapsed seconds and the second is the cube's orientation, square
        // to the camera.
        List<string> lines = new List<string> { seconds.ToString(), "0,0,0" };
        for (int j = 0; j < n; j++)
        for (int k = 0; k < n; k++)
        for (int i = 0; i < n; i++)
        {
            // Only the surface cubies are written, 27 minus the hidden centre, so there are 26
            // lines, in order of j, then k, then i.
            if (i == 0 || i == c || k == 0 || k == c || j == 0 || j == c)
            {
                lines.Add(cube[i, k, j, 0] + "," + cube[i, k, j, 1] + "," + cube[i, k, j, 2]);
            }
        }
        // Any undo entries come after the 26 cubie lines.
        lines.AddRange(undo);
        return dir =>
        {
            Game.Write(dir, "RubikCube.txt", string.Join("\n", lines) + "\n");
            Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,True,0,1");
        };
    }

    /// <summary>The colour lines of the save that the writer makes.</summary>
    private static string[] SavedCube(Action<string> save)
    {
        string dir = Path.Combine(Path.GetTempPath(), "cubepuzzle3d-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        save(dir);
        // Trim drops the trailing newline so that Split gives no empty last entry. Skip(2) and
        // Take(26) then keep just the cubie lines, leaving out the time, the orientation and any
        // undo entries.
        return File.ReadAllText(Path.Combine(dir, "RubikCube.txt")).Trim().Split('\n').Skip(2).Take(26).ToArray();
    }

    private static string[] Lines(Game game)
    {
        return game.File("RubikCube.txt").Trim().Split('\n');
    }

    [Fact]
    public void NewGameOfEachKindIsBuiltShuffledAndTimed()
    {
        // The piece counts are the surface cubies, n cubed minus (n-2) cubed: 8, 27-1=26 and
        // 64-8=56. The red counts below are one face's n squared stickers.
        foreach (var kind in new[] { ("Toggle2", 8), ("Toggle3", 26), ("Toggle4", 56) })
        {
            using (Game game = new Game())
            {
                string screen = game.Do("EnglishButton_Clicked", "set " + kind.Item1 + " on", "PlayButton_Clicked");
                Assert.Contains("SuccessText: Shuffling!", screen);
                Transform cube = GameObject.Find("RubikCube").transform;
                Assert.Equal(kind.Item2, cube.GetComponentsInChildren<BoxCollider>().Length);
                int red = cube.GetComponentsInChildren<Renderer>().Count(r => r.material.name == "Red");
                Assert.Equal(kind.Item2 == 8 ? 4 : kind.Item2 == 26 ? 9 : 16, red);
                screen = game.Do("frames 70");
                Assert.DoesNotContain("SuccessText", screen);
                Assert.Matches(@"TimeText: Time: 0\.[0-9]{3}s", screen);
                Assert.Contains("TimeText: Time: 1.", game.Do("frames 60"));
            }
        }
    }

    [Fact]
    public void SwipeTurnsTheLayerThatSolvesTheCubeAndResultFollows()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            game.Do("PlayButton_Clicked");
            AudioSource turnSound = Game.Find<AudioSource>("SoundButton");
            // The left swipe turns the bottom row back against the save's single turn, which
            // leaves the cube solved.
            string screen = game.Do(SwipeBottomRowLeft);
            Assert.Contains("SuccessText: Success!", screen);
            Assert.Equal(1, turnSound.playCount);
            ParticleSystem fireworks = Game.Find<ParticleSystem>("Firework");
            screen = game.Do("frames 150");
            Assert.Equal(5, fireworks.playCount);
            Assert.Contains("[Result]", screen);
            // The score is the save's 12.5 seconds plus the short play time.
            Assert.InRange(Play.ScoreTime, 12.5f, 13.5f);
        }
    }

    [Fact]
    public void ShortSwipeTurnsNothingAndScrambledCubeIsNotSolved()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            // A 10-pixel drag turns no layer.
            game.Do("PlayButton_Clicked", "touch began 540 770", "frames 1", "touch moved 530 770", "frames 1", "touch ended 530 770", "frames 10");
            game.Do("BackButton_Clicked");
            // The whole tail after time and orientation must equal the 26 untouched cubie lines,
            // so no undo entry was written either.
            Assert.Equal(SavedCube(OneTurnFromSolved()), Lines(game).Skip(2));
        }
        using (Game game = new Game(OneTurnFromSolved()))
        {
            // The right swipe turns the bottom row the same way as the save's turn did, so the
            // cube is still scrambled and the turn becomes undoable.
            string screen = game.Do(new[] { "PlayButton_Clicked" }.Concat(SwipeBottomRowRight).ToArray());
            Assert.DoesNotContain("SuccessText", screen);
            Assert.Contains("UndoButton", screen);
        }
    }

    [Fact]
    public void DragFromTheFloorTurnsTheWholeCube()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            // The drag starts at y 100, off the cube. A 100-pixel drag to the right turns the cube
            // -50 degrees about y, which reads back as 310.
            game.Do("PlayButton_Clicked", "touch began 540 100", "frames 1", "touch moved 640 100", "frames 1", "touch ended 640 100", "frames 1");
            Assert.Equal(310f, GameObject.Find("RubikCube").transform.eulerAngles.y, 2);
        }
    }

    [Fact]
    public void UndoAndRedoReverseAndReplayTurns()
    {
        // The save carries one undo entry, and undoing it restores the solved cube, so that entry
        // records the save's own turn.
        using (Game game = new Game(OneTurnFromSolved(12.5f, "2,0,90")))
        {
            string screen = game.Do("PlayButton_Clicked");
            Assert.Contains("UndoButton", screen);
            screen = game.Do(new[] { "UndoButton_Clicked", "frames 8" });
            Assert.Contains("SuccessText: Success!", screen);
        }
        using (Game game = new Game(OneTurnFromSolved(12.5f, "2,0,90")))
        {
            // A 30-pixel drag adds no turn, so the undo uses up the save's only entry: Redo shows
            // and Undo goes.
            game.Do("PlayButton_Clicked", "touch began 540 770", "frames 1", "touch moved 570 770", "frames 1", "touch ended 570 770", "frames 8");
            string screen = game.Do("UndoButton_Clicked", "frames 8");
            Assert.Contains("RedoButton", screen);
            Assert.DoesNotContain("UndoButton", screen);
        }
        using (Game game = new Game(OneTurnFromSolved()))
        {
            game.Do("PlayButton_Clicked");
            game.Do(SwipeBottomRowRight);
            string screen = game.Do("UndoButton_Clicked", "frames 8");
            Assert.Contains("RedoButton", screen);
            Assert.DoesNotContain("UndoButton", screen);
            screen = game.Do("RedoButton_Clicked", "frames 8");
            Assert.Contains("UndoButton", screen);
            Assert.DoesNotContain("RedoButton", screen);
            // The first undo removes the redone turn, and the second finds the list empty, so Undo
            // stays hidden.
            screen = game.Do("UndoButton_Clicked", "frames 8", "UndoButton_Clicked", "frames 8");
            Assert.DoesNotContain("UndoButton", screen);
        }
    }

    [Fact]
    public void NewTurnAfterAnUndoDropsTheRedoTail()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            game.Do("PlayButton_Clicked");
            game.Do(SwipeBottomRowRight);
            game.Do("UndoButton_Clicked", "frames 8");
            string screen = game.Do(SwipeBottomRowRight);
            Assert.DoesNotContain("RedoButton", screen);
            game.Do("BackButton_Clicked");
            // The redo entry was dropped and only the new turn's entry follows the 28 lines of
            // time, orientation and cubies.
            Assert.Equal(new[] { "2,0,90" }, Lines(game).Skip(28));
        }
    }

    [Fact]
    public void UndoListKeepsAtMostThirtyTurns()
    {
        // The save holds 30 entries, and the swipe makes 31. The oldest entry is dropped, which
        // leaves 28 + 30 lines with two 2,0,90 entries at the end.
        string[] thirty = Enumerable.Repeat("1,0,90", 29).Concat(new[] { "2,0,90" }).ToArray();
        using (Game game = new Game(OneTurnFromSolved(12.5f, thirty)))
        {
            game.Do("PlayButton_Clicked");
            game.Do(SwipeBottomRowRight);
            game.Do("BackButton_Clicked");
            string[] saved = Lines(game);
            Assert.Equal(28 + 30, saved.Length);
            Assert.Equal(new[] { "2,0,90", "2,0,90" }, saved.Skip(56));
        }
        using (Game game = new Game(OneTurnFromSolved(12.5f, thirty)))
        {
            game.Do("PlayButton_Clicked");
            game.Do(SwipeBottomRowRight);
            // The first undo reverses the swipe, and the second reverses the save's last entry,
            // which solves the cube.
            Assert.Contains("SuccessText: Success!", game.Do("UndoButton_Clicked", "frames 8", "UndoButton_Clicked", "frames 8"));
        }
    }

    [Fact]
    public void BackSavesAndContinueResumesTheSameGame()
    {
        using (Game game = new Game(OneTurnFromSolved(100f, "2,0,90")))
        {
            game.Do("PlayButton_Clicked", "touch began 540 100", "frames 1", "touch moved 640 100", "frames 1", "touch ended 640 100", "frames 30");
            string screen = game.Do("BackButton_Clicked");
            Assert.Contains("Toggle5: 3x3x3（Continuous）", screen);
            string[] saved = Lines(game);
            Assert.StartsWith("100.5", saved[0]);
            // Each saved angle is rounded and reduced modulo 360 before comparing, so values such
            // as -50 or 310.0001 still match.
            Assert.Equal("0,310,0", string.Join(",", saved[1].Split(',').Select(v => Math.Round(float.Parse(v)) % 360)));
            Assert.Equal(SavedCube(OneTurnFromSolved()), saved.Skip(2).Take(26));
            screen = game.Do("PlayButton_Clicked", "frames 1");
            Assert.Contains("LevelText: 3x3x3", screen);
            Assert.Contains("TimeText: Time: 100.5", screen);
            Assert.Contains("UndoButton", screen);
            Assert.Equal(310f, GameObject.Find("RubikCube").transform.eulerAngles.y, 1);
        }
    }

    [Fact]
    public void ContinueResumesTheSavedKindAfterAnotherWasPicked()
    {
        // The save holds only a time and an orientation, with no cubie lines, and the condition
        // file names 4x4x4.
        using (Game game = new Game(dir =>
        {
            Game.Write(dir, "RubikCube.txt", "0\n0,0,0\n");
            Game.Write(dir, "Condition.txt", "3x3x3,4x4x4,1,True,0,1");
        }))
        {
            // Continuing overrides the 2x2x2 toggle picked just before: a 4x4x4 is built, with 56
            // pieces.
            string screen = game.Do("set Toggle2 on", "set Toggle5 on", "PlayButton_Clicked");
            Assert.Contains("LevelText: 4x4x4", screen);
            Assert.Equal(56, GameObject.Find("RubikCube").GetComponentsInChildren<BoxCollider>().Length);
        }
    }

    [Fact]
    public void SolvedGameDeletesItsSave()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            game.Do("PlayButton_Clicked");
            game.Do(SwipeBottomRowLeft);
            string screen = game.Do("BackButton_Clicked");
            Assert.False(File.Exists(Path.Combine(game.Dir, "RubikCube.txt")));
            Assert.Contains("Toggle5 off (unusable)", screen);
        }
    }

    [Fact]
    public void StrategyOpensTheListOrTheLastStrategy()
    {
        using (Game game = new Game())
        {
            game.Do("PlayButton_Clicked", "frames 70");
            Assert.Contains("[Strategy]", game.Do("StrategyButton_Clicked"));
            Assert.Contains("[Play]", game.Do("BackButton_Clicked"));
            Assert.Contains("[Technique]", game.Do("StrategyButton_Clicked", "ButtonC_Clicked"));
            Assert.Contains("[Strategy]", game.Do("BackButton_Clicked"));
            Assert.Contains("[Play]", game.Do("BackButton_Clicked"));
            Assert.Contains("[Technique]", game.Do("StrategyButton_Clicked"));
        }
    }

    [Fact]
    public void SevenHoursOfPlayEndInTimeOver()
    {
        // 25100 seconds is 6h58m20s. After the first 50 seconds the timer shows 25150, which is
        // 6h59m10s, and the next 50 reach 25200, exactly seven hours.
        using (Game game = new Game(OneTurnFromSolved(25100f)))
        {
            game.Do("PlayButton_Clicked", "frames 1 50");
            Assert.Contains("TimeText: Time: 6h59m10s", game.Host.Screen());
            Assert.Contains("[TimeOver]", game.Do("frames 1 50"));
            Assert.False(Play.IsRubikCubeFileExist);
        }
    }

    [Fact]
    public void MuteSilencesTheStartAndTurnSounds()
    {
        using (Game game = new Game(OneTurnFromSolved()))
        {
            game.Do("PlayButton_Clicked");
            // The start sound is counted once on the Canvas object, and the sound button then
            // turns into the mute button.
            Assert.Equal(1, Game.Find<AudioSource>("Canvas").playCount);
            Assert.Contains("MuteButton", game.Do("SoundButton_Clicked"));
            game.Do(SwipeBottomRowRight);
            Assert.Equal(0, Game.Find<AudioSource>("SoundButton").playCount);
            game.Do("BackButton_Clicked", "PlayButton_Clicked");
            Assert.Equal(0, Game.Find<AudioSource>("Canvas").playCount);
        }
    }

    [Fact]
    public void BrokenSaveLeavesTheScreenWorking()
    {
        using (Game game = new Game(dir =>
        {
            // The save cannot be parsed, yet Play still starts a game whose timer runs, and Back
            // returns to the start screen.
            Game.Write(dir, "RubikCube.txt", "not a save\n");
            Game.Write(dir, "Condition.txt", "3x3x3,3x3x3,1,True,0,1");
        }))
        {
            Assert.Contains("TimeText: Time: 1.0", game.Do("PlayButton_Clicked", "frames 60"));
            Assert.Contains("[StartUP]", game.Do("BackButton_Clicked"));
        }
    }
}
