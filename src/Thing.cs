using UnityEngine;

/// <summary>
/// A fruit or topping in the drink.
/// </summary>
public class Thing : MonoBehaviour
{
    public double scores;
    public bool addedToEmpty;

    public void SetUpScores(double scores, bool isEmpty)
    {
        this.scores = scores;
        addedToEmpty = isEmpty;
    }
}
