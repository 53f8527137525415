/*
 * Drives the menu scenes through scripted runs and checks the lines the Host logs. Each test
 * builds a newline-separated script of commands such as load, click, show, wait, slide, toggle,
 * prefs and down/up. It runs the script with Host.Run, or with Play on a Host it keeps, and reads
 * the result from h.Lines through Show, Hidden, Index, Has and the After helper. A Host reused
 * across Play calls keeps what earlier scripts saved, and the sound, unlock and erase tests depend
 * on that. Order is checked by comparing the indices of logged lines.
 */
using System.Linq;
using Xunit;

namespace Tests {
	/// <summary>Jobs 1, 2, 12 to 16 (the menus) and the rules they rest on.</summary>
	public class MenuTests {
		/// <summary>
		/// These are the endings of a show line for a white graphic at alpha 0.6 and at alpha 1.
		/// The brick book tests use them to tell a locked entry from an open one.
		/// </summary>
		const string Dim = "color=RGBA(1.000, 1.000, 1.000, 0.600)", Bright = "color=RGBA(1.000, 1.000, 1.000, 1.000)";
		/// <summary>
		/// The first StageOpenAll click only changes the button's text, and the second opens every
		/// stage, as SaveToolsUnlockAllThenEraseAll shows.
		/// </summary>
		const string OpenAll = "load StageSelect\nclick StageOpenAll\nclick StageOpenAll\n";

		/// <summary>The lines after the first one starting so.</summary>
		static string[] After(Host h, string start){
			// SkipWhile stops at the first line with the prefix, and Skip(1) drops that line. For
			// the lines "show X …" and "play SE11", After(h, "show X") therefore starts with "play
			// SE11". With no matching line the array is empty, and a following [0] throws.
			return h.Lines.SkipWhile(l => !l.StartsWith(start)).Skip(1).ToArray();
		}

		[Fact]
		public void TitleSeedsSaveBlinksAndFadesIntoStageSelect(){
			// Two shows 0.7 s apart catch the start image at two alphas. The last show, 0.3 s
			// after the click, must fall between the click sound and the scene change.
			Host h = Host.Run("wait 1\nshow StartImage\nwait 0.7\nshow StartImage\nprefs\nclick StartImage\nwait 0.3\nshow StartImage\nwait 1\n");
			// Where keeps the order, so exactly these three seeded entries must be logged, in this
			// order, with no other pref line.
			Assert.Equal(new[] { "pref LastClearedArea=0", "pref LastClearedStage=0", "pref _Once_Title=1" }, h.Lines.Where(l => l.StartsWith("pref ")));
			string[] shows = h.Lines.Where(l => l.StartsWith("show StartImage")).ToArray();
			Assert.EndsWith("0.700)", shows[0]);
			Assert.EndsWith("1.000)", shows[1]);
			int faded = h.Lines.FindLastIndex(l => l.StartsWith("show StartImage"));
			Assert.True(h.Index("play SE10") < faded && faded < h.Index("scene StageSelect"));
			Assert.Single(h.Lines, "play BGM0");
		}

