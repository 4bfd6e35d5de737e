/*
 * Runs the game end to end through Activity1 and HuntGame. Most tests build a Driver, tap points
 * of the 960x540 design grid or press Back, and read private fields such as StartGameEnabled or
 * RecordsEnabled by reflection to learn which screen is open. One test instead launches the
 * activity as the host does and lets a watcher component stop the blocking game loop. The tests
 * share static state (Activity1._adView, Game.Activity, Appodeal's counters, EXTERNAL_STORAGE), so
 * they rely on the Driver's disabled parallelization. Tests that read the banner first wait out
 * the previous game's banner thread.
 */
using System;
using System.IO;
using System.Threading;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Com.Appodeal.Ads;
using huntgame;
using Java.Util;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace HuntGame.Tests
{
    // One test for each part of the game, driven through Activity1 and HuntGame with touches and Back.
    public class GameTests
    {
        /// <summary>
        /// Expected as the only intent after the About screen's store button; compared with
        /// Activity.Started.
        /// </summary>
        const string Store = "https://play.google.com/store/apps/details?id=com.cyledex.duckhuntgame.gold";

        // Lets OnCreate run the game loop and ends it once the main menu is up.
        class LaunchedActivity : Activity1
        {
            public bool MenuShown;
            /// <summary>
            /// The banner's visibility on the first update, before any round could show it.
            /// </summary>
            public ViewStates BannerAtStart;
            /// <summary>
            /// Read between the two focus changes, so it tells whether leaving the front paused the
            /// banner.
            /// </summary>
            public bool BannerPausedWhenLeft;
            /// <summary>
            /// Expected to be 2: the window's first activation, then its return after Watch's focus
            /// toggle.
            /// </summary>
            public int Resumes;
            public Game Game;

            /// <summary>
            /// The base call runs first so that Activity1's own resume handling is kept.
            /// </summary>
            protected override void OnResume()
            {
                base.OnResume();
                Resumes++;
            }

            /// <summary>
            /// Activity1.OnCreate hands its layout over before the game loop blocks, so this is
            /// where the private _game can be reached and given a Watch that runs inside that loop.
            /// </summary>
            public override void SetContentView(View view)
            {
                base.SetContentView(view);
                Game = (Game)typeof(Activity1).GetField("_game", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
                Game.Components.Add(new Watch(Game, this));
            }

            class Watch : GameComponent
            {
                readonly LaunchedActivity activity;
                int frames;

                public Watch(Game game, LaunchedActivity activity) : base(game)
                {
                    this.activity = activity;
                }

                public override void Update(GameTime gameTime)
                {
                    // Recorded on the first update only, before anything else in the run can
                    // change it.
                    if (frames++ == 0)
                        activity.BannerAtStart = _adView.Visibility;
                    var game = (huntgame.HuntGame)Game;
                    // The main menu is up once the splash is gone and New Game is enabled.
                    activity.MenuShown = !game.SplashShown && game.NewGameEnabled;
                    if (activity.MenuShown)
                    {
                        // The window leaves the front and comes back, as MonoGame's platform reports focus.
                        var platform = typeof(Game).GetField("Platform", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Game);
                        // Setting IsActive makes the platform raise Deactivated and then
                        // Activated, which Attach wires to PerformPause and PerformResume.
                        var isActive = platform.GetType().GetProperty("IsActive");
                        isActive.SetValue(platform, false);
                        activity.BannerPausedWhenLeft = _adView.IsPaused;
                        isActive.SetValue(platform, true);
                    }
                    // The 1000-frame cap ends Run even if the menu never appears, so the test
                    // fails on MenuShown instead of hanging.
                    if (activity.MenuShown || frames > 1000)
                        Game.Exit();
                }
            }
        }

        [Fact]
        public void StartRunsTheGameToTheMainMenuResumesAndPausesWithFocusThenPausesAndDestroys()
        {
            // The test reads _adView, which a banner thread from an earlier Driver's round could
            // still change.
            Driver.WaitOutBanners();
            var activity = new LaunchedActivity();
            // Blocks until Watch exits the game, since OnCreate runs the loop.
            activity.PerformCreate(new Bundle());
            using var game = activity.Game;
            Assert.True(activity.MenuShown);
            Assert.Same(activity, Game.Activity);
            // The stub grants every permission asked for, so this shows OnCreate requested write
            // access.
            Assert.Equal(Android.Content.PM.Permission.Granted, activity.CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage));
            Assert.Equal(ViewStates.Gone, activity.BannerAtStart);
            Assert.NotNull(Activity1._adView.Request);
            Assert.Equal(2, activity.Resumes);
            Assert.True(activity.BannerPausedWhenLeft);
            Assert.False(Activity1._adView.IsPaused);
            // Focus came back, so the activity is not marked paused and PerformPause does reach
            // OnPause, as the host does after Run returns.
            activity.PerformPause();
            activity.PerformDestroy();
            Assert.True(Activity1._adView.IsPaused);
            Assert.True(Activity1._adView.IsDestroyed);
        }

        /// <summary>
        /// Uses a made-up country, so only the language decides: uk yields ru and de yields en.
        /// </summary>
        [Theory]
        [InlineData("uk", "ru", "Счет: ")]
        [InlineData("de", "en", "Score: ")]
        public void LanguageFollowsTheLocale(string locale, string language, string score)
        {
            Locale.Default = new Locale(locale, "XX");
            using var d = new Driver();
            Assert.Equal(language, d.Game.Language);
            Assert.Equal(score, d.Game.strScore);
            Assert.Equal(language + "_splash", d.Game.Splash.Name);
            // The game writes its chosen language back as the default locale.
            Assert.Equal(language, Locale.Default.ToString());
        }

        [Fact]
        public void MainMenuOpensEachScreenAndExits()
        {
            using var d = new Driver();
            d.Tap(440, 257);
            Assert.True(d.Get<bool>("StartGameEnabled"));
            d.Back();
            d.Tap(450, 318);
            Assert.True(d.Get<bool>("RecordsEnabled"));
            // Closes the records screen, as the assertion after it shows.
            d.Tap(455, 400);
            Assert.False(d.Get<bool>("RecordsEnabled"));
            d.Tap(120, 502);
            Assert.True(d.Get<bool>("AboutCheck"));
            // The About screen's store button starts one intent with the store address.
            d.Tap(380, 405);
            Assert.Equal(new[] { Store }, d.Activity.Started);
            d.Tap(60, 490);
            Assert.False(d.Get<bool>("AboutCheck"));
            // A tap near the top-left corner of the main menu starts a second intent, whose target
            // is not checked.
            d.Tap(70, 20);
            Assert.Equal(2, d.Activity.Started.Count);
            Assert.False(d.Exited);
            // The main menu's exit button sets one of the two exit flags read by Exited.
            d.Tap(455, 378);
            Assert.True(d.Exited);
        }

        [Fact]
        public void StartMenuStartsEitherModeOrGoesBack()
        {
            using var d = new Driver();
            d.Tap(440, 257);
            // The start menu's own return button closes it.
            d.Tap(465, 380);
            Assert.False(d.Get<bool>("StartGameEnabled"));
            d.StartClassicRound();
            Assert.False(d.Game.NewGameEnabled);
            Assert.True(d.Get<bool>("IsClassic"));
            // Back during a round opens the pause menu; the next two taps choose exit and confirm.
            d.Back();
            d.Tap(420, 297);
            d.Tap(450, 338);
            Assert.True(d.Game.NewGameEnabled);
            d.Tap(440, 257);
            // Set to 1 before Timed starts; reading 3 afterwards shows that starting the round
            // resets the time.
            d.Set("Minutes", 1);
            d.Tap(440, 325);
            Assert.False(d.Game.NewGameEnabled);
            Assert.False(d.Get<bool>("IsClassic"));
            Assert.Equal(3, d.Get<int>("Minutes"));
        }

        [Fact]
        public void ARoundAimsFiresTogglesAndRetries()
        {
            using var d = new Driver();
            d.StartClassicRound();
            d.Frames(5);
            Assert.NotEmpty(d.Hunt.Targets);
            // Targets first appear beyond the left edge of the screen.
            Assert.All(d.Hunt.Targets, t => Assert.True(t.X < 0));
            // The GraphicsDevice's list of live resources must not grow over five more frames of
            // the round.
            var resources = d.Get<System.Collections.IList>("_resources", d.Game.GraphicsDevice);
            int graphics = resources.Count;
            d.Frames(5);
            Assert.Equal(graphics, resources.Count);

            // A touch this low on the grid does not fire.
            var low = new Vector2(huntgame.HuntGame.AbsoluteX(300), huntgame.HuntGame.AbsoluteY(520));
            AndroidInput.Touch(TouchLocationState.Pressed, low);
            d.Frames(1);
            Assert.False(d.Player.Fire);
            AndroidInput.Touch(TouchLocationState.Released, low);
            d.Frames(2);

            var aim = new Vector2(huntgame.HuntGame.AbsoluteX(500), huntgame.HuntGame.AbsoluteY(300));
            AndroidInput.Touch(TouchLocationState.Pressed, aim);
            d.Frames(1);
            Assert.True(d.Player.Fire);
            // Checked to two decimals against atan(190/386) ≈ 0.457 rad, the angle for aiming at
            // (500, 300).
            Assert.Equal(Math.Atan(190.0 / 386.0), d.Player.Angle, 2);
            AndroidInput.Touch(TouchLocationState.Released, aim);
            d.Frames(2);

            // This button switches SpeedDestroy on.
            d.Tap(36, 68);
            Assert.True(d.Hunt.SpeedDestroy);
            d.Hunt.Score = 4;
            // The retry button sets the score set just before back to 0.
            d.Tap(225, 25);
            Assert.Equal(0, d.Hunt.Score);
            d.Tap(175, 25);
            Assert.True(d.Get<bool>("PauseEnabled"));
        }

        [Fact]
        public void ClassicAndTimedRoundsEndByTheirRules()
        {
            using var d = new Driver();
            d.StartClassicRound();
            // A score of -21 ends a Classic round as lost within one frame.
            d.Hunt.Score = -21;
            d.Frames(1);
            Assert.True(d.Hunt.IsLose);

            // The lost screen's close button returns to the main menu, and Timed is then started
            // from there.
            d.Tap(680, 320);
            d.Tap(440, 257);
            d.Tap(440, 325);
            // Sets the timed round's clock arrow partway and its minutes to 1; within ten frames
            // SizeProportion grows past 1 and RedColor drops below 255.
            d.Set("ArrowAngle", 3.2f);
            d.Set("Minutes", 1);
            d.Frames(10);
            Assert.True(d.Get<float>("SizeProportion") > 1.0f);
            Assert.True(d.Get<int>("RedColor") < 255);
            d.Hunt.Score = 2;
            // 6.28 is just short of a full turn (2π ≈ 6.283): the next frames take the last minute
            // off, and a score of 2 makes the round a win.
            d.Set("ArrowAngle", 6.28f);
            d.Frames(2);
            Assert.Equal(0, d.Get<int>("Minutes"));
            Assert.True(d.Hunt.IsWin);
            Assert.False(d.Hunt.IsLose);
        }

        [Fact]
        public void PauseMenuReturnsConfirmsShowsRecordsAndExits()
        {
            using var d = new Driver();
            d.StartClassicRound();
            d.Tap(175, 25);
            // Resume closes the pause menu.
            d.Tap(450, 248);
            Assert.False(d.Get<bool>("PauseEnabled"));
            d.Tap(175, 25);
            d.Tap(450, 352);
            Assert.True(d.Get<bool>("RecordsEnabled"));
            d.Tap(455, 400);
            Assert.False(d.Get<bool>("RecordsEnabled"));
            d.Tap(420, 297);
            Assert.True(d.Get<bool>("ExitConfirmCheck"));
            // Cancelling the confirmation keeps the round running, so New Game stays disabled.
            d.Tap(700, 338);
            Assert.False(d.Get<bool>("ExitConfirmCheck"));
            Assert.False(d.Game.NewGameEnabled);
            d.Tap(420, 297);
            d.Tap(450, 338);
            Assert.True(d.Game.NewGameEnabled);
            d.StartClassicRound();
            d.Tap(175, 25);
            // Exit on the pause menu closes the game itself.
            d.Tap(455, 404);
            Assert.True(d.Exited);
        }

        [Fact]
        public void WinAndLoseScreensReturnOrClose()
        {
            // A fresh folder, so the records file starts empty and the score lists below hold only
            // this test's rounds.
            Driver.UseNewStorage();
            using var d = new Driver();
            d.StartClassicRound();
            // Count reaching 0 ends the round; with the starting score it is a win.
            d.Hunt.Count = 0;
            d.Frames(2);
            Assert.True(d.Hunt.IsWin);
            // The return image's box starts where its touch area does, on the letterboxed screen too.
            var frame = d.NextFrame();
            // The pixels at y 200 and 230 of x 265 differ, so the return image's box begins
            // between them, matching where its touch area begins.
            Assert.NotEqual(d.At(frame, 265, 200), d.At(frame, 265, 230));
            // Retry starts a new Classic round with Count back at 120.
            d.Tap(265, 320);
            Assert.False(d.Hunt.IsWin);
            Assert.Equal(120, d.Hunt.Count);
            Assert.True(d.Get<bool>("IsClassic"));

            d.Hunt.Count = 0;
            d.Hunt.Score = 5;
            d.Frames(2);
            // Closing a won round with score 5 saves 5 to the Classic records.
            d.Tap(680, 320);
            Assert.True(d.Game.NewGameEnabled);
            Assert.Equal(new[] { 5 }, new ClassScoreManager().ReadScores().ScoreClassic.ScoreList);

            d.StartClassicRound();
            d.Hunt.Count = 0;
            d.Hunt.Score = -1;
            d.Frames(2);
            Assert.True(d.Hunt.IsLose);
            Assert.False(d.Hunt.IsWin);
            // A lost round adds nothing: the list still holds only the earlier 5.
            d.Tap(680, 320);
            Assert.True(d.Game.NewGameEnabled);
            Assert.Equal(new[] { 5 }, new ClassScoreManager().ReadScores().ScoreClassic.ScoreList);
        }

        [Fact]
        public void RecordsAreReadAtStartAndShown()
        {
            Driver.UseNewStorage();
            var saved = new ClassScoreManager();
            saved.ScoreTime.AddScore(9);
            // Written before the Driver exists, so the game must read it at start.
            saved.WriteScores();
            using var d = new Driver();
            Assert.Equal(new[] { 9 }, d.Get<ClassScoreManager>("ClassScoreManager").ScoreTime.ScoreList);
            d.Tap(450, 318);
            Assert.True(d.Get<bool>("RecordsEnabled"));
        }

        [Fact]
        public void BackClosesEachScreenPausesAndExits()
        {
            using var d = new Driver();
            d.Tap(120, 502);
            d.Back();
            Assert.False(d.Get<bool>("AboutCheck"));
            d.Tap(450, 318);
            d.Back();
            Assert.False(d.Get<bool>("RecordsEnabled"));
            d.Tap(440, 257);
            d.Back();
            Assert.False(d.Get<bool>("StartGameEnabled"));
            d.StartClassicRound();
            d.Back();
            Assert.True(d.Get<bool>("PauseEnabled"));
            d.Tap(420, 297);
            d.Back();
            Assert.False(d.Get<bool>("ExitConfirmCheck"));
            d.Back();
            Assert.False(d.Get<bool>("PauseEnabled"));
            // Back in a running round opens the pause menu again; the next two taps exit to the
            // main menu.
            d.Back();
            d.Tap(420, 297);
            d.Tap(450, 338);
            Assert.False(d.Exited);
            // Back on the main menu exits the game.
            d.Back();
            Assert.True(d.Exited);
        }

        [Fact]
        public void AdsShowTheInterstitialOnceAndTheBannerAfterARoundStarts()
        {
            Driver.WaitOutBanners();
            int shown = Appodeal.ShownCount;
            using var d = new Driver();
            Assert.True(Appodeal.IsInitialized);
            // The interstitial is shown from another thread; this polls up to 100 times 20 ms for
            // the count to rise.
            for (int i = 0; i < 100 && Appodeal.ShownCount == shown; i++)
                Thread.Sleep(20);
            Assert.Equal(shown + 1, Appodeal.ShownCount);
            d.StartClassicRound();
            // Right after the round starts the banner is still hidden.
            Assert.Equal(ViewStates.Gone, Activity1._adView.Visibility);
            // Waits past the 5 s mark at which the round's banner thread shows the banner.
            Thread.Sleep(5500);
            Assert.Equal(ViewStates.Visible, Activity1._adView.Visibility);
        }
    }
}
