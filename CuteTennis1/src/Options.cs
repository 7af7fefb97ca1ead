/*
 * Keeps the game's settings in a registry key under the current user: whether sounds are on, three
 * difficulty trophies and seven key bindings. load opens or creates the key and builds a new
 * Options from the stored values, using defaults for any value that is missing. save writes the
 * fields back under the same value names, so both methods must agree on those names.
 */
using OpenNETCF.Win32;

namespace CuteTennis1{
	public class Options {
		const string cuteTennisKeyPath = "\\SOFTWARE\\CuteTennis\\";		
		
		public bool soundsOn;
		/// <summary>
		/// All three are stored together as one registry value, one bit each.
		/// </summary>
		public bool easyTrophy, mediumTrophy, hardTrophy;
		
		public byte keyHit, keySlice, keyLob,
			keyUp, keyDown, keyLeft, keyRight;
		
		public Options() {}
		
		public static Options load() {
			RegistryKey key = OpenNETCF.Win32.Registry.CurrentUser.CreateSubKey(cuteTennisKeyPath);
			Options o = new Options();
			// Sounds default to on, and any stored value other than 1 reads as off.
			o.soundsOn = ((int)key.GetValue("sounds", 1) == 1);
			// Bits 1, 2 and 4 stand for easy, medium and hard, so a stored 5 sets easyTrophy and
			// hardTrophy but not mediumTrophy.
			int trophies = (int)key.GetValue("trophies", 0);
			o.easyTrophy = ((trophies & 1) == 1);
			o.mediumTrophy = ((trophies & 2) == 2);
			o.hardTrophy = ((trophies & 4) == 4);
			// Key bindings are byte-sized key codes, read back from whatever form the registry keeps
			// them in. Defaults 37–40 are the arrow-key codes left, up, right and down.
			o.keyHit = System.Convert.ToByte(key.GetValue("keyHit", (byte)134));
			o.keySlice = System.Convert.ToByte(key.GetValue("keySlice", (byte)193));
			o.keyLob = System.Convert.ToByte(key.GetValue("keyLob", (byte)194));
			o.keyUp = System.Convert.ToByte(key.GetValue("keyUp", (byte)38));
			o.keyDown = System.Convert.ToByte(key.GetValue("keyDown", (byte)40));
			o.keyLeft = System.Convert.ToByte(key.GetValue("keyLeft", (byte)37));
			o.keyRight = System.Convert.ToByte(key.GetValue("keyRight", (byte)39));
			key.Close();
			return o;
		}
		
		public bool save() {
			try {
				RegistryKey key = OpenNETCF.Win32.Registry.CurrentUser.CreateSubKey(cuteTennisKeyPath);
				key.SetValue("sounds", (soundsOn ? 1 : 0));
				// Packs the trophies into the same bits that load reads, so winning all three
				// saves 7.
				key.SetValue("trophies", ((easyTrophy ? 1 : 0) | (mediumTrophy ? 2 : 0) | (hardTrophy ? 4 : 0)));
				key.SetValue("keyHit", keyHit);
				key.SetValue("keySlice", keySlice);
				key.SetValue("keyLob", keyLob);
				key.SetValue("keyUp", keyUp);
				key.SetValue("keyDown", keyDown);
				key.SetValue("keyLeft", keyLeft);
				key.SetValue("keyRight", keyRight);			
				key.Close();
				return true;
			}
			catch {return false;}
		}
	}
}
