using CuteTennis1.Games;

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
	}
}
