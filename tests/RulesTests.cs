/*
 * Unit tests that build game objects directly and check the outcome through their public fields.
 * They cover the end-of-game rules, target scoring and removal, the shot and weapon cycle, falling
 * ducks, the high-score list and its file, scenery turning limits, screen scaling and touch
 * buttons. Most tests attach Targets, Weapons and Shots to a fresh Hunt. The last two run inside a
 * using-scoped Driver that supplies a game with a graphics device. The storage test first points
 * file access at a new folder through Driver.UseNewStorage.
 */
using System.IO;
using huntgame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace HuntGame.Tests
{
    // The rules the game's screens rest on.
    public class RulesTests
    {
        /// <summary>
        /// Every case passes true as the first argument to CheckResult, with 0 and 3 for the other
        /// two.
        /// </summary>
        [Fact]
        public void ClassicEndsBelowMinusTwentyOrWhenTheDucksRunOut()
        {
            // A score of -21 loses even with 50 ducks still to come.
            var early = new Hunt { Score = -21, Count = 50 };
            early.CheckResult(true, 0, 3);
            Assert.True(early.IsLose);

            // With no ducks left the sign decides: -1 loses, and 0 already counts as a win.
            var negative = new Hunt { Score = -1, Count = 0 };
            negative.CheckResult(true, 0, 3);
            Assert.True(negative.IsLose);
            Assert.False(negative.IsWin);

            var even = new Hunt { Score = 0, Count = 0 };
            even.CheckResult(true, 0, 3);
            Assert.True(even.IsWin);
            Assert.False(even.IsLose);

            var going = new Hunt { Score = -20, Count = 1 };
            going.CheckResult(true, 0, 3);
            Assert.False(going.IsWin || going.IsLose);

            // Count is 1, but two shot ducks are scored in one MoveTargets call, and CheckResult
            // must still see a won game.
            var twoAtOnce = new Hunt { Count = 1 };
            twoAtOnce.Targets.AddRange(new[] { new Target(100, 400, twoAtOnce) { Shooted = true }, new Target(200, 400, twoAtOnce) { Shooted = true } });
            twoAtOnce.MoveTargets();
            twoAtOnce.CheckResult(true, 0, 3);
            Assert.True(twoAtOnce.IsWin);
        }

        /// <summary>
        /// With false as the first argument, the game ends only when the third argument is 0; the
        /// score is then compared with the second argument.
        /// </summary>
        [Fact]
        public void TimedEndsAtZeroMinutesWithAPositiveScoreReachingTheLast()
        {
            var running = new Hunt { Score = 9 };
            running.CheckResult(false, 0, 1);
            Assert.False(running.IsWin || running.IsLose);

            // At 0, a score of 5 reaches the 5 given and wins, while 4 falls short and loses.
            var reached = new Hunt { Score = 5 };
            reached.CheckResult(false, 5, 0);
            Assert.True(reached.IsWin);

            var below = new Hunt { Score = 4 };
            below.CheckResult(false, 5, 0);
            Assert.True(below.IsLose);

            // A score of 0 loses even against 0, so a win also needs a positive score.
            var zero = new Hunt { Score = 0 };
            zero.CheckResult(false, 0, 0);
            Assert.True(zero.IsLose);
        }

        /// <summary>
        /// MoveTargets runs twice, yet each duck counts once: the plain hit gives 1, the SpeedUp
        /// hit 2, the escape costs 1 and the fast escape 2, for a total of 0.
        /// </summary>
        [Fact]
        public void MoveTargetsScoresHitsAndEscapesOnce()
        {
            var hunt = new Hunt();
            var hit = new Target(100, 400, hunt) { Shooted = true };
            var fastHit = new Target(200, 400, hunt) { Shooted = true, SpeedUp = true };
            var escape = new Target(960, 400, hunt);
            // A speed of 1.8 is enough for the escaping duck to end up flagged SpeedUp.
            var fastEscape = new Target(960, 410, hunt) { Speed = 1.8f };
            hunt.Targets.AddRange(new[] { hit, fastHit, escape, fastEscape });
            hunt.MoveTargets();
            hunt.MoveTargets();
            Assert.Equal(1 + 2 - 1 - 2, hunt.Score);
            Assert.Equal(2, hunt.WinCount);
            Assert.Equal(2, hunt.LoseCount);
            Assert.Equal(116, hunt.Count);
            Assert.True(fastEscape.SpeedUp);
        }

        [Fact]
        public void CheckTargetsRemovesGoneDucksAndAddsUpToFifteen()
        {
            var hunt = new Hunt();
            // The duck at X 1401 counts as gone, and the destroyed one is removed too.
            var flown = new Target(1401, 400, hunt);
            var destroyed = new Target(500, 400, hunt) { Destroyed = true };
            var flying = new Target(500, 420, hunt);
            hunt.Targets.AddRange(new[] { flown, destroyed, flying });
            hunt.CheckTargets();
            Assert.Equal(2, hunt.Targets.Count);
            Assert.Contains(flying, hunt.Targets);
            // The other entry has a negative X, so it is a new duck entering from the left.
            Assert.All(hunt.Targets, t => Assert.True(t.X < 0 || t == flying));

            // Twenty calls stop at 15 ducks, counting those already present.
            for (int i = 0; i < 20; i++)
                hunt.AddTarget();
            Assert.Equal(15, hunt.Targets.Count);
        }

        [Fact]
        public void ShotHitsNearMissesAndLeavesTheLeftEdge()
        {
            var hunt = new Hunt();
            var weapon = new Weapon(hunt) { Fire = true };
            var shot = new Shot(850, 490, 0, weapon, hunt) { X = 514 };
            // The near duck is not hit and only gains 0.2 speed; the duck at (500,484) is hit.
            var near = new Target(520, 515, hunt);
            var duck = new Target(500, 484, hunt) { Speed = 1.8f };
            hunt.Targets.AddRange(new[] { near, duck });
            float nearSpeed = near.Speed;
            shot.Fire();
            Assert.True(duck.Shooted);
            Assert.True(duck.SpeedUp);
            Assert.False(duck.EnableResizing);
            Assert.Equal(nearSpeed + 0.2f, near.Speed, 4);
            // A hit parks the shot at X -300 and clears the weapon's Fire flag.
            Assert.Equal(-300, shot.X);
            Assert.False(weapon.Fire);

            // At X 20 the first Fire call leaves the shot in flight; the second carries it past
            // the left edge, with the same result as a hit.
            var flying = new Shot(850, 490, 0, weapon, hunt) { X = 20 };
            weapon.Fire = true;
            flying.Fire();
            Assert.True(weapon.Fire);
            flying.Fire();
            Assert.False(weapon.Fire);
            Assert.Equal(-300, flying.X);
        }

        [Fact]
        public void WeaponFiresOnceThenRecoilsBackTo850()
        {
            var weapon = new Weapon(new Hunt());
            weapon.PlayerFire();
            Assert.True(weapon.Fire);
            float shotX = weapon.Shot.X;
            // While Fire is set, PlayerFire must not restart the shot, so X stays at the 0 written
            // here.
            weapon.Shot.X = 0;
            weapon.PlayerFire();
            Assert.Equal(0, weapon.Shot.X);

            // One Move after Fire is cleared starts the recoil, during which PlayerFire is
            // refused.
            weapon.Fire = false;
            weapon.Move();
            weapon.PlayerFire();
            Assert.False(weapon.Fire);
            // With the earlier call this makes 41 Move calls, after which X is back at 850 and a
            // new shot starts where the first did.
            for (int i = 1; i < 42; i++)
                weapon.Move();
            Assert.Equal(850, weapon.X);
            weapon.PlayerFire();
            Assert.True(weapon.Fire);
            Assert.Equal(shotX, weapon.Shot.X, 3);
        }

        [Fact]
        public void WeaponTurnsUpAndDownToItsLimits()
        {
            // From 0.89 one Up step of 0.05 gives 0.94 and the next is refused; from 0.01 one Down
            // step gives -0.04 and the next is refused.
            var weapon = new Weapon(new Hunt()) { Angle = 0.89f };
            weapon.Up(0.05f);
            weapon.Up(0.05f);
            Assert.Equal(0.94f, weapon.Angle, 4);
            weapon.Angle = 0.01f;
            weapon.Down(0.05f);
            weapon.Down(0.05f);
            Assert.Equal(-0.04f, weapon.Angle, 4);
        }

        [Fact]
        public void ShotDucksFallOrFlyOffThenAreDestroyed()
        {
            var hunt = new Hunt();
            var falling = new Target(300, 400, hunt) { Shooted = true };
            int steps = 0;
            // steps is incremented before each call, so it ends equal to the number of
            // DestroyIfShooted calls, capped at 200.
            while (!falling.Destroyed && steps++ < 200)
                falling.DestroyIfShooted();
            Assert.InRange(steps, 100, 102);
            Assert.True(falling.Angle >= 3.0f);
            Assert.True(falling.Y > 400);

            // With SpeedDestroy set, the duck leaves to the left and stays above its starting Y
            // instead of falling.
            hunt.SpeedDestroy = true;
            var flying = new Target(100, 400, hunt) { Shooted = true };
            steps = 0;
            while (!flying.Destroyed && steps++ < 200)
                flying.DestroyIfShooted();
            Assert.Equal(36, steps);
            Assert.True(flying.X <= -40);
            Assert.True(flying.Y < 400);
        }

        [Fact]
        public void ScoresKeepSevenDistinctPositivesBestFirst()
        {
            var score = new ClassScoreManager.Score();
            Assert.Equal(0, score.GetLastScore());
            // 0 and -3 are dropped and the second 4 is ignored; once seven values are held, 7 and
            // 8 push out 1 and 2.
            foreach (int value in new[] { 0, -3, 4, 9, 4, 1, 2, 3, 5, 6, 7, 8 })
                score.AddScore(value);
            Assert.Equal(new[] { 9, 8, 7, 6, 5, 4, 3 }, score.ScoreList);
            // GetLastScore returns the best entry, not the one added last.
            Assert.Equal(9, score.GetLastScore());
        }

        [Fact]
        public void ScoresAreWrittenAndReadBackAndABadFileChangesNothing()
        {
            var storage = Driver.UseNewStorage();
            var kept = new ClassScoreManager();
            kept.ScoreClassic.AddScore(3);
            // With no file yet, ReadScores returns the object it was called on.
            Assert.Same(kept, kept.ReadScores());

            var written = new ClassScoreManager();
            written.ScoreClassic.AddScore(12);
            written.ScoreTime.AddScore(7);
            written.WriteScores();
            // Reading through another instance returns a new object with the written values.
            var read = kept.ReadScores();
            Assert.Equal(new[] { 12 }, read.ScoreClassic.ScoreList);
            Assert.Equal(new[] { 7 }, read.ScoreTime.ScoreList);

            // Broken XML makes ReadScores return the caller unchanged.
            File.WriteAllText(Path.Combine(storage, "Application/Cyledex Studio/cyledex_hunt.xml"), "<broken");
            Assert.Same(kept, kept.ReadScores());
            Assert.Equal(new[] { 3 }, kept.ScoreClassic.ScoreList);
        }

        [Fact]
        public void SceneryTurnsAtItsLimits()
        {
            // With true, Grass turns on its Angle: at 0.03 it turns back, and at -0.08 forward.
            var grass = new Grass(480, 0, 0, 0) { Angle = 0.03f };
            grass.Move(true);
            Assert.True(grass.MoveBack);
            grass.Angle = -0.08f;
            grass.Move(true);
            Assert.True(grass.MoveForward);

            // With false it turns on its X instead: back at 490, forward again at 480, its start.
            grass.Position.X = 490;
            grass.Move(false);
            Assert.True(grass.MoveBack);
            grass.Position.X = 480;
            grass.Move(false);
            Assert.True(grass.MoveForward);

            // A cloud past 961 wraps to the left, to -959.8 after one step.
            var cloud = new Clouds.CloudObject(false) { Position = new Vector2(961, 0) };
            cloud.MoveObject(true);
            Assert.Equal(-959.8f, cloud.Position.X, 3);

            var bush = new Bushes.Bush(0, 0, 0, 0) { Angle = 0.04f };
            bush.Move(0.001f);
            Assert.True(bush.MoveBack);
            bush.Angle = -0.05f;
            bush.Move(0.001f);
            Assert.True(bush.MoveForward);
        }

        [Fact]
        public void TheDesignAreaIsCentredOnTallerAndWiderScreens()
        {
            using var d = new Driver();
            foreach (var (width, height) in new[] { (1920, 1200), (1920, 800) })
            {
                // Set stores the screen size that UpdateScreenAttributes reads.
                d.Set("CurrentWidth", width);
                d.Set("CurrentHeight", height);
                d.Game.UpdateScreenAttributes();
                // Design Y 270 maps to half the height on both screens, so the design area stays
                // centred vertically.
                Assert.Equal(height / 2f, huntgame.HuntGame.AbsoluteY(270));
            }
        }

        [Fact]
        public void ButtonFiresOnReleaseAfterAPressInsideUntilReset()
        {
            using var d = new Driver();
            var batch = new SpriteBatch(d.Game.GraphicsDevice);
            // Update moves the off-screen button to (100,100); with a texture 100 wide, its right
            // edge lands at 200.
            var button = new huntgame.HuntGame.Button(-100, -100, -100, -100) { TextureButton = new Texture2D(d.Game.GraphicsDevice, 100, 40) };
            button.TextureButtonLight = button.TextureButton;
            button.Update(100, 100);
            Assert.Equal(200, button.XRight);

            void Touch(float x, float y)
            {
                var at = new Vector2(huntgame.HuntGame.AbsoluteX(x), huntgame.HuntGame.AbsoluteY(y));
                batch.Begin();
                AndroidInput.Touch(TouchLocationState.Pressed, at);
                button.Process(batch);
                AndroidInput.Touch(TouchLocationState.Released, at);
                button.Process(batch);
                button.Process(batch);
                batch.End();
            }

            // (50,50) lies above and left of the button, so releasing there does not enable it.
            Touch(50, 50);
            Assert.False(button.IsEnabled);
            Touch(150, 120);
            Assert.True(button.IsEnabled);
            // A Process with no new touch keeps it enabled; only Reset clears it.
            batch.Begin();
            button.Process(batch);
            batch.End();
            Assert.True(button.IsEnabled);
            button.Reset();
            Assert.False(button.IsEnabled);
        }
    }
}