		[Fact]
		public void StageSelectShowsClearedStageDetailTurnsPagesAndEnters(){
			Host h = new Host().Play(Host.Clear("1-1") + "show TimeScore\n");
			// The last space-separated field of the clear screen's TimeScore line is its whole
			// text="…" field. The stage select's HighScore line must end with that same field.
			string score = h.Show("TimeScore").Split(' ').Last();
			h.Play("load StageSelect\nshow Star1-1\nshow Lock1-2\nshow Lock1-3\ndown Select1-1 0 0\nup Select1-1 0 0\nshow StageNum\nshow HighScore\nshow Star\nshow CostumeIcon0\nshow CostumeIcon1\n"
				+ "click CloseDetail\nclick ArrowLeft\nwait 1\nshow Area2\nshow Background\nshow Floor0\nshow Floor1\nshow ArrowRight\nclick Bunny\nclick ArrowRight\nwait 1\ndown Select1-1 0 0\nup Select1-1 0 0\nclick EnterStage\nwait 1\n");
			Assert.Contains("image=stageStar2", h.Show("Star1-1"));
			Assert.True(h.Hidden("Lock1-2"));
			Assert.Contains("active=True", h.Show("Lock1-3"));
			Assert.EndsWith("text=\"1-1\"", h.Show("StageNum"));
			Assert.EndsWith(score, h.Show("HighScore"));
			Assert.Contains("image=detailStar3", h.Show("Star"));
			Assert.EndsWith("1.000)", h.Show("CostumeIcon0"));
			Assert.EndsWith("0.400)", h.Show("CostumeIcon1"));
			Assert.Contains("play SE21", h.Lines);
			Assert.Contains("sprite=background1", h.Show("Background"));
			Assert.Contains("image=towerLight0", h.Show("Floor0"));
			Assert.Contains("image=towerLight1", h.Show("Floor1"));
			Assert.Contains("active=True", h.Show("ArrowRight"));
			// The regex allows only voices 1, 2, 3, 4 or 6. The matching line must come first
			// after the ArrowRight show, that is, from the Bunny click.
			Assert.Matches("^play Voice[12346]$", After(h, "show ArrowRight")[0]);
			Assert.Contains("scene Stage1-1", After(h, "play SE10"));
		}

		[Fact]
		public void SoundSettingsAreSavedOnlyByReturn(){
			Host h = new Host().Play("load StageSelect\nclick SoundButton\nslide BGMSlider 0.3\nslide SESlider 0.4\nslide VoiceSlider 0.5\nclick SoundReturn\nshow SoundModal\nprefs\n"
				+ "click SoundButton\nslide BGMSlider 0.9\n");
			Assert.True(h.Has("play SE11") && h.Hidden("SoundModal"));
			// xUnit's Subset takes the superset first, so all three pref lines must be among the
			// logged lines. Other lines may be there too.
			Assert.Subset(h.Lines.ToHashSet(), new[] { "pref BGM=0.3", "pref SE=0.4", "pref Voice=0.5" }.ToHashSet());
			// The 0.9 slide in the first script was never followed by SoundReturn, so reloading
			// must still show the saved 0.3.
			h.Play("load StageSelect\nclick SoundButton\nshow BGMSlider\nshow SESlider\nshow VoiceSlider\n");
			Assert.EndsWith("value=0.3", h.Show("BGMSlider"));
			Assert.EndsWith("value=0.4", h.Show("SESlider"));
			Assert.EndsWith("value=0.5", h.Show("VoiceSlider"));
			// In a stage the panel swaps with the pause modal.
			h.Play(Host.Enter("1-1") + "click Stop\nclick SoundButton\nshow Modal\nshow SoundModal\nslide SESlider 0.7\nclick SoundReturn\nshow SoundModal\nshow Modal\nprefs\nclick Return\nshow Modal\n");
			// The pause modal is shown in script order after SoundButton, after SoundReturn and
			// after Return. It must be hidden while the sound panel is open, back when the panel
			// closes, and gone after Return.
			string[] modal = h.Lines.Where(l => l.StartsWith("show Modal ")).ToArray();
			Assert.Contains("active=False", modal[0]);
			Assert.Contains("active=True", h.Lines.First(l => l.StartsWith("show SoundModal ")));
			Assert.True(h.Hidden("SoundModal") && modal[1].Contains("active=True") && modal[2].Contains("active=False"));
			Assert.Subset(h.Lines.ToHashSet(), new[] { "pref BGM=0.3", "pref SE=0.7", "pref Voice=0.5" }.ToHashSet());
		}

