// One short test a job of the runner, driven through the example's scene as the host drives it.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test builds its own Scene, whose constructor clears the static loop, input and prefs. For
/// that reason the tests must not run in parallel, which the assembly attribute prevents.
/// </summary>
public class PlayerTests
{
    private readonly Scene scene = new Scene();

    private MoneyHoneyPlayer Player
    {
        get { return this.scene.player; }
    }

    // Starts the run and brings the cash to a value through one gate, as a player would.
    private void Run(int cash)
    {
        this.scene.Tap();
        if (cash != 0)
        {
            this.scene.Gate("start", cash > 0 ? type_operation.add : type_operation.decrease, System.Math.Abs(cash));
            this.scene.Trigger("OnTriggerEnter", "start");
        }
    }

    [Fact]
    public void SceneLoadLeavesTheRunnerStanding()
    {
        ParticleSystem[] effects = { this.Player.cashParticleWin, this.Player.cashParticleLoose, this.Player.DressChangeParticle, this.Player.waterfx, this.Player.mudfx };
        Assert.Equal(0f, this.scene.spline.followSpeed);
        Assert.Equal(0f, this.Player.gaugeImg.fillAmount);
        Assert.DoesNotContain(effects, e => e.isPlaying);
        Assert.True(this.Player.CamFollow.activeSelf);
        Assert.False(this.Player.finishCam.activeSelf || this.Player.finishGirl.activeSelf);
        Assert.Same(this.Player, MoneyHoneyPlayer.instance);
        Assert.Same(this.scene.ui, UiManager.instance);
        // Gate has already stepped the frame in which the new gate's Start ran, so its active flag
        // is checked in that started state.
        Assert.True(this.scene.Gate("g", type_operation.add, 1).active);
    }

    [Fact]
    public void TapStartsTheRunOnce()
    {
        this.scene.Tap();
        Assert.Equal(8f, this.scene.spline.followSpeed);
        Assert.True(this.Player.PlayerAnim[0].GetBool("walk"));
        Assert.Equal("流浪汉", this.Player.statusText.text);
        Assert.Equal(Color.red, this.Player.statusText.color);
        Assert.Equal(0.01f, this.Player.gaugeImg.fillAmount);
        Assert.False(this.Player.taptostart.activeSelf);
        this.scene.Trigger("OnTriggerEnter", "Cash");
        // The second tap does nothing, because the first tap hid taptostart, so the cash stays at
        // the 1 from the pickup.
        this.scene.Tap();
        Assert.Equal(1, this.Player.levelCash);
    }

    [Fact]
    public void MovedTouchSteersWithinTheLane()
    {
        this.scene.Tap();
        this.scene.Touch(TouchPhase.Moved, 10f);
        // One Moved frame with dx 10 moves the offset by about 0.873, and a Stationary frame with
        // the same dx leaves it unchanged. Twenty more moves would pass 8, but the offset stays at
        // 8. After Finish, a move back leaves it at 8 as well.
        Assert.Equal(0.873f, this.scene.spline.motion.offset.x, 3);
        this.scene.Touch(TouchPhase.Stationary, 10f);
        Assert.Equal(0.873f, this.scene.spline.motion.offset.x, 3);
        for (int i = 0; i < 20; i++)
        {
            this.scene.Touch(TouchPhase.Moved, 10f);
        }
        Assert.Equal(8f, this.scene.spline.motion.offset.x);
        this.scene.Trigger("OnTriggerEnter", "Finish");
        this.scene.Touch(TouchPhase.Moved, -10f);
        Assert.Equal(8f, this.scene.spline.motion.offset.x);
    }

    [Fact]
    public void CashAddsOneAndFlashesTheWinEffect()
    {
        this.scene.Tap();
        this.scene.Trigger("OnTriggerEnter", "Cash");
        Assert.Equal("1$", this.Player.totalCash.text);
        Assert.True(this.Player.cashParticleWin.isPlaying);
        // 0.3 seconds is 18 frames, long enough for the win effect to stop again.
        this.scene.Wait(0.3f);
        Assert.False(this.Player.cashParticleWin.isPlaying);
    }

