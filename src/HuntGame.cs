/*
 * Runs a landscape touch shooting game with the XNA framework API on Android. Everything is laid
 * out in a fixed 960 by 540 design space, and AbsoluteX and AbsoluteY convert it to pixels using
 * the Dx scale and the deltaY centring offset. Update routes the Back button by screen and, while
 * a round is live, advances scenery, aiming, firing, the shared static Hunt and the timed-mode
 * dial. Draw shows a splash for two frames and loads the remaining assets on the second, then
 * renders whichever menu, gameplay, pause, confirmation or finale screen the boolean flags select.
 * Menu buttons are nested Button objects drawn and polled inside Draw, so many screen changes
 * happen there rather than in Update. Starting or retrying a round replaces Hunt and Player
 * together and starts a thread that reveals a banner view after a delay.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Com.Appodeal.Ads;
using Android.Content;
using System.Threading;
using Android.Util;
using Android.Content.Res;
using Java.Util;
using System.Globalization;
using Android.App;
using Android.Views;

namespace huntgame
{
    /// <summary>
    /// Single Game subclass that holds all screen state as boolean flags, every texture, and the
    /// layout statics that the nested Button reads through AbsoluteX and AbsoluteY.
    /// </summary>
    class HuntGame : Game
    {
        /// <summary>
        /// Pixels per design unit, set by UpdateScreenAttributes from the screen width. AbsoluteX
        /// and AbsoluteY both scale by it, so the design space keeps its 16:9 proportions on every
        /// screen. On a 1920 pixel wide screen Dx is 2.
        /// </summary>
        public static float Dx = 1.0f;
        /// <summary>
        /// Ratio of screen height to design height, computed beside Dx. The positioning in this
        /// class scales vertical values by Dx instead, so this value never moves anything drawn
        /// here.
        /// </summary>
        public static float Dy = 1.0f;
        
        /// <summary>
        /// Size of the design space, a 16:9 frame. Every hard-coded position and hit box in this
        /// class is given in these units.
        /// </summary>
        private static int NominalWidth = 960;
        private static int NominalHeight = 540;

        // Габариты поля
        private static float NominalWidthCounted = 0.0f;
        /// <summary>
        /// Both counted sizes are the screen measured in design units using Dx alone. A 1920x1080
        /// screen gives 960 by 540, and a 1920x1200 screen gives 960 by 600.
        /// </summary>
        private static float NominalHeightCounted = 0.0f;

        /// <summary>
        /// Pixel offset that AbsoluteY adds to every vertical position. It also sets the heights of
        /// the black bars at the end of Draw. It is positive when the screen is taller than 16:9
        /// and negative when it is wider.
        /// </summary>
        private static float deltaY = 0;                // Дельты по y (когда фактическое пиксельное разрешение не совпадает с заданным)
        /// <summary>
        /// Negated half of CurrentWidth / 16, so it is zero or negative. It shortens the bottom
        /// letterbox bar: a 1920 pixel wide screen gives -60.
        /// </summary>
        private static float deltaYBottom = 0;

        /// <summary>
        /// Back buffer size in pixels, taken from the display metrics in the constructor. It is
        /// static so that UpdateScreenAttributes and the letterbox bars in Draw share it.
        /// </summary>
        private static int CurrentWidth;
        private static int CurrentHeight;

        /// <summary>
        /// YTopBorder is the top screen edge in design units, computed as -deltaY / Dx.
        /// YBottomBorder is fixed at 720, which is 180 units below the design bottom.
        /// </summary>
        public static float YTopBorder = 0.0f;          // Крайние границы для перемещения в облаках и т.д.
        public static float YBottomBorder = 0.0f;

        /// <summary>
        /// AppodealLoaded makes the ad SDK setup in Draw run once. AppodealIntersShown makes the
        /// full-screen ad thread start once per process.
        /// </summary>
        private bool AppodealLoaded;
        private bool AppodealIntersShown;
        /// <summary>
        /// Touch snapshot read once per Update. Draw and ProcessFinaleMenu reuse it within the same
        /// frame, while each Button reads its own copy from TouchPanel.
        /// </summary>
        private TouchCollection touches;
        private readonly Grass GrassLow = new Grass(450.0f, 0.0f, 480.0f, 0.0f);
        private readonly Grass GrassHigh = new Grass(480.0f, 0.0f, 500.0f, 0.0f);
        private readonly Clouds Clouds = new Clouds();
        private readonly Bushes Bushes = new Bushes();
        /// <summary>
        /// This instance initializer can read Hunt even though Hunt is declared below it, because
        /// static fields are initialized before any instance field. Player and Hunt are always
        /// replaced as a pair, so the Weapon is built around the current Hunt.
        /// </summary>
        private Weapon Player = new Weapon(Hunt);
        /// <summary>
        /// Static and shared by the whole game. Every start, retry or finale restart assigns a
        /// fresh instance, which replaces the round's score, counts and Win/Lose flags.
        /// </summary>
        private static Hunt Hunt = new Hunt();

        private readonly GraphicsDeviceManager Graphics;
        private SpriteBatch SpriteBatch;

        private SpriteFont Font;
        private Texture2D TexturePoint;
        private Texture2D CursorTarget;
        private Texture2D TextureBackgroundColor;                   // Текстура заднего фона
        private Texture2D TextureBackgroundImage;                   // Текстура переднего фона
        private Texture2D TexturePlayerWeapon;
        private Texture2D TextureShot;                              // Текстура выстрела
        private Texture2D TextureTarget;                            // Текстура
        private Texture2D AddOne;
        private Texture2D AddTwo;
        private Texture2D RemoveOne;
        private Texture2D RemoveTwo;
        private Texture2D TextureBar;                               // Текстура полосы со счетчиком
        private Texture2D TextureBarSpeed;
        private Texture2D TextureArrow;
        private Texture2D TextureBarTime;                            // Текстура полосы со счетчиком для игры на время
        private Texture2D TextureBarTimeSpeed;
        private Texture2D TextureTimer;
        private Texture2D TextureBarValue;
        private Texture2D TextureText;
        private Texture2D TextureBackgroundWin;                     // Текстура заднего эеруна победы
        private Texture2D TextureBackgroundLose;                    // Текстура заднего фона поражения
        private Texture2D TextureMenuReturn;
        private Texture2D TextureMenuReturnLight;
        private Texture2D TextureMenuClose;
        private Texture2D TextureMenuCloseLight;

        /// <summary>
        /// True only on frames where Update ran a gameplay step. Update clears it before its
        /// gameplay logic and sets it again inside the live-play branch. Draw then shows the pause
        /// and retry buttons and the touch cursors.
        /// </summary>
        private bool IsGame;                                        // Маркер начала игры


        private Texture2D TextureMainMenuBackground;
        private Texture2D TextureStartMenuBackground;
        private Texture2D TextureRecordsBackground;
        private Texture2D TexturePauseBackground;
        private Texture2D TextureCheckBackground;
        private Texture2D TextureAboutBackground;

        /// <summary>
        /// Screen flags. NewGameEnabled chooses the menu side (main, start, records, about) over a
        /// session. AboutCheck, StartGameEnabled, RecordsEnabled, ExitConfirmCheck and PauseEnabled
        /// pick the sub-screen, and Update and Draw test them in the same priority order. IsClassic
        /// chooses classic mode over timed mode.
        /// </summary>
        private bool IsClassic = false;
        public bool NewGameEnabled = true;
        private bool StartGameEnabled = false;
        private bool RecordsEnabled = false;
        /// <summary>
        /// The shown code only keeps this in step with SoundEnabled during gameplay frames.
        /// </summary>
        private bool MusicPlay = false;
        private bool SoundEnabled = true;
        private bool PauseEnabled = false;
        private bool ExitConfirmCheck = false;
        private bool AboutCheck = false;

        /// <summary>
        /// Timed-mode state. Minutes drops by one for each full turn of ArrowAngle, in radians.
        /// SizeProportion, BecomeLarger, BecomeLess and RedColor drive the dial's pulse in the
        /// second half of the final turn.
        /// </summary>
        private int Minutes = 3;
        private float ArrowAngle = 0.0f;
        private float SizeProportion = 1.0f;
        private bool BecomeLarger = true;
        private bool BecomeLess = false;
        private int RedColor = 255;
        /// <summary>
        /// Set while one touch rests on the speed toggle in DrawUsualProcess. The toggle flips on
        /// the first frame with no touches at all.
        /// </summary>
        private bool IsSpeedPressed;

        /// <summary>
        /// Constructor values are given as (left, right, top, bottom) in design units and serve
        /// only as the hit box before the first Update call. Each frame's Update call replaces them
        /// with the drawn position and the texture size.
        /// </summary>
        private Button ButtonGamePause = new Button(150, 200, 4, 50);
        private Button ButtonGameRetry = new Button(200, 250, 4, 50);
        private Button ButtonNewGame = new Button(396, 578, 262, 286);
        private Button ButtonScore = new Button(418, 554, 342, 368);
        private Button ButtonExit = new Button(435, 539, 388, 414);
        private Button ButtonRecordsBack = new Button(440, 538, 402, 424);
        private Button ButtonAboutBack = new Button(440, 538, 402, 424);

        private Button ButtonAbout = new Button(12, 244, 515, 540);
        private Button ButtonPauseScore = new Button(418, 554, 342, 368);
        private Button ButtonPauseExit = new Button(435, 539, 388, 414);
        private Button ButtonPauseBack = new Button(435, 539, 388, 414);
        private Button ButtonPauseMainMenu = new Button(359, 613, 289, 311);
        private Button ButtonStartBack = new Button(435, 539, 388, 414);
        private Button ButtonStartClassic = new Button(359, 613, 289, 311);
        private Button ButtonStartTime = new Button(359, 613, 289, 311);
        private Button ButtonCheckNo = new Button(359, 613, 289, 311);
        private Button ButtonCheckYes = new Button(359, 613, 289, 311);
        /// <summary>
        /// Starting at -100 keeps these hit boxes off screen, so no touch can land on them before
        /// their first Update.
        /// </summary>
        private Button ButtonCyledex = new Button(-100, -100, -100, -100);
        private Button AboutGold = new Button(-100, -100, -100, -100);
        private Button LinkGold = new Button(-100, -100, -100, -100);

        /// <summary>
        /// Language is both the chosen locale and the prefix of localized asset names, such as
        /// Language + "_splash". The str fields are the on-screen texts, and the constructor
        /// overwrites them for the chosen language.
        /// </summary>
        public string Language = "en";
        public string strScore = "Score: ";
        public string strScoreAmount = "Score amount: ";
        public string strNewRecord = "New record!";
        public string strNoNewRecord = " No new record";
        public string strDucksDestroyed = "  Ducks killed: ";
        public string strDucksLost = "      Ducks lost: ";
        /// <summary>
        /// When this is set, Draw opens the link with a view intent and then clears the flag, so
        /// the link opens once per request.
        /// </summary>
        public bool OpenSiteEnabled = false;

        private GamePadState WorkButtons;

        /// <summary>
        /// Splash stays visible through the first two Draw calls. The first call sets SplashHide.
        /// The second loads all assets and then clears SplashShown.
        /// </summary>
        public Texture2D Splash;
        public bool SplashShown = true;
        public bool SplashHide = false;

        
        /// <summary>
        /// Holds the classic and timed score lists. The constructor replaces it with the result of
        /// ReadScores, and ProcessFinaleMenu writes it back after a win.
        /// </summary>
        private ClassScoreManager ClassScoreManager = new ClassScoreManager();               // Очки

        /// <summary>
        /// Sizes the back buffer to the full display in pixels and derives the scaling before any
        /// content loads. It then picks the display language, which also picks the asset prefix
        /// used by LoadSplash and LoadData.
        /// </summary>
        public HuntGame()                                           // Конструктор
        {
            Graphics = new GraphicsDeviceManager(this);             // Создается менеджер графических устройств

            var metrics = new Android.Util.DisplayMetrics();
            // The back buffer uses the raw pixel size of the display. The design space is fitted
            // to it by UpdateScreenAttributes, not by the framework.
            Microsoft.Xna.Framework.Game.Activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
            Graphics.IsFullScreen = true;
            Graphics.PreferredBackBufferWidth = metrics.WidthPixels;
            Graphics.PreferredBackBufferHeight = metrics.HeightPixels;

            CurrentWidth = Graphics.PreferredBackBufferWidth;
            CurrentHeight = Graphics.PreferredBackBufferHeight;

            // Both landscape orientations are allowed, so the device can be turned half a turn
            // without leaving landscape.
            Graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
            WorkButtons = GamePad.GetState(PlayerIndex.One);
            // Replaces the manager from the field initializer with whatever ReadScores returns.
            ClassScoreManager = ClassScoreManager.ReadScores();
            // Must run after CurrentWidth and CurrentHeight are set, because every value it
            // derives comes from them.
            UpdateScreenAttributes();

            Content.RootDirectory = "Content";                      // Папка содержимого - базовая
            
            var currentLang = Locale.Default.ToString();
            // Keeps the first two characters of the default locale string, so "ru_RU" becomes
            // "ru". A locale string shorter than two characters makes Substring throw.
            currentLang = currentLang.Substring(0, 2);              // Разбора локали
            // The five listed language codes get Russian texts and the ru_ asset set. Every other
            // locale falls back to English texts and the en_ assets.
            if (currentLang.Equals("ru") || (currentLang.Equals("be")) || currentLang.Equals("uk") || currentLang.Equals("sr") || currentLang.Equals("kk"))
            {
                Language = "ru";
                strScore = "Счет: ";
                strScoreAmount = "Число очков: ";
                strNewRecord = "Новый рекорд!";
                strNoNewRecord = " Рекорд не побит";
                strDucksDestroyed = "   Убитых уток: ";
                strDucksLost = "   Уплывших уток: ";
            }
            else
            {
                Language = "en";
                strScore = "Score: ";
                strScoreAmount = "Score amount: ";
                strNewRecord = "New record!";
                strNoNewRecord = "No new record";
                strDucksDestroyed = "  Ducks killed: ";
                strDucksLost = "      Ducks lost: ";
            }

            // Sets the process default locale and the Activity's resource configuration to the
            // chosen language, so platform resources follow the same two-way choice as the game.
            Locale newLocale = new Locale(Language);            // Установка локали
            Locale.Default = newLocale;
            var config = new Android.Content.Res.Configuration() {
                Locale = newLocale };
            Microsoft.Xna.Framework.Game.Activity.Resources.UpdateConfiguration(config, Microsoft.Xna.Framework.Game.Activity.Resources.DisplayMetrics);
        }

        /// <summary>
        /// Derives all scaling from CurrentWidth and CurrentHeight. For 1920x1080: Dx and Dy are 2,
        /// the counted size is 960 by 540, deltaY stays 0, deltaYBottom is -60 and YTopBorder is 0.
        /// </summary>
        public void UpdateScreenAttributes()                        // Обновить атрибуты экрана
        {
            Dx = (float)CurrentWidth / NominalWidth;
            Dy = (float)CurrentHeight / NominalHeight;
            // Height is divided by Dx, not Dy, because vertical positions are also scaled by Dx.
            NominalHeightCounted = CurrentHeight / Dx;
            NominalWidthCounted = CurrentWidth / Dx;

            // CurrentWidth / 16 * 9 is integer arithmetic and truncates before multiplying. For a
            // 1920x1200 screen, 1920 / 16 = 120 and 120 * 9 = 1080, so absDeltaY = |1200 - 1080| =
            // 120.
            int heightDifference = CurrentHeight - CurrentWidth / 16 * 9;
            int absDeltaY = Math.Abs(heightDifference);
            // Differences of 10 pixels or less are ignored, and deltaY then keeps its earlier
            // value, which is 0 unless it was set before. Otherwise the design area is centred:
            // with 1920x1200 deltaY = 60 and it sits 60 pixels below the top edge; on a screen
            // wider than 16:9 deltaY is negative and it reaches past the top and bottom edges.
            if (absDeltaY > 10)
            {
                deltaY = heightDifference / 2f;
            }

            // The bracket reduces to CurrentWidth / 16 in integer steps. A width of 1920 gives
            // 120, so deltaYBottom is -60. Widths under 16 give zero.
            deltaYBottom = -(CurrentWidth / 16 * 10 - CurrentWidth / 16 * 9) / 2f;

            // Gives the top screen edge in design units. On 1920x1200 it is -60 / 2 = -30, so
            // objects can rise 30 units above design y 0 and still be on screen.
            YTopBorder = -deltaY / Dx;
            // Fixed at 720 and independent of the screen size, unlike YTopBorder.
            YBottomBorder = NominalHeight + 180;
        }

        /// <summary>
        /// Stretches the 1x1 white TexturePoint over the rectangle, so the colour argument becomes
        /// the fill colour. The coordinates are raw pixels and are not scaled by Dx.
        /// </summary>
        public void DrawRectangle(Rectangle coords, Color color)    // Рисование одноцветных горизонтальных и вертикальных полос
        {
            SpriteBatch.Draw(TexturePoint, coords, color);
        }

        /// <summary>
        /// Converts design x to pixels. There is no horizontal offset, so design x 0 is always the
        /// left screen edge. With Dx at 2, design x 886 becomes 1772.
        /// </summary>
        public static float AbsoluteX(float x)                      // Пересчет относительных размеров в абсолютные
        {
            return x * Dx;
        }

        /// <summary>
        /// Converts design y to pixels with the same Dx scale plus the deltaY centring. On
        /// 1920x1200, design y 490 becomes 980 + 60 = 1040.
        /// </summary>
        public static float AbsoluteY(float y)                      // Пересчет относительных размеров в абсолютные
        {
            return y * Dx + deltaY;
        }

        /// <summary>
        /// Only the splash loads here. The remaining assets wait for LoadData in the second Draw,
        /// so the splash is already on screen during the long load.
        /// </summary>
        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            // One white point for DrawRectangle, tinted with each bar's colour.
            TexturePoint = new Texture2D(GraphicsDevice, 1, 1);     // Текстура - одна точка
            TexturePoint.SetData(new[] { Color.White });

            LoadSplash(Language);
        }

        /// <summary>
        /// Each frame has two phases. First the Back button is routed according to the current
        /// screen. Then gameplay steps only in a session that is not finished, not confirming and
        /// not paused.
        /// </summary>
        protected override void Update(GameTime gameTime)           // Обновление информации по таймеру
        {
            // Back routing follows the same priority as Draw, with About checked first. On the
            // menu side, Back from the main menu exits, and from the start or records screen it
            // returns to the main menu. In a session, Back pauses play, and from the pause menu it
            // resumes play or leaves records.
            if (NewGameEnabled)
            {
                if (AboutCheck)
                {
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                    {
                        AboutCheck = false;
                    }
                }
                else if (!RecordsEnabled && !StartGameEnabled)
                {
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                    {
                        Exit();
                    }
                }
                else
                {
                    if (StartGameEnabled)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            StartGameEnabled = false;
                        }
                    }

                    if (RecordsEnabled)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            RecordsEnabled = false;
                        }
                    }
                }
            }
            else
            {
                if (AboutCheck)
                {
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                    {
                        AboutCheck = false;
                    }
                }
                else if (!Hunt.IsWin && !Hunt.IsLose)
                {
                    if(ExitConfirmCheck)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            ExitConfirmCheck = false;
                        }
                    }
                    else if (!PauseEnabled)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            PauseEnabled = true;
                        }
                    }
                    else if (!RecordsEnabled)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            PauseEnabled = false;
                        }
                    }
                    else if (RecordsEnabled)
                    {
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        {
                            RecordsEnabled = false;
                        }
                    }
                }
            }

            // IsGame still holds the previous frame's value here, because it is cleared a few
            // lines below. So Back during live play pauses the game through this check as well as
            // through the branch above.
            if (IsGame)
            {
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                {
                    PauseEnabled = true;
                }
            }

            // Read once per frame. Draw's touch cursors and finale highlights use this same
            // snapshot.
            touches = TouchPanel.GetState();

            IsGame = false;

            if (!NewGameEnabled)
            {
                // Runs on every frame of a session, including pause and exit confirmation, so Win
                // and Lose can be set while the game is paused. Timed mode depends on the Minutes
                // value passed here.
                Hunt.CheckResult(IsClassic, 0, Minutes);            // Проверка установки флага Win/Lose

                if (!Hunt.IsWin && !Hunt.IsLose)                    // При трех очках прохождение закончено
                {
                    if (!ExitConfirmCheck)
                    {
                        if (!PauseEnabled)
                        {
                            IsGame = true;
                            RecordsEnabled = false;

                            Clouds.Move();
                            Bushes.Move();

                            Player.Shot.Fire();                     // Выстрел
                            Player.Move();                          // Движение ружья
                            Hunt.CheckTargets();                    // Проверка контакта выстрела с уткой
                            Hunt.MoveTargets();                     // Двигаем мишени
                            Hunt.DestroyShootedTargets();           // Обрабатываем убитые утки
                            // Timed-mode dial turns 0.0016 radians per update, so one turn takes
                            // about 3925 updates. At 60 updates a second that is about 65 seconds,
                            // and three minutes of dial take about 196 seconds.
                            if (!IsClassic)
                            {
                                // The angle is tested before it is advanced. So the reset happens
                                // on the update after the angle passes 6.28, and the angle ends
                                // that update at 0.0016.
                                if (ArrowAngle > 6.28)              // Уменьшаем счетчик каждый угловой круг стрелки
                                {
                                    ArrowAngle = 0.0f;
                                    Minutes -= 1;
                                }

                                ArrowAngle += 0.0016f;              // Двигаем стрелку

                                // Pulses during the second half of the final turn. While growing,
                                // the scale rises 0.008 and RedColor drops 5 per update, taking
                                // about 25 updates to pass 1.2, with RedColor near 130. While
                                // shrinking, the same steps run in reverse until the scale falls
                                // below 1.0.
                                if (Minutes == 1 && ArrowAngle > 3.14)
                                {
                                    if (BecomeLarger)
                                    {
                                        SizeProportion += 0.008f;
                                        RedColor -= 5;
                                        if (SizeProportion > 1.2)
                                        {
                                            BecomeLarger = false;
                                            BecomeLess = true;
                                        }
                                    }
                                    else if (BecomeLess)
                                    {
                                        SizeProportion -= 0.008f;
                                        if (SizeProportion < 1.0f)
                                        {
                                            BecomeLarger = true;
                                            BecomeLess = false;
                                        }
                                        RedColor += 5;
                                    }
                                }
                                else
                                {
                                    // Outside the pulse window all four values go back to their
                                    // resting state, so the dial shows at normal size and
                                    // untinted.
                                    RedColor = 255;
                                    BecomeLarger = true;
                                    BecomeLess = false;
                                    SizeProportion = 1.0f;
                                }
                            }

                            // Aiming uses the arctangent of the vertical over the horizontal pixel
                            // distance from the pivot at design (886, 490) to the touch. On
                            // 1920x1080, a touch at (972, 180) gives 800 / 800, an angle of 0.785.
                            // A touch only moves the angle while the angle is already inside (0,
                            // 0.9).
                            foreach (TouchLocation location in touches)
                            {
                                if (Player.Angle < 0.9f && Player.Angle > 0)
                                {
                                    Player.Angle = (float)Math.Atan((HuntGame.AbsoluteY(490) - location.Position.Y) / ((HuntGame.AbsoluteX(886) - location.Position.X)));
                                }
                            }

                            // Clamping to the range 0.01 to 0.89 keeps the guard above accepting
                            // touches on later frames. A touch to the right of the pivot gives a
                            // negative angle, which lands at 0.01.
                            if (Player.Angle >= 0.9f)                       // Семантический контроль угла
                                Player.Angle = 0.89f;
                            if (Player.Angle <= 0.0f)
                                Player.Angle = 0.01f;

                            // Every touch above design y 505 fires, so a touch on the bottom strip
                            // aims without shooting. PlayerFire runs once per such touch per
                            // frame.
                            foreach (TouchLocation location in touches)
                            {
                                if (location.Position.Y < AbsoluteY(505))
                                    Player.PlayerFire();                     // Выстрел при нажатии
                            }
                        }
                    }
                }
                else
                {
                    // Finished rounds take input through ProcessFinaleMenu. Both calls run if both
                    // flags are set.
                    if (Hunt.IsWin)
                    {
                        ProcessFinaleMenu(true);
                    }

                    if (Hunt.IsLose)
                    {
                        ProcessFinaleMenu(false);
                    }
                }
            }

            base.Update(gameTime);
        }


        protected override void Draw(GameTime gameTime)             // Отрисовка
        {
            GraphicsDevice.Clear(Color.AliceBlue);                  // Предварительная очистка
            // Deferred sorting means call order is draw order. Later calls cover earlier ones, and
            // the layer depth arguments have no effect.
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // On the first frame this only sets SplashHide and draws the splash. On the second
            // frame LoadData blocks the game thread, including its 2 second sleep, while the
            // splash presented on the first frame stays visible. After that the splash phase ends.
            if (SplashShown)
            {
                if (SplashHide)
                {
                    LoadData(Language);
                    
                    SplashShown = false;
                    SplashHide = true;

                    if (AppodealIntersShown == false)
                    {
                        AppodealIntersShown = true;

                        // A background thread calls Cache until IsLoaded reports the ad ready,
                        // then shows it. AppodealIntersShown stays true, so this happens once per
                        // process.
                        Thread t = new Thread(() =>             // Один раз  показывается баннер
                        {
                            while (!Appodeal.IsLoaded(1))
                            {
                                Appodeal.Cache(Microsoft.Xna.Framework.Game.Activity, 1);
                            }
                            Appodeal.Show(Microsoft.Xna.Framework.Game.Activity, 1);

                            Microsoft.Xna.Framework.Game.Activity.RunOnUiThread(() => {

                            });
                        });
                        t.Start();
                    }
                }
                else
                {
                    SplashHide = true;
                }
                // Отрисовка сплэш
                SpriteBatch.Draw(Splash, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, Splash.Width, Splash.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

                // SDK setup runs inside the first Draw, one frame before the thread that waits for
                // and shows the full-screen ad starts.
                if (AppodealLoaded == false)
                {
                    Appodeal.SetAutoCache(3, false);         // Полноэкранный РВ показывается во время загрузки игры до основного меню
                    Appodeal.SetTesting(false);
                    Appodeal.Initialize(Microsoft.Xna.Framework.Game.Activity, "YOUR_APPODEAL_APP_KEY");
                    AppodealLoaded = true;
                }
            }
            else
            {
                // Отрисовка объектов

                if (OpenSiteEnabled)
                {
                    // The flag is cleared right after the intent starts, so the next frame does
                    // not open the link again.
                    Android.Net.Uri uri = Android.Net.Uri.Parse("http://www.duck-studio.example/?cat=146");
                    Intent intent = new Intent(Intent.ActionView, uri);
                    Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
                    OpenSiteEnabled = false;
                }

                // Menu side. About takes priority, then the main menu when neither
                // StartGameEnabled nor RecordsEnabled is set; otherwise the start and records
                // screens.
                if (NewGameEnabled)
                {
                    if (AboutCheck)
                    {
                        SpriteBatch.Draw(TextureAboutBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureAboutBackground.Width, TextureAboutBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

                        // Process draws the button and polls it against the hit box from the
                        // previous frame. Update then moves that box to the given position for the
                        // next frame.
                        AboutGold.Process(SpriteBatch);
                        AboutGold.Update(282, 381);

                        if (AboutGold.IsEnabled)
                        {
                            // The button is reset right after the intent starts, so the link opens
                            // once per release instead of on every frame.
                            Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.cyledex.duckhuntgame.gold");
                            Intent intent = new Intent(Intent.ActionView, uri);
                            Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
                            AboutGold.Reset();
                        }

                        ButtonAboutBack.Process(SpriteBatch);
                        ButtonAboutBack.Update(15, 480);
                        if (ButtonAboutBack.IsEnabled == true)
                        {
                            ButtonAboutBack.Reset();
                            AboutCheck = false;
                        }

                        // Drawn after the About background and its buttons. AboutCheck is true
                        // here, so only the link button appears.
                        DrawMenuButtons();
                    }
                    else if (!RecordsEnabled && !StartGameEnabled)
                    {
                        SpriteBatch.Draw(TextureMainMenuBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMainMenuBackground.Width, TextureMainMenuBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

                        // This frame uses the hit box set by the previous Update. Before the first
                        // Update, ButtonNewGame's box is the constructor's 396 to 578 by 262 to
                        // 286. After Update(350, 245) it runs from 350 to 350 plus the texture
                        // width. IsEnabled becomes true on the frame the finger lifts.
                        ButtonNewGame.Process(SpriteBatch);
                        ButtonNewGame.Update(350, 245);
                        if (ButtonNewGame.IsEnabled == true)
                        {
                            ButtonNewGame.Reset();
                            StartGameEnabled = true;
                        }

                        ButtonScore.Process(SpriteBatch);
                        ButtonScore.Update(383, 305);
                        if (ButtonScore.IsEnabled == true)
                        {
                            ButtonScore.Reset();
                            RecordsEnabled = true;
                        }

                        ButtonExit.Process(SpriteBatch);
                        ButtonExit.Update(405, 365);
                        if (ButtonExit.IsEnabled == true)
                        {
                            ButtonExit.Reset();
                            Exit();
                        }

                        DrawMenuButtons();
                    }
                    else
                    {
                        if (StartGameEnabled)
                        {
                            SpriteBatch.Draw(TextureStartMenuBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureStartMenuBackground.Width, TextureStartMenuBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

                            // On this screen the shared buttons are drawn before the mode buttons,
                            // while the main menu draws them last.
                            DrawMenuButtons();

                            ButtonStartClassic.Process(SpriteBatch);
                            ButtonStartClassic.Update(280, 260);
                            if (ButtonStartClassic.IsEnabled == true)
                            {
                                // Classic start leaves the menu side and builds a fresh Hunt and
                                // Weapon. Minutes and ArrowAngle are not reset, because the dial
                                // only advances in timed mode.
                                ButtonStartClassic.Reset();
                                NewGameEnabled = false;
                                StartGameEnabled = false;
                                RecordsEnabled = false;
                                IsClassic = true;
                                Hunt = new Hunt();
                                Player = new Weapon(Hunt);
                                
                                // The thread waits 5 seconds and then shows the banner view
                                // through RunOnUiThread, because Android views must be changed on
                                // their UI thread. Each start creates a new thread.
                                Thread t = new Thread(() =>                 // Показывается баннер после 5 сек.
                                {
                                    Thread.Sleep(5000);
                                    Microsoft.Xna.Framework.Game.Activity.RunOnUiThread(() => {
                                        Activity1._adView.Visibility = ViewStates.Visible;
                                        Activity1._adView.RequestLayout();
                                    });
                                });
                                t.Start();
                            }

                            ButtonStartTime.Process(SpriteBatch);
                            ButtonStartTime.Update(319, 315);
                            if (ButtonStartTime.IsEnabled == true)
                            {
                                // Timed start resets Minutes to 3 and ArrowAngle to 0, so the dial
                                // begins a fresh three-turn countdown with a new Hunt and Weapon.
                                ButtonStartTime.Reset();
                                NewGameEnabled = false;
                                StartGameEnabled = false;
                                RecordsEnabled = false;
                                IsClassic = false;
                                Minutes = 3;
                                ArrowAngle = 0.0f;
                                Hunt = new Hunt();
                                Player = new Weapon(Hunt);

                                // Same banner reveal as classic mode, but after a 10 second wait.
                                Thread t = new Thread(() =>                 // Показывается баннер после 10 сек.
                                {
                                    Thread.Sleep(10000);
                                    Microsoft.Xna.Framework.Game.Activity.RunOnUiThread(() => {
                                        Activity1._adView.Visibility = ViewStates.Visible;
                                        Activity1._adView.RequestLayout();
                                    });
                                });
                                t.Start();
                            }

                            ButtonStartBack.Process(SpriteBatch);
                            ButtonStartBack.Update(420, 370);
                            if (ButtonStartBack.IsEnabled == true)
                            {
                                ButtonStartBack.Reset();
                                StartGameEnabled = false;
                            }
                        }

                        // This block is independent of the start block, so both screens would draw
                        // in one frame if both flags were set.
                        if (RecordsEnabled)
                        {
                            DrawRecordsMenu();

                            ButtonRecordsBack.Process(SpriteBatch);
                            ButtonRecordsBack.Update(410, 390);
                            if (ButtonRecordsBack.IsEnabled == true)
                            {
                                ButtonRecordsBack.Reset();
                                RecordsEnabled = false;
                            }
                        }
                    }
                }
                else if (AboutCheck)
                {
                    SpriteBatch.Draw(TextureAboutBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureAboutBackground.Width, TextureAboutBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

                    AboutGold.Process(SpriteBatch);
                    AboutGold.Update(282, 381);

                    if (AboutGold.IsEnabled)
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.cyledex.duckhuntgame.gold");
                        Intent intent = new Intent(Intent.ActionView, uri);
                        Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
                        AboutGold.Reset();
                    }

                    ButtonAboutBack.Process(SpriteBatch);
                    ButtonAboutBack.Update(15, 480);
                    if (ButtonAboutBack.IsEnabled == true)
                    {
                        ButtonAboutBack.Reset();
                        AboutCheck = false;
                    }

                    DrawMenuButtons();
                }
                else
                {
                    // Session screens in priority order: exit confirmation, live play, pause menu,
                    // then records over pause.
                    if (!Hunt.IsWin && !Hunt.IsLose)
                    {
                        if (ExitConfirmCheck)
                        {
                            DrawCheckMenu();

                            ButtonCheckYes.Process(SpriteBatch);
                            ButtonCheckYes.Update(400, 328);
                            if (ButtonCheckYes.IsEnabled == true)
                            {
                                // Yes returns to the main menu by clearing the pause and setting
                                // NewGameEnabled. The old Hunt stays until a mode is chosen.
                                // Thread.Sleep blocks the game thread for 250 milliseconds inside
                                // this Draw.
                                ButtonCheckYes.Reset();
                                ExitConfirmCheck = false;
                                Thread.Sleep(250);
                                PauseEnabled = false;
                                NewGameEnabled = true;
                                StartGameEnabled = false;
                            }

                            ButtonCheckNo.Process(SpriteBatch);
                            ButtonCheckNo.Update(505, 328);
                            if (ButtonCheckNo.IsEnabled == true)
                            {
                                ButtonCheckNo.Reset();
                                ExitConfirmCheck = false;
                            }
                        }
                        else if (!PauseEnabled)
                        {
                            // After these checks, MusicPlay ends up equal to SoundEnabled on every
                            // gameplay frame.
                            DrawUsualProcess();

                            if (MusicPlay == false)
                            {
                                if (SoundEnabled == true)
                                {
                                    MusicPlay = true;
                                }
                            }
                            if (SoundEnabled == false)
                            {
                                MusicPlay = false;
                            }
                        }
                        else if (!RecordsEnabled)
                        {
                            DrawPauseMenu();

                            ButtonPauseBack.Process(SpriteBatch);
                            ButtonPauseBack.Update(405, 238);
                            if (ButtonPauseBack.IsEnabled == true)
                            {
                                ButtonPauseBack.Reset();
                                PauseEnabled = false;
                            }

                            ButtonPauseMainMenu.Process(SpriteBatch);
                            ButtonPauseMainMenu.Update(300, 287);
                            if (ButtonPauseMainMenu.IsEnabled == true)
                            {
                                ButtonPauseMainMenu.Reset();
                                // The main menu is reached through the confirmation screen instead
                                // of directly.
                                ExitConfirmCheck = true;
                            }

                            ButtonPauseScore.Process(SpriteBatch);
                            ButtonPauseScore.Update(381, 340);
                            if (ButtonPauseScore.IsEnabled == true)
                            {
                                ButtonPauseScore.Reset();
                                // Records opens over the pause menu. Its back button, or Back in
                                // Update, returns to pause.
                                RecordsEnabled = true;
                            }

                            ButtonPauseExit.Process(SpriteBatch);
                            ButtonPauseExit.Update(405, 392);
                            if (ButtonPauseExit.IsEnabled == true)
                            {
                                ButtonPauseExit.Reset();
                                Exit();
                            }
                        }
                        else if (RecordsEnabled)
                        {
                            DrawRecordsMenu();

                            ButtonRecordsBack.Process(SpriteBatch);
                            ButtonRecordsBack.Update(410, 390);
                            if (ButtonRecordsBack.IsEnabled == true)
                            {
                                ButtonRecordsBack.Reset();
                                RecordsEnabled = false;
                            }
                        }
                    }

                    // Drawn after the block above. With either flag set, that block is skipped, so
                    // only the finale screen appears.
                    if (Hunt.IsWin)
                    {
                        DrawWinProcess();
                    }

                    if (Hunt.IsLose)
                    {
                        DrawLoseProcess();
                    }
                }

                // IsGame was set by this frame's Update, so these controls and cursors appear only
                // on live gameplay frames.
                if (IsGame)
                {
                    ButtonGamePause.Process(SpriteBatch);
                    ButtonGamePause.Update(150, 4);
                    if (ButtonGamePause.IsEnabled == true)
                    {
                        ButtonGamePause.Reset();
                        PauseEnabled = true;
                        // Clearing IsGame here also stops the cursor drawing below for the rest of
                        // this frame.
                        IsGame = false;
                    }

                    ButtonGameRetry.Process(SpriteBatch);
                    ButtonGameRetry.Update(200, 4);
                    if (ButtonGameRetry.IsEnabled == true)
                    {
                        // Retry restarts the current mode with a new Hunt and Weapon. In timed
                        // mode it also restarts the three-minute dial. Another banner thread
                        // starts each time.
                        ButtonGameRetry.Reset();
                        PauseEnabled = false;
                        IsGame = true;
                        if (IsClassic == false)
                        {
                            Minutes = 3;
                            ArrowAngle = 0.0f;
                        }
                        Hunt = new Hunt();
                        Player = new Weapon(Hunt);

                        Thread t = new Thread(() =>                 // Показывается баннер после 5 сек.
                        {
                            Thread.Sleep(5000);
                            Microsoft.Xna.Framework.Game.Activity.RunOnUiThread(() => {
                                Activity1._adView.Visibility = ViewStates.Visible;
                                Activity1._adView.RequestLayout();
                            });
                        });
                        t.Start();
                    }

                    foreach (TouchLocation location in touches)
                    {
                        // Cursor images sit at raw touch pixels, with the texture's top-left
                        // corner at the finger, and are not scaled by Dx.
                        SpriteBatch.Draw(CursorTarget, location.Position, Color.White);
                    }
                }

                // Black letterbox bars are drawn last so they cover anything outside the design
                // area. The top bar spans from y -100 down to deltaY. On 1920x1200 that is -100 to
                // 60, covering the 60 pixel band above the design area. When deltaY is 0 the bar
                // lies wholly above the screen.
                DrawRectangle(new Rectangle(-100, -100, CurrentWidth + 100 + 100, 100 + (int)deltaY), Color.Black);                                          // Полосы по краям экрана для сокрытия объектов
                // The bottom bar starts deltaY pixels above the bottom edge. Its height adds
                // deltaYBottom, which is zero or negative, plus 100 pixels of overdraw. This keeps the
                // letterbox symmetric around the design area.
                DrawRectangle(new Rectangle(-100, CurrentHeight - (int)deltaY, CurrentWidth + 100 + 100, (int)deltaY + (int)deltaYBottom + 100), Color.Black);     // Полосы по краям экрана для сокрытия объектов
            }

            // With Deferred sorting, nothing queued above reaches the back buffer until this call.
            SpriteBatch.End();

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the win screen: the background, the final score, then adds the score to the
        /// current mode's list on each frame this runs. The record line appears when the score
        /// equals that list's GetLastScore.
        /// </summary>
        public void DrawWinProcess()
        {
            SpriteBatch.Draw(TextureBackgroundWin, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBackgroundWin.Width, TextureBackgroundWin.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            // The 0.30 times Dx text scale is shared by all main texts, so a Dx of 2 draws the
            // font at 0.6.
            SpriteBatch.DrawString(Font, strScoreAmount + Hunt.Score.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(350), AbsoluteY(354)), new Color(226, 230, 130, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
            if (IsClassic)
            {
                ClassScoreManager.ScoreClassic.AddScore(Hunt.Score);
                if (Hunt.Score == ClassScoreManager.ScoreClassic.GetLastScore())
                {
                    SpriteBatch.DrawString(Font, strNewRecord, new Vector2(AbsoluteX(350), AbsoluteY(330)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.27f, SpriteEffects.None, 0.0f);
                }
            }
            else
            {
                ClassScoreManager.ScoreTime.AddScore(Hunt.Score);
                if (Hunt.Score == ClassScoreManager.ScoreTime.GetLastScore())
                {
                    SpriteBatch.DrawString(Font, strNewRecord, new Vector2(AbsoluteX(350), AbsoluteY(330)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.27f, SpriteEffects.None, 0.0f);
                }
            }

            DrawFinaleProcess();
        }

        /// <summary>
        /// Draws the lose screen. The no-record line appears only in timed mode; a classic loss
        /// shows just the counts and the close and return images.
        /// </summary>
        public void DrawLoseProcess()
        {
            SpriteBatch.Draw(TextureBackgroundLose, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBackgroundLose.Width, TextureBackgroundLose.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            if (!IsClassic)
            {
                SpriteBatch.DrawString(Font, strNoNewRecord, new Vector2(AbsoluteX(350), AbsoluteY(330)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
            }

            DrawFinaleProcess();
        }

        /// <summary>
        /// Shared finish screen: killed and lost ducks at 0.8 of the score text size, plus the
        /// close and return images. The close and return images are drawn over the whole design
        /// area, like the backgrounds. Their highlight versions appear while a touch lies inside
        /// the matching area.
        /// </summary>
        public void DrawFinaleProcess()
        {
            // Kill and loss counts sit below the score at design y 380 and 400, at 0.8 of the
            // score text size, which is 0.24 times Dx.
            SpriteBatch.DrawString(Font, strDucksDestroyed + Hunt.WinCount.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(350), AbsoluteY(380)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), 0.8f * Dx * 0.30f, SpriteEffects.None, 0.0f);
            SpriteBatch.DrawString(Font, strDucksLost + Hunt.LoseCount.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(350), AbsoluteY(400)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), 0.8f * Dx * 0.30f, SpriteEffects.None, 0.0f);

            SpriteBatch.Draw(TextureMenuClose, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMenuClose.Width, TextureMenuClose.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            SpriteBatch.Draw(TextureMenuReturn, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMenuReturn.Width, TextureMenuReturn.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

            // These highlight areas must match the ones in ProcessFinaleMenu: close at design x
            // 643 to 722 and y 230 to 410, return at x 230 to 300 and y 230 to 412.
            foreach (TouchLocation location in touches)
            {
                if (location.Position.X > AbsoluteX(643) && location.Position.X < AbsoluteX(722) && location.Position.Y > AbsoluteY(230) && location.Position.Y < AbsoluteY(410))
                {
                    SpriteBatch.Draw(TextureMenuCloseLight, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMenuCloseLight.Width, TextureMenuCloseLight.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }

                if (location.Position.X > AbsoluteX(230) && location.Position.X < AbsoluteX(300) && location.Position.Y > AbsoluteY(230) && location.Position.Y < AbsoluteY(412))
                {
                    SpriteBatch.Draw(TextureMenuReturnLight, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMenuReturnLight.Width, TextureMenuReturnLight.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }
            }
        }

        /// <summary>
        /// Called from Update on finished rounds. It acts on the press itself rather than on a
        /// release, and acts again on every frame a touch stays in an area.
        /// </summary>
        public void ProcessFinaleMenu(bool win)
        {
            foreach (TouchLocation location in touches)
            {
                // Close goes back to the menu side, and scores are written only after a win. The
                // finished Hunt stays in place until a mode is started.
                if (location.Position.X > AbsoluteX(643) && location.Position.X < AbsoluteX(722) && location.Position.Y > AbsoluteY(230) && location.Position.Y < AbsoluteY(410))
                {
                    NewGameEnabled = true;
                    PauseEnabled = false;
                    if (win) { ClassScoreManager.WriteScores(); }
                }

                // Return restarts the same mode, since IsClassic is unchanged. The Win and Lose
                // flags are cleared on the new Hunt, so the next Update resumes gameplay.
                if (location.Position.X > AbsoluteX(230) && location.Position.X < AbsoluteX(300) && location.Position.Y > AbsoluteY(230) && location.Position.Y < AbsoluteY(412))
                {
                    Hunt = new Hunt();                                  // Сброс количества побежденных и потерянных уток
                    Player = new Weapon(Hunt);                          // Сброс
                    if (IsClassic == false)
                    {
                        Minutes = 3;
                        ArrowAngle = 0.0f;
                    }
                    Hunt.IsWin = false;
                    Hunt.IsLose = false;
                    // Новая игра
                    if (win) { ClassScoreManager.WriteScores(); }
                }
            }
        }

        /// <summary>
        /// The asset name is the locale prefix plus "_splash", so Language must match an asset
        /// prefix in Content; the constructor only sets "en" or "ru".
        /// </summary>
        public void LoadSplash(string locale)
        {
            this.Splash = Content.Load<Texture2D>(locale + "_splash");
        }

        /// <summary>
        /// Loads every remaining asset and is called once, from the second splash Draw on the game
        /// thread, so the whole load stalls that one frame.
        /// </summary>
        public void LoadData(string locale)
        {
            Thread.Sleep(2000);                     // Задержка для плавной смены сплэш
            this.CursorTarget = Content.Load<Texture2D>("cursor_target");
            this.TextureBackgroundColor = Content.Load<Texture2D>("background");                        // Загрузка текстуры заднего фона
            this.TextureBackgroundImage = Content.Load<Texture2D>("background_image");                  // Переднего
            this.GrassLow.Texture = Content.Load<Texture2D>("grasslow");
            this.GrassHigh.Texture = Content.Load<Texture2D>("grasshigh");
            // Cloud slots 0 to 3 and bush slots 0 to 5 must exist in the Clouds and Bushes arrays;
            // DrawUsualProcess draws exactly these slots.
            this.Clouds.CloudObjects[0].Texture = Content.Load<Texture2D>("clouds_2");
            this.Clouds.CloudObjects[1].Texture = Content.Load<Texture2D>("clouds_2");
            this.Clouds.CloudObjects[2].Texture = Content.Load<Texture2D>("clouds_1");
            this.Clouds.CloudObjects[3].Texture = Content.Load<Texture2D>("clouds_1");
            this.Bushes.BushObjects[0].Texture = Content.Load<Texture2D>("bush0");
            this.Bushes.BushObjects[1].Texture = Content.Load<Texture2D>("bush1");
            this.Bushes.BushObjects[2].Texture = Content.Load<Texture2D>("bush2");
            this.Bushes.BushObjects[3].Texture = Content.Load<Texture2D>("bush3");
            this.Bushes.BushObjects[4].Texture = Content.Load<Texture2D>("bush0");
            this.Bushes.BushObjects[5].Texture = Content.Load<Texture2D>("bush0");
            this.TexturePlayerWeapon = Content.Load<Texture2D>("weapon");
            this.TextureShot = Content.Load<Texture2D>("shotsmall");
            this.TextureTarget = Content.Load<Texture2D>("target");
            this.AddOne = Content.Load<Texture2D>("add_one");
            this.AddTwo = Content.Load<Texture2D>("add_two");
            this.RemoveOne = Content.Load<Texture2D>("remove_one");
            this.RemoveTwo = Content.Load<Texture2D>("remove_two");
            this.TextureBar = Content.Load<Texture2D>("bar_template");
            this.TextureBarSpeed = Content.Load<Texture2D>("bar_template_1");
            this.TextureBarTime = Content.Load<Texture2D>("bar_template_time");
            this.TextureBarTimeSpeed = Content.Load<Texture2D>("bar_template_time_1");
            this.TextureTimer = Content.Load<Texture2D>("bar_timer");
            this.TextureArrow = Content.Load<Texture2D>("arrow");
            this.TextureBarValue = Content.Load<Texture2D>("value");
            this.TextureMenuReturn = Content.Load<Texture2D>("menu_return");
            this.TextureMenuReturnLight = Content.Load<Texture2D>("menu_return_light");
            this.TextureMenuClose = Content.Load<Texture2D>("menu_close");
            this.TextureMenuCloseLight = Content.Load<Texture2D>("menu_close_light");

            this.Font = Content.Load<SpriteFont>("Font");

            // The pause and retry buttons are the only buttons whose art is not locale-prefixed.
            ButtonGamePause.TextureButton = Content.Load<Texture2D>("close");
            ButtonGamePause.TextureButtonLight = Content.Load<Texture2D>("close_light");
            ButtonGameRetry.TextureButton = Content.Load<Texture2D>("retry");
            ButtonGameRetry.TextureButtonLight = Content.Load<Texture2D>("retry_light");

            this.ButtonCyledex.TextureButton = Content.Load<Texture2D>("ButtonCyledex");
            this.ButtonCyledex.TextureButtonLight = Content.Load<Texture2D>("ButtonCyledexPressed");

            // From here on, most names carry the locale prefix, so both language sets must contain
            // every one of these assets.
            this.AboutGold.TextureButton = Content.Load<Texture2D>(locale + "_ButtonAbountGold");
            this.AboutGold.TextureButtonLight = Content.Load<Texture2D>(locale + "_ButtonAbountGoldLight");

            // The same texture is used for both states, so this button shows no highlight while
            // pressed.
            this.LinkGold.TextureButton = Content.Load<Texture2D>(locale + "_LearnMore");
            this.LinkGold.TextureButtonLight = Content.Load<Texture2D>(locale + "_LearnMore");

            this.TextureMainMenuBackground = Content.Load<Texture2D>(locale + "_MenuMain");
            this.TextureStartMenuBackground = Content.Load<Texture2D>(locale + "_MenuStart");
            this.TextureBackgroundLose = Content.Load<Texture2D>(locale + "_background_lose");
            this.TextureBackgroundWin = Content.Load<Texture2D>(locale + "_background_win");
            this.TexturePauseBackground = Content.Load<Texture2D>(locale + "_MenuPause");
            this.TextureRecordsBackground = Content.Load<Texture2D>(locale + "_MenuRecords");
            this.TextureCheckBackground = Content.Load<Texture2D>(locale + "_MenuCheck");
            this.TextureAboutBackground = Content.Load<Texture2D>(locale + "_MenuAbout");

            this.ButtonAbout.TextureButton = Content.Load<Texture2D>(locale + "_MenuAboutButton");
            this.ButtonAbout.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuAboutButtonLight");
            this.ButtonCheckYes.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuCheckYesLight");
            this.ButtonCheckYes.TextureButton = Content.Load<Texture2D>(locale + "_MenuCheckYes");
            this.ButtonCheckNo.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuCheckNoLight");
            this.ButtonCheckNo.TextureButton = Content.Load<Texture2D>(locale + "_MenuCheckNo");
            this.ButtonExit.TextureButton = Content.Load<Texture2D>(locale + "_MenuMainExit");
            this.ButtonExit.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuMainExitLight");
            // The main and pause menus share the exit and score art through separate Button
            // objects, so their press states stay independent.
            this.ButtonPauseExit.TextureButton = Content.Load<Texture2D>(locale + "_MenuMainExit");
            this.ButtonPauseExit.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuMainExitLight");
            this.ButtonNewGame.TextureButton = Content.Load<Texture2D>(locale + "_MenuMainNewGame");
            this.ButtonNewGame.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuMainNewGameLight");
            this.ButtonScore.TextureButton = Content.Load<Texture2D>(locale + "_MenuMainScore");
            this.ButtonScore.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuMainScoreLight");
            this.ButtonPauseScore.TextureButton = Content.Load<Texture2D>(locale + "_MenuMainScore");
            this.ButtonPauseScore.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuMainScoreLight");
            this.ButtonPauseBack.TextureButton = Content.Load<Texture2D>(locale + "_MenuRecordsBack");
            this.ButtonPauseBack.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuRecordsBackLight");
            this.ButtonPauseMainMenu.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuPauseMainLight");
            this.ButtonPauseMainMenu.TextureButton = Content.Load<Texture2D>(locale + "_MenuPauseMain");
            // The start, records, pause and about screens all use the same back-button art.
            this.ButtonStartBack.TextureButton = Content.Load<Texture2D>(locale + "_MenuRecordsBack");
            this.ButtonStartBack.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuRecordsBackLight");
            this.ButtonStartClassic.TextureButton = Content.Load<Texture2D>(locale + "_MenuStartClassic");
            this.ButtonStartClassic.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuStartClassicLight");
            this.ButtonStartTime.TextureButton = Content.Load<Texture2D>(locale + "_MenuStartTime");
            this.ButtonStartTime.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuStartTimeLight");
            this.TextureText = Content.Load<Texture2D>(locale + "_text");
            this.ButtonRecordsBack.TextureButton = Content.Load<Texture2D>(locale + "_MenuRecordsBack");
            this.ButtonRecordsBack.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuRecordsBackLight");
            this.ButtonAboutBack.TextureButton = Content.Load<Texture2D>(locale + "_MenuRecordsBack");
            this.ButtonAboutBack.TextureButtonLight = Content.Load<Texture2D>(locale + "_MenuRecordsBackLight");
        }

        /// <summary>
        /// Shared overlay for menu screens. The About button is hidden while About is open. The
        /// link button is placed at the design origin and takes its texture's size as its hit box.
        /// </summary>
        public void DrawMenuButtons()
        {
            if (AboutCheck == false)
            {
                ButtonAbout.Process(SpriteBatch);
                ButtonAbout.Update(12, 490);
                if (ButtonAbout.IsEnabled == true)
                {
                    ButtonAbout.Reset();
                    AboutCheck = true;
                }
            }

            LinkGold.Process(SpriteBatch);
            LinkGold.Update(0, 0);

            if (LinkGold.IsEnabled)
            {
                // Each release opens the link once, because the button is reset right after the
                // intent starts.
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.cyledex.duckhuntgame.gold");
                Intent intent = new Intent(Intent.ActionView, uri);
                Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
                LinkGold.Reset();
            }
        }

        /// <summary>
        /// Draws the main-menu background and the shared buttons, the same pair that Draw's
        /// main-menu branch draws inline.
        /// </summary>
        public void DrawMainMenu()
        {
            SpriteBatch.Draw(TextureMainMenuBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureMainMenuBackground.Width, TextureMainMenuBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            DrawMenuButtons();
        }

        /// <summary>
        /// Draws the pause-menu background and the shared buttons; Draw polls the pause screen's
        /// own buttons after this.
        /// </summary>
        public void DrawPauseMenu()
        {
            SpriteBatch.Draw(TexturePauseBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TexturePauseBackground.Width, TexturePauseBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            DrawMenuButtons();
        }

        /// <summary>
        /// Draws two columns: classic scores at design x 177 and timed scores at x 577, in list
        /// order, with rows 28 units apart starting at y 250. The third entry sits at y 306.
        /// </summary>
        public void DrawRecordsMenu()
        {
            SpriteBatch.Draw(TextureRecordsBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureRecordsBackground.Width, TextureRecordsBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            DrawMenuButtons();

            // Classic records

            int j = 0;
            foreach (int score in ClassScoreManager.ScoreClassic.ScoreList)
            {
                SpriteBatch.DrawString(Font, score.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(177), AbsoluteY(250 + j * 28)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
                j++;
            }

            // Time records

            j = 0;
            foreach (int score in ClassScoreManager.ScoreTime.ScoreList)
            {
                SpriteBatch.DrawString(Font, score.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(577), AbsoluteY(250 + j * 28)), new Color(222, 227, 71, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
                j++;
            }
        }

        /// <summary>
        /// Draws the exit-confirmation background and the shared buttons; Draw then polls Yes and
        /// No.
        /// </summary>
        public void DrawCheckMenu()
        {
            SpriteBatch.Draw(TextureCheckBackground, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureCheckBackground.Width, TextureCheckBackground.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            DrawMenuButtons();
        }

        /// <summary>
        /// Draws a gameplay frame back to front. It also handles the speed toggle touch, so it can
        /// change Hunt.SpeedDestroy during Draw.
        /// </summary>
        public void DrawUsualProcess()
        {
            SpriteBatch.Draw(TextureBackgroundColor, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBackgroundColor.Width, TextureBackgroundColor.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

            // Clouds sit between the flat background colour and the foreground image, so the image
            // covers them wherever it is opaque.
            for (int i = 0; i < 4; i++)
            {
                SpriteBatch.Draw(Clouds.CloudObjects[i].Texture, new Vector2(AbsoluteX(Clouds.CloudObjects[i].Position.X), AbsoluteY(Clouds.CloudObjects[i].Position.Y)), new Rectangle(0, 0, Clouds.CloudObjects[i].Texture.Width, Clouds.CloudObjects[i].Texture.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            }

            SpriteBatch.Draw(TextureBackgroundImage, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBackgroundImage.Width, TextureBackgroundImage.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

            SpriteBatch.Draw(GrassLow.Texture, new Vector2(AbsoluteX(GrassLow.Position.X), AbsoluteY(GrassLow.Position.Y)), new Rectangle(0, 0, GrassLow.Texture.Width, GrassLow.Texture.Height), Color.White, GrassLow.Angle, GrassLow.Center, Dx, SpriteEffects.None, 0.0f);

            // Targets rotate about texture point (40, 25) and scale by ResizeValue times Dx.
            // Transparency sets both tint and alpha, so under non-premultiplied blending a fading
            // target also darkens.
            foreach (Target target in Hunt.Targets)
            {
                SpriteBatch.Draw(TextureTarget, new Vector2(AbsoluteX(target.X), AbsoluteY(target.Y)), new Rectangle(0, 0, TextureTarget.Width, TextureTarget.Height), new Color(target.Transparency, target.Transparency, target.Transparency, target.Transparency), target.Angle, new Vector2(40, 25), target.ResizeValue * Dx, SpriteEffects.None, 1.0f);
            }
            // A second pass draws the popups over every target. A shot target shows a plus image,
            // and SpeedUp picks which one. A target past design x 940 shows a minus image pinned
            // at x 930, at its LetterY height.
            foreach(Target target in Hunt.Targets)
            {
                if (target.Shooted == true)
                {
                    if (target.SpeedUp == false)
                    {
                        // Popups scale by a third of LetterSize, times Dx.
                        SpriteBatch.Draw(AddOne, new Vector2(AbsoluteX(target.X), AbsoluteY(target.LetterY)), new Rectangle(0, 0, AddOne.Width, AddOne.Height), new Color(target.LetterTransparency, target.LetterTransparency, target.LetterTransparency, target.LetterTransparency), 0.0f, new Vector2(0.0f, 0.0f), (target.LetterSize / 3.0f) * Dx, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        SpriteBatch.Draw(AddTwo, new Vector2(AbsoluteX(target.X), AbsoluteY(target.LetterY)), new Rectangle(0, 0, AddTwo.Width, AddTwo.Height), new Color(target.LetterTransparency, target.LetterTransparency, target.LetterTransparency, target.LetterTransparency), 0.0f, new Vector2(0.0f, 0.0f), (target.LetterSize / 3.0f) * Dx, SpriteEffects.None, 0.0f);
                    }
                }
                if (target.X > 940)
                {
                    if (target.SpeedUp == false)
                    {
                        SpriteBatch.Draw(RemoveOne, new Vector2(AbsoluteX(940 - 10), AbsoluteY(target.LetterY)), new Rectangle(0, 0, RemoveOne.Width, RemoveOne.Height), new Color(target.LetterTransparency, target.LetterTransparency, target.LetterTransparency, target.LetterTransparency), 0.0f, new Vector2(0.0f, 0.0f), (target.LetterSize / 3.0f) * Dx, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        SpriteBatch.Draw(RemoveTwo, new Vector2(AbsoluteX(940 - 10), AbsoluteY(target.LetterY)), new Rectangle(0, 0, RemoveTwo.Width, RemoveTwo.Height), new Color(target.LetterTransparency, target.LetterTransparency, target.LetterTransparency, target.LetterTransparency), 0.0f, new Vector2(0.0f, 0.0f), (target.LetterSize / 3.0f) * Dx, SpriteEffects.None, 0.0f);
                    }
                }
            }

            SpriteBatch.Draw(TextureShot, new Vector2(AbsoluteX(Player.Shot.X), AbsoluteY(Player.Shot.Y)), new Rectangle(0, 0, TextureShot.Width, TextureShot.Height), Color.White, Player.Shot.Angle, new Vector2(1, 1), Dx, SpriteEffects.None, 0.0f);

            // Bushes 0 to 4 are drawn under the weapon and bush 5 over it, with the high grass on
            // top, so the gun sits among the bushes.
            for (int i = 0; i < 5; i++)
            {
                SpriteBatch.Draw(Bushes.BushObjects[i].Texture, new Vector2(AbsoluteX(Bushes.BushObjects[i].Position.X), AbsoluteY(Bushes.BushObjects[i].Position.Y)), new Rectangle(0, 0, Bushes.BushObjects[i].Texture.Width, Bushes.BushObjects[i].Texture.Height), Color.White, Bushes.BushObjects[i].Angle, Bushes.BushObjects[i].Center, Dx, SpriteEffects.None, 0.0f);
            }
            
            // The weapon rotates by Player.Angle about texture point (120, 15), the same angle
            // that Update clamps to the range 0.01 to 0.89.
            SpriteBatch.Draw(TexturePlayerWeapon, new Vector2(AbsoluteX(Player.X), AbsoluteY(Player.Y)), new Rectangle(0, 0, TexturePlayerWeapon.Width, TexturePlayerWeapon.Height), Color.White, Player.Angle, new Vector2(120, 15), Dx, SpriteEffects.None, 0.0f);
            
            SpriteBatch.Draw(Bushes.BushObjects[5].Texture, new Vector2(AbsoluteX(Bushes.BushObjects[5].Position.X), AbsoluteY(Bushes.BushObjects[5].Position.Y)), new Rectangle(0, 0, Bushes.BushObjects[5].Texture.Width, Bushes.BushObjects[5].Texture.Height), Color.White, Bushes.BushObjects[5].Angle, Bushes.BushObjects[5].Center, Dx, SpriteEffects.None, 0.0f);
            SpriteBatch.Draw(GrassHigh.Texture, new Vector2(AbsoluteX(GrassHigh.Position.X), AbsoluteY(GrassHigh.Position.Y)), new Rectangle(0, 0, GrassHigh.Texture.Width, GrassHigh.Texture.Height), Color.White, GrassHigh.Angle, GrassHigh.Center, Dx, SpriteEffects.None, 0.0f);

            // The score text turns red when the score is negative.
            if (Hunt.Score >= 0)
            {
                SpriteBatch.DrawString(Font, strScore + Hunt.Score.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(800), AbsoluteY(7)), new Color(49, 155, 49, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
            }
            else
            {
                SpriteBatch.DrawString(Font, strScore + Hunt.Score.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(800), AbsoluteY(7)), new Color(212, 12, 12, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
            }

            SpriteBatch.Draw(TextureText, new Vector2(AbsoluteX(10), AbsoluteY(8)), new Rectangle(0, 0, TextureText.Width, TextureText.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);

            // The speed toggle uses the same press-and-release pattern as Button. In classic mode
            // the box is design x 10 to 62 and y 55 to 81. One touch inside arms it, one touch
            // outside disarms it, and two or more touches change nothing. The first frame with no
            // touches flips SpeedDestroy.
            if (IsClassic)
            {
                if (touches.Count == 1)
                {
                    if (touches[0].Position.X > AbsoluteX(10) &&
                        touches[0].Position.X < AbsoluteX(62) &&
                        touches[0].Position.Y > AbsoluteY(55) &&
                        touches[0].Position.Y < AbsoluteY(81))
                    {
                        IsSpeedPressed = true;
                    }
                    else
                    {
                        if (IsSpeedPressed)
                        {
                            IsSpeedPressed = false;
                        }
                    }
                }

                if(IsSpeedPressed && touches.Count == 0)
                {
                    Hunt.SpeedDestroy = !Hunt.SpeedDestroy;
                    IsSpeedPressed = false;
                }

                if (Hunt.SpeedDestroy == false)
                {
                    SpriteBatch.Draw(TextureBar, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBar.Width, TextureBar.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }
                else
                {
                    SpriteBatch.Draw(TextureBarSpeed, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBarSpeed.Width, TextureBarSpeed.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }

                // The source rectangle is Hunt.Count texture pixels wide, so the fill bar grows
                // one texture pixel per count, scaled by Dx.
                SpriteBatch.Draw(TextureBarValue, new Vector2(AbsoluteX(13), AbsoluteY(30)), new Rectangle(0, 0, Hunt.Count, TextureBarValue.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
            }
            else
            {
                // Same toggle as classic mode, with the box at design x 95 to 145 and y 49 to 75.
                if(touches.Count==1)
                {
                    if (touches[0].Position.X > AbsoluteX(95) && 
                        touches[0].Position.X < AbsoluteX(145) && 
                        touches[0].Position.Y > AbsoluteY(49) && 
                        touches[0].Position.Y < AbsoluteY(75))
                    {
                            IsSpeedPressed = true;
                    }
                    else
                    {
                        if(IsSpeedPressed)
                        {
                            IsSpeedPressed = false;
                        }
                    }
                }

                if (IsSpeedPressed && touches.Count == 0)
                {
                    Hunt.SpeedDestroy = !Hunt.SpeedDestroy;
                    IsSpeedPressed = false;
                }

                if (Hunt.SpeedDestroy == false)
                {
                    SpriteBatch.Draw(TextureBarTime, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBarTime.Width, TextureBarTime.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }
                else
                {
                    SpriteBatch.Draw(TextureBarTimeSpeed, new Vector2(AbsoluteX(0), AbsoluteY(0)), new Rectangle(0, 0, TextureBarTimeSpeed.Width, TextureBarTimeSpeed.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                }

                // The dial is tinted (255, RedColor, RedColor), so a lower RedColor looks redder.
                // It is centred on design (39, 54) through origin (25, 25) and scaled by the
                // pulse.
                SpriteBatch.Draw(TextureTimer, new Vector2(AbsoluteX(39), AbsoluteY(54)), new Rectangle(0, 0, TextureTimer.Width, TextureTimer.Height), new Color(255, RedColor, RedColor, 255), 0.0f, new Vector2(25, 25), SizeProportion * Dx, SpriteEffects.None, 0.0f);
                SpriteBatch.DrawString(Font, Minutes.ToString(CultureInfo.InvariantCulture), new Vector2(AbsoluteX(98), AbsoluteY(25)), new Color(214, 218, 90, 255), 0.0f, new Vector2(0.0f, 0.0f), Dx * 0.30f, SpriteEffects.None, 0.0f);
                // The arrow shares the dial's centre and rotates by ArrowAngle, so one full turn
                // matches one minute step.
                SpriteBatch.Draw(TextureArrow, new Vector2(AbsoluteX(39), AbsoluteY(54)), new Rectangle(0, 0, TextureArrow.Width, TextureArrow.Height), Color.White, ArrowAngle, new Vector2(25, 25), Dx, SpriteEffects.None, 0.0f);
            }
        }
        /// <summary>
        /// Touch button. Process draws it and tracks a press, Update sets the hit box from the
        /// texture, and the caller reads IsEnabled and then calls Reset.
        /// </summary>
        public class Button     // Служебный класс для реализации нажатия кнопки
        {
            /// <summary>
            /// Hit-box edges in design units, converted to pixels only when a touch is tested.
            /// </summary>
            public int YUp;                     // Координаты кнопки
            public int YDown;
            public int XRight;
            public int XLeft;
            public Texture2D TextureButton;     // Текстура кнопки
            public Texture2D TextureButtonLight;// Текстура кнопки при выделении
            /// <summary>
            /// Snapshot of the touch state read inside Process, separate from the game's per-frame
            /// touches.
            /// </summary>
            private TouchCollection Touches;    // Текущие нажатия
            private bool IsPressed;             // Кнопка нажата, но еще не отпущена
            /// <summary>
            /// Latches true on release and stays true until Reset. A caller that acts on it without
            /// calling Reset would act again on every frame.
            /// </summary>
            public bool IsEnabled;              // Кнопка нажата и отпущена

            /// <summary>
            /// Arguments run left, right, top, bottom, unlike Update, which takes left and top.
            /// </summary>
            public Button(int xLeft, int xRight, int yUp, int yDown)
            {
                XRight = xRight;
                XLeft = xLeft;
                YUp = yUp;
                YDown = yDown;
                IsPressed = false;
                IsEnabled = false;
            }

            /// <summary>
            /// Requires TextureButton to be loaded. The right and bottom edges add the texture's
            /// pixel size as design units, and Process draws the texture at scale Dx, so the hit
            /// box and the image cover the same screen pixels.
            /// </summary>
            public void Update(int xLeft, int yUp)
            {
                XRight = xLeft + TextureButton.Width;
                XLeft = xLeft;
                YUp = yUp;
                YDown = yUp + TextureButton.Height;
            }

            /// <summary>
            /// Exactly one touch inside the box, widened by 10 design units to the right and below,
            /// draws the highlight and arms the press. One touch outside disarms it, and several
            /// touches change nothing. For example, a finger down inside on one frame and lifted on
            /// the next sets IsEnabled on the second frame; sliding out first cancels.
            /// </summary>
            public void Process(SpriteBatch spriteBatch)        // Обработка кнопки
            {
                spriteBatch.Draw(TextureButton, new Vector2(AbsoluteX(XLeft), AbsoluteY(YUp)), new Rectangle(0, 0, TextureButton.Width, TextureButton.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                Touches = TouchPanel.GetState();
                if (Touches.Count == 1)
                {
                    if (Touches[0].Position.X > AbsoluteX(XLeft) && Touches[0].Position.X < AbsoluteX(XRight + 10) && Touches[0].Position.Y > AbsoluteY(YUp) && Touches[0].Position.Y < AbsoluteY(YDown + 10))
                    {
                        spriteBatch.Draw(TextureButtonLight, new Vector2(AbsoluteX(XLeft), AbsoluteY(YUp)), new Rectangle(0, 0, TextureButtonLight.Width, TextureButtonLight.Height), Color.White, 0.0f, new Vector2(0.0f, 0.0f), Dx, SpriteEffects.None, 0.0f);
                        IsPressed = true;
                    }
                    else
                    {
                        if (IsPressed)
                        {
                            IsPressed = false;
                        }
                    }
                }

                if (IsPressed && Touches.Count == 0)
                {
                    IsEnabled = true;
                }
            }

            /// <summary>
            /// Clears both flags so the next press starts fresh. Callers run it right after acting
            /// on IsEnabled.
            /// </summary>
            public void Reset()
            {
                IsPressed = false;
                IsEnabled = false;
            }
        }
    }
}