		[Fact]
		public void CostumeScreenShowsLockThenWearsAnUnlockedCostume(){
			Host h = Host.Run("load Costume\nshow Red/CostumeImage\nclick Red\nshow DetailImage\nshow LockDetail\nshow DetailSwitch\n" + OpenAll
				+ "click CostumeButton\nwait 1.5\nshow Red/CostumeImage\nclick Red\nshow DetailImage\nshow DetailTitle\nshow DetailDesc\ntoggle DetailSwitch\nshow Waku\nprefs\nclick ReturnButton\nwait 1.5\nshow Bunny\n");
			// In script order these are the Red list image and the detail image while locked, then
			// the same two after the stages are opened.
			string[] images = h.Lines.Where(l => l.StartsWith("show CostumeImage") || l.StartsWith("show DetailImage")).ToArray();
			Assert.Contains("image=costumeListLock", images[0]);
			Assert.Contains("image=costumeLock0", images[1]);
			Assert.EndsWith("text=\"Get 3 stars on every stage of Area 1 to unlock.\"", h.Show("LockDetail"));
			Assert.True(h.Hidden("DetailSwitch"));
			Assert.Contains("image=costume0", images[2]);
			Assert.Contains("image=costume0", images[3]);
			Assert.EndsWith("text=\"Hero\"", h.Show("DetailTitle"));
			Assert.Contains("text=\"Power 2:", h.Show("DetailDesc"));
			Assert.Contains("active=True pos=120,800", h.Show("Waku"));
			Assert.Contains("pref PlayerCostume=1", h.Lines);
			Assert.Contains("image=bunny1", h.Show("Bunny"));
		}

		[Fact]
		public void BrickBookEntryOpensOnlyOnceItsStageIsPlayed(){
			Host h = new Host().Play("load BrickBook\nshow BlockNormal\nclick BlockNormal\nshow Detail\n");
			Assert.EndsWith(Dim, h.Show("BlockNormal"));
			// A locked entry answers its click with SE11 and leaves the detail closed. After 1-1
			// is cleared, the same click plays SE10 and opens the detail.
			Assert.Equal("play SE11", After(h, "show BlockNormal")[0]);
			Assert.True(h.Hidden("Detail"));
			h.Play(Host.Clear("1-1") + "load BrickBook\nshow BlockNormal\nclick BlockNormal\nshow BlockImage\nshow BlockTitle\nclick CloseDetail\nshow Detail\n");
			Assert.EndsWith(Bright, h.Show("BlockNormal"));
			Assert.Equal("play SE10", After(h, "show BlockNormal")[0]);
			Assert.Contains("image=block0", h.Show("BlockImage"));
			Assert.EndsWith("text=\"Normal Block\"", h.Show("BlockTitle"));
			Assert.True(h.Has("play SE11") && h.Hidden("Detail"));
		}

		[Fact]
		public void BrickBookLineBombsUnlockAndOpenOnStage1_2(){
			const string book = "load BrickBook\nshow BlockHorizontalBomb\nshow BlockVerticalBomb\nclick BlockHorizontalBomb\nshow BlockDescription\nclick BlockVerticalBomb\nshow BlockImage\nshow BlockDescription\n";
			// With only 1-1 cleared, both line bombs must stay dim. Clicking either gives SE11,
			// with the description still hidden and empty.
			Host h = new Host().Play(Host.Clear("1-1") + book);
			Assert.EndsWith(Dim, h.Show("BlockHorizontalBomb"));
			Assert.EndsWith(Dim, h.Show("BlockVerticalBomb"));
			Assert.Equal(new[] { "play SE11", "show BlockDescription active=False pos=0,0 text=\"\"", "play SE11" }, After(h, "show BlockVerticalBomb").Take(3));
			h.Play(Host.Clear("1-2") + book);
			Assert.EndsWith(Bright, h.Show("BlockHorizontalBomb"));
			Assert.EndsWith(Bright, h.Show("BlockVerticalBomb"));
			string[] descs = h.Lines.Where(l => l.StartsWith("show BlockDescription")).ToArray();
			Assert.EndsWith("text=\"When broken, it breaks every block in its row.\"", descs[0]);
			Assert.EndsWith("text=\"When broken, it breaks every block in its column.\"", descs[1]);
			Assert.Contains("image=block4", h.Show("BlockImage"));
		}

