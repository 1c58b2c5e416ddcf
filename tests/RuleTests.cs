/*
 * Calls the scene scripts' methods directly after Engine.Load, with boards set through SetBoard
 * and counts set in the scripts' static fields. The tests cover moves, hit tests, the solved
 * check, scrambling, picture batches and gallery layout. Slides gives a reference distance for the
 * scramble by a breadth-first search over every layout reachable from Solved; the other tests
 * compare against fixed numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, called on the scripts of a loaded scene.
public class RuleTests : GameTest
{
    /// <summary>
    /// The gap stands at index 2, and piece 3 never appears: the gap takes its place.
    /// </summary>
    static readonly int[] Solved = { 1, 2, 0, 4, 5, 6, 7, 8, 9 };

    static scene_main Game()
    {
        Engine.Load("scene_main");
        return Script<scene_main>();
    }

    [Fact]
    public void APieceMovesOnlyIntoTheGapBesideIt()
    {
        scene_main game = Game();
        // Index 3 follows index 2 in the array but starts the next row, so this move must be
        // refused and the board must stay as it was.
        SetBoard(1, 2, 4, 0, 5, 6, 7, 8, 9);
        game.movePanel(2);
        Assert.Equal(new[] { 1, 2, 4, 0, 5, 6, 7, 8, 9 }, Board());

        SetBoard(Solved);
        // From Solved, 3 is the same wrap across rows and 0 is two cells from the gap, so neither
        // moves. 5 sits at gap + 3, and 4 is then beside the gap at 5, so both slide.
        game.movePanel(3);
        game.movePanel(0);
        Assert.Equal(Solved, Board());
        game.movePanel(5);
        Assert.Equal(new[] { 1, 2, 6, 4, 5, 0, 7, 8, 9 }, Board());
        game.movePanel(4);
        Assert.Equal(new[] { 1, 2, 6, 4, 0, 5, 7, 8, 9 }, Board());
        // The three refused presses give three beep13 lines and the two slides give two cursor16
        // lines; splitting on the text and subtracting one counts them.
        string said = output.ToString();
        Assert.Equal(3, said.Split("play beep13").Length - 1);
        Assert.Equal(2, said.Split("play cursor16").Length - 1);
    }

    [Fact]
    public void PointsMapToCellsAndOutsideTheBoardToNone()
    {
        scene_main game = Game();
        // Each pair probes an edge. 175, 128 is still in the left column but in the middle row,
        // and 431, 383 is the last point of cell 8. x 432 or y 384 falls off the board and gives
        // -1.
        Assert.Equal(0, game.getFromPanelId(60, 10));
        Assert.Equal(3, game.getFromPanelId(175, 128));
        Assert.Equal(4, game.getFromPanelId(200, 200));
        Assert.Equal(8, game.getFromPanelId(431, 383));
        Assert.Equal(-1, game.getFromPanelId(432, 10));
        Assert.Equal(-1, game.getFromPanelId(60, 384));
    }

    [Fact]
    public void OnlyTheLayoutWithTheGapTopRightIsSolved()
    {
        scene_main game = Game();
        SetBoard(Solved);
        Assert.True(game.checkPanel());
        // Moving the gap fails, and so does swapping pieces 1 and 2 with the gap in place, so the
        // gap's position alone is not enough.
        SetBoard(1, 0, 2, 4, 5, 6, 7, 8, 9);
        Assert.False(game.checkPanel());
        SetBoard(2, 1, 0, 4, 5, 6, 7, 8, 9);
        Assert.False(game.checkPanel());
    }

    // The fewest slides of the gap that lead from the solved layout to the board.
    static int Slides(int[] board)
    {
        // seen maps each layout, joined as text such as 1,2,0,4,5,6,7,8,9, to its distance from
        // Solved. Breadth-first order makes the first distance recorded the least.
        Dictionary<string, int> seen = new Dictionary<string, int> { [string.Join(",", Solved)] = 0 };
        Queue<int[]> queue = new Queue<int[]>();
        queue.Enqueue(Solved);
        while (queue.Count > 0)
        {
            int[] b = queue.Dequeue();
            int gap = Array.IndexOf(b, 0);
            // The gap moves up or down a row by 3, and left or right by 1 only while it stays in
            // its row. From gap 2, 2 % 3 is 2, so the right move becomes -1 and is skipped,
            // leaving 5 and 1.
            foreach (int to in new[] { gap - 3, gap + 3, gap % 3 > 0 ? gap - 1 : -1, gap % 3 < 2 ? gap + 1 : -1 })
            {
                if (to < 0 || to > 8)
                {
                    continue;
                }
                int[] next = (int[])b.Clone();
                next[gap] = b[to];
                next[to] = 0;
                string key = string.Join(",", next);
                if (!seen.ContainsKey(key))
                {
                    seen[key] = seen[string.Join(",", b)] + 1;
                    queue.Enqueue(next);
                }
            }
        }
        // The dictionary holds only layouts reachable from Solved, so a board outside them throws
        // KeyNotFoundException here.
        return seen[string.Join(",", board)];
    }

    /// <summary>
    /// Each row gives a cleared count, the fewest slides from Solved expected after InitRandPanels,
    /// and the clock it sets. 3 cleared gives 4 slides and 500, 55 gives 5 and 400, and 60 gives 1
    /// and 100.
    /// </summary>
    [Theory]
    [InlineData(3, 4, 500)]
    [InlineData(55, 5, 400)]
    [InlineData(60, 1, 100)]
    public void TheScrambleSlidesTheGapAsOftenAsTheClearedCountSays(int cleared, int slides, int time)
    {
        scene_main game = Game();
        scene_main.iClearedCount = cleared;
        game.InitRandPanels();
        Assert.Equal(time, scene_main.iClearTime);
        Assert.Equal(slides, Slides(Board()));
    }

    static List<int> Batch(scene_main game, int cleared)
    {
        // The static count is set before makePanelsArray builds a fresh g_PanelArray, which is
        // then read back by index.
        scene_main.iClearedCount = cleared;
        game.makePanelsArray();
        List<int> ids = new List<int>();
        for (int i = 0; i < scene_main.g_PanelArray.length; i++)
        {
            ids.Add(Convert.ToInt32(scene_main.g_PanelArray[i]));
        }
        return ids;
    }

    [Fact]
    public void BeforeTheFirstClearEveryPictureIsNormalAndNoneRepeatsInABatch()
    {
        scene_main game = Game();
        // The batch is random, so twenty runs repeat the checks. With no clear the ids stay within
        // 1 to 80, with one clear within 1 to 100, and each time all 30 differ.
        for (int run = 0; run < 20; run++)
        {
            List<int> first = Batch(game, 0);
            Assert.Equal(30, first.Distinct().Count());
            Assert.All(first, id => Assert.InRange(id, 1, 80));
            List<int> later = Batch(game, 1);
            Assert.Equal(30, later.Distinct().Count());
            Assert.All(later, id => Assert.InRange(id, 1, 100));
        }
    }

    [Fact]
    public void PictureNamesArePaddedAndANewBatchComesWhenOneIsUsedUp()
    {
        scene_main game = Game();
        // A batch of two, 7 and 100, shows the padding to three digits. The third call finds the
        // batch used up, builds a fresh one of 30, returns its first entry and leaves nextPanel at
        // 1.
        scene_main.g_PanelArray.clear();
        scene_main.g_PanelArray.Add(7);
        scene_main.g_PanelArray.Add(100);
        game.nextPanel = 0;
        Assert.Equal("007", game.getNextResName());
        Assert.Equal("100", game.getNextResName());
        string next = game.getNextResName();
        Assert.Equal(30, scene_main.g_PanelArray.length);
        Assert.Equal(1, game.nextPanel);
        Assert.Equal(scene_main.g_PanelArray[0].ToString().PadLeft(3, '0'), next);
    }

    [Fact]
    public void GalleryRowsAndColumnsStartAnewAtEachSeries()
    {
        Engine.Load("scene_gallery");
        scene_gallery gallery = Script<scene_gallery>();
        // Picture 14, the last of the first series, sits at 48, 336. Picture 15 opens the second
        // series at column 0 and y 240, 96 less. Pictures 81 and 100 also begin series, at -912
        // and -1248.
        Assert.Equal(48, gallery.getPosX(14, 13));
        Assert.Equal(336, gallery.getPosY(14, 13));
        Assert.Equal(0, gallery.getPosX(15, 14));
        Assert.Equal(240, gallery.getPosY(15, 14));
        Assert.Equal(0, gallery.getPosX(81, 80));
        Assert.Equal(-912, gallery.getPosY(81, 80));
        Assert.Equal(0, gallery.getPosX(100, 99));
        Assert.Equal(-1248, gallery.getPosY(100, 99));
    }

    [Fact]
    public void SeriesCountsAndRatesFollowTheScroll()
    {
        // Picture 1 falls in series 1, pictures 15 and 16 in series 2 (15 to 35), and 100 is the
        // single picture of series 9. The series counts add up to 100, so four saved pictures give
        // 4%.
        SaveFlags(1, 15, 16, 100);
        Engine.Load("scene_gallery");
        scene_gallery gallery = Script<scene_gallery>();
        Assert.Equal(new[] { 14, 21, 14, 6, 18, 7, 15, 4, 1, 0 }, gallery.CompleteCountArray);
        Assert.Equal(new[] { 1, 2, 0, 0, 0, 0, 0, 0, 1, 0 }, gallery.CleardCountArray);
        Assert.Equal("4%", Text("txAllPer"));

        // Five presses at 300, 350 move the view into series 2, where 2 of 21 is 9.5 percent,
        // shown as 9%. One press at 300, 300 moves back to series 1.
        for (int i = 0; i < 5; i++)
        {
            Click(300, 350);
        }
        Assert.Equal("01-02", Text("txSeries"));
        Assert.Equal("2/21", Text("txCnt"));
        Assert.Equal("9%", Text("txPer"));
        Click(300, 300);
        Assert.Equal("01-01", Text("txSeries"));

        // Forty more presses leave Y_Index at 36 and the view on series 9, whose only picture is
        // saved, hence 100%.
        for (int i = 0; i < 40; i++)
        {
            Click(300, 350);
        }
        Assert.Equal(36, gallery.Y_Index);
        Assert.Equal("01-09", Text("txSeries"));
        Assert.Equal("100%", Text("txPer"));
        Assert.Equal(500, GameObject.Find("coMark").transform.position.z);
    }
}
