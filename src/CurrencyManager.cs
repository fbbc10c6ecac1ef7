using UnityEngine;
using GooglePlayGames.BasicApi;

/// <summary>
/// Start and Update are empty, so adding this component does nothing.
/// </summary>
public class CurrencyManager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
