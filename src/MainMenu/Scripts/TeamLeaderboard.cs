using UnityEngine;
using System.Collections.Generic;

public class TeamLeaderboard : MonoBehaviour
{
	public static TeamLeaderboard Instance;
	public List<string> TeamName = new List<string>();

	void Awake()
	{
		Instance = this;
	}
}
