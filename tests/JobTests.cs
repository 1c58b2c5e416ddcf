/*
 * Plays whole scenes through Engine.Frame as the start does. Each test loads a scene, then sends
 * presses and empty frames. It then checks the scripts' static fields, the lines the last Repaint
 * left in Engine.drawn, what was printed to the captured output, and the files under SaveData.
 * Presses are given in GUI coordinates with the origin at the top left, and ClickCell turns a
 * board cell into such a point.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, through the frames and presses that the start sends.
public class JobTests : GameTest
{
    [Fact]
    public void TitleSavesTheSoundSettingAndItsButtonsLeadOn()
    {
        Engine.Load("scene_title");
        // 340, 420 lies inside the sound button's rect (334, 412, 100, 20), so this one frame
        // turns sound off and writes the single byte 0.
        Click(340, 420);
        Assert.Equal(new byte[] { 0 }, File.ReadAllBytes("SaveData/Option.dat"));
        // A fresh load has to read the setting back from Option.dat, and one frame lets Repaint
        // draw the button with its new label.
        Engine.Load("scene_title");
        Wait(1);
        Assert.False(Script<scene_title>().bOption_Sound);
        Assert.Contains("button \"Sound Off\" (334, 412, 100, 20)", Engine.drawn);

        Click(200, 240);
        Assert.Equal("scene_main", Scene());
        // With sound off, 150 frames of play must print no line starting with play.
        Wait(150);
        Assert.DoesNotContain("play ", output.ToString());

        Engine.Load("scene_title");
        Click(200, 280);
        Assert.Equal("scene_gallery", Scene());
        Engine.Load("scene_title");
        Click(200, 320);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void APressSlidesThePieceBesideTheGapAndSolvingBringsTheNextPicture()
    {
        Engine.Load("scene_main");
        Wait(150);
        Assert.Contains("play cursor21", output.ToString());
        // The clock takes 2 hundredths off a frame of 0.02 s, however often the player presses.
        int time = scene_main.iClearTime;
        // Each Click is one whole frame, and 10, 10 lies off the board, so only the clock changes.
        Click(10, 10);
        Click(10, 10);
        Assert.Equal(time - 4, scene_main.iClearTime);
        // ClickCell(2) presses at 368, 368. Index 2 is where Solved in RuleTests keeps the gap, so
        // a 0 there with bClear set means this one press solved the board.
        ClickCell(2);
        Assert.Equal(0, Board()[2]);
        Assert.True(scene_main.bClear);
        Assert.Contains("play cursor16", output.ToString());
        Assert.Contains("play cursor32", output.ToString());
        // The flash fades by 0.08 a frame, however often the player presses.
        Click(10, 10);
        Assert.Equal(0.84, scene_main.fFlash, 3);

        // Within 40 frames the clear ends and the time left becomes the score. The back object
        // then shows the batch's second picture, padded to three digits.
        int left = scene_main.iClearTime;
        Wait(40);
        Assert.False(scene_main.bClear);
        Assert.Equal(1, scene_main.iClearedCount);
        Assert.Equal(left, scene_main.iScore);
        Assert.Equal(2, Script<scene_main>().nextPanel);
        string next = scene_main.g_PanelArray[1].ToString().PadLeft(3, '0');
        Assert.Equal("Panel/" + next, ((GUITexture)GameObject.Find("back").GetComponent(typeof(GUITexture))).texture.name);
    }

    [Fact]
    public void WhenTheClockRunsOutTheClearedPictureIsSavedAndAPressGoesToTheTitle()
    {
        Engine.Load("scene_main");
        Wait(150);
        int picture = Convert.ToInt32(scene_main.g_PanelArray[0]);
        ClickCell(2);
        Wait(200);
        Assert.True(scene_main.bGameOver);
        Assert.Contains("textarea \"1panels\\n" + scene_main.iScore + "points\" (192, 288, 96, 48)", Engine.drawn);
        // Data.dat holds 500 bytes, indexed by picture id. The sum of 1 proves that only the
        // solved picture's byte is set.
        byte[] data = File.ReadAllBytes("SaveData/Data.dat");
        Assert.Equal(500, data.Length);
        Assert.Equal(1, data[picture]);
        Assert.Equal(1, data.Sum(b => b));

        Click(100, 100);
        Assert.Equal("scene_title", Scene());
    }

    [Fact]
    public void GalleryShowsTheClearedPicturesAndEnlargesThemOneAtATime()
    {
        // Picture 1 lies in the first series of 14 and picture 20 in the second. So the first
        // series reads 1/14 (7.1 percent, shown as 7%), and the whole set reads 2 of 100, or 2%.
        SaveFlags(1, 20);
        Engine.Load("scene_gallery");
        Wait(1);
        Assert.Equal(100, Engine.drawn.Count(line => line.StartsWith("texture Panel/")));
        // A cleared picture keeps the default GUITexture tint, grey at half alpha, while one not
        // cleared is drawn black.
        Assert.Contains("texture Panel/001 (48, 48, 48, 48) from (0, 0, 1, 1) color (0.5, 0.5, 0.5, 0.5)", Engine.drawn);
        Assert.Contains("texture Panel/002 (96, 48, 48, 48) from (0, 0, 1, 1) color (0, 0, 0, 1)", Engine.drawn);
        Assert.Equal("2%", Text("txAllPer"));
        Assert.Equal("1/14", Text("txCnt"));
        Assert.Equal("7%", Text("txPer"));

        scene_gallery gallery = Script<scene_gallery>();
        // 110, 60 falls on picture 2, which is not cleared, so nothing enlarges; 60, 60 falls on
        // picture 1, which is then drawn at 384 by 384.
        Click(110, 60);
        Assert.False(gallery.bOneViewMode);
        Click(60, 60);
        Assert.True(gallery.bOneViewMode);
        Assert.Contains("texture Panel/001 (48, 48, 384, 384) from (0, 0, 1, 1) color (0.5, 0.5, 0.5, 0.5)", Engine.drawn);
        // A press at 300, 200 closes the enlarged view and puts picture 1 back at its thumbnail
        // size.
        Click(300, 200);
        Assert.False(gallery.bOneViewMode);
        Assert.Contains("texture Panel/001 (48, 48, 48, 48) from (0, 0, 1, 1) color (0.5, 0.5, 0.5, 0.5)", Engine.drawn);

        Click(400, 400);
        Assert.Equal("scene_title", Scene());
    }

    [Fact]
    public void ReplayRoutesToTheTitleAndOnTheWebPlayerToTheGame()
    {
        Engine.Load("scene_replay");
        Assert.Equal("scene_title", Scene());
        Application.platform = RuntimePlatform.WindowsWebPlayer;
        Engine.Load("scene_replay");
        Assert.Equal("scene_main", Scene());
    }

    [Fact]
    public void OnAndroidATapMovesThePieceItIsOnAndEnlargesAThumbnailUntilTheNextTap()
    {
        Application.platform = RuntimePlatform.Android;
        Engine.Load("scene_main");
        Wait(150);
        // The upper part of cell 2.
        Click(368, 310);
        Wait(1);
        Assert.Equal(0, Board()[2]);

        Engine.Load("scene_gallery");
        scene_gallery gallery = Script<scene_gallery>();
        // Marking picture 1 cleared on the script itself lets its thumbnail enlarge without a
        // saved file.
        gallery.bCleardArray[1] = true;
        Click(60, 60);
        Wait(1);
        Assert.True(gallery.bOneViewMode);
        Click(60, 60);
        Wait(1);
        Assert.False(gallery.bOneViewMode);
        Click(400, 400);
        Assert.Equal("scene_title", Scene());
    }
}
