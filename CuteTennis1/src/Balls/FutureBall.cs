/*
 * A ball used only for prediction: its speed getters return the original ball's speeds, so it
 * flies the same way, while Ball.doTurn sets its position and moves it ahead.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Balls {
    public class FutureBall:Ball{
        private Ball original;
        public FutureBall(Ball original) {
            this.original = original;
        }

        /// <summary>
        /// Only the getter is overridden; writes go to this object's own field, which the getter
        /// never reads.
        /// </summary>
        public override double speedX {
            get { return original.speedX; }
        }

        public override double speedY {
            get { return original.speedY; }
        }

        public override double speedZ {
            get { return original.speedZ; }
        }
    }
}
