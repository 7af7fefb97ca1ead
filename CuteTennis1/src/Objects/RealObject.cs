/*
 * Base for things on the court: a terrain position, the owning game and a draw method.
 */
using CuteTennis1.Games;
using CuteTennis1.Displays;

namespace CuteTennis1.Objects {
    public abstract class RealObject {
        public PosOnTerrain posOnTerrain;
        public Game game;
        
        public abstract void draw(Display display);
    }
}
