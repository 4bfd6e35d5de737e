/*
 * One flying target with its position, speed, fade and label state. Hunt creates it with a random
 * speed and moves and scores it, and Shot sets Shooted on a hit. After that, each DestroyIfShooted
 * call runs a fly-off or fall animation until Destroyed is set, and Hunt then removes the target.
 * Hunt.SpeedDestroy selects which of the two animations is used.
 */
using System;

namespace huntgame
{
    public class Target
    {
        public float X;

        public float Y;

        public float SizeX;

        public float SizeY;

        public float Speed;

        public bool Shooted;

        public bool Destroyed;

        public bool EnableResizing;

        public bool ScoreCounted;

        public bool SpeedUp;

        /// <summary>
        /// MoveTargets updates it from Y while EnableResizing is set; a hit clears that flag, so
        /// the size stays fixed after a hit.
        /// </summary>
        public float ResizeValue;

        public int Transparency;

        public float Angle;

        /// <summary>
        /// AddTarget sets it to the start Y; the label then rises from there by 1.5 per call.
        /// </summary>
        public float LetterY;

        public float LetterSize = 1.0f;

        public float LetterTransparency = 255f;

        readonly Hunt Hunt;

        public Target(float x, float y, Hunt hunt)
        {
            X = x;
            Y = y;

            Hunt = hunt;
            // Start speed is drawn from 0.45 to about 1.3 units per frame, from one shared
            // generator, so targets created in quick succession still get their own speeds.
            Speed = Random.Shared.Next(450, 1300) / 1000.0f;
            ResizeValue = 1f;
            EnableResizing = true;
            ScoreCounted = false;
            SpeedUp = false;
            Angle = 0.0f;
            Transparency = 255;
            Destroyed = false;
            Shooted = false;
        }

        /// <summary>
        /// In the fast style, MoveTargets still adds Speed, so X changes by 0.9 - 4 = -3.1 per
        /// frame until X is at or below -40. In the slow style, Angle grows by 0.03 per call, so
        /// the target is destroyed after about 100 calls.
        /// </summary>
        public void DestroyIfShooted()
        {
            if(Shooted)
            {
                if(Hunt.SpeedDestroy)
                {
                    if(X > -40)
                    {
                        Angle -= 0.1f;
                        Speed = 0.9f;
                        Transparency-=4;
                        Y-=5;
                        X-=4;
                        LetterSize+=0.02f;
                        LetterTransparency-=6;
                        LetterY-=1.5f;
                    }
                    else
                        Destroyed = true;
                }
                else
                {
                    if(Angle < 3.0f)
                    {
                        Angle += 0.03f;
                        Speed = 0.4f;
                        Transparency-=6;
                        Y+=0.8f;
                        LetterSize+=0.02f;
                        LetterTransparency-=6;
                        LetterY-=1.5f;
                    }
                    else
                        Destroyed = true;
                }
            }
           
            // Past X 940 the label rises and fades whether or not the target was hit.
            if(X > 940)
            {
                LetterSize+=0.02f;
                LetterTransparency-=6;
                LetterY-=1.5f;
            }
        }

    }
}