		[Fact]
		public void SignInSignOutAndAchievements(){
			Host h = Host.Run("load StageSelect\nshow SocialButton\nclick SocialButton\nshow SignIn\nclick SignIn\nshow SocialModal\nclick SocialButton\nshow SignOut\nclick Achievements\n"
				+ "click SocialButton\nclick SignOut\nclick SocialButton\nshow SignIn\nclick Achievements\n");
			Assert.Contains("image=googlePlayIcon", h.Show("SocialButton"));
			Assert.True(h.Hidden("SocialModal"));
			// Sign-in, the achievements screen and sign-out must each be logged once, in this
			// order. The second Achievements click, made while signed out, must log nothing.
			Assert.Equal(new[] { "social signed in", "social achievements ui", "social signed out" }, h.Lines.Where(l => l.StartsWith("social ")));
			Assert.True(h.Index("social signed in") < h.Index(h.Show("SignOut")) && h.Index("social signed out") < h.Lines.LastIndexOf(h.Show("SignIn")));
		}

		[Fact]
		public void SaveToolsUnlockAllThenEraseAll(){
			Host h = new Host().Play("load StageSelect\nclick StageOpenAll\nshow StageOpenAll\nclick StageOpenAll\nshow StageOpenAll\n");
			// Substring from text= keeps only the text field of each show line. The first click's
			// text comes first, then the second's.
			Assert.Equal(new[] { "text=\"本当に開放しますか?\"", "text=\"開放しました\"" }, h.Lines.Where(l => l.StartsWith("show ")).Select(l => l.Substring(l.IndexOf("text="))));
			h.Play("load StageSelect\nshow Floor6\nshow Star1-1\nclick RankingDelete\nshow RankingDelete\nclick RankingDelete\nshow RankingDelete\nprefs\n");
			Assert.Contains("active=True", h.Show("Floor6"));
			Assert.Contains("image=stageStar2", h.Show("Star1-1"));
			Assert.EndsWith("text=\"本当に消しますか?\"", h.Lines.First(l => l.StartsWith("show RankingDelete")));
			Assert.EndsWith("text=\"消しました\"", h.Show("RankingDelete"));
			Assert.DoesNotContain(h.Lines, l => l.StartsWith("pref "));
			h.Play("load StageSelect\nshow Lock1-2\nshow Floor6\n");
			Assert.Contains("active=True", h.Show("Lock1-2"));
			Assert.True(h.Hidden("Floor6"));
		}

		[Fact]
		public void LockedStageRefusesTapAndSwipeOpensNothing(){
			// The second tap moves 200 between down and up, a swipe that must open no detail.
			Host h = Host.Run("load StageSelect\nshow Lock1-2\nshow Number1-2\nshow Star1-2\ndown Select1-2 0 0\nup Select1-2 0 0\nshow StageDetail\ndown Select1-1 0 0\nup Select1-1 0 200\nshow StageDetail\n"
				+ "click ArrowLeft\nwait 1\nshow Lock2-1\n");
			Assert.Contains("active=True", h.Show("Lock1-2"));
			Assert.True(h.Hidden("Number1-2") && h.Hidden("Star1-2") && h.Hidden("StageDetail"));
			Assert.All(h.Lines.Where(l => l.StartsWith("show StageDetail")), l => Assert.Contains(" active=False ", l));
			// StartsWith("play SE1") also matches SE10 to SE19. The locked tap must give SE11, and
			// nothing after it may play any other of these sounds.
			Assert.Equal("play SE11", After(h, "show Lock1-2").Single(l => l.StartsWith("play SE1")));
			Assert.Contains("active=True", h.Show("Lock2-1"));
		}

