/*
 * Holds the state of one round: up to 15 live targets, the score and win, lose and remaining
 * counters. Each frame, MoveTargets moves every target and scores it once when it escapes or is
 * hit, DestroyShootedTargets advances hit animations, CheckTargets drops finished targets and adds
 * at most one new target, and CheckResult sets IsWin or IsLose. Count starts at 120 and drops by
 * one for each scored target, which ends a classic round.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace huntgame
{
    public class Hunt
    {
        public List<Target> Targets = new List<Target>();

        public int Score;

        public int LoseCount;

        public int WinCount;

        /// <summary>
        /// Targets still to be scored in a classic round. Each target lowers it once, guarded by
        /// ScoreCounted.
        /// </summary>
        public int Count = 120;

        public bool IsWin;

        public bool IsLose;

        public bool SpeedDestroy;

        /// <summary>
        /// Only sets IsWin or IsLose and never clears them, so a flag set in one frame stays set
        /// until another part of the program resets it.
        /// </summary>
        public void CheckResult(bool isClassic, int lastScore, int minutes)
        {
            if(isClassic)
            {
                // A score of -21 loses at once, even with targets still left to score.
                if(Score < -20)
                    IsLose = true;
                // Two ducks counted in the same frame can take Count past zero.
                if((Count <= 0) && (Score < 0))
                    IsLose = true;
                // Reached only when the Score<0 check fails, so a negative score at the end loses
                // and any other wins.
                else if(Count <= 0)
                    IsWin = true;
            }
            else
            {
                if(minutes == 0)
                {
                    // The timed round ends at 0 minutes and wins only by matching or beating
                    // lastScore with a positive score.
                    if((Score >= lastScore) && (Score > 0))
                        IsWin = true;
                    else
                        IsLose = true;
                }
            }
        }

        /// <summary>
        /// Adds at most one target per call, and only while fewer than 15 are alive. The new target
        /// starts off-screen to the left, with X from -1000 to -11 and Y from 350 to 459.
        /// </summary>
        public void AddTarget()
        {
            if(Targets.Count < 15)
            {
                var rand = Random.Shared;
                int addX = rand.Next(-1000, -10);
                int y = rand.Next(350, 460);

                foreach(var target in Targets)
                {
                    // Each target within 30 units of the current X causes one redraw, but a
                    // redrawn X is not checked again against targets the loop has already passed.
                    if(Math.Abs(target.X - addX) < 30) addX = rand.Next(-1000, -10);
                }
                // For each target still within 20 units, adds a random offset from -40 to 39; two
                // close targets add two such offsets.
                addX += Targets.Where(target => Math.Abs(target.X - addX) < 20).Sum(target => rand.Next(-40, 40));

                var newTarget = new Target(addX, y, this){ LetterY = y };
                Targets.Add(newTarget);
                // Keeps the list ordered by ascending Y.
                Targets.Sort((a, b) => (a.Y.CompareTo(b.Y)));
            }
        }

        public void MoveTargets()
        {
            foreach(var target in Targets)
            {
                target.X += target.Speed;

                // Maps Y to a scale factor: Y 460 gives (460-305)/155 = 1.0, and Y 350 gives about
                // 0.29.
                if(target.EnableResizing) target.ResizeValue = ((target.Y - 305) / 155.0f);
                
                // ScoreCounted makes sure each target changes Score, the counters and Count only
                // once.
                if(!target.ScoreCounted)
                {
                    // An escape past X 960 costs 2 points if the target is faster than 1.7 or
                    // already sped up, and 1 point otherwise.
                    if(target.X > 960)
                    {
                        if(target.Speed > 1.7f) target.SpeedUp = true;
                        if(target.SpeedUp) Score-=2;
                        else Score--;
                        LoseCount++;
                        target.ScoreCounted = true;
                        Count--;
                    }
                    if(target.Shooted)
                    {
                        if(target.SpeedUp) Score+=2;
                        else Score++;
                        WinCount++;
                        target.ScoreCounted = true;
                        Count--;
                    }
                }
            }
        }

        public void DestroyShootedTargets()
        {
            foreach(var target in Targets)
            {
                target.DestroyIfShooted();
            }
        }

        /// <summary>
        /// Targets are collected into a list first, because removing items while enumerating the
        /// same list would throw.
        /// </summary>
        public void CheckTargets()
        {
            var targetsToDelete = Targets.Where(target => (target.X > 1400) || (target.Destroyed)).ToList();
            foreach(var target in targetsToDelete)
            {
                Targets.Remove(target);
            }

            AddTarget();
        }
    }
}
