// Stand-in for MonoGame's Android platform layer: AndroidGameActivity, the static Game.Activity,
// and the device's touch screen and Back key. On the desktop the mouse is the touch screen (left
// button down, held, up give a touch Pressed, Moved, Released at the pointer) and Esc is the Back
// key, pressed through an SDL virtual game controller, since MonoGame's GamePad reads only those.
// The game window's focus resumes and pauses the activity.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }

    // MonoGame's Android Game has a static Activity: the activity hosting the game.
    public static class GameActivity
    {
        static AndroidGameActivity activity;

        extension(Game)
        {
            public static AndroidGameActivity Activity
            {
                get => activity;
                set => activity = value;
            }
        }
    }

    internal class AndroidInput : GameComponent
    {
        const string Sdl = "libSDL2-2.0.so.0";
        const int BackButton = 4;

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern void SDL_JoystickUpdate();

        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });
        static IntPtr joystick;
        static Game backKeyGame;
        bool touching;
        bool escapeDown;
        bool backPressed;

        AndroidInput(Game game) : base(game)
        {
        }

        // Starts feeding the running game (Game.Instance) from the mouse and keyboard; the game
        // window gaining and losing focus resumes and pauses the activity, as coming to and
        // leaving the front does on a phone.
        internal static void Attach()
        {
            var game = RunningGame;
            game.Components.Add(new AndroidInput(game));
            game.Activated += (sender, e) => Game.Activity.PerformResume();
            game.Deactivated += (sender, e) => Game.Activity.PerformPause();
            OpenBackKey();
        }

        static Game RunningGame => (Game)typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        // The virtual controller belongs to the SDL session of the game that opened it; the game
        // sees it connected from the next frame on.
        static void OpenBackKey()
        {
            var game = RunningGame;
            if (backKeyGame != game)
            {
                backKeyGame = game;
                joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            }
        }

        internal static void Touch(TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { 1, state, position });
        }

        internal static void Back(bool pressed)
        {
            OpenBackKey();
            SDL_JoystickSetVirtualButton(joystick, BackButton, (byte)(pressed ? 1 : 0));
            // Applied at once: MonoGame may run several updates between two polls of SDL's events.
            SDL_JoystickUpdate();
        }

        public override void Update(GameTime gameTime)
        {
            var mouse = Mouse.GetState();
            bool down = mouse.LeftButton == ButtonState.Pressed;
            if (down || touching)
                Touch(!down ? TouchLocationState.Released : touching ? TouchLocationState.Moved : TouchLocationState.Pressed, new Vector2(mouse.X, mouse.Y));
            touching = down;

            // Android sends the game one Back press per key press: the button is down for one update.
            bool escape = Keyboard.GetState().IsKeyDown(Keys.Escape);
            if (backPressed || (escape && !escapeDown))
            {
                backPressed = !backPressed;
                Back(backPressed);
            }
            escapeDown = escape;
        }
    }
}
