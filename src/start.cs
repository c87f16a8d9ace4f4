using System;
using UnityEngine;

[Serializable]
public class start : MonoBehaviour
{
	private GameObject ParSyst;
	
	private GameObject ParSyst2;
	
	private GameObject ParSyst3;
	
	/// <summary>
	/// Applies saved preferences when the level starts; a masterTextureLimit of 2 skips the two
	/// largest mip levels.
	/// </summary>
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("sounds") == 0)
		{
			audio.Play();
		}
		if (PlayerPrefs.GetInt("lowtex") == 1)
		{
			QualitySettings.masterTextureLimit = 2;
		}
		if (PlayerPrefs.GetInt("videff") == 0)
		{
			UnityEngine.Object.Destroy(ParSyst);
			UnityEngine.Object.Destroy(ParSyst2);
			UnityEngine.Object.Destroy(ParSyst3);
		}
	}
	
	/// <summary>
	/// Main runs before Start and finds the particle objects that Start removes when "videff" is 0.
	/// </summary>
	public virtual void Main()
	{
		ParSyst = GameObject.Find("ParSyst11");
		ParSyst2 = GameObject.Find("ParSyst22");
		ParSyst3 = GameObject.Find("ParSyst33");
	}
}
