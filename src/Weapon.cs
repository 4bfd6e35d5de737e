/*
 * The player's gun rests at (850, 490) with an aim angle of 0.3 and shares one Shot. PlayerFire
 * starts the shot only when no shot is in flight and no recoil is running. Move then runs the
 * recoil: X and Angle rise until X passes 860, then fall back to 850. Up and Down change the aim
 * angle.
 */
using System;

namespace huntgame
{
    public class Weapon
    {
        readonly Hunt Hunt;

        public float X{ get; private set;}

        public float Y{ get; private set;}

        public float Angle;

        public bool Fire;

        bool MoveForward;

        bool MoveBack;

        public Shot Shot;
   
        public Weapon(Hunt hunt)
        {
            Angle = 0.3f;
            X = 850;
            Y = 490;

            Hunt = hunt;

            Shot = new Shot(X, Y, Angle, this, Hunt);
        }

        public void PlayerFire()
        {
            if(!Fire && !MoveBack && !MoveForward)
            {
                // The shot starts 120 units back along the barrel: at Angle 0.3, cos is about
                // 0.955, which gives X ≈ 735.4.
                Shot.X = (float)(X - Math.Cos(Angle) * 120);
                Shot.Y = (float)(Y - 6.0f + (Shot.X - X) * Math.Tan(Angle));
                Shot.Angle = Angle;

                Fire = true;
                MoveForward = true; 
                MoveBack = false;  
            }
        }

        public void Move()
        {
            if(MoveForward)
            {
                X += 0.5f;
                Angle += 0.003f;
                // At 0.5 per call, X first passes 860 after 21 calls (860.5), with Angle 0.063
                // higher; 21 calls back return both.
                if(X > 860)
                {
                    MoveForward = false;
                    MoveBack = true;
                }
            } 
            else
                if(MoveBack)
                {
                    X -= 0.5f;
                    Angle -= 0.003f;

                    // Steps of 0.5 are exact in float, so X lands on 850, and the tolerance
                    // catches it there.
                    if(Math.Abs(X - 850) < 0.0001) MoveBack = false;
                }
        }

        public void Up(float value)
        {
            // The limit is checked before the step, so Angle can end up to one step above 0.9;
            // Down can likewise go up to one step below 0.
            if(Angle < 0.9f) Angle += value;
        }

        public void Down(float value)
        {
            if(Angle > 0.0f) Angle -= value;
        }
    }
}
