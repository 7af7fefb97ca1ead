/*
 * Scores derives from Panel and takes two players, supplying the required draw override.
 */
using CuteTennis1.Displays;
using CuteTennis1.Players;

namespace CuteTennis1.Panels
{
	public class Scores : Panel
	{
		public Scores(Player p1, Player p2)
		{
		}

		public override void draw(Display display)
		{
		}
	}
}