    /// <summary>
    /// From 250, the expected sums are: add 10 gives 260, div 3 gives 83 (integer division of 250
    /// by 3), and taxes 10 gives 225. Only decrease and div are expected to play the loss effect.
    /// </summary>
    [Theory]
    [InlineData(type_operation.add, 10, 260)]
    [InlineData(type_operation.decrease, 10, 240)]
    [InlineData(type_operation.multi, 2, 500)]
    [InlineData(type_operation.div, 3, 83)]
    [InlineData(type_operation.taxes, 10, 225)]
    [InlineData(type_operation.rdm_taxes, 10, 275)]
    [InlineData(type_operation.fls, 10, 248)]
    [InlineData(type_operation.tr, 10, 252)]
    public void GateAppliesItsOperation(type_operation type, int number, int cash)
    {
        this.Run(250);
        this.scene.Wait(0.5f);
        this.scene.Gate("g", type, number);
        this.scene.Trigger("OnTriggerEnter", "g");
        Assert.Equal(cash, this.Player.levelCash);
        Assert.Equal(type == type_operation.decrease || type == type_operation.div, this.Player.cashParticleLoose.isPlaying);
    }

    [Fact]
    public void GateCountsOnceAndDisarmsItsOtherSide()
    {
        this.Run(10);
        this.scene.Gate("left", type_operation.add, 5);
        this.scene.Gate("right", type_operation.multi, 2, "left");
        this.scene.Trigger("OnTriggerEnter", "left");
        this.scene.Trigger("OnTriggerEnter", "left");
        this.scene.Trigger("OnTriggerEnter", "right");
        // 10 + 5 from the first crossing of left gives 15; the second crossing of left adds
        // nothing, and right, its disarmed partner, does not double the cash.
        Assert.Equal(15, this.Player.levelCash);
    }

    [Theory]
    [InlineData(type_operation.decrease, 1, true)]
    [InlineData(type_operation.div, 2, true)]
    [InlineData(type_operation.taxes, 100, false)]
    [InlineData(type_operation.fls, 0, false)]
    public void GateToZeroShowsTheFailScreen(type_operation type, int number, bool stops)
    {
        this.Run(1);
        this.scene.Gate("g", type, number);
        this.scene.Trigger("OnTriggerEnter", "g");
        Assert.True(this.scene.ui.failScreen.activeSelf);
        Assert.Equal(stops ? 0f : 8f, this.scene.spline.followSpeed);
    }

    [Theory]
    [InlineData("astronaut", 0, 450)]
    [InlineData("ceo", 1, 650)]
    [InlineData("footballer", 2, 750)]
    [InlineData("judge", 3, 650)]
    [InlineData("nba", 4, 660)]
    [InlineData("president", 5, 1080)]
    [InlineData("rapper", 6, 450)]
    [InlineData("swat", 7, 480)]
    [InlineData("thief", 8, 430)]
    public void CareerShowsItsFigureAndAddsItsSum(string tag, int index, int sum)
    {
        this.Run(1);
        this.scene.Trigger("OnTriggerEnter", tag);
        // Exactly one of the nine figures should show, the one at the career's index, and the cash
        // should rise by that career's sum on top of the starting 1.
        Assert.Equal(new[] { index }, Enumerable.Range(0, 9).Where(i => this.Player.otherPlayers[i].activeSelf));
        Assert.Equal(1 + sum, this.Player.levelCash);
    }

    /// <summary>
    /// Columns: starting cash, expected status text, gauge colour, gauge fill, number of shown
    /// CareerMoney objects, and the stored ChangeDress pref (-1 means unset). Negative cash comes
    /// from a decrease gate.
    /// </summary>
    [Theory]
    [InlineData(-2, "流浪汉", "red", 0.03f, 0, 0)]
    [InlineData(50, "流浪汉", "red", 0.01f, 0, -1)]
    [InlineData(200, "贫穷", "cyan", 0.4f, 8, -1)]
    [InlineData(450, "贫穷", "cyan", 0.9f, 21, -1)]
    [InlineData(500, "小康", "cyan", 1f, 31, -1)]
    [InlineData(600, "小康", "cyan", 1f, 31, -1)]
    [InlineData(800, "富裕", "cyan", 1f, 41, 0)]
    [InlineData(1000, "富裕", "black", 1f, 51, 0)]
    [InlineData(1001, "富裕", "cyan", 1f, 61, 0)]
    public void WealthBandSetsStatusGaugeAndProps(int cash, string status, string gauge, float fill, int shown, int changeDress)
    {
        this.Run(cash);
        Assert.Equal(status, this.Player.statusText.text);
        Assert.Equal(status == "流浪汉" ? Color.red : Color.cyan, this.Player.statusText.color);
        Assert.Equal(gauge == "red" ? Color.red : gauge == "black" ? Color.black : Color.cyan, this.Player.gaugeImg.color);
        Assert.Equal(fill, this.Player.gaugeImg.fillAmount, 3);
        Assert.Equal(shown, this.Player.CareerMoney.Count(o => o.activeSelf));
        Assert.Equal(changeDress, PlayerPrefs.GetInt("ChangeDress", -1));
    }

