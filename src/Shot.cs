/*
 * A projectile that moves 14 units left on each Fire call along a straight line through its
 * original point at its angle. On every call it checks all targets of the round. A close hit marks
 * the target as shot and ends the shot, a near miss speeds the target up, and leaving the screen
 * on the left clears the weapon's Fire flag.
 */
using System;

namespace huntgame
{
    public class Shot
    {
        public float OriginalX;

        public float OriginalY;
                       
        public float Angle;

        public float X;

        public float Y;

        readonly Weapon Weapon;

        readonly Hunt Hunt;

        /// <summary>
        /// OriginalX and OriginalY are set only here, so every later shot computes its path from
        /// this point, even though the weapon resets X, Y and Angle for each shot.
        /// </summary>
        public Shot(float x, float y, float angle, Weapon weapon, Hunt hunt)
        {
            OriginalX = x;
            OriginalY = y;
            Angle = angle;
            Weapon = weapon;
            Hunt = hunt;
        }

        public void Fire()
        {
            X -= 14.0f;
            // Y = OriginalY - 6 + (X - OriginalX)·tan(Angle); at Angle 0.3, a shot 14 units left
            // of OriginalX sits about 10.3 units above OriginalY.
            Y = (float)(OriginalY -6.0f + (-OriginalX + X) * Math.Tan(Angle));

            foreach(var target in Hunt.Targets)
            {
                // A hit needs X within 8 and Y within 15 of the target. The shot moves to -300, so
                // the X < 0 check below ends it in the same call.
                if((Math.Abs(target.X - X) <= 8) && (Math.Abs(target.Y - Y) <= 15))
                {
                    X = -300;
                    Y = -300;

                    Weapon.Fire = true;

                    target.Shooted = true;

                    target.EnableResizing = false;

                    if(target.Speed > 1.7f)
                        target.SpeedUp = true;
                }
                else
                {
                    // Each call that passes within 40 units adds 0.2 to the target's speed, so a
                    // shot passing close over several frames adds more than once.
                    if((Math.Abs(target.X - X) <= 40) && (Math.Abs(target.Y - Y) <= 40))
                    { 
                        target.Speed += 0.2f;
                    }
                }
            }

            if(X < 0)
            {
                Weapon.Fire = false;
                X = -300;
                Y = -300;
            }
        }
    }
}
