/*
 * Background scenery that moves a little on each Move call. LocalObject holds a texture, a
 * position, an angle, a center point and two direction flags. Grass either sways its angle between
 * about -0.08 and 0.03 or slides X between 480 and 490. Clouds scroll four layers right and wrap
 * them around, and Bushes sway six bushes at two rates. Each object flips its direction flags when
 * it passes a bound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace huntgame
{
    class LocalObject
    {
        public Texture2D Texture;

        public Vector2 Position = new Vector2(0,0);

        public float Angle;

        public Vector2 Center = new Vector2(0,0);

        /// <summary>
        /// After construction exactly one of MoveForward and MoveBack is true, and the bound checks
        /// swap them together.
        /// </summary>
        internal bool MoveForward;

        internal bool MoveBack;
    }

    class Grass: LocalObject
    {
        public Grass(float x, float y, float centerX, float centerY)
        {
            Position.X = x;
            Position.Y = y;

            Center.X = centerX;
            Center.Y = centerY;

            Angle = 0.0f;
            MoveForward = true;
            MoveBack = false;       
        }

        /// <summary>
        /// With a step of 0.00005, the angle climbs from 0 to 0.03 in about 600 calls, then falls
        /// to -0.08 in about 2200 calls.
        /// </summary>
        public void Move(bool rotate)
        {
            if(rotate)
            {
                if(MoveForward)
                    Angle += 0.00005f;
                if(MoveBack)
                    Angle -= 0.00005f;
                if(Angle >= 0.03)
                {
                    MoveForward = false;
                    MoveBack = true;
                }
                if(Angle <= -0.08)
                {
                    MoveBack = false;
                    MoveForward = true;
                }
            }
            else
            {
                // At 0.01 per call, X crosses the 10-unit range in about 1000 calls. A start below
                // 480 is pushed forward by the lower check.
                if(MoveForward)
                    Position.X += 0.01f;
                if(MoveBack)
                    Position.X -= 0.01f;
                // The bounds are checked after the step, so the direction flips on the call that
                // crosses a bound.
                if(Position.X >= 490)
                {
                    MoveBack = true;
                    MoveForward = false;
                }
                if(Position.X <= 480)
                {
                    MoveBack = false;
                    MoveForward = true;
                }
            }
        }
    }

    class Clouds
    {
        /// <summary>
        /// A secondary cloud starts at -960 and a primary one at 0, so each pair covers 1920 units
        /// next to each other.
        /// </summary>
        public class CloudObject: LocalObject
        {
            public CloudObject(bool secondary)
            {
                if(secondary)
                    Position.X = -960;
                else
                    Position.X = 0;
            }

            /// <summary>
            /// The wrap is checked before the step: once X passes 960 it jumps to -960, one full
            /// width back. Large clouds move 0.2 per call and small ones 0.1.
            /// </summary>
            public void MoveObject(bool large)
            {
                if(Position.X > 960)
                    Position.X = -960;
                if(large)
                    Position.X += 0.2f;
                else
                    Position.X += 0.1f;
            }
        }

        public CloudObject[] CloudObjects = new CloudObject[4];

        public Clouds()
        {
            CloudObjects[0] = new CloudObject(true);
            CloudObjects[1] = new CloudObject(false);
            CloudObjects[2] = new CloudObject(true);
            CloudObjects[3] = new CloudObject(false);
        }

        /// <summary>
        /// Clouds 0 and 1 are the slow pair and clouds 2 and 3 the fast pair, and each pair has one
        /// secondary and one primary cloud.
        /// </summary>
        public void Move()
        {
            CloudObjects[0].MoveObject(false);
            CloudObjects[1].MoveObject(false);
            CloudObjects[2].MoveObject(true);
            CloudObjects[3].MoveObject(true);
        }
    }
        
    class Bushes
    {
        internal class Bush: LocalObject
        {
            public Bush(float x, float y, float centerX, float centerY)
            {
                Position.X = x;
                Position.Y = y;

                Center.X = centerX;
                Center.Y = centerY;

                Angle = 0.0f;
                MoveForward = true;
                MoveBack = false;       
            }

            /// <summary>
            /// The angle swings between 0.04 and -0.05. At a speed of 0.0005 that is about 80 calls
            /// up and 180 calls down; at 0.0003 it is about 133 and 300.
            /// </summary>
            public void Move(float speed)
            {
                if(MoveForward)
                    Angle += speed;
                if(MoveBack)
                    Angle -= speed;
                if(Angle >= 0.04)
                {
                    MoveBack = true;
                    MoveForward = false;
                }
                if(Angle <= -0.05)
                {
                    MoveBack = false;
                    MoveForward = true;
                }
            }
        }

        public Bush[] BushObjects = new Bush[6];

        /// <summary>
        /// Bushes 0 and 2 share a position and center but Move gives them different sway speeds.
        /// </summary>
        public Bushes()
        {
            BushObjects[0] = new Bush(110, 490, 150, 100);
            BushObjects[1] = new Bush(930, 495, 50, 100);
            BushObjects[2] = new Bush(110, 490, 150, 100);
            BushObjects[3] = new Bush(140, 520, 30, 100);
            BushObjects[4] = new Bush(820, 495, 50, 100);
            BushObjects[5] = new Bush(760, 495, 50, 100);
        }

        public void Move()
        {
            BushObjects[0].Move(0.0003f);
            BushObjects[1].Move(0.0005f);
            BushObjects[2].Move(0.0005f);
            BushObjects[3].Move(0.0003f);
            BushObjects[4].Move(0.0005f);
            BushObjects[5].Move(0.0005f);
        }
    }
}