    [Fact]
    public void WealthBandAbove450ShowsFootballP1Again()
    {
        // 300 + 200 = 500 crosses the 450 mark named in the test, which swaps FootballP0 for
        // FootballP1.
        this.Run(300);
        Assert.False(this.Player.FootballP[1].activeSelf);
        this.scene.Gate("more", type_operation.add, 200);
        this.scene.Trigger("OnTriggerEnter", "more");
        Assert.True(this.Player.FootballP[1].activeSelf);
        Assert.False(this.Player.FootballP[0].activeSelf);
    }

    [Fact]
    public void OutfitShowsOneOfItsGroupAndADressHidesBottomsAndTops()
    {
        // These run without a tap. The first four pickups leave pieces 1, 25 and 32 shown, and
        // dress2 then leaves only 32 and 34.
        foreach (string tag in new[] { "bottom1", "bottom2", "top3", "shoes4" })
        {
            this.scene.Trigger("OnTriggerEnter", tag);
        }
        Assert.Equal(new[] { 1, 25, 32 }, Enumerable.Range(0, 37).Where(i => this.Player.Dresses[i].activeSelf));
        this.scene.Trigger("OnTriggerEnter", "dress2");
        Assert.Equal(new[] { 32, 34 }, Enumerable.Range(0, 37).Where(i => this.Player.Dresses[i].activeSelf));
    }

    [Fact]
    public void ObstacleHidesFiguresAndMoneyButKeepsTheCash()
    {
        this.Run(1);
        this.scene.Trigger("OnTriggerEnter", "thief");
        this.scene.Trigger("OnTriggerEnter", "obstacle");
        Assert.DoesNotContain(this.Player.otherPlayers, o => o.activeSelf);
        Assert.False(this.Player.MoneyParent.activeSelf);
        // 1 + 430 from the thief career gives 431, which the obstacle leaves unchanged even though
        // it hides the figures and the money.
        Assert.Equal(431, this.Player.levelCash);
    }

    [Fact]
    public void JumpDivesAndHidesTheGaugeAndStatus()
    {
        this.scene.Trigger("OnTriggerEnter", "jump");
        Assert.True(this.Player.PlayerAnim[0].GetBool("dive"));
        Assert.False(this.Player.gaugeImg.transform.parent.gameObject.activeSelf);
        Assert.False(this.Player.statusText.gameObject.activeSelf);
    }

    [Fact]
    public void MudPlaysWhileInsideAndStopsOnLeaving()
    {
        // Stay starts the mud effect and Exit stops it, each through one trigger call and one
        // frame.
        this.scene.Trigger("OnTriggerStay", "mud");
        Assert.True(this.Player.mudfx.isPlaying);
        this.scene.Trigger("OnTriggerExit", "mud");
        Assert.False(this.Player.mudfx.isPlaying);
    }

    [Fact]
    public void FinishSwapsCamerasThenStopsAndShowsLevelComplete()
    {
        this.scene.Tap();
        this.scene.Trigger("OnTriggerEnter", "Finish");
        // A career met after Finish leaves the status text at its starting band.
        this.scene.Trigger("OnTriggerEnter", "president");
        Assert.Equal("流浪汉", this.Player.statusText.text);
        // After the first 30 frames the finish view shows and the runner is still moving. The next
        // 30 frames stop it and show the level-complete screen.
        this.scene.Wait(0.5f);
        Assert.True(this.Player.waterfx.isPlaying && this.Player.finishCam.activeSelf && this.Player.finishGirl.activeSelf);
        Assert.False(this.Player.CamFollow.activeSelf);
        Assert.Equal(8f, this.scene.spline.followSpeed);
        Assert.False(this.scene.ui.levelCompleteScreen.activeSelf);
        this.scene.Wait(0.5f);
        Assert.Equal(0f, this.scene.spline.followSpeed);
        Assert.True(this.scene.ui.levelCompleteScreen.activeSelf);
    }

    [Fact]
    public void MouseDragKeepsTheObjectUnderTheCursorAtItsDepth()
    {
        this.scene.Mouse(300f, 200f);
        // Projecting the dragged object back through the camera should land on the cursor pixel,
        // at depth 5 in front of it.
        Vector3 screen = Camera.main.WorldToScreenPoint(this.scene.drag.transform.position);
        Assert.Equal(5f, this.scene.drag.transform.position.z);
        Assert.Equal(300f, screen.x, 3);
        Assert.Equal(200f, screen.y, 3);
    }
}
