using UnityEngine;

/// <summary>
/// Every hook is empty and the index is ignored.
/// </summary>
public class Initial : IGameState 
{


	public void Initialize(int index)
	{

	}

	#region IGameState implementation

	

	public void OnEnter ()
	{

	}

	//Called when the state exits
	public void OnExit ()
	{

	}

	//Called every frame
	public void Update ()
	{

	}

	#endregion
}
