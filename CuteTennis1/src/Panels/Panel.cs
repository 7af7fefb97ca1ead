/*
 * An abstract base whose only contract is a draw method that renders onto a Display.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Panels
{
	public abstract class Panel
	{
		#region Construction And Destruction

		public Panel()
		{
		}

		#endregion

		#region Methods
		
		public abstract void draw(Display display);

		#endregion
	}
}
