[System.Serializable]
public class ScoreSystem
{
	// The points that the coin scripts add up.
	public static int myScore;
}
