/*
 * Holds a one-dimensional interval with a lock point inside it, carried as event data, and answers
 * whether a value or another interval falls within it. Intervals are half-open: the start value is
 * excluded and the end value is included.
 */
using System;
using System.Linq;

namespace LORVINOR.Forms
{
    public class LockPointParameter : EventArgs
    {
        public double StartPoint { get; private set; }
        public double LockPoint { get; private set; }
        public double EndPoint { get; private set; }

        /// <summary>
        /// The interval is symmetric around the lock point, so lockpoint 10 with range 2 gives
        /// StartPoint 8 and EndPoint 12; range is not checked here.
        /// </summary>
        public LockPointParameter(double lockpoint, double range)
        {
            StartPoint = lockpoint - range;
            LockPoint = lockpoint;
            EndPoint = lockpoint + range;
        }

        /// <summary>
        /// The two points may be given in either order because Min and Max sort them, and the lock
        /// point is then required to lie inside the result.
        /// </summary>
        public LockPointParameter(double lockpoint, double point1, double point2)
        {
            StartPoint = Math.Min(point1, point2);
            LockPoint = lockpoint;
            EndPoint = Math.Max(point1, point2);

            if (LockPoint < StartPoint || LockPoint > EndPoint)
            {
                throw new Exception("Lockpoint must be between(or equal to) points");
            }
        }
        
        public bool ContainsPoint(double point)
        {
            // The start is exclusive and the end inclusive, so for 8..12 the value 8 is outside
            // and 12 is inside.
            return StartPoint < point && point <= EndPoint;
        }

        public bool DoLockPointParametersOverlap(LockPointParameter otherLockPointParameter)
        {
            // Matches the half-open rule in ContainsPoint: an other interval 0..5 and this
            // interval 5..9 only touch at 5, so they do not overlap.
            if (otherLockPointParameter.EndPoint <= StartPoint ||
                otherLockPointParameter.StartPoint > EndPoint)
            {
                return false;
            }

            return true;
        }
        
        public override int GetHashCode()
        {
            var hashCode = 1836102583;
            hashCode = hashCode * -1521134295 + StartPoint.GetHashCode();
            hashCode = hashCode * -1521134295 + LockPoint.GetHashCode();
            hashCode = hashCode * -1521134295 + EndPoint.GetHashCode();
            return hashCode;
        }
    }    
}
