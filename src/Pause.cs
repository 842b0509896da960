using UnityEngine;

public class Pause : IGameState 
{

	public void Initialize(int index)
	{
	}

	#region IGameState implementation

	//Called when the state enters
	public void OnEnter ()
	{		
		// Stops scaled time. OnExit restores 1, not any earlier scale.
		Time.timeScale = 0;
	}
	
	//Called when the state exits
	public void OnExit ()
	{	
		Time.timeScale = 1;
	}
	
	//Called every frame
	public void Update ()
	{

	}
	
	#endregion
}
