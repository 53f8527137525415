/*
 * Plays stages through scripted Host runs and checks the logged timer digits, positions, sounds,
 * saved entries and modal states. Scripts are assembled from Host.OpenAll, Host.Enter, Host.Clear
 * and Host.Climb, plus the local pieces: Wear puts on a costume, and the Area strings walk the
 * stage select up to an area. Time logs the three timer digits, and Times reads them back. Options
 * given after the script, such as --ad-fail, change how a run behaves. Most checks pick a line by
 * name with Shows and compare its active flag, pos, sprite, image, velocity or alpha.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests {
	/// <summary>Jobs 3 to 11 (a stage from its start to its result) and the rules they rest on.</summary>
	public class StageTests {
		/// <summary>
		/// The digits are logged as tens, ones, then tenths. Times reads each group of three in
		/// exactly this order, so reordering these shows breaks every time check.
		/// </summary>
		const string Time = "show TimerNum1\nshow TimerNum0\nshow TimerNum2\n";
		/// <summary>
		/// Each string walks from the stage select by entering one floor and waiting a second.
		/// Area2 enters Floor1, so the floor index is one less than the area, and AreaEX enters
		/// Floor6.
		/// </summary>
		const string Area2 = "enter Floor1\nwait 1\n", Area3 = "enter Floor2\nwait 1\n", Area4 = "enter Floor3\nwait 1\n", Area5 = "enter Floor4\nwait 1\n",
			Area6 = "enter Floor5\nwait 1\n", AreaEX = "enter Floor6\nwait 1\n";

		/// <summary>Every stage opened by the save tools, then the costume put on at the costume screen.</summary>
		static string Wear(string costume){
			// The costume is clicked by its list name and worn by toggling DetailSwitch, as in the
			// costume screen test.
			return Host.OpenAll + "load Costume\nclick " + costume + "\ntoggle DetailSwitch\n";
		}

		/// <summary>The timer as its digits read (tens, ones, tenths) at each Time.</summary>
		static string[] Times(Host h){
			// Field 4 of a timer show line is its image field, which starts with the nine
			// characters image=num. A line ending image=num7 therefore gives 7.
			string[] d = h.Lines.Where(l => l.StartsWith("show TimerNum")).Select(l => l.Split(' ')[4].Substring(9)).ToArray();
			// Digits are grouped by threes in logged order: 9, 9, 9 gives 99.9, and 9, 7, 8 gives
			// 97.8. Integer division drops a trailing incomplete group.
			return Enumerable.Range(0, d.Length / 3).Select(i => d[3 * i] + d[3 * i + 1] + "." + d[3 * i + 2]).ToArray();
		}

		static string[] Shows(Host h, string name){
			// The space after the name keeps, for example, Floor from matching Floor(Clone) or
			// Floor0.
			return h.Lines.Where(l => l.StartsWith("show " + name + " ")).ToArray();
		}

		[Fact]
		public void StageStartsAfterCountdownWithCostumeNamesAndAreaMusic(){
			Host h = Host.Run(Wear("White") + Host.Enter("3-1", Area3, 0) + "show Ready\nshow Player\nshow InitialBarrier(Clone)\n" + Time
				+ "wait 0.6\nshow GameStart\nwait 0.5\nshow GameStart\nshow Player\nshow StageName\nshow AreaName\nwait 2\n" + Time);
			string[] player = Shows(h, "Player"), banner = Shows(h, "GameStart");
			Assert.Contains("active=True", h.Show("Ready"));
			Assert.Contains("sprite=bunnyStand5", player[0]);
			// Before the start the player waits kinematic, with the stand sprite. After the start
			// it must roll non-kinematic, with the ball sprite.
			Assert.EndsWith("kinematic=True", player[0]);
			Assert.Contains("active=True", h.Show("InitialBarrier(Clone)"));
			Assert.Contains("active=True", banner[0]);
			// Voice3 must come between the banner's two shows, while the banner is up.
			Assert.True(h.Index(banner[0]) < h.Index("play Voice3") && h.Index("play Voice3") < h.Index(banner[1]));
			Assert.Contains("active=False", banner[1]);
			Assert.Contains("sprite=bunnyBall5", player[1]);
			Assert.EndsWith("kinematic=False", player[1]);
			Assert.EndsWith("text=\"STAGE3-1\"", h.Show("StageName"));
			Assert.EndsWith("text=\"AREA3\"", h.Show("AreaName"));
			Assert.Contains("play BGM2", h.Lines);
			Assert.DoesNotContain("play BGM1", h.Lines);
			// Over 3.1 s of waits the timer must fall only 2.1, from 99.9 to 97.8.
			Assert.Equal(new[] { "99.9", "97.8" }, Times(h));
		}

		[Fact]
		public void LinesDrawBounceFadeAndMarkTapsAndWalls(){
			Host h = Host.Run(Host.Enter("1-1") + "down TouchManager 320 284\nshow EffectTap(Clone)\nup TouchManager 480 284\nshow Line(Clone)\n"
				+ "down TouchManager 100 400\nup TouchManager 540 400\nshow Line(Clone)\nshow EffectJump(Clone)\nwait 0.6\n"
				+ "move Player -13 -20\ntouch Player Line(Clone)\nshow Player\nwait 0.6\nshow EffectJump(Clone)\nhit Player WallLeft\nshow EffectNot(Clone)\n");
			string[] lines = Shows(h, "Line(Clone)"), jumps = Shows(h, "EffectJump(Clone)");
			Assert.Contains("pos=0,-40", h.Show("EffectTap(Clone)"));
			Assert.Contains("pos=11.27,-40", lines[0]);
			Assert.Contains("pos=-13.49,-23.66", lines[1]);
			// Each jump effect must sit where a drawn line sits: the first at the first line, the
			// second at the second.
			Assert.Contains("pos=11.27,-40", jumps[0]);
			// Touching a line must send the bunny up at 500.
			Assert.Contains("velocity=(0.0, 500.0)", h.Show("Player"));
			Assert.Contains("pos=-13.49,-23.66", jumps[1]);
			Assert.Contains("pos=-23,-20", h.Show("EffectNot(Clone)"));
			// Two strokes are drawn, and SE0 must play exactly twice.
			Assert.Equal(2, h.Lines.Count(l => l == "play SE0"));
		}

		[Fact]
		public void AngelSafetyLineStaysSeventyBelowTheCamera(){
			Host h = Host.Run(Wear("Yellow") + Host.Enter("1-2") + "show InitialLine(Clone)\nmove Player 0 100\nwait 1\nshow MainCamera\nshow InitialLine(Clone)\n");
			// The angel line starts 70 below, at -70. After the camera rises to 160, it must be at
			// 160 − 70 = 90.
			Assert.Contains("pos=0,-70", Shows(h, "InitialLine(Clone)")[0]);
			Assert.Contains("pos=0,160", h.Show("MainCamera"));
			Assert.Contains("pos=0,90", h.Show("InitialLine(Clone)"));
		}

		[Fact]
		public void SpeedUpAreaLiftsTheBunnyAFloorAndTheTowerFollows(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("1-2") + "show Floor(Clone)\nshow Obstacles0(Clone)\nshow RightVerticalLiner\n"
				+ "move Player 0 20\ntouch Player SpeedUpArea\nleave Player SpeedUpArea\nshow Upfloor(Clone)\nshow FloorEffect(Clone)\nwait 1.1\n"
				+ "show Player\nshow Floor\nshow MainCamera\nshow BackGroundAnimation\nshow Obstacles1(Clone)\n" + Host.Climb(1, 6)
				+ "show Floor\nshow MainCamera\nshow Floor(Clone)\ntouch DestroyArea BlockNormal\nshow EffectNormal(Clone)\n");
			string[] floors = Shows(h, "Floor"), cameras = Shows(h, "MainCamera");
			Assert.Contains("pos=0,200", Shows(h, "Floor(Clone)")[0]);
			Assert.Contains("pos=0,284", h.Show("Obstacles0(Clone)"));
			Assert.Contains("sprite=liner0", h.Show("RightVerticalLiner"));
			// SE9 then Voice6 must be the first two lines after the RightVerticalLiner show. Only
			// the move and the SpeedUpArea touch come between.
			Assert.Equal(new[] { "play SE9", "play Voice6" }, h.Lines.SkipWhile(l => !l.StartsWith("show RightVerticalLiner")).Skip(1).Take(2));
			Assert.Contains("pos=0,16", h.Show("Upfloor(Clone)"));
			Assert.Contains("pos=-35,202", h.Show("FloorEffect(Clone)"));
			Assert.Contains("pos=0,150", h.Show("Player"));
			Assert.Contains("image=floor1", floors[0]);
			// The camera goes from 160 at floor 1 to 960 at floor 6, which is 160 a floor.
			// Obstacle layers 0 and 1 sit 200 apart, at 284 and 484.
			Assert.Contains("pos=0,160", cameras[0]);
			Assert.Contains("pos=0,160", h.Show("BackGroundAnimation"));
			Assert.Contains("pos=0,484", h.Show("Obstacles1(Clone)"));
			Assert.Contains("image=floor6", floors[1]);
			Assert.Contains("pos=0,960", cameras[1]);
			Assert.Contains("pos=0,600", h.Show("Floor(Clone)"));
			Assert.Contains("pos=0,857", h.Show("EffectNormal(Clone)"));
		}

		[Fact]
		public void BlocksLandWearDownBreakAndExplode(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("2-1", Area2) + "hit Player Obstacles0(Clone)/Line4/BlockNormal\nshow Player\nshow EffectNormal(Clone)\nwait 0.6\nshow EffectNormal(Clone)\n"
				+ "hit Player BlockLimit3\nshow BlockLimit3\nhit Player BlockLimit3\nshow BlockLimit3\nhit Player BlockLimit3\nshow BlockLimit3\nshow EffectLimit(Clone)\n"
				+ "hit Player BlockBomb\nwait 0.5\nshow Obstacles0(Clone)/Line1/BlockNormal\nshow Obstacles0(Clone)/Line0/BlockNormal\nshow BlockLimit2\n"
				+ "move Player 0 500\nwait 0.1\nhit Player BlockHorizontalBomb\nwait 0.3\nmove Player 36 680\nhit Player BlockNot\nshow Player\n");
			// The bombs' rows run past the one-block line of their layouts (the host fails a run that logs an error).
			string[] limit = Shows(h, "BlockLimit3");
			// A landing on a normal block must set the bunny falling at 50.
			Assert.Contains("velocity=(0.0, -50.0)", Shows(h, "Player")[0]);
			Assert.Contains("active=True pos=36,257", Shows(h, "EffectNormal(Clone)")[0]);
			Assert.Contains("active=False", Shows(h, "EffectNormal(Clone)")[1]);
			// Each hit on BlockLimit3 lowers its sprite, first to limit2 and then to limit1, and
			// the third hit breaks the block.
			Assert.Contains("active=True pos=18,266 sprite=limit2", limit[0]);
			Assert.Contains("active=True pos=18,266 sprite=limit1", limit[1]);
			Assert.Contains("active=False", limit[2]);
			Assert.Contains("pos=18,266", h.Show("EffectLimit(Clone)"));
			// Voice3 is heard at the start, so this must be every SE after it, in this exact
			// order.
			Assert.Equal(new[] { "play SE5", "play SE15", "play SE16", "play SE7", "play SE1", "play SE1", "play SE8" }, h.Lines.SkipWhile(l => l != "play Voice3").Where(l => l.StartsWith("play SE")));
			// The bomb must break the normal block at -18,284 but not the one at -36,284.
			Assert.Contains("active=False pos=-18,284", Shows(h, "BlockNormal")[0]);
			Assert.Contains("active=True pos=-36,284", Shows(h, "BlockNormal")[1]);
			Assert.Contains("active=True", h.Show("BlockLimit2"));
			Assert.Contains("velocity=(-5.0, -50.0)", h.Show("Player"));
		}

		[Fact]
		public void TimeBlocksTakeAndGiveTenSeconds(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("4-1", Area4) + Time + "hit Player BlockDeductTime\n" + Time + "hit Player BlockIncrementTime\n" + Time);
			Host late = Host.Run(Host.OpenAll + Host.Enter("4-1", Area4, 93) + "hit Player BlockDeductTime\nwait 1\nshow TimerNum0\nshow GameOverModal\n");
			// The deduct block takes 10 from 96.9. The increment block gives it back, and with 0.1
			// s of running in between, 86.9 + 10 − 0.1 shows as 96.8.
			Assert.Equal(new[] { "96.9", "86.9", "96.8" }, Times(h));
			// Ten seconds off the last seven end the time.
			Assert.Contains("image=num0", late.Show("TimerNum0"));
			Assert.Contains("active=True", late.Show("GameOverModal"));
		}

		[Fact]
		public void GameOverOnTheGroundStopsTheRunAndShowsTheModal(){
			Host h = Host.Run(Host.Enter("1-1") + Time + "hit Player Ground\nshow GameOver(Clone)\nshow GameOverModal\nwait 0.7\nshow GameOverModal\n"
				+ "wait 0.5\nshow GameOver\nwait 0.5\nshow GameOver\n" + Time);
			string[] modal = Shows(h, "GameOverModal"), blink = Shows(h, "GameOver");
			// Voice0 comes first, then the still-hidden modal, then BGM3, so the modal opens only
			// after the 0.7 s wait.
			Assert.True(h.Index("play Voice0") < h.Index(modal[0]) && h.Index(modal[0]) < h.Index("play BGM3"));
			Assert.Contains("active=True", h.Show("GameOver(Clone)"));
			Assert.Contains("active=False", modal[0]);
			Assert.Contains("active=True", modal[1]);
			// The GameOver text blinks, at alpha 0 and then alpha 1 half a second later.
			Assert.EndsWith("0.000)", blink[0]);
			Assert.EndsWith("1.000)", blink[1]);
			// The time shown at game over must be unchanged after the later waits, so the timer
			// stopped.
			Assert.Equal(Times(h)[0], Times(h)[1]);
		}

		[Fact]
		public void ContinueAfterTheAdReplaysTheStageFromTheSameFloor(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("1-2") + Host.Climb(0, 2) + "move Player 0 200\nwait 1\n" + Time
				+ "click ContinueButton\nshow ContinueModal\nshow ContinueText\nclick ContinueBack\nshow GameOverModal\nclick ContinueButton\nclick Continue\nwait 0.1\n"
				+ "show Floor\nshow Player\nshow MainCamera\n" + Time + "wait 2\nshow Player\n");
			Assert.Contains("active=True", h.Show("ContinueModal"));
			Assert.EndsWith("text=\"Watch an ad to continue from this floor with at least 30 seconds.\"", h.Show("ContinueText"));
			// ContinueBack plays SE11 and returns to the active game over modal. Continue reloads
			// the stage only after the ad closes.
			Assert.True(h.Index("play SE11") < h.Index(h.Show("GameOverModal")) && h.Show("GameOverModal").Contains("active=True"));
			Assert.True(h.Index("ad interstitial closed") < h.Lines.LastIndexOf("scene Stage1-2"));
			Assert.Contains("image=floor2", h.Show("Floor"));
			// Back on floor 2, the camera is at 320, 160 a floor as in the speed-up test, with the
			// bunny at 315.
			Assert.Contains("pos=0,315", Shows(h, "Player")[0]);
			Assert.Contains("pos=0,320", h.Show("MainCamera"));
			// The time left at game over must carry over the continue unchanged.
			Assert.Equal(Times(h)[0], Times(h)[1]);
			// After the final 2 s wait, the bunny must no longer be kinematic.
			Assert.EndsWith("kinematic=False", h.Show("Player"));
		}

		[Fact]
		public void StageClearShowsPointsStarsCostumesAndOpensTheNextStage(){
			Host h = Host.Run(Host.Clear("1-1") + "show TimeScore\nshow BestTimeScore\nshow Stars\nshow Costume1\nshow StageNum\nshow Next\nprefs\n"
				+ "click StageOpen\nshow Next\nclick Next\nwait 1\n");
			// 871 points show as 871pt and are saved as Stage1-1=87.1, so the saved value is the
			// points divided by ten. The best score test's saved 60 shows as 600pt by the same
			// rule.
			Assert.Contains("event _Clear_Stage1-1 point=871 type=0", h.Lines);
			Assert.Equal(3, h.Lines.Count(l => l == "play SE20"));
			Assert.EndsWith("text=\"871pt\"", h.Show("TimeScore"));
			Assert.EndsWith("text=\"871pt\"", h.Show("BestTimeScore"));
			Assert.Contains("image=star2", h.Show("Stars"));
			Assert.EndsWith("0.400)", h.Show("Costume1"));
			Assert.EndsWith("text=\"1-2\"", h.Show("StageNum"));
			Assert.Subset(h.Lines.ToHashSet(), new[] { "pref Stage1-1=87.1", "pref ClearCostumeStage1-1=1,0,0,0,0,0,0", "pref LastClearedStage=1" }.ToHashSet());
			// Next stays hidden until StageOpen, is active after it, and clicking it loads 1-2.
			Assert.Contains("active=False", Shows(h, "Next")[0]);
			Assert.Contains("active=True", Shows(h, "Next")[1]);
			Assert.Equal("scene Stage1-2", h.Lines.Last(l => l.StartsWith("scene")));
		}

		[Fact]
		public void ShareSendsStageScoreAndCostumeWithAScreenshot(){
			Host h = Host.Run(Host.Clear("1-1") + "click Share\nclick ResultModal/StageSelect\nwait 1\n");
			string share = h.Lines.Single(l => l.StartsWith("share "));
			// In C#, "\\n" is a backslash followed by n. The logged share line must hold those two
			// characters between its parts, not line breaks.
			Assert.StartsWith("share text=STAGE1-1\\nSCORE871pt\\nNormal\\n#", share);
			// url= is left empty, and the image is image.png in the Host's data folder.
			Assert.EndsWith(" url= image=" + Path.Combine(h.Data, "image.png"), share);
			Assert.Equal("scene StageSelect", h.Lines.Last(l => l.StartsWith("scene")));
		}

		[Fact]
		public void PauseFreezesTheTimerUntilReturnAndFocusLossPauses(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("1-2") + "click Stop\nshow Modal\nshow Stop\n" + Time + "wait 2\n" + Time + "click Return\nshow Modal\nshow Stop\nwait 1\n" + Time
				+ "focus off\nwait 1\nfocus on\nshow Modal\n" + Time + "wait 1\n" + Time);
			// Time is logged after Stop, after 2 s paused, after Return and 1 s, after focus
			// returns, and after 1 s more. The first two and the last two must match, so the timer
			// stops both for the pause and for the focus loss, and the focus loss also opens the
			// modal.
			string[] modal = Shows(h, "Modal"), stop = Shows(h, "Stop"), times = Times(h);
			Assert.Contains("active=True", modal[0]);
			Assert.Contains("active=False", stop[0]);
			Assert.Equal(times[0], times[1]);
			Assert.Contains("active=False", modal[1]);
			Assert.Contains("active=True", stop[1]);
			Assert.NotEqual(times[1], times[2]);
			Assert.Contains("active=True", modal[2]);
			Assert.Equal(times[3], times[4]);
		}

		[Fact]
		public void TutorialOpensOnlyOnAFreshStage1_1(){
			Host h = Host.Run("load StageSelect\ndown Select1-1 0 0\nup Select1-1 0 0\nclick EnterStage\nwait 1.1\nshow TutorialTitle\nshow TutorialPageNum\nshow TutorialLeft\nshow Ready\nshow TimerNum0\n"
				+ "wait 3\nshow Player\nclick TutorialRight\nclick TutorialRight\nclick TutorialRight\nshow TutorialPageNum\nshow TutorialRight\nclick TutorialLeft\nshow TutorialPageNum\n"
				+ "click TutorialClose\nshow Tutorial\nshow Ready\nwait 4\nmove Player 0 -100\nwait 1\nclick ContinueButton\nclick Continue\nwait 0.1\nshow Tutorial\nwait 2\nshow Player\n");
			string[] pages = Shows(h, "TutorialPageNum"), tutorial = Shows(h, "Tutorial"), ready = Shows(h, "Ready"), player = Shows(h, "Player");
			Assert.EndsWith("text=\"Draw lines\"", h.Show("TutorialTitle"));
			// Split('"')[1] is the text between the quotes. Three right clicks go from 1/4 to 4/4,
			// and one left click goes back to 3/4.
			Assert.Equal(new[] { "1/4", "4/4", "3/4" }, pages.Select(l => l.Split('"')[1]));
			// The left arrow at page 1, the right arrow at page 4, and the timer while the
			// tutorial is up must all be hidden.
			Assert.True(h.Hidden("TutorialLeft") && h.Hidden("TutorialRight") && h.Hidden("TimerNum0"));
			Assert.Contains("active=False", ready[0]);
			Assert.EndsWith("kinematic=True", player[0]);
			// Four page turns must give four SE21s.
			Assert.Equal(4, h.Lines.Count(l => l == "play SE21"));
			Assert.Contains("active=False", tutorial[0]);
			Assert.Contains("active=True", ready[1]);
			// The stage scene is loaded twice, once by the entry and once by the continue, and the
			// tutorial must stay closed the second time.
			Assert.Equal(2, h.Lines.Count(l => l == "scene Stage1-1"));
			Assert.Contains("active=False", tutorial[1]);
			Assert.EndsWith("kinematic=False", player[1]);
		}

		[Fact]
		public void OnlyTheBunnysFirstSpeedUpEntryCounts(){
			Host h = Host.Run(Host.Enter("1-1") + "down TouchManager 100 500\nup TouchManager 540 500\ntouch Line(Clone) SpeedUpArea\nleave Line(Clone) SpeedUpArea\n"
				+ "move Player 0 20\ntouch Player SpeedUpArea\ntouch Player SpeedUpArea\nleave Player SpeedUpArea\ntouch Player SpeedUpArea\nwait 1.1\nshow Floor\nshow Player\n");
			// The line's touch and the bunny's repeated touches add no speed-up. There must be one
			// SE9 and one floor climbed, to 150 as in the speed-up test.
			Assert.Single(h.Lines, "play SE9");
			Assert.Contains("image=floor1", h.Show("Floor"));
			Assert.Contains("pos=0,150", h.Show("Player"));
		}

		[Fact]
		public void HarmfulBlocksAreHarmlessUnderABarrierUntilTheNextFloor(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("5-1", Area5) + "hit Player BlockBarrier\nshow Barrier(Clone)\nmove Player 0 100\nwait 0.1\nhit Player BlockDeath\nwait 1\nshow GameOverModal\n"
				+ "move Player 0 150\ntouch Player SpeedUpArea\nshow Barrier(Clone)\nwait 1.1\nhit Player BlockBounce\nshow Player\nmove Player 0 300\nwait 0.1\nhit Player BlockDeath\nwait 1\nshow GameOverModal\n");
			Assert.Contains("active=True", Shows(h, "Barrier(Clone)")[0]);
			// The death block hit under the barrier must give only SE19, and the game over modal
			// stays hidden.
			Assert.Equal(new[] { "play SE19" }, h.Lines.SkipWhile(l => !l.StartsWith("show Barrier")).TakeWhile(l => !l.StartsWith("show GameOverModal")).Where(l => l.StartsWith("play")));
			Assert.True(h.Hidden("Barrier(Clone)") && Shows(h, "GameOverModal")[0].Contains("active=False"));
			// After the barrier's last show, the next four sounds must be these, ending with
			// Voice0, which the ground test hears at game over.
			Assert.Equal(new[] { "play SE13", "play Voice5", "play SE18", "play Voice0" }, h.Lines.Skip(h.Index(h.Show("Barrier(Clone)")) + 1).Where(l => l.StartsWith("play")).Take(4));
			Assert.Contains("velocity=(0.0, -120.0)", h.Show("Player"));
			Assert.Contains("active=True", h.Show("GameOverModal"));
		}

		[Fact]
		public void ASecondBarrierFromThePoolLastsItsTenSeconds(){
			// The second barrier must still be up 9.5 s after its hit and gone after 10.5 s.
			Host h = Host.Run(Host.OpenAll + Host.Enter("5-1", Area5) + "hit Player BlockBarrier\n" + Host.Climb(0, 4) + "hit Player BlockBarrier\nwait 9.5\nshow Barrier(Clone)\nwait 1\nshow Barrier(Clone)\n");
			Assert.Contains("active=True", Shows(h, "Barrier(Clone)")[0]);
			Assert.True(h.Hidden("Barrier(Clone)"));
		}

		[Fact]
		public void FeverBreaksBlocksAndCarriesTheBunnyTwoFloors(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("1-2") + "hit Player BlockFever\nshow EffectFever(Clone)\nshow FeverParticle\nhit Player BlockNormal\nshow Player\n"
				+ Host.Climb(0, 2) + "show FeverParticle\nshow Player\nshow Floor\n");
			Assert.Equal(new[] { "play SE17", "play SE3", "play Voice1" }, h.Lines.Skip(h.Index("play Voice3") + 1).Take(3));
			Assert.Contains("active=True", Shows(h, "FeverParticle")[0]);
			Assert.Contains("velocity=(0.0, 400.0)", Shows(h, "Player")[0]);
			Assert.Contains("active=True pos=18,266", h.Show("EffectFever(Clone)"));
			// SE5, counted as block breaks in the bomb test, and Voice6, heard on the speed-up,
			// must never play during this fever run.
			Assert.DoesNotContain("play SE5", h.Lines);
			Assert.DoesNotContain("play Voice6", h.Lines);
			Assert.True(h.Hidden("FeverParticle"));
			Assert.Contains("pos=0,310", h.Show("Player"));
			Assert.Contains("image=floor2", h.Show("Floor"));
		}

		[Fact]
		public void ExtraStagesBuildTheirOwnFloors(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("EX-2", AreaEX) + "show ObstacleLayer(Clone)\nshow AreaName\nmove Player 0 300\nwait 0.1\nshow BlockIncrementTime(Clone)\nshow BlockDeath(Clone)\n"
				+ Host.Enter("EX-3", AreaEX) + "show Obstacles0(Clone)\nmove Player 0 300\nwait 0.1\nshow ObstacleLayer(Clone)\n");
			Assert.Contains("pos=0,240", Shows(h, "ObstacleLayer(Clone)")[0]);
			Assert.EndsWith("text=\"AREAEX\"", h.Show("AreaName"));
			Assert.Contains("active=True pos=-22,455", h.Show("BlockIncrementTime(Clone)"));
			Assert.Contains("active=True pos=22,455", h.Show("BlockDeath(Clone)"));
			Assert.Contains("pos=0,400", h.Show("Obstacles0(Clone)"));
			Assert.Contains("pos=0,810", h.Show("ObstacleLayer(Clone)"));
		}

		[Fact]
		public void BombBlastsReachOnlyTheirDiagonalsOrNeighbours(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("2-1", Area2) + "move Player 0 100\nwait 0.1\nhit Player BlockCrossBomb\nwait 0.6\n"
				+ "show Obstacles1(Clone)/Line3/BlockNormal\nshow Obstacles1(Clone)/Line3/BlockLimit3\nshow Obstacles1(Clone)/Line0/BlockNormal\nshow Obstacles1(Clone)/Line4/BlockNormal\n"
				+ Host.Enter("6-1", Area6) + "hit Player BlockSurroundBomb\nshow Line0/BlockNormal\nshow Line1/BlockNormal\nshow Line2/BlockNormal\nshow Line3/BlockNormal\n"
				+ "show Line1/BlockSurroundBomb\nshow Line2/BlockSurroundBomb\n");
			// The cross bomb (third row, second line) breaks the first row's block of the fourth line, not the second row's.
			Assert.Contains("active=True pos=18,466", Shows(h, "BlockNormal")[0]);
			Assert.Contains("active=True pos=18,475", h.Show("BlockLimit3"));
			Assert.Contains("active=True pos=-36,484", Shows(h, "BlockNormal")[1]);
			Assert.Contains("active=True pos=36,484", Shows(h, "BlockNormal")[2]);
			// Two surround bombs side by side (third row, second and third lines) set each other off once: both go with the
			// blocks above and below them (six breaks), and the one-block lines beside them keep their block.
			Assert.Equal(6, h.Lines.Skip(h.Index("scene Stage6-1")).Count(l => l == "play SE5"));
			Assert.Contains("active=True pos=-44,284", Shows(h, "BlockNormal")[3]);
			Assert.Contains("active=True pos=-22,284", Shows(h, "BlockNormal")[4]);
			Assert.Contains("active=True pos=0,284", Shows(h, "BlockNormal")[5]);
			Assert.Contains("active=True pos=22,284", Shows(h, "BlockNormal")[6]);
			// Fields 2 and 3 of each show line are its active flag and its position.
			Assert.Equal(new[] { "active=False pos=-22,262", "active=False pos=0,262" }, Shows(h, "BlockSurroundBomb").Select(l => l.Split(' ')[2] + " " + l.Split(' ')[3]));
		}

		[Fact]
		public void RecoveryUndoesSlowDownAndLightDown(){
			Host h = Host.Run(Host.OpenAll + Host.Enter("3-1", Area3) + "hit Player BlockLightDown\nshow LightDown(Clone)\nmove Player 0 100\nwait 0.1\nhit Player BlockSlowDown\nshow SlowDown(Clone)\n"
				+ "hit Player BlockNormal\nshow Player\nhit Player BlockRecovery\nshow LightDown(Clone)\nshow SlowDown(Clone)\nhit Player BlockNormal\nshow Player\n");
			string[] player = Shows(h, "Player");
			Assert.Contains("active=True", Shows(h, "LightDown(Clone)")[0]);
			Assert.Contains("active=True", Shows(h, "SlowDown(Clone)")[0]);
			// With slow down and light down, the bunny falls at 10 under gravity 0.02. After
			// Recovery it falls at 50 under gravity 40, as on a normal landing.
			Assert.Contains("velocity=(0.0, -10.0) gravity=0.02", player[0]);
			Assert.True(h.Hidden("LightDown(Clone)") && h.Hidden("SlowDown(Clone)"));
			Assert.Contains("velocity=(0.0, -50.0) gravity=40", player[1]);
		}

		[Fact]
		public void AllRoundCostumeKeepsTwoLongerLinesAndHitsHarder(){
			Host h = Host.Run(Wear("Purple") + Host.Enter("1-2") + "down TouchManager 100 400\nup TouchManager 620 400\nshow Line(Clone)\n"
				+ "down TouchManager 100 200\nup TouchManager 300 200\ndown TouchManager 100 800\nup TouchManager 300 800\nshow EffectJump(Clone)\nwait 0.6\n"
				+ "down TouchManager 100 900\nup TouchManager 300 900\nshow EffectJump(Clone)\nhit Player BlockLimit2\nshow BlockLimit2\n");
			string[] jumps = Shows(h, "EffectJump(Clone)");
			Assert.Contains("pos=4.01,-23.66", h.Show("Line(Clone)"));
			Assert.Contains("pos=4.01,-23.66", jumps[0]);
			Assert.Contains("pos=-16.9,-51.83", jumps[1]);
			// SE7 must play, and a single hit must break BlockLimit2.
			Assert.Contains("play SE7", h.Lines);
			Assert.True(h.Hidden("BlockLimit2"));
		}

		[Fact]
		public void BestScoreIsKeptUntilBeatenAndStarsFollowTheTime(){
			Host h = Host.Run(Host.OpenAll + Host.Clear("1-2", "", 74) + "show TimeScore\nshow BestTimeScore\nshow Stars\nshow BestTime\nprefs\nclick ResultModal/Retry\nwait 2\n" + Host.Climb()
				+ "wait 2\nshow TimeScore\nshow BestTimeScore\nshow Stars\nprefs\nshow BestTime\nwait 0.5\nshow BestTime\n");
			string[] score = Shows(h, "TimeScore"), best = Shows(h, "BestTimeScore"), stars = Shows(h, "Stars"), badge = Shows(h, "BestTime");
			// The slow clear scores 165pt and one star, while the saved best stays 60, shown as
			// 600pt.
			Assert.EndsWith("text=\"165pt\"", score[0]);
			Assert.EndsWith("text=\"600pt\"", best[0]);
			Assert.Contains("image=star1", stars[0]);
			Assert.Contains("pref Stage1-2=60", h.Lines);
			Assert.EndsWith("0.000)", badge[0]);
			Assert.EndsWith("text=\"891pt\"", score[1]);
			Assert.EndsWith("text=\"891pt\"", best[1]);
			Assert.Contains("image=star2", stars[1]);
			Assert.Contains("pref Stage1-2=89.1", h.Lines);
			// The two later shows, half a second apart, catch opposite phases of the blink.
			// Sorting makes the check hold whichever phase comes first.
			Assert.Equal(new[] { "0.000)", "1.000)" }, badge.Skip(1).Select(l => l.Substring(l.Length - 6)).OrderBy(a => a));
		}

		[Fact]
		public void AreaCostumeIsRecordedOnceAndUnlockedOnlyWithThreeStarsEverywhere(){
			Host h = Host.Run(Host.Clear("1-1") + Host.Clear("1-2") + Host.Clear("1-3") + Host.Clear("1-4") + Host.Clear("1-5", "click SocialButton\nclick SignIn\n", 74)
				+ "show Stars\nshow StageNum\nprefs\nclick ResultModal/Retry\nwait 2\n" + Host.Climb() + "wait 2\nshow Stars\nprefs\n");
			// The slow clear of the area's last stage (two stars) records the costume's area clear; only the three-star retry opens the area costume.
			Assert.Contains("image=star1", Shows(h, "Stars")[0]);
			Assert.EndsWith("text=\"2-1\"", h.Show("StageNum"));
			// The achievement must be reported once, though stage 1-5 is cleared twice.
			Assert.Single(h.Lines, "social progress YOUR_ACHIEVEMENT_ID_JP_00 100 true");
			Assert.Equal(2, h.Lines.Count(l => l == "pref ClearCostume0=1,0,0,0,0,0,0"));
			Assert.Equal(2, h.Lines.Count(l => l == "pref ClearCostumeStage1-5=1,0,0,0,0,0,0"));
			// ClearCompleted's second value must turn to 1 only on the three-star retry.
			Assert.Equal(new[] { "pref ClearCompleted=1,0,0,0,0,0,0", "pref ClearCompleted=1,1,0,0,0,0,0" }, h.Lines.Where(l => l.StartsWith("pref ClearCompleted")));
			Assert.Equal(new[] { "pref CostumeOpenFlag=0", "pref CostumeOpenFlag=1" }, h.Lines.Where(l => l.StartsWith("pref CostumeOpenFlag")));
			Assert.Contains("image=star2", h.Show("Stars"));
		}

		[Fact]
		public void ContinueRestoresAtLeastThirtySecondsOnlyAfterALoadedAd(){
			string timeOut = Host.OpenAll + Host.Enter("1-2", "", 102) + "click ContinueButton\nclick Continue\nwait 0.1\nshow GameOverModal\n" + Time;
			Host h = Host.Run(timeOut), failed = Host.Run(timeOut, "--ad-fail");
			Assert.True(h.Index("play LoopSE0") < h.Index("play Voice0"));
			Assert.Equal(2, h.Lines.Count(l => l == "scene Stage1-2"));
			Assert.True(h.Hidden("GameOverModal"));
			// A continue after time ran out must restore exactly 30.0.
			Assert.Equal("30.0", Times(h)[0]);
			// With --ad-fail, the stage must not be reloaded and the game over modal stays.
			Assert.Single(failed.Lines, "scene Stage1-2");
			Assert.Contains("active=True", failed.Show("GameOverModal"));
		}
	}
}
