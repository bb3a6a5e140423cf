[System.Serializable]
public class ScoreSystem
{
	// Added beside the coin scripts: the points that they add up.
	public static int myScore;
}
