/*
 * Plays the game end to end through text commands. Play clears the pause statics and boots the
 * engine with the scene build order. Then passes each command line to Program.Run and returns
 * everything written as one string. NewGame, SitAtTable, Answer and Solve build common command
 * sequences, and the lookup helpers read state back from Engine.objects by name. State carries
 * across Then calls within a test, while each Play starts a new run.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Each job driven through the example's scenes and commands, as a player would type them.</summary>
public class GameTests
{
    static readonly string[] NewGame = { "press NewGame", "wait 2" };
    /// <summary>
    /// Clicks from the spawn point, where the Start table sits under the crosshair, then waits 80,
    /// the same pause Answer leaves after each verdict.
    /// </summary>
    static readonly string[] SitAtTable = { "click", "wait 80" };

    // A new run of the example: the statics start as in a new process.
    static string Play(params string[] lines)
    {
        // Both flags are static fields, so without this reset a test that ended with the pause
        // menu open would pass that state into the next run.
        PauseMenuOpen1.pausedGame = PauseMenuOpen1.pausedMenuVisible = false;
        Engine.Boot(Scenes.BuildOrder);
        return Then(lines);
    }

    static string Then(params string[] lines)
    {
        // One writer serves every line, so the result is the joined output of all commands; a
        // caller checking a single message trims it.
        var output = new StringWriter();
        foreach (string line in lines) Program.Run(line, output);
        return output.ToString();
    }

    // At a table: type the answer, confirm it and wait out the verdict.
    static string[] Answer(int answer) => answer.ToString().Select(digit => "key " + digit).Append("click").Append("wait 80").ToArray();

    /// <summary>
    /// Sits down, answers each task of the zone in order with the value Scenes.Answer gives, then
    /// leaves with escape; an answer of 25 becomes key 2, key 5, click, wait 80.
    /// </summary>
    static string[] Solve(int zone) =>
        SitAtTable.Concat(Scenes.Tasks[zone].SelectMany(task => Answer(Scenes.Answer(task)))).Append("key escape").ToArray();

    /// <summary>
    /// First throws when no object has the name, and when names repeat the earliest in
    /// Engine.objects is used.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    static bool Shown(string name) => Find(name).activeSelf;
    static string Text(string name) => Find(name).GetComponent<TextMeshPro>().text;
    static string Material(string name) => Find(name).GetComponent<Renderer>().material.name;
    static Vector3 Position(string name) => Find(name).transform.position;
    static string SignText => Find("StartSignText").GetComponent<TextMeshProUGUI>().text;
    static string Hearts => Find("Hearts").GetComponent<UnityEngine.UI.Image>().sprite.name;
    /// <summary>
    /// As the tests use it: 0 is the menu the game boots into, 1 the game, 2 the screen after the
    /// last heart, 3 the screen after the exit door.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;
    static bool CursorLocked => Cursor.lockState == CursorLockMode.Locked;

    [Fact]
    public void MainMenuOpensItsPanelsAndLoadsTheGame()
    {
        Play("press LoadGame");
        Assert.True(Shown("LoadPanel"));
        Then("press Back", "press Options");
        Assert.False(Shown("LoadPanel"));
        Assert.True(Shown("ControlsPanel"));
        // A second Back returns to the main menu, which has no Load button, so Run writes this
        // message instead of pressing anything.
        Assert.Equal("no button Load", Then("press Back", "press Load").Trim());
        Assert.False(Shown("ControlsPanel"));
        Then("press LoadGame", "press Load");
        Assert.Equal(1, Scene);

        Play("press NewGame");
        Assert.Equal(1, Scene);
        Play("press Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayerWalksTurnsAndJumpsAndTheCameraFollows()
    {
        Play(NewGame);
        Then("walk 1 0 25", "wait 2");
        Assert.Equal(1, Position("Player").z, 2);
        Assert.Equal(1, Position("Main Camera").z, 2);

        // After a 90 degree turn the same walk moves along x instead of z, so walking follows the
        // facing, and the camera moves with the player.
        Then("mouse 90 0", "walk 1 0 25", "wait 2");
        Assert.Equal(1, Position("Player").x, 2);
        Assert.Equal(1, Position("Main Camera").x, 2);

        // The jump lifts the player above 0.5 within 10, and after 50 more the player is back at
        // exactly 0.
        Then("key space", "wait 10");
        Assert.True(Position("Player").y > 0.5f);
        Then("wait 50");
        Assert.Equal(0, Position("Player").y);
    }

    [Fact]
    public void TableChecksAnswersCountsDownAndLightsUp()
    {
        Play(NewGame);
        Then(SitAtTable);
        // Sitting moves the camera to the seat; leaving puts it back at standing eye height over
        // the spawn point.
        Assert.Equal(new Vector3(0, 1.2f, 1.6f), Position("Main Camera"));
        Assert.Equal("dark green", Material("StartButton"));
        Assert.Equal("4", Text("StartCounter"));

        // 11 is accepted for the first task and 9 is rejected; after the two answers the counter
        // reads 3.
        Then("key 1", "key 1");
        Assert.Equal("11", Text("StartAnswer"));
        Then("click");
        Assert.Equal("Right", Text("StartAnswer"));
        Assert.Equal("green", Material("StartLight"));

        Then("wait 80", "key 9", "click");
        Assert.Equal("3", Text("StartCounter"));
        Assert.Equal("Wrong", Text("StartAnswer"));
        Assert.Equal("red", Material("StartLight"));

        Then("wait 80", "key escape", "wait 40");
        Assert.Equal(new Vector3(0, 1.6f, 0), Position("Main Camera"));
        Assert.True(CursorLocked);
        Assert.Equal("green", Material("StartButton"));
    }

    [Fact]
    public void AnAnswerKeepsFourDigitsAndBackspaceDropsTheLast()
    {
        Play(NewGame);
        Then(SitAtTable);
        // The fifth digit is ignored, so the answer stays at four digits.
        Then("key 1", "key 2", "key 3", "key 4", "key 5");
        Assert.Equal("1234", Text("StartAnswer"));
        Then("key backspace");
        Assert.Equal("123", Text("StartAnswer"));
    }

    [Fact]
    public void WrongAnswersTakeHeartsAndTheLastEndsTheGame()
    {
        Play(NewGame);
        Assert.Equal("three hearts", Hearts);
        Assert.Equal("no hearts", Find("MoreHearts").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Then(SitAtTable);
        // Each wrong 9 takes one heart, and the third loads scene 2, from which return goes back
        // to the menu.
        Then(Answer(9));
        Assert.Equal("two hearts", Hearts);
        Then(Answer(9));
        Assert.Equal("one heart", Hearts);
        Then(Answer(9));
        Assert.Equal(2, Scene);
        Then("key return");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void SignShowsTheZonesCurrentTaskAndMovesWithIt()
    {
        Play(NewGame);
        // Walking 50 forward and clicking opens the sign, hiding the crosshair; walking back 50
        // returns to spawn so Solve reaches the table.
        Then("walk 0 1 50", "click");
        Assert.True(Shown("StartSignText"));
        Assert.Equal(Scenes.Question(Scenes.Tasks[0][0]), SignText);
        Assert.False(Shown("Crosshair"));
        Assert.Equal(2, Position("StartSign").z);

        Then("key escape");
        Assert.False(Shown("StartSignText"));
        Assert.True(Shown("Crosshair"));
        Assert.True(CursorLocked);

        Then("walk 0 -1 50");
        Then(Solve(0));
        Then("walk 0 1 50", "click");
        Assert.Equal("All tasks here are done", SignText);
        // Once zone 0 is done the sign moves from z 2 to z 3 and no longer shows a question.
        Assert.Equal(3, Position("StartSign").z);
    }

    [Fact]
    public void ArrowBobsUntilTheStartBeginsAndTheDoorOpensWhenItIsDone()
    {
        Play(NewGame);
        float arrowHeight = Position("Arrow").y;
        Then("wait 10");
        Assert.NotEqual(arrowHeight, Position("Arrow").y);

        // Solving the start zone stops the arrow and marks the counter Done; after 100 the door
        // has moved to (3, 1, 2).
        Then(Solve(0));
        Assert.False(Shown("Arrow"));
        Assert.Equal("Done", Text("StartCounter"));
        Then("wait 100");
        Assert.Equal(new Vector3(3, 1, 2), Position("StartDoor"));

        // A done table takes no more answers and no hearts.
        Then(SitAtTable);
        Then("click");
        Assert.Equal("Done", Text("StartAnswer"));
        Assert.Equal("three hearts", Hearts);
    }

    [Fact]
    public void ExitDoorAppearsWhenTheZonesAreDoneAndLeadsToVictory()
    {
        Play(NewGame);
        // Each pass walks 150 further to the next zone; the exit door keeps zero scale until zones
        // 1 to 3 are all solved, and zone 0 is never solved here.
        foreach (int zone in new[] { 1, 2, 3 })
        {
            Assert.Equal(Vector3.zero, Find("ExitDoor").transform.localScale);
            Then("walk 0 1 150");
            Then(Solve(zone));
        }
        Then("walk 0 1 50", "mouse 90 0", "wait 5");
        Assert.Equal(new Vector3(0.06f, 0.5f, 0.5f), Find("ExitDoor").transform.localScale);
        Assert.True(Position("ExitDoor").x > 22);

        Then("click");
        Assert.Equal(3, Scene);
        Then("key return");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void EscapePausesAndResumesAndThePanelsOpenAndClose()
    {
        Play(NewGame);
        Then("key escape");
        Assert.True(Shown("PausePanel"));
        Assert.False(CursorLocked);
        Then("key escape");
        Assert.False(Shown("PausePanel"));
        Assert.True(CursorLocked);

        Then("key escape", "press Save");
        Assert.True(Shown("SavePanel"));
        Assert.False(Shown("PausePanel"));
        Then("press Back", "press Load");
        Assert.True(Shown("LoadPanel"));
        Then("press Back", "press Controls");
        Assert.True(Shown("ControlsPanel"));
        Then("press Back", "press Resume");
        Assert.False(new[] { "PausePanel", "SavePanel", "LoadPanel", "ControlsPanel" }.Any(Shown));
        Assert.True(CursorLocked);

        // New game from the pause menu restarts the run, so the 10 steps walked before it are
        // lost.
        Then("walk 1 0 10", "key escape", "press NewGame", "wait 2");
        Assert.Equal(0, Position("Player").z);
        Then("key escape", "key escape");
        Assert.False(Shown("PausePanel"));
        Then("key escape", "press Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LoadPutsBackWhatSaveStored()
    {
        // Load before any save leaves the game as it is.
        File.Delete("playerprefs.txt");
        // File.Delete does not throw for a missing file, so this runs whether or not an earlier
        // test saved.
        Play(NewGame);
        Then("key escape", "press Load", "press LoadGame", "press Back", "press Resume", "wait 2");
        Assert.Equal(1, Scene);
        Assert.Equal("three hearts", Hearts);
        Assert.Equal("4", Text("StartCounter"));
        Then(SitAtTable);
        Then(Answer(11));
        Then(Answer(9));
        // Saves with two hearts, counter 3 and the player at z 0.4, since 25 steps cover 1 and 10
        // cover 0.4; the new game then shows the counter at 4 again.
        Then("key escape", "walk 1 0 10", "key escape", "press Save", "press SaveGame", "press Back", "press NewGame", "wait 2");
        Assert.Equal("4", Text("StartCounter"));

        Then("key escape", "press Load", "press LoadGame", "press Back", "press Resume", "wait 2");
        Assert.Equal(0.4f, Position("Player").z, 2);
        Assert.Equal("two hearts", Hearts);
        Assert.Equal("3", Text("StartCounter"));
        // Walking back 10 returns to spawn so the table is under the crosshair again, and 25
        // brings the counter from 3 to 2.
        Then("walk -1 0 10");
        Then(SitAtTable);
        Then(Answer(25));
        Assert.Equal("2", Text("StartCounter"));
    }

    [Fact]
    public void TaskPanelShowsWhilePIsHeld()
    {
        Play(NewGame);
        // The panel shows while p is held and hides one step after release.
        Then("hold p 3");
        Assert.True(Shown("TaskPanel"));
        Assert.Equal("Ja šo tekstu rāda, tad strādā", Find("TaskPanel").GetComponent<UnityEngine.UI.Text>().text);
        Then("wait 1");
        Assert.False(Shown("TaskPanel"));
    }

    [Fact]
    public void TableUnderTheCrosshairIsHighlighted()
    {
        Play(NewGame);
        Assert.Equal("highlight", Material("Start"));
        Then("mouse 180 0", "wait 1");
        Assert.Equal("plain", Material("Start"));
    }

    [Fact]
    public void ClockHandsTurn()
    {
        Play(NewGame);
        float angle = Find("MinuteHand").transform.eulerAngles.z;
        Then("wait 50");
        // Over 50 the minute hand turns 6 degrees back on z, written as plus 354 modulo 360 so the
        // value stays in 0 to 360.
        Assert.Equal((angle + 354) % 360, Find("MinuteHand").transform.eulerAngles.z, 1);
    }
}
