/// <summary>
/// One instance for the whole run, made on first use; it carries the picked sprite names from the
/// decoration and box scenes to the eating scenes.
/// </summary>
public class GameManager {

	static GameManager instance;

	public bool b_isRateCall;
	public string clip_g, eye_g, nos_g, mosh_g, box_g, open_g;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}
}
