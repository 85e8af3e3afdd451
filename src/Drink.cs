using UnityEngine;

public class Drink : MonoBehaviour
{
    public Transform LeftBordToCreate;
    public Transform RightBordToCreate;
    /// <summary>
    /// Refreshed once a frame, so while an item is added it still tells whether the glass held
    /// nothing before it.
    /// </summary>
    public bool isEmpty;

    private void Update()
    {
        isEmpty = GameUI.Instance.ReturnList.Count == 0;
    }
}
