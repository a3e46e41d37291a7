using UnityEngine;

/// <summary>
/// One screen of the game. Init shows the UI panel that GameManager.UIPanels holds under the
/// state's class name and Exit hides it; a state with no panel shows nothing.
/// </summary>
public class GameState
{
	public virtual void Init ()
	{
		ShowPanel (true);
	}

	public virtual void Exit ()
	{
		ShowPanel (false);
	}

	public virtual void Update ()
	{
	}

	public virtual void FixedUpdate ()
	{
	}

	void ShowPanel (bool show)
	{
		GameObject panel = GameManager.Instance.UIPanels[GetType ().Name] as GameObject;
		if (panel != null)
		{
			panel.SetActive (show);
		}
	}
}

public class MainMenu : GameState { }
public class GamePlay : GameState { }
public class GameOver : GameState { }
public class CharacterSelection : GameState { }
public class Help : GameState { }
public class Setting : GameState { }
public class Store : GameState { }
public class CoinStore : GameState { }
public class Loading : GameState { }
public class Bonus : GameState { }
public class GameObjective : GameState { }
public class LevelSelection : GameState { }
