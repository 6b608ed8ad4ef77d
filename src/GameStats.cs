// The player's settings, kept as the strings "True" and "False".
[System.Serializable]
public class GameStats {
	public string IsSoundOn = "True";
	public string IsMusicOn = "True";
}
