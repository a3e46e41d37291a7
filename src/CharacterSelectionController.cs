using UnityEngine;

/// <summary>
/// Controller of the character selection screen.
/// </summary>
public class CharacterSelectionController : MonoBehaviour
{
	/// <summary>
	/// Unlocks the selected item once it is bought or earned by a review.
	/// </summary>
	public void PurchaseSucess ()
	{
		DataManager.Instance.SetCharacter ("Character" + DataManager.Instance.SelectedItem);
	}
}
