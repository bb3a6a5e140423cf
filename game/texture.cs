/// <summary>
/// Gives this object's material one of eight textures at random each time start.pos is 0, then
/// waits for start.pos to become 1 before it can pick again.
/// </summary>
[System.Serializable]
public class texture : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture m1;
	public UnityEngine.Texture m2;
	public UnityEngine.Texture m3;
	public UnityEngine.Texture m4;
	public UnityEngine.Texture m5;
	public UnityEngine.Texture m6;
	public UnityEngine.Texture m7;
	public UnityEngine.Texture m8;
	public bool once;
	public virtual void Start()
	{
		once = true;
	}
	public virtual void Update()
	{
		if (start.pos == 0 && once)
		{
			// The int overload excludes 80, so a runs from 0 to 79 and each ten-wide band is
			// equally likely; for example, a = 37 passes a < 40 and selects m4.
			int a = UnityEngine.Random.Range(0, 80);
			if (a < 10)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m1;
			}
			else if (a < 20)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m2;
			}
			else if (a < 30)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m3;
			}
			else if (a < 40)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m4;
			}
			else if (a < 50)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m5;
			}
			else if (a < 60)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m6;
			}
			else if (a < 70)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m7;
			}
			else if (a < 80)
			{
				transform.GetComponent<UnityEngine.Renderer>().material.mainTexture = m8;
			}
			// Clearing once keeps the chosen texture while start.pos stays 0, rather than picking
			// a new one every frame.
			once = false;
		}
		if (start.pos == 1)
		{
			once = true;
		}
	}
}
