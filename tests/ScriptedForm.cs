using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CuteTennis1;
using Xunit;

namespace Tests
{
	/// <summary>
	/// MainForm run by a script: each step waits for the screen it names, then taps a point of it
	/// or acts on the running game.
	/// </summary>
	class ScriptedForm : MainForm
	{
		Queue<KeyValuePair<State, Action>> steps = new Queue<KeyValuePair<State, Action>>();
		Timer timer = new Timer();
		int waited;

		public ScriptedForm()
		{
			timer.Interval = 100;
			timer.Tick += tick;
			timer.Start();
		}

		public ScriptedForm tap(State on, int x, int y)
		{
			return then(on, delegate { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); });
		}

		public ScriptedForm then(State on, Action action)
		{
			steps.Enqueue(new KeyValuePair<State, Action>(on, action));
			return this;
		}

		/// <summary>
		/// The game MainForm runs now.
		/// </summary>
		public CuteTennis1.Games.Game game
		{
			get { return (CuteTennis1.Games.Game)typeof(MainForm).GetField("game", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(this); }
		}

		public void run()
		{
			Application.Run(this);
			Assert.Empty(steps);
		}

		void tick(object sender, EventArgs e)
		{
			if(steps.Count == 0)
				return;
			if(state == steps.Peek().Key)
			{
				waited = 0;
				steps.Dequeue().Value();
			}
			else if(++waited > 100)
				throw new Exception("waited 10 s for " + steps.Peek().Key + ", the screen is " + state);
		}
	}
}
