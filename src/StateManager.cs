using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// currentState is the top of the stack. Only it receives OnEnter and OnExit.
/// </summary>
public class StateManager 
{

	private IGameState currentState;
	private Stack<IGameState> stateStack = new Stack<IGameState>();



	public void PushState (IGameState newState)
	{
		//if we have a state then end it
		if  (currentState != null)
		{
			currentState.OnExit();
		}
		
		//push our new state onto the stack and set the current state to the new state
		stateStack.Push(newState);
		currentState = newState;
		
		//Start the new state
		currentState.OnEnter();
	}

	//Removed the current state from execution and returns to the previous state - or null if no more states are available
	public IGameState PopState()
	{
		
		// Throws on an empty manager, since currentState is null and the stack is empty.
		currentState.OnExit();
		
		stateStack.Pop();


		if (stateStack.Count <= 0)
		{
			Debug.Log("popping state:  " + currentState.ToString());
		}

		// The uncovered state gets OnEnter again. Returns null once the stack is empty.
		currentState = stateStack.Count > 0 ? stateStack.Peek() : null;

		if (currentState != null)
		{
			currentState.OnEnter();
		}


		return currentState;
	}
	public void SetState(IGameState newState)
	{
		
		if  (currentState != null)
		{
			currentState.OnExit();
			stateStack.Pop();
		}
		
		//unwind the stack
		while (stateStack.Count > 0)
		{
			// Every state below the current one gets OnExit while unwinding, nearest first.
			currentState = stateStack.Pop();
			currentState.OnExit();
		}
		
		//start with the new state
		currentState = newState;
		stateStack.Push(currentState);
		currentState.OnEnter();
		
	}	

	public IGameState GetCurrentState ()
	{
		return currentState;
	}

	public Stack<IGameState> GetStateStack()
	{
		// Returns the live stack, not a copy.
		return stateStack;
	}
}