		[Fact]
		public void NextStageOpensOnlyFromTheLastClearedOne(){
			// Clearing 1-1 twice must not open 1-3: the saved last stage stays 1 until 1-2 is
			// cleared.
			Host h = new Host().Play(Host.Clear("1-1")).Play(Host.Clear("1-1") + "load StageSelect\nshow Lock1-3\nprefs\n");
			Assert.Contains("active=True", h.Show("Lock1-3"));
			Assert.Contains("pref LastClearedStage=1", h.Lines);
			h.Play(Host.Clear("1-2") + "load StageSelect\nshow Lock1-3\nshow Lock1-4\n");
			Assert.True(h.Hidden("Lock1-3"));
			Assert.Contains("active=True", h.Show("Lock1-4"));
		}

		[Fact]
		public void ExAreaOpensOnlyWhenEveryAreaIsComplete(){
			Host h = Host.Run("load StageSelect\nclick StageOpen\nclick StageOpen\n" + Host.Clear("6-5", "show Floor6\nenter Floor5\nwait 1\nshow Area6\nshow ArrowLeft\n")
				+ "load StageSelect\nshow Floor6\nenter Floor6\nwait 1\nshow AreaEX\nshow LockEX-1\nshow LockEX-2\n");
			Assert.Contains(" active=False ", h.Lines.First(l => l.StartsWith("show Floor6 ")));
			Assert.True(h.Hidden("ArrowLeft"));
			Assert.Contains("active=True", h.Show("Floor6"));
			Assert.Contains("active=True", h.Show("AreaEX"));
			Assert.True(h.Hidden("LockEX-1"));
			Assert.Contains("active=True", h.Show("LockEX-2"));
		}

		[Fact]
		public void CostumePopupShowsOnceAndClosesOnlyAfterSlidingIn(){
			// The first Popup click, 0.1 s after loading, must do nothing. Only the click after
			// the 2.5 s wait closes the popup.
			Host h = new Host().Play(OpenAll + "load StageSelect\nwait 0.1\nshow PopupTitle\nshow PopupText\nclick Popup\nwait 2.5\nshow Popup\nclick Popup\nwait 1.5\nshow CostumeOpenPopUp\n");
			Assert.EndsWith("text=\"New costume!\"", h.Show("PopupTitle"));
			Assert.Contains("text=\"A new costume is unlocked.", h.Show("PopupText"));
			Assert.Equal(new[] { "play SE10" }, After(h, "show PopupText").Where(l => l.StartsWith("play")));
			Assert.True(h.Index(h.Show("Popup")) < h.Index("play SE10") && h.Hidden("CostumeOpenPopUp"));
			h.Play("load StageSelect\nshow CostumeOpenPopUp\n");
			Assert.True(h.Hidden("CostumeOpenPopUp"));
		}

		[Fact]
		public void TextsFollowTheSystemLanguage(){
			const string play = OpenAll + "load StageSelect\nwait 0.1\nshow PopupTitle\nload Costume\nshow CostumeTitle0\nclick Blue\nshow DetailTitle\nload BrickBook\nclick BlockBomb\nshow BlockTitle\n";
			// Extra arguments after the script choose the language, and an unknown one must give
			// the English texts.
			Host ja = Host.Run(play, "--lang", "Japanese"), other = Host.Run(play, "--lang", "Unknown");
			Assert.EndsWith("text=\"新しいコスチューム！\"", ja.Show("PopupTitle"));
			Assert.EndsWith("text=\"ヒーロー\"", ja.Show("CostumeTitle0"));
			Assert.EndsWith("text=\"マリン\"", ja.Show("DetailTitle"));
			Assert.EndsWith("text=\"ばくだんブロック\"", ja.Show("BlockTitle"));
			Assert.EndsWith("text=\"New costume!\"", other.Show("PopupTitle"));
			Assert.EndsWith("text=\"Hero\"", other.Show("CostumeTitle0"));
			Assert.EndsWith("text=\"Marine\"", other.Show("DetailTitle"));
			Assert.EndsWith("text=\"Bomb Block\"", other.Show("BlockTitle"));
		}
	}
}
