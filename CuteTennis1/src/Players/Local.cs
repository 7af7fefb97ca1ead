using CuteTennis1.Games;
using CuteTennis1.Balls;
using CuteTennis1.Objects;

namespace CuteTennis1.Players {
	public class Local: Human {
		public Game.Difficulty difficulty;
		/// <summary>
		/// The difficulty is stored only; it does not change the player's speed here.
		/// </summary>
		public Local(Characters character, Orientation position, Game.Difficulty difficulty) {
			this.character = character; this.position = position; this.difficulty = difficulty;
			destination = posOnTerrain;
			sprites = Images.characterSprites[(byte)character];
			head = Images.characterPic[(byte)character];
			imageRectangles = Images.characterSpritesRect[(byte)character];
			characterSpritesCenter = Images.characterSpritesCenter[(byte)character];
			framesOnState = MainForm.random.Next(15);
		}

		/// <summary>
		/// An arrow key held moves the destination a step that way; the hit, slice and lob keys
		/// aim toward the side of the arrow held and start a swing.
		/// </summary>
		public override void doTurn() {
			Input input = MainForm.input;
			int dx = (input.right ? 1 : 0) - (input.left ? 1 : 0), dy = (input.down ? 1 : 0) - (input.up ? 1 : 0);
			if(dx != 0 || dy != 0)
				goTo(posOnTerrain.x + dx * movePerFrame, posOnTerrain.y + dy * movePerFrame);
			if(!hitting && (input.hit || input.slice || input.lob)) {
				nextHitType = input.lob ? Ball.HitType.lob : input.slice ? Ball.HitType.slice : Ball.HitType.normal;
				ZoneOnTerrain zone = game.aimZone[(byte)position];
				aim = new PosOnTerrain(zone.left + zone.width * (0.5 + 0.35 * dx), zone.top + zone.height / 2);
				hitting = true;
			}
			base.doTurn();
		}
	}
}
